/*
 * Holds a list of HomePageContentObject entries, each with a node id, a position, publish dates
 * and a target audience, plus a message and a result code. DeserializeJson appends one entry for
 * each element of the Collection array, then reads the two scalar strings. Keys that are absent or
 * JSON null are skipped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EvriNia.DAL.Models
{
    /// <summary>
    /// Object for carousel home
    /// </summary>
    public class HomePagePositionModel
    {
        /// <summary>
        /// The constructor starts this as an empty LazyList. Entries stay in array order and are
        /// not sorted by their Position values.
        /// </summary>
        private IList<HomePageContentObject> _collection;
        
        /// <summary>
        /// Optional. Collection
        /// </summary>
        public IList<HomePageContentObject> Collection
        {
            get { return this._collection; }
            set { this._collection = value; }
        }
        
        private string _message;
        
        /// <summary>
        /// Optional. message
        /// </summary>
        public string Message
        {
            get { return this._message; }
            set { this._message = value; }
        }
        
        private string _resultcode;
        
        /// <summary>
        /// Optional. result code
        /// </summary>
        public string Resultcode
        {
            get { return this._resultcode; }
            set { this._resultcode = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the HomePagePositionModel class.
        /// </summary>
        public HomePagePositionModel()
        {
            this.Collection = new LazyList<HomePageContentObject>();
        }
        
        /// <summary>
        /// Deserialize the object
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                // Collection is PascalCase while message and resultcode are lowercase. Lookups are
                // case-sensitive, so a key named collection would be ignored.
                JToken collectionArray = inputObject["Collection"];
                if (collectionArray != null && collectionArray.Type != JTokenType.Null)
                {
                    foreach (JToken collectionValue in ((JArray)collectionArray))
                    {
                        HomePageContentObject homePageContentObjectInstance = new HomePageContentObject();
                        // The keys inside each entry, such as NodeId and Position, are PascalCase
                        // too. A JSON null entry gives an object with all its fields null.
                        homePageContentObjectInstance.DeserializeJson(collectionValue);
                        this.Collection.Add(homePageContentObjectInstance);
                    }
                }
                JToken messageValue = inputObject["message"];
                if (messageValue != null && messageValue.Type != JTokenType.Null)
                {
                    // Message is read after the collection, so if an entry throws, Message and
                    // Resultcode stay unset.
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
