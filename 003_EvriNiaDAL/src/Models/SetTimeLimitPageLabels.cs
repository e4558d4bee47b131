/*
 * Holds two display labels, a completion button text and a title, which DeserializeJson reads from
 * JSON.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Microsoft.Rest;

namespace EvriNia.DAL.Models
{
    public class SetTimeLimitPageLabels
    {
        string _buttonComplete;
        string _title;

        public string ButtonComplete
        {
            get { return this._buttonComplete; }
            set { this._buttonComplete = value; }
        }
        
        public string Title
        {
            get { return this._title; }
            set { this._title = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the SetTimeLimitPageLabels class.
        /// </summary>
        public SetTimeLimitPageLabels() { }

        /// <summary>
        /// Deserialize the object
        /// </summary>
        /// <param name="inputObject">
        /// Input object to deserialize from
        /// </param>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // An absent or null input leaves both labels as they were, which is null on a fresh
            // instance.
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                // These keys are PascalCase (ButtonComplete, Title), unlike the lowercase keys of
                // the response models. Lookup is case-sensitive, so buttonComplete in the input is
                // ignored.
                JToken buttonCompleteValue = inputObject["ButtonComplete"];
                if (buttonCompleteValue != null && buttonCompleteValue.Type != JTokenType.Null)
                {
                    ButtonComplete = ((string)buttonCompleteValue);
                }
                JToken titleValue = inputObject["Title"];
                if (titleValue != null && titleValue.Type != JTokenType.Null)
                {
                    // Title is read independently of ButtonComplete, so one can be set while the
                    // other stays null.
                    Title = ((string)titleValue);
                }
            }
        }
    }
}
