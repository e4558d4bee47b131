/*
 * Holds an autocomplete reply made of a message, a resultcode and a list of suggested words. The
 * constructor seeds SuggestedWords with an empty list so that DeserializeJson can append to it.
 * DeserializeJson copies the two strings and then adds each element of the suggestedWords array in
 * input order.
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
    public class SearchAutocompleteModel
    {
        string _message;
        string _resultcode;
        IList<string> _suggestedWords;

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
        
        public IList<string> SuggestedWords
        {
            get { return this._suggestedWords; }
            set { this._suggestedWords = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the SearchAutocompleteModel class.
        /// </summary>
        public SearchAutocompleteModel()
        {
            // DeserializeJson calls Add on this list without a null check. If the setter replaces
            // the list with null, a later parse whose input has suggestedWords will throw.
            SuggestedWords = new LazyList<string>();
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
                JToken suggestedWordsArray = inputObject["suggestedWords"];
                if (suggestedWordsArray != null && suggestedWordsArray.Type != JTokenType.Null)
                {
                    // Words are appended, not replaced: parsing two replies into the same instance
                    // concatenates them, e.g. [a,b] and then [c] gives a, b, c. A non-array value
                    // under this key fails the JArray cast.
                    foreach (JToken suggestedWordsValue in ((JArray)suggestedWordsArray))
                    {
                        // A JSON null element converts to a null string, which is added rather
                        // than skipped.
                        SuggestedWords.Add(((string)suggestedWordsValue));
                    }
                }
            }
        }
    }
}
