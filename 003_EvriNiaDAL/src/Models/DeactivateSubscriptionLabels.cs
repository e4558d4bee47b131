/*
 * Holds the four labels shown when a subscription is deactivated: a primary button, a back button,
 * body text and a title. DeserializeJson reads each one from a PascalCase key of a JSON object.
 * Any property whose key is absent or JSON null is left untouched.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EvriNia.DAL.Models
{
    /// <summary>
    /// Dictionaries for the labels of deactivate subscription
    /// </summary>
    public class DeactivateSubscriptionLabels
    {
        /// <summary>
        /// Only the exact key Button fills this field. JObject lookups are case-sensitive, so a key
        /// named button does not match.
        /// </summary>
        private string _button;
        
        /// <summary>
        /// Optional. Button Label
        /// </summary>
        public string Button
        {
            get { return this._button; }
            set { this._button = value; }
        }
        
        private string _buttonBack;
        
        /// <summary>
        /// Optional. Button back Label
        /// </summary>
        public string ButtonBack
        {
            get { return this._buttonBack; }
            set { this._buttonBack = value; }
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
        
        private string _title;
        
        /// <summary>
        /// Optional. title
        /// </summary>
        public string Title
        {
            get { return this._title; }
            set { this._title = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the DeactivateSubscriptionLabels
        /// class.
        /// </summary>
        public DeactivateSubscriptionLabels() { }
        
        /// <summary>
        /// Deserialize the object
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // A null or JSON-null input does nothing. An array or scalar input throws on the key
            // lookups below.
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                // Each key is read on its own. If one cast throws, the properties read before it
                // are already set, so the object is left partly filled.
                JToken buttonValue = inputObject["Button"];
                if (buttonValue != null && buttonValue.Type != JTokenType.Null)
                {
                    Button = ((string)buttonValue);
                }
                JToken buttonBackValue = inputObject["ButtonBack"];
                if (buttonBackValue != null && buttonBackValue.Type != JTokenType.Null)
                {
                    ButtonBack = ((string)buttonBackValue);
                }
                JToken textValue = inputObject["Text"];
                if (textValue != null && textValue.Type != JTokenType.Null)
                {
                    Text = ((string)textValue);
                }
                JToken titleValue = inputObject["Title"];
                if (titleValue != null && titleValue.Type != JTokenType.Null)
                {
                    Title = ((string)titleValue);
                }
            }
        }
    }
}
