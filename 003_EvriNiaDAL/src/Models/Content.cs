/*
 * Describes one content item (titles, description, image addresses, identifiers, season and
 * episode numbers and flags) and fills it from a parsed JSON token. DeserializeJson reads each key
 * by exact, case-sensitive name and copies it only when it is present and not JSON null. Absent
 * keys leave the property as it was, so reusing an instance mixes old and new values. The integer
 * and boolean properties are nullable and stay null on a new instance when the JSON omits them.
 */
using Microsoft.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EvriNia.DAL.Models
{
    public class Content
    {
        /// <summary>
        /// No key in DeserializeJson fills CenterImage, so it stays null unless assigned directly.
        /// </summary>
        private string _centerImage;
        /// <summary>
        /// Filled from the bookmark key as an integer; null means the JSON did not include it.
        /// </summary>
        private int? _bookmark;
        private string _contentProvidereId;
        private string _contenttype;
        /// <summary>
        /// Read with a string cast, which also accepts a numeric or boolean JSON value and stores
        /// its text, but throws for an object or array.
        /// </summary>
        private string _depth;
        private string _description;
        private int? _episode;
        private string _externalID;
        private bool? _freecontent;
        /// <summary>
        /// Nullable, so an item without an id reads as null rather than 0.
        /// </summary>
        private int? _id;
        private string _masterID;
        /// <summary>
        /// Poster, PosterRectangle and PosterSquare come from separate keys. A response that sends
        /// only one of them leaves the other two as they were.
        /// </summary>
        private string _poster;
        private string _posterRectangle;
        private string _posterSquare;
        private bool? _promo;
        private int? _season;
        private string _title;
        /// <summary>
        /// Type and Contenttype are read from two distinct keys, "type" and "contenttype", and kept
        /// separate.
        /// </summary>
        private string _type;
        private string _url;
                
        public string CenterImage
        {
            get { return _centerImage; }
            set { _centerImage = value; }
        }
      
        public int? Bookmark
        {
            get { return _bookmark; }
            set { _bookmark = value; }
        }
      
        public string ContentProvidereId
        {
            get { return _contentProvidereId; }
            set { _contentProvidereId = value; }
        }
      
        public string Contenttype
        {
            get { return _contenttype; }
            set { _contenttype = value; }
        }
      
        public string Depth
        {
            get { return _depth; }
            set { _depth = value; }
        }
      
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
      
        public int? Episode
        {
            get { return _episode; }
            set { _episode = value; }
        }
      
        public string ExternalID
        {
            get { return _externalID; }
            set { _externalID = value; }
        }
      
        public bool? Freecontent
        {
            get { return _freecontent; }
            set { _freecontent = value; }
        }
      
        public int? ID
        {
            get { return _id; }
            set { _id = value; }
        }
      
        public string MasterID
        {
            get { return _masterID; }
            set { _masterID = value; }
        }
      
        public string Poster
        {
            get { return _poster; }
            set { _poster = value; }
        }
      
        public string PosterRectangle
        {
            get { return _posterRectangle; }
            set { _posterRectangle = value; }
        }
      
        public string PosterSquare
        {
            get { return _posterSquare; }
            set { _posterSquare = value; }
        }
      
        public bool? Promo
        {
            get { return _promo; }
            set { _promo = value; }
        }
      
        public int? Season
        {
            get { return _season; }
            set { _season = value; }
        }
      
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
      
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }
      
        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }
        
        /// <summary>
        /// Deserialize the object.
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // A null argument or a JSON null token makes the whole call a no-op, leaving every
            // property unchanged.
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {                
                // Keys are matched case-sensitively against the object's property names, so
                // "bookmark" will not match "Bookmark".
                JToken bookmarkValue = inputObject["bookmark"];
                if (bookmarkValue != null && bookmarkValue.Type != JTokenType.Null)
                {
                    // The int cast throws for a string that is not a number or for an array, and
                    // throws OverflowException for an integer beyond Int32 range. A JSON number
                    // with a fraction is converted to a nearby int rather than rejected.
                    this.Bookmark = ((int)bookmarkValue);
                }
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
                JToken episodeValue = inputObject["episode"];
                if (episodeValue != null && episodeValue.Type != JTokenType.Null)
                {
                    // Episode uses the same int cast, with the same limits, as Bookmark.
                    Episode = ((int)episodeValue);
                }
                JToken externalIDValue = inputObject["externalID"];
                if (externalIDValue != null && externalIDValue.Type != JTokenType.Null)
                {
                    ExternalID = ((string)externalIDValue);
                }
                JToken freecontentValue = inputObject["freecontent"];
                if (freecontentValue != null && freecontentValue.Type != JTokenType.Null)
                {
                    // Freecontent and Promo become true or false only when their keys are present.
                    // A missing key leaves null, which is distinct from false.
                    Freecontent = ((bool)freecontentValue);
                }
                JToken idValue = inputObject["id"];
                if (idValue != null && idValue.Type != JTokenType.Null)
                {
                    // ID comes from the lowercase "id" key. The other identifiers, externalID and
                    // masterID, stay strings and are copied without parsing.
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
                    Promo = ((bool)promoValue);
                }
                JToken seasonValue = inputObject["season"];
                if (seasonValue != null && seasonValue.Type != JTokenType.Null)
                {
                    // Season and Episode are independent keys; nothing here checks that one is set
                    // when the other is.
                    Season = ((int)seasonValue);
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
                    // Url is the last key read. A cast failure on any earlier key throws out of
                    // the method and leaves this and every later property unset for that call.
                    Url = ((string)urlValue);
                }
            }
        }
    }
}
