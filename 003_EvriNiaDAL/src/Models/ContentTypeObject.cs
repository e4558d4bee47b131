using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EvriNia.DAL.Models
{
    /// <summary>
    /// Content Type Object to set filter value for list of catgories
    /// </summary>
    public class ContentTypeObject
    {
        private int? _id;
        
        /// <summary>
        /// Optional. Content type Id category
        /// </summary>
        public int? ID
        {
            get { return this._id; }
            set { this._id = value; }
        }
        
        private string _name;
        
        /// <summary>
        /// Optional. Content Type name
        /// </summary>
        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the ContentTypeObject class.
        /// </summary>
        public ContentTypeObject() { }
        
        /// <summary>
        /// Deserialize the object
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // Null input leaves ID and Name unset.
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                JToken idValue = inputObject["id"];
                if (idValue != null && idValue.Type != JTokenType.Null)
                {
                    // The int cast throws on a non-numeric string or a value outside the Int32
                    // range; a JSON null is skipped above, so ID stays null.
                    ID = ((int)idValue);
                }
                JToken nameValue = inputObject["name"];
                if (nameValue != null && nameValue.Type != JTokenType.Null)
                {
                    Name = ((string)nameValue);
                }
            }
        }
    }
}
