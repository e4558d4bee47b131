/*
 * Carries a list of suggested Content items together with the message and resultcode strings. The
 * constructor starts Content as an empty list. DeserializeJson first walks the content array,
 * building, parsing and appending one Content per element, and then copies the two strings.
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
    public class SuggestedContentModel
    {
        IList<Content> _content;
        string _message;
        string _resultcode;
        
        /// <summary>
        /// The property has the same name as its element type, so inside this class the bare name
        /// Content can mean either. In the loop, new Content() resolves to the type and Content.Add
        /// resolves to this list.
        /// </summary>
        public IList<Content> Content
        {
            get { return this._content; }
            set { this._content = value; }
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
        /// Initializes a new instance of the SuggestedContentModel class.
        /// </summary>
        public SuggestedContentModel()
        {
            // Must be non-null when DeserializeJson runs, because items are appended without a
            // check.
            Content = new LazyList<Content>();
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
                JToken contentArray = inputObject["content"];
                if (contentArray != null && contentArray.Type != JTokenType.Null)
                {
                    // The array is read before message and resultcode, so a failure while parsing
                    // any element leaves those two strings unset.
                    foreach (JToken contentValue in ((JArray)contentArray))
                    {
                        Content contentInstance = new Content();
                        contentInstance.DeserializeJson(contentValue);
                        Content.Add(contentInstance);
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
