/*
 * Holds three labels for the create-sibling-profile screen: back and continue button captions and
 * a body text. DeserializeJson copies each one from a PascalCase key of a JSON object. Keys that
 * are absent or JSON null are skipped, so earlier values stay.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EvriNia.DAL.Models
{
    /// <summary>
    /// Labels for create sibling profile
    /// </summary>
    public class CreateSiblingProfilePageLabels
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
        
        private string _text;
        
        /// <summary>
        /// Optional. Text
        /// </summary>
        public string Text
        {
            get { return this._text; }
            set { this._text = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the
        /// CreateSiblingProfilePageLabels class.
        /// </summary>
        public CreateSiblingProfilePageLabels() { }
        
        /// <summary>
        /// Deserialize the object
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // A null or JSON-null input is ignored. The method never clears properties, so reusing
            // an instance mixes old and new values when the new payload leaves out a key.
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                // These key names match the ButtonBack and ButtonContinue keys of
                // CreateProfilePageLabels. Lookups are case-sensitive, so buttonBack would not
                // match.
                JToken buttonBackValue = inputObject["ButtonBack"];
                if (buttonBackValue != null && buttonBackValue.Type != JTokenType.Null)
                {
                    ButtonBack = ((string)buttonBackValue);
                }
                JToken buttonContinueValue = inputObject["ButtonContinue"];
                if (buttonContinueValue != null && buttonContinueValue.Type != JTokenType.Null)
                {
                    ButtonContinue = ((string)buttonContinueValue);
                }
                JToken textValue = inputObject["Text"];
                if (textValue != null && textValue.Type != JTokenType.Null)
                {
                    // The string cast throws if the Text value is a JSON object or array rather
                    // than a scalar.
                    Text = ((string)textValue);
                }
            }
        }
    }
}
