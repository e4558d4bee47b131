/*
 * Holds three display strings, Button, Description and Title, which DeserializeJson copies from
 * JSON keys of the same PascalCase names.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Microsoft.Rest;

namespace EvriNia.DAL.Models
{
    public class TermsAndConditionsPageLabels
    {
        /// <summary>
        /// All three fields stay null until a matching key supplies a non-null value.
        /// </summary>
        string _button;
        string _description;
        string _title;

        public string Button
        {
            get { return this._button; }
            set { this._button = value; }
        }
        
        public string Description
        {
            get { return this._description; }
            set { this._description = value; }
        }
        
        public string Title
        {
            get { return this._title; }
            set { this._title = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the TermsAndConditionsPageLabels
        /// class.
        /// </summary>
        public TermsAndConditionsPageLabels() { }

        /// <summary>
        /// Deserialize the object
        /// </summary>
        /// <param name="inputObject">
        /// Input object to deserialize from
        /// </param>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // A null or JSON-null input returns without touching any field, so existing values
            // survive. A non-object token such as an array makes the first key lookup throw.
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                // The keys are PascalCase (Button, Description, Title), so a lowercase key in the
                // input is not matched.
                JToken buttonValue = inputObject["Button"];
                if (buttonValue != null && buttonValue.Type != JTokenType.Null)
                {
                    Button = ((string)buttonValue);
                }
                JToken descriptionValue = inputObject["Description"];
                if (descriptionValue != null && descriptionValue.Type != JTokenType.Null)
                {
                    Description = ((string)descriptionValue);
                }
                JToken titleValue = inputObject["Title"];
                if (titleValue != null && titleValue.Type != JTokenType.Null)
                {
                    // A numeric Title value is converted to its string form rather than rejected;
                    // an object or array value throws.
                    Title = ((string)titleValue);
                }
            }
        }
    }
}
