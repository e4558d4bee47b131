/*
 * Represents a catalogue response: a list of Content entries, a list of Reccomended entries, a
 * default item, a parent id, a total count, and a message and result code. The constructor creates
 * both lists, and DeserializeJson fills them by building one element object per JSON array entry.
 * The default item is built separately through DefaultCatalogueitem's own DeserializeJson.
 * Totalcontent is copied from the JSON rather than derived from the list, so it need not equal
 * Content.Count.
 */
namespace EvriNia.DAL.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections;
    using System.Collections.Generic;

    public class CatalogueModel
    {
        private IList<Content> _content;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public IList<Content> Content
        {
            get { return this._content; }
            set { this._content = value; }
        }
        
        private DefaultCatalogueitem _defaultcontent;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public DefaultCatalogueitem Defaultcontent
        {
            get { return this._defaultcontent; }
            set { this._defaultcontent = value; }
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
        
        private int? _parentId;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public int? ParentId
        {
            get { return this._parentId; }
            set { this._parentId = value; }
        }
        
        private IList<Reccomended> _reccomended;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public IList<Reccomended> Reccomended
        {
            get { return this._reccomended; }
            set { this._reccomended = value; }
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
        /// Read verbatim from totalcontent; nothing compares it with the number of items in
        /// Content.
        /// </summary>
        private int? _totalcontent;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public int? Totalcontent
        {
            get { return this._totalcontent; }
            set { this._totalcontent = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the CatalogueModel class.
        /// </summary>
        public CatalogueModel()
        {
            // Creating the lists here is what lets DeserializeJson call Add directly. A model
            // built from JSON without content or reccomended keys exposes empty lists, not null.
            this.Content = new LazyList<Content>();
            this.Reccomended = new LazyList<Reccomended>();
        }
        
        /// <summary>
        /// Deserialize the object
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                // The value must be a JSON array because of the JArray cast below. An object or
                // string throws and leaves every later key unread.
                JToken contentArray = inputObject["content"];
                if (contentArray != null && contentArray.Type != JTokenType.Null)
                {
                    foreach (JToken contentValue in ((JArray)contentArray))
                    {
                        Content contentInstance = new Content();
                        contentInstance.DeserializeJson(contentValue);
                        // Elements are appended in array order to whatever the list already holds,
                        // so deserializing into the same instance twice duplicates the content.
                        this.Content.Add(contentInstance);
                    }
                }
                JToken defaultcontentValue = inputObject["defaultcontent"];
                if (defaultcontentValue != null && defaultcontentValue.Type != JTokenType.Null)
                {
                    // The default item is replaced only when the key is present and non-null, and
                    // only after its own read finishes. A failed nested read therefore keeps the
                    // previous Defaultcontent.
                    DefaultCatalogueitem defaultcontentInstance = new DefaultCatalogueitem();
                    defaultcontentInstance.DeserializeJson(defaultcontentValue);
                    this.Defaultcontent = defaultcontentInstance;
                }
                JToken messageValue = inputObject["message"];
                if (messageValue != null && messageValue.Type != JTokenType.Null)
                {
                    this.Message = ((string)messageValue);
                }
                JToken parentIdValue = inputObject["parentId"];
                if (parentIdValue != null && parentIdValue.Type != JTokenType.Null)
                {
                    // parentId goes through the int conversion, so "12" becomes 12 and a
                    // non-numeric value throws.
                    this.ParentId = ((int)parentIdValue);
                }
                JToken reccomendedArray = inputObject["reccomended"];
                if (reccomendedArray != null && reccomendedArray.Type != JTokenType.Null)
                {
                    foreach (JToken reccomendedValue in ((JArray)reccomendedArray))
                    {
                        // This array follows the same append rule as content. A JSON null element
                        // still produces one Reccomended instance as long as its DeserializeJson
                        // returns.
                        Reccomended reccomendedInstance = new Reccomended();
                        reccomendedInstance.DeserializeJson(reccomendedValue);
                        this.Reccomended.Add(reccomendedInstance);
                    }
                }
                JToken resultcodeValue = inputObject["resultcode"];
                if (resultcodeValue != null && resultcodeValue.Type != JTokenType.Null)
                {
                    this.Resultcode = ((string)resultcodeValue);
                }
                JToken totalcontentValue = inputObject["totalcontent"];
                if (totalcontentValue != null && totalcontentValue.Type != JTokenType.Null)
                {
                    this.Totalcontent = ((int)totalcontentValue);
                }
            }
        }
    }
}
