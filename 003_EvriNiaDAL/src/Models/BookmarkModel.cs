/*
 * Represents a response carrying an optional integer bookmark together with a message and result
 * code, filled from a JSON object by DeserializeJson. Each of the three keys is assigned only when
 * it is present and non-null; otherwise the property keeps its previous value.
 */
namespace EvriNia.DAL.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;

    public class BookmarkModel
    {
        /// <summary>
        /// Nullable, so a response without a bookmark reads as null rather than 0. Compare
        /// Category, which stores its bookmark as JSON text instead of a number.
        /// </summary>
        private int? _bookmark;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public int? Bookmark
        {
            get { return this._bookmark; }
            set { this._bookmark = value; }
        }
        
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
        /// Initializes a new instance of the BookmarkModel class.
        /// </summary>
        public BookmarkModel()
        {
        }
        
        /// <summary>
        /// Deserialize the object
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                JToken bookmarkValue = inputObject["bookmark"];
                if (bookmarkValue != null && bookmarkValue.Type != JTokenType.Null)
                {
                    // The int conversion parses a numeric string such as "90" to 90. Non-numeric
                    // text throws, which leaves message and resultcode unread.
                    this.Bookmark = ((int)bookmarkValue);
                }
                JToken messageValue = inputObject["message"];
                if (messageValue != null && messageValue.Type != JTokenType.Null)
                {
                    this.Message = ((string)messageValue);
                }
                JToken resultcodeValue = inputObject["resultcode"];
                if (resultcodeValue != null && resultcodeValue.Type != JTokenType.Null)
                {
                    this.Resultcode = ((string)resultcodeValue);
                }
            }
        }
    }
}
