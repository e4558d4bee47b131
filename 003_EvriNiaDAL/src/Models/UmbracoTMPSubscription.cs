/*
 * Combines the ContentNodeId, Cover, Descrizione, Price and Titolo strings with message and
 * resultcode in one object, which DeserializeJson fills from JSON. The ContentNodeId, Cover,
 * Descrizione, Price and Titolo keys are PascalCase while message and resultcode are lowercase, so
 * one input object mixes both casings and each key must match exactly. Every value is kept as a
 * string, Price included. Missing or null keys leave the property unchanged.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Microsoft.Rest;

namespace EvriNia.DAL.Models
{
    public class UmbracoTMPSubscription
    {
        string _contentNodeId;
        string _cover;
        string _descrizione;
        string _message;
        /// <summary>
        /// Price is stored as text. A JSON number such as 4.99 becomes the string "4.99" through
        /// invariant-culture conversion, and no parsing or range check happens here.
        /// </summary>
        string _price;
        string _resultcode;
        string _titolo;

        public string ContentNodeId
        {
            get { return this._contentNodeId; }
            set { this._contentNodeId = value; }
        }
        
        public string Cover
        {
            get { return this._cover; }
            set { this._cover = value; }
        }
        
        public string Descrizione
        {
            get { return this._descrizione; }
            set { this._descrizione = value; }
        }
        
        public string Message
        {
            get { return this._message; }
            set { this._message = value; }
        }
        
        public string Price
        {
            get { return this._price; }
            set { this._price = value; }
        }
        
        public string Resultcode
        {
            get { return this._resultcode; }
            set { this._resultcode = value; }
        }
        
        public string Titolo
        {
            get { return this._titolo; }
            set { this._titolo = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the UmbracoTMPSubscription class.
        /// </summary>
        public UmbracoTMPSubscription() { }

        /// <summary>
        /// Deserialize the object
        /// </summary>
        /// <param name="inputObject">
        /// Input object to deserialize from
        /// </param>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // Properties are assigned in key order. If one conversion throws, the properties
            // before it are already set and the ones after it are not.
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                JToken contentNodeIdValue = inputObject["ContentNodeId"];
                if (contentNodeIdValue != null && contentNodeIdValue.Type != JTokenType.Null)
                {
                    ContentNodeId = ((string)contentNodeIdValue);
                }
                JToken coverValue = inputObject["Cover"];
                if (coverValue != null && coverValue.Type != JTokenType.Null)
                {
                    Cover = ((string)coverValue);
                }
                JToken descrizioneValue = inputObject["Descrizione"];
                if (descrizioneValue != null && descrizioneValue.Type != JTokenType.Null)
                {
                    Descrizione = ((string)descrizioneValue);
                }
                // This key is lowercase, unlike the PascalCase keys around it, so an input that
                // sends Message is not matched.
                JToken messageValue = inputObject["message"];
                if (messageValue != null && messageValue.Type != JTokenType.Null)
                {
                    Message = ((string)messageValue);
                }
                // A numeric price is not rejected; e.g. 10 becomes "10". An object or array value
                // throws and leaves resultcode and Titolo unread.
                JToken priceValue = inputObject["Price"];
                if (priceValue != null && priceValue.Type != JTokenType.Null)
                {
                    Price = ((string)priceValue);
                }
                // resultcode is lowercase too, matching the response models that carry the same
                // pair of strings.
                JToken resultcodeValue = inputObject["resultcode"];
                if (resultcodeValue != null && resultcodeValue.Type != JTokenType.Null)
                {
                    Resultcode = ((string)resultcodeValue);
                }
                JToken titoloValue = inputObject["Titolo"];
                if (titoloValue != null && titoloValue.Type != JTokenType.Null)
                {
                    Titolo = ((string)titoloValue);
                }
            }
        }
    }
}
