/*
 * Holds the fields of one recommended item and fills them from a parsed JSON object.
 * DeserializeJson reads fourteen fixed keys in turn and writes each one through its property. A
 * key that is missing or holds JSON null leaves the property as it was, so on a fresh instance it
 * stays null. Strings go through Newtonsoft's explicit string conversion, while id and promo are
 * converted to int and bool, and those conversions throw when the JSON value cannot be converted.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Microsoft.Rest;

namespace EvriNia.DAL.Models
{
    public class Reccomended
    {
        /// <summary>
        /// None of the backing fields has a default. After a fresh instance is parsed, a null means
        /// the key was absent or explicitly null, and the two cases cannot be told apart.
        /// </summary>
        string _contentProvidereId;
        string _contenttype;
        string _depth;
        string _description;
        string _externalID;
        /// <summary>
        /// Nullable so that a missing id stays null instead of reading as 0.
        /// </summary>
        int? _id;
        string _masterID;
        string _poster;
        string _posterRectangle;
        string _posterSquare;
        /// <summary>
        /// Nullable for the same reason: an absent promo key leaves null rather than false.
        /// </summary>
        bool? _promo;
        string _title;
        string _type;
        string _url;

        /// <summary>
        /// Reads the key contentProvidereId, spelled exactly so; renaming the property does not
        /// change the key DeserializeJson looks up.
        /// </summary>
        public string ContentProvidereId
        {
            get { return this._contentProvidereId; }
            set { this._contentProvidereId = value; }
        }
        
        public string Contenttype
        {
            get { return this._contenttype; }
            set { this._contenttype = value; }
        }
        
        public string Depth
        {
            get { return this._depth; }
            set { this._depth = value; }
        }
        
        public string Description
        {
            get { return this._description; }
            set { this._description = value; }
        }
        
        public string ExternalID
        {
            get { return this._externalID; }
            set { this._externalID = value; }
        }
        
        public int? ID
        {
            get { return this._id; }
            set { this._id = value; }
        }
        
        public string MasterID
        {
            get { return this._masterID; }
            set { this._masterID = value; }
        }
        
        public string Poster
        {
            get { return this._poster; }
            set { this._poster = value; }
        }
        
        public string PosterRectangle
        {
            get { return this._posterRectangle; }
            set { this._posterRectangle = value; }
        }
        
        public string PosterSquare
        {
            get { return this._posterSquare; }
            set { this._posterSquare = value; }
        }
        
        public bool? Promo
        {
            get { return this._promo; }
            set { this._promo = value; }
        }
        
        public string Title
        {
            get { return this._title; }
            set { this._title = value; }
        }
        
        public string Type
        {
            get { return this._type; }
            set { this._type = value; }
        }
        
        public string Url
        {
            get { return this._url; }
            set { this._url = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the Reccomended class.
        /// </summary>
        public Reccomended() { }

        /// <summary>
        /// Deserialize the object
        /// </summary>
        /// <param name="inputObject">
        /// Input object to deserialize from
        /// </param>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // A null token or a JSON null literal skips the whole body and clears nothing, so
            // calling this twice merges the second input over the first. The string indexer
            // assumes an object; an array or a plain value throws at the first lookup.
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                // Lookup is ordinal and case-sensitive, so contentproviderid or ContentProvidereId
                // in the input is not matched.
                JToken contentProvidereIdValue = inputObject["contentProvidereId"];
                if (contentProvidereIdValue != null && contentProvidereIdValue.Type != JTokenType.Null)
                {
                    ContentProvidereId = ((string)contentProvidereIdValue);
                }
                JToken contenttypeValue = inputObject["contenttype"];
                if (contenttypeValue != null && contenttypeValue.Type != JTokenType.Null)
                {
                    Contenttype = ((string)contenttypeValue);
                }
                JToken depthValue = inputObject["depth"];
                if (depthValue != null && depthValue.Type != JTokenType.Null)
                {
                    Depth = ((string)depthValue);
                }
                JToken descriptionValue = inputObject["description"];
                if (descriptionValue != null && descriptionValue.Type != JTokenType.Null)
                {
                    Description = ((string)descriptionValue);
                }
                JToken externalIDValue = inputObject["externalID"];
                if (externalIDValue != null && externalIDValue.Type != JTokenType.Null)
                {
                    ExternalID = ((string)externalIDValue);
                }
                JToken idValue = inputObject["id"];
                if (idValue != null && idValue.Type != JTokenType.Null)
                {
                    // Int conversion accepts a JSON number or a numeric string, e.g. "42" gives
                    // 42. "abc" or a value beyond int range throws; by then the first five
                    // properties are already set, and masterID onward is left unread.
                    ID = ((int)idValue);
                }
                JToken masterIDValue = inputObject["masterID"];
                if (masterIDValue != null && masterIDValue.Type != JTokenType.Null)
                {
                    MasterID = ((string)masterIDValue);
                }
                JToken posterValue = inputObject["poster"];
                if (posterValue != null && posterValue.Type != JTokenType.Null)
                {
                    Poster = ((string)posterValue);
                }
                JToken posterRectangleValue = inputObject["posterRectangle"];
                if (posterRectangleValue != null && posterRectangleValue.Type != JTokenType.Null)
                {
                    PosterRectangle = ((string)posterRectangleValue);
                }
                JToken posterSquareValue = inputObject["posterSquare"];
                if (posterSquareValue != null && posterSquareValue.Type != JTokenType.Null)
                {
                    PosterSquare = ((string)posterSquareValue);
                }
                JToken promoValue = inputObject["promo"];
                if (promoValue != null && promoValue.Type != JTokenType.Null)
                {
                    // Bool conversion accepts true or false and also strings such as "true". A
                    // value that cannot be converted throws and leaves title, type and url unread.
                    Promo = ((bool)promoValue);
                }
                JToken titleValue = inputObject["title"];
                if (titleValue != null && titleValue.Type != JTokenType.Null)
                {
                    Title = ((string)titleValue);
                }
                JToken typeValue = inputObject["type"];
                if (typeValue != null && typeValue.Type != JTokenType.Null)
                {
                    Type = ((string)typeValue);
                }
                JToken urlValue = inputObject["url"];
                if (urlValue != null && urlValue.Type != JTokenType.Null)
                {
                    // A numeric or boolean url value is not rejected but stored as its string
                    // form; an object or array value throws.
                    Url = ((string)urlValue);
                }
            }
        }
    }
}
