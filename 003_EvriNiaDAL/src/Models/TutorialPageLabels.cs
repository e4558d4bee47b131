/*
 * Holds nine display strings and fills them from JSON. DeserializeJson reads each one from the
 * PascalCase key with the same name as its property, one after another. It copies every non-null
 * value through Newtonsoft's string conversion. A missing or null key leaves the matching property
 * as it was, so on a fresh instance a partly filled input leaves null for each label it lacks.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Microsoft.Rest;

namespace EvriNia.DAL.Models
{
    public class TutorialPageLabels
    {
        /// <summary>
        /// Each field maps one-to-one to the JSON key of the same name. None has a default, so
        /// consumers see null for any label the input lacked.
        /// </summary>
        string _button;
        string _buttonActivateLauncher;
        string _buttonDeactivateLauncher;
        string _description;
        string _subTitle;
        string _text;
        string _textBold;
        string _textChildSafety;
        string _title;

        public string Button
        {
            get { return this._button; }
            set { this._button = value; }
        }
        
        /// <summary>
        /// Read from a separate key from ButtonDeactivateLauncher, so either one can be null while
        /// the other is set.
        /// </summary>
        public string ButtonActivateLauncher
        {
            get { return this._buttonActivateLauncher; }
            set { this._buttonActivateLauncher = value; }
        }
        
        public string ButtonDeactivateLauncher
        {
            get { return this._buttonDeactivateLauncher; }
            set { this._buttonDeactivateLauncher = value; }
        }
        
        public string Description
        {
            get { return this._description; }
            set { this._description = value; }
        }
        
        public string SubTitle
        {
            get { return this._subTitle; }
            set { this._subTitle = value; }
        }
        
        public string Text
        {
            get { return this._text; }
            set { this._text = value; }
        }
        
        public string TextBold
        {
            get { return this._textBold; }
            set { this._textBold = value; }
        }
        
        public string TextChildSafety
        {
            get { return this._textChildSafety; }
            set { this._textChildSafety = value; }
        }
        
        public string Title
        {
            get { return this._title; }
            set { this._title = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the TutorialPageLabels class.
        /// </summary>
        public TutorialPageLabels() { }

        /// <summary>
        /// Deserialize the object
        /// </summary>
        /// <param name="inputObject">
        /// Input object to deserialize from
        /// </param>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // Guards against a missing or JSON-null parent object; no field is cleared when the
            // check fails.
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                // Lookups are ordinal and case-sensitive, so button or BUTTON in the input is not
                // matched.
                JToken buttonValue = inputObject["Button"];
                if (buttonValue != null && buttonValue.Type != JTokenType.Null)
                {
                    Button = ((string)buttonValue);
                }
                JToken buttonActivateLauncherValue = inputObject["ButtonActivateLauncher"];
                if (buttonActivateLauncherValue != null && buttonActivateLauncherValue.Type != JTokenType.Null)
                {
                    ButtonActivateLauncher = ((string)buttonActivateLauncherValue);
                }
                JToken buttonDeactivateLauncherValue = inputObject["ButtonDeactivateLauncher"];
                if (buttonDeactivateLauncherValue != null && buttonDeactivateLauncherValue.Type != JTokenType.Null)
                {
                    ButtonDeactivateLauncher = ((string)buttonDeactivateLauncherValue);
                }
                JToken descriptionValue = inputObject["Description"];
                if (descriptionValue != null && descriptionValue.Type != JTokenType.Null)
                {
                    Description = ((string)descriptionValue);
                }
                JToken subTitleValue = inputObject["SubTitle"];
                if (subTitleValue != null && subTitleValue.Type != JTokenType.Null)
                {
                    SubTitle = ((string)subTitleValue);
                }
                // Text, TextBold and TextChildSafety are distinct keys, and setting one never
                // fills the others.
                JToken textValue = inputObject["Text"];
                if (textValue != null && textValue.Type != JTokenType.Null)
                {
                    // A JSON number or boolean here becomes its string form. An object or array
                    // value throws, and the labels after it, from TextBold onward, are left
                    // unread.
                    Text = ((string)textValue);
                }
                JToken textBoldValue = inputObject["TextBold"];
                if (textBoldValue != null && textBoldValue.Type != JTokenType.Null)
                {
                    TextBold = ((string)textBoldValue);
                }
                JToken textChildSafetyValue = inputObject["TextChildSafety"];
                if (textChildSafetyValue != null && textChildSafetyValue.Type != JTokenType.Null)
                {
                    TextChildSafety = ((string)textChildSafetyValue);
                }
                JToken titleValue = inputObject["Title"];
                if (titleValue != null && titleValue.Type != JTokenType.Null)
                {
                    // Title is the last key read, so it is left unread whenever any earlier
                    // conversion throws.
                    Title = ((string)titleValue);
                }
            }
        }
    }
}
