/*
 * Holds a list of target audience entries together with the message and resultcode strings. The
 * constructor starts Collection as an empty list. DeserializeJson turns each element of the
 * Collection array into a TargetAudienceObject through that type's own DeserializeJson, and then
 * copies message and resultcode.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Microsoft.Rest;

namespace EvriNia.DAL.Models
{
    public class TargetAudienceModel
    {
        IList<TargetAudienceObject> _collection;
        string _message;
        string _resultcode;

        public IList<TargetAudienceObject> Collection
        {
            get { return this._collection; }
            set { this._collection = value; }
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
        /// Initializes a new instance of the TargetAudienceModel class.
        /// </summary>
        public TargetAudienceModel()
        {
            // Created up front so the append loop never meets a null list on a fresh instance.
            Collection = new LazyList<TargetAudienceObject>();
        }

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
                // The array key is capitalized (Collection), while message and resultcode are
                // lowercase. Because lookup is case-sensitive, an input that spells it collection
                // yields an empty list on a fresh instance.
                JToken collectionArray = inputObject["Collection"];
                if (collectionArray != null && collectionArray.Type != JTokenType.Null)
                {
                    // Entries are appended in array order and accumulate across repeated calls. A
                    // non-array value under Collection fails the JArray cast before message and
                    // resultcode are read.
                    foreach (JToken collectionValue in ((JArray)collectionArray))
                    {
                        TargetAudienceObject targetAudienceObjectInstance = new TargetAudienceObject();
                        targetAudienceObjectInstance.DeserializeJson(collectionValue);
                        Collection.Add(targetAudienceObjectInstance);
                    }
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
