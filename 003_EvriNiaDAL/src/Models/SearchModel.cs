/*
 * Carries search results as a list of Content items, alongside the message and resultcode strings.
 * The constructor starts Searchresult as an empty list. DeserializeJson copies the strings, then
 * for each element of the searchresult array it builds a new Content, lets that Content parse
 * itself and appends it in input order.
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
    public class SearchModel
    {
        string _message;
        string _resultcode;
        IList<Content> _searchresult;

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

        public IList<Content> Searchresult
        {
            get { return this._searchresult; }
            set { this._searchresult = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the SearchModel class.
        /// </summary>
        public SearchModel()
        {
            // Must be non-null before DeserializeJson runs, because the loop appends without
            // checking.
            Searchresult = new LazyList<Content>();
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
                JToken searchresultArray = inputObject["searchresult"];
                if (searchresultArray != null && searchresultArray.Type != JTokenType.Null)
                {
                    // Each array element gets its own Content instance. Results accumulate across
                    // repeated calls, so reusing one SearchModel for two responses returns both
                    // result sets. A non-array value fails the JArray cast.
                    foreach (JToken searchresultValue in ((JArray)searchresultArray))
                    {
                        Content contentInstance = new Content();
                        contentInstance.DeserializeJson(searchresultValue);
                        // An item is added only after its parse returns. A throw inside
                        // Content.DeserializeJson keeps that element out of the list, while
                        // earlier elements stay.
                        Searchresult.Add(contentInstance);
                    }
                }
            }
        }
    }
}
