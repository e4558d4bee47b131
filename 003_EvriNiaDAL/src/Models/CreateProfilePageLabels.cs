/*
 * Holds the text labels for the create-profile and edit-profile screens, filled from a JSON object
 * by DeserializeJson. Each of the five string properties is read from a PascalCase key with the
 * same name. A missing or null key leaves its property as it was, which is null on a fresh
 * instance.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EvriNia.DAL.Models
{
    /// <summary>
    /// Labels for create user profile
    /// </summary>
    public class CreateProfilePageLabels
    {
        private string _buttonBack;
        
        /// <summary>
        /// Optional. Back Button Label
        /// </summary>
        public string ButtonBack
        {
            get { return this._buttonBack; }
            set { this._buttonBack = value; }
        }
        
        private string _buttonContinue;
        
        /// <summary>
        /// Optional. Button continue label
        /// </summary>
        public string ButtonContinue
        {
            get { return this._buttonContinue; }
            set { this._buttonContinue = value; }
        }
        
        private string _subTitle;
        
        /// <summary>
        /// Optional. Sub title
        /// </summary>
        public string SubTitle
        {
            get { return this._subTitle; }
            set { this._subTitle = value; }
        }
        
        private string _title;
        
        /// <summary>
        /// Optional. Title
        /// </summary>
        public string Title
        {
            get { return this._title; }
            set { this._title = value; }
        }
        
        /// <summary>
        /// TitleEdit is read from its own TitleEdit key, separately from Title. Neither one falls
        /// back to the other when its key is absent.
        /// </summary>
        private string _titleEdit;
        
        /// <summary>
        /// Optional. Title for edit profile
        /// </summary>
        public string TitleEdit
        {
            get { return this._titleEdit; }
            set { this._titleEdit = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the CreateProfilePageLabels
        /// class.
        /// </summary>
        public CreateProfilePageLabels() { }
        
        /// <summary>
        /// Deserialize the object
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // A null reference or JSON null returns with nothing changed. An array or scalar token
            // makes the indexer lookups throw instead.
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                // The keys here are PascalCase, unlike the lowercase keys of the response models.
                // JObject lookups are case-sensitive, so a payload that sends buttonBack leaves
                // ButtonBack null.
                JToken buttonBackValue = inputObject["ButtonBack"];
                if (buttonBackValue != null && buttonBackValue.Type != JTokenType.Null)
                {
                    // The explicit string cast turns a scalar into text. An object or array value
                    // under this key throws instead.
                    ButtonBack = ((string)buttonBackValue);
                }
                JToken buttonContinueValue = inputObject["ButtonContinue"];
                if (buttonContinueValue != null && buttonContinueValue.Type != JTokenType.Null)
                {
                    ButtonContinue = ((string)buttonContinueValue);
                }
                JToken subTitleValue = inputObject["SubTitle"];
                if (subTitleValue != null && subTitleValue.Type != JTokenType.Null)
                {
                    SubTitle = ((string)subTitleValue);
                }
                JToken titleValue = inputObject["Title"];
                if (titleValue != null && titleValue.Type != JTokenType.Null)
                {
                    Title = ((string)titleValue);
                }
                JToken titleEditValue = inputObject["TitleEdit"];
                if (titleEditValue != null && titleEditValue.Type != JTokenType.Null)
                {
                    TitleEdit = ((string)titleEditValue);
                }
            }
        }
    }
}
