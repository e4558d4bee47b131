using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EvriNia.DAL.Models
{
    /// <summary>
    /// Object for DefaultCatalogue
    /// </summary>
    public class DefaultCatalogueitem
    {
        private int? _id;
        
        /// <summary>
        /// Optional. Content Type Id category
        /// </summary>
        public int? ID
        {
            get { return this._id; }
            set { this._id = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the DefaultCatalogueitem class.
        /// </summary>
        public DefaultCatalogueitem() { }
        
        /// <summary>
        /// Deserialize the object
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // Only "id" is read; any other keys in the item are ignored.
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                JToken idValue = inputObject["id"];
                if (idValue != null && idValue.Type != JTokenType.Null)
                {
                    // Throws if "id" is not convertible to Int32, for example a fractional or
                    // oversized number.
                    ID = ((int)idValue);
                }
            }
        }
    }
}
