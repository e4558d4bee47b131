/*
 * Wraps a status response: a nested status object plus the message and resultcode strings, all
 * filled from JSON by DeserializeJson. The nested object is built by creating a new instance and
 * handing the appleStoreStatus value to that instance's own DeserializeJson, so parsing goes one
 * level deeper there. Message and resultcode are plain string copies.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Microsoft.Rest;

namespace EvriNia.DAL.Models
{
    public class ResponseAppleStoreStatus
    {
        /// <summary>
        /// Stays null unless the input holds a non-null appleStoreStatus value, so callers must
        /// check it before reading its members.
        /// </summary>
        AppleStoreStatus _appleStoreStatus;
        string _message;
        string _resultcode;

        public AppleStoreStatus AppleStoreStatus
        {
            get { return this._appleStoreStatus; }
            set { this._appleStoreStatus = value; }
        }
        
        public string Message
        {
            get { return this._message; }
            set { this._message = value; }
        }
        
        public string Resultcode
        {
            get { return this._resultcode; }
            set { this._resultcode = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the ResponseAppleStoreStatus class.
        /// </summary>
        public ResponseAppleStoreStatus() { }

        /// <summary>
        /// Deserialize the object
        /// </summary>
        /// <param name="inputObject">
        /// Input object to deserialize from
        /// </param>
        public virtual void DeserializeJson(JToken inputObject)
        {
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                JToken appleStoreStatusValue = inputObject["appleStoreStatus"];
                if (appleStoreStatusValue != null && appleStoreStatusValue.Type != JTokenType.Null)
                {
                    // The new instance is assigned only after its DeserializeJson returns, so a
                    // throw inside it leaves the previous value in place rather than a half-built
                    // one.
                    AppleStoreStatus appleStoreStatusInstance = new AppleStoreStatus();
                    appleStoreStatusInstance.DeserializeJson(appleStoreStatusValue);
                    AppleStoreStatus = appleStoreStatusInstance;
                }
                JToken messageValue = inputObject["message"];
                if (messageValue != null && messageValue.Type != JTokenType.Null)
                {
                    Message = ((string)messageValue);
                }
                JToken resultcodeValue = inputObject["resultcode"];
                if (resultcodeValue != null && resultcodeValue.Type != JTokenType.Null)
                {
                    Resultcode = ((string)resultcodeValue);
                }
            }
        }
    }
}
