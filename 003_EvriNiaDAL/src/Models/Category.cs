/*
 * Represents one catalogue category or item: identity and type strings, poster image variants,
 * free and promotional flags, season and episode numbers, and a list of child Content entries. The
 * constructor creates the child list. DeserializeJson fills the model from a JSON object with
 * lowercase or camelCase keys and appends one Content per array element. Most fields are copied
 * with explicit conversions, but the bookmark is kept as the JSON text of whatever token it holds,
 * so callers receive serialized JSON rather than a plain value.
 */
namespace EvriNia.DAL.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections;
    using System.Collections.Generic;

    public class Category
    {
        /// <summary>
        /// Unlike the integer bookmark in BookmarkModel, this one is a string holding serialized
        /// JSON. DeserializeJson stores the token's text rather than converting it.
        /// </summary>
        private string _bookmark;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string Bookmark
        {
            get { return this._bookmark; }
            set { this._bookmark = value; }
        }
        
        private IList<Content> _content;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public IList<Content> Content
        {
            get { return this._content; }
            set { this._content = value; }
        }
        
        private string _contenttype;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string Contenttype
        {
            get { return this._contenttype; }
            set { this._contenttype = value; }
        }
        
        /// <summary>
        /// Depth is kept as text; a number sent in the JSON arrives as its string form and is never
        /// parsed.
        /// </summary>
        private string _depth;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string Depth
        {
            get { return this._depth; }
            set { this._depth = value; }
        }
        
        private string _description;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string Description
        {
            get { return this._description; }
            set { this._description = value; }
        }
        
        /// <summary>
        /// Season and episode are nullable ints, so an item without them reads as null rather than
        /// 0.
        /// </summary>
        private int? _episode;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public int? Episode
        {
            get { return this._episode; }
            set { this._episode = value; }
        }
        
        /// <summary>
        /// Nullable bool: null means the key was absent or null, which is distinct from an explicit
        /// false.
        /// </summary>
        private bool? _freecontent;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public bool? Freecontent
        {
            get { return this._freecontent; }
            set { this._freecontent = value; }
        }
        
        /// <summary>
        /// The JSON key is lowercase id and is matched case-sensitively, so ID or Id in the payload
        /// would be ignored.
        /// </summary>
        private int? _id;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public int? ID
        {
            get { return this._id; }
            set { this._id = value; }
        }
        
        /// <summary>
        /// The three poster fields come from three separate keys, and none is derived from another.
        /// A missing posterSquare stays null even when poster is set.
        /// </summary>
        private string _poster;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string Poster
        {
            get { return this._poster; }
            set { this._poster = value; }
        }
        
        private string _posterRectangle;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string PosterRectangle
        {
            get { return this._posterRectangle; }
            set { this._posterRectangle = value; }
        }
        
        private string _posterSquare;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string PosterSquare
        {
            get { return this._posterSquare; }
            set { this._posterSquare = value; }
        }
        
        private bool? _promo;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public bool? Promo
        {
            get { return this._promo; }
            set { this._promo = value; }
        }
        
        private int? _season;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public int? Season
        {
            get { return this._season; }
            set { this._season = value; }
        }
        
        private string _title;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string Title
        {
            get { return this._title; }
            set { this._title = value; }
        }
        
        private string _type;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string Type
        {
            get { return this._type; }
            set { this._type = value; }
        }
        
        private string _url;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string Url
        {
            get { return this._url; }
            set { this._url = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the Category class.
        /// </summary>
        public Category()
        {
            // The list is created up front so content elements can be appended during
            // deserialization. A category without a content key keeps an empty list.
            this.Content = new LazyList<Content>();
        }
        
        /// <summary>
        /// Deserialize the object
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // Null or JSON-null input changes nothing. A non-object token throws at the first
            // indexer call, before any field is set.
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                JToken bookmarkValue = inputObject["bookmark"];
                if (bookmarkValue != null && bookmarkValue.Type != JTokenType.Null)
                {
                    // ToString with Indented formatting writes JSON text. A string value abc
                    // becomes "abc" including the quotes, 42 becomes 42, and an object becomes
                    // multi-line indented JSON.
                    this.Bookmark = bookmarkValue.ToString(Newtonsoft.Json.Formatting.Indented);
                }
                JToken contentArray = inputObject["content"];
                if (contentArray != null && contentArray.Type != JTokenType.Null)
                {
                    // The content key must be a JSON array. An object here throws
                    // InvalidCastException and leaves the remaining fields at their previous
                    // values.
                    foreach (JToken contentValue in ((JArray)contentArray))
                    {
                        Content contentInstance = new Content();
                        contentInstance.DeserializeJson(contentValue);
                        // New elements are appended after any existing ones, so reusing an
                        // instance accumulates content from each call.
                        this.Content.Add(contentInstance);
                    }
                }
                JToken contenttypeValue = inputObject["contenttype"];
                if (contenttypeValue != null && contenttypeValue.Type != JTokenType.Null)
                {
                    this.Contenttype = ((string)contenttypeValue);
                }
                JToken depthValue = inputObject["depth"];
                if (depthValue != null && depthValue.Type != JTokenType.Null)
                {
                    this.Depth = ((string)depthValue);
                }
                JToken descriptionValue = inputObject["description"];
                if (descriptionValue != null && descriptionValue.Type != JTokenType.Null)
                {
                    this.Description = ((string)descriptionValue);
                }
                JToken episodeValue = inputObject["episode"];
                if (episodeValue != null && episodeValue.Type != JTokenType.Null)
                {
                    // Episode and season use the int conversion, which parses numeric strings and
                    // rounds fractions: "3" gives 3 and 2.7 gives 3. Other text throws.
                    this.Episode = ((int)episodeValue);
                }
                JToken freecontentValue = inputObject["freecontent"];
                if (freecontentValue != null && freecontentValue.Type != JTokenType.Null)
                {
                    // The bool conversion accepts true and false, the strings "true" and "false",
                    // and numbers, where 0 is false and any other number is true. Other text
                    // throws.
                    this.Freecontent = ((bool)freecontentValue);
                }
                JToken idValue = inputObject["id"];
                if (idValue != null && idValue.Type != JTokenType.Null)
                {
                    this.ID = ((int)idValue);
                }
                JToken posterValue = inputObject["poster"];
                if (posterValue != null && posterValue.Type != JTokenType.Null)
                {
                    this.Poster = ((string)posterValue);
                }
                JToken posterRectangleValue = inputObject["posterRectangle"];
                if (posterRectangleValue != null && posterRectangleValue.Type != JTokenType.Null)
                {
                    this.PosterRectangle = ((string)posterRectangleValue);
                }
                JToken posterSquareValue = inputObject["posterSquare"];
                if (posterSquareValue != null && posterSquareValue.Type != JTokenType.Null)
                {
                    this.PosterSquare = ((string)posterSquareValue);
                }
                JToken promoValue = inputObject["promo"];
                if (promoValue != null && promoValue.Type != JTokenType.Null)
                {
                    // promo follows the same bool rules, so a payload sending 1 sets Promo to
                    // true.
                    this.Promo = ((bool)promoValue);
                }
                JToken seasonValue = inputObject["season"];
                if (seasonValue != null && seasonValue.Type != JTokenType.Null)
                {
                    this.Season = ((int)seasonValue);
                }
                JToken titleValue = inputObject["title"];
                if (titleValue != null && titleValue.Type != JTokenType.Null)
                {
                    this.Title = ((string)titleValue);
                }
                JToken typeValue = inputObject["type"];
                if (typeValue != null && typeValue.Type != JTokenType.Null)
                {
                    this.Type = ((string)typeValue);
                }
                JToken urlValue = inputObject["url"];
                if (urlValue != null && urlValue.Type != JTokenType.Null)
                {
                    // url is the last key read, so any conversion failure earlier in the method
                    // leaves it untouched.
                    this.Url = ((string)urlValue);
                }
            }
        }
    }
}
