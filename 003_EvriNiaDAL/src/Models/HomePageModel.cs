/*
 * Holds a home page carousel response: a catalogue list of Content items, a catalogue size, a
 * message and a result code. The constructor gives Catalogue an empty LazyList. DeserializeJson
 * appends one Content for each entry of the catalogue array, then reads the scalar fields from
 * lowercase keys.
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
    public class HomePageModel
    {
        private IList<Content> _catalogue;
        
        /// <summary>
        /// Optional. Catalogue list
        /// </summary>
        public IList<Content> Catalogue
        {
            get { return this._catalogue; }
            set { this._catalogue = value; }
        }
        
        /// <summary>
        /// This value is read on its own from the cataloguesize key and is never taken from
        /// Catalogue.Count. The two can disagree, for example a size of 40 with 10 entries
        /// returned.
        /// </summary>
        private int? _cataloguesize;
        
        /// <summary>
        /// Optional. Cataloguesize
        /// </summary>
        public int? Cataloguesize
        {
            get { return this._cataloguesize; }
            set { this._cataloguesize = value; }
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
        /// Initializes a new instance of the HomePageModel class.
        /// </summary>
        public HomePageModel()
        {
            this.Catalogue = new LazyList<Content>();
        }
        
        /// <summary>
        /// Deserialize the object
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // A null or JSON-null input leaves all fields as they were, and Catalogue keeps its
            // earlier entries.
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                JToken catalogueArray = inputObject["catalogue"];
                if (catalogueArray != null && catalogueArray.Type != JTokenType.Null)
                {
                    // A catalogue value that is not an array throws InvalidCastException. Each
                    // entry is appended, so reusing the instance keeps adding items.
                    foreach (JToken catalogueValue in ((JArray)catalogueArray))
                    {
                        Content contentInstance = new Content();
                        contentInstance.DeserializeJson(catalogueValue);
                        this.Catalogue.Add(contentInstance);
                    }
                }
                JToken cataloguesizeValue = inputObject["cataloguesize"];
                if (cataloguesizeValue != null && cataloguesizeValue.Type != JTokenType.Null)
                {
                    // The int cast throws if Newtonsoft cannot convert the value to an int. By
                    // then Catalogue has already been filled.
                    Cataloguesize = ((int)cataloguesizeValue);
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
