using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EvriNia.DAL.Models
{
    /// <summary>
    /// Object for home page carousel home
    /// </summary>
    public class HomePageContentObject
    {
        private string _firstPublishDate;
        
        /// <summary>
        /// Optional. first publish date of the node
        /// </summary>
        public string FirstPublishDate
        {
            get { return this._firstPublishDate; }
            set { this._firstPublishDate = value; }
        }
        
        private string _lastPublishDate;
        
        /// <summary>
        /// Optional. last publish date of the node
        /// </summary>
        public string LastPublishDate
        {
            get { return this._lastPublishDate; }
            set { this._lastPublishDate = value; }
        }
        
        private int? _nodeId;
        
        /// <summary>
        /// Optional. node id of the content
        /// </summary>
        public int? NodeId
        {
            get { return this._nodeId; }
            set { this._nodeId = value; }
        }
        
        private int? _position;
        
        /// <summary>
        /// Optional. The position
        /// </summary>
        public int? Position
        {
            get { return this._position; }
            set { this._position = value; }
        }
        
        private string _targetAudience;
        
        /// <summary>
        /// Optional. the target audience of the node content
        /// </summary>
        public string TargetAudience
        {
            get { return this._targetAudience; }
            set { this._targetAudience = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the HomePageContentObject class.
        /// </summary>
        public HomePageContentObject() { }
        
        /// <summary>
        /// Deserialize the object
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // Null input leaves every property unset.
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                // Dates are kept as the raw strings from the reply, with no parsing or time zone
                // handling.
                JToken firstPublishDateValue = inputObject["FirstPublishDate"];
                if (firstPublishDateValue != null && firstPublishDateValue.Type != JTokenType.Null)
                {
                    FirstPublishDate = ((string)firstPublishDateValue);
                }
                JToken lastPublishDateValue = inputObject["LastPublishDate"];
                if (lastPublishDateValue != null && lastPublishDateValue.Type != JTokenType.Null)
                {
                    LastPublishDate = ((string)lastPublishDateValue);
                }
                JToken nodeIdValue = inputObject["NodeId"];
                if (nodeIdValue != null && nodeIdValue.Type != JTokenType.Null)
                {
                    // Throws if "NodeId" is not an Int32-convertible value.
                    NodeId = ((int)nodeIdValue);
                }
                JToken positionValue = inputObject["Position"];
                if (positionValue != null && positionValue.Type != JTokenType.Null)
                {
                    // Position is read as given; no range or uniqueness check is made across the
                    // collection.
                    Position = ((int)positionValue);
                }
                JToken targetAudienceValue = inputObject["TargetAudience"];
                if (targetAudienceValue != null && targetAudienceValue.Type != JTokenType.Null)
                {
                    // A single string here, whereas FilterModel carries a list of audience
                    // objects.
                    TargetAudience = ((string)targetAudienceValue);
                }
            }
        }
    }
}
