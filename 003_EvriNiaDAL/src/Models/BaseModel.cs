/*
 * Holds the message and result code common to responses and reads both from a JSON object's
 * message and resultcode keys. DeserializeJson skips keys that are missing or null, so a reused
 * instance keeps its earlier values.
 */
namespace EvriNia.DAL.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;

    /// <summary>
    /// BookmarkModel, CatalogueModel and AppConfigModel declare their own Message and Resultcode
    /// instead of inheriting from this class, so changes here do not reach them.
    /// </summary>
    public class BaseModel
    {
        private string _message;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string Message
        {
            get { return this._message; }
            set { this._message = value; }
        }
        
        private string _resultcode;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string Resultcode
        {
            get { return this._resultcode; }
            set { this._resultcode = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the BaseModel class.
        /// </summary>
        public BaseModel()
        {
        }
        
        /// <summary>
        /// Deserialize the object
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                JToken messageValue = inputObject["message"];
                if (messageValue != null && messageValue.Type != JTokenType.Null)
                {
                    this.Message = ((string)messageValue);
                }
                JToken resultcodeValue = inputObject["resultcode"];
                if (resultcodeValue != null && resultcodeValue.Type != JTokenType.Null)
                {
                    // The result code is kept as a string, so a numeric JSON value such as 0 is
                    // stored as "0".
                    this.Resultcode = ((string)resultcodeValue);
                }
            }
        }
    }
}
