/*
 * Describes one sort option with a nullable numeric id, a nullable default flag and a name, which
 * DeserializeJson fills from a JSON object.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Microsoft.Rest;

namespace EvriNia.DAL.Models
{
    public class SortOrder
    {
        /// <summary>
        /// The nullable fields let an absent id or isDefault stay null rather than becoming 0 or
        /// false.
        /// </summary>
        int? _id;
        bool? _isDefault;
        string _name;

        public int? ID
        {
            get { return this._id; }
            set { this._id = value; }
        }
        
        public bool? IsDefault
        {
            get { return this._isDefault; }
            set { this._isDefault = value; }
        }
        
        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the SortOrder class.
        /// </summary>
        public SortOrder() { }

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
                JToken idValue = inputObject["id"];
                if (idValue != null && idValue.Type != JTokenType.Null)
                {
                    // Int conversion accepts a number or a numeric string, e.g. "3" gives 3. A
                    // non-numeric or out-of-range value throws and leaves isDefault and name
                    // unread.
                    ID = ((int)idValue);
                }
                JToken isDefaultValue = inputObject["isDefault"];
                if (isDefaultValue != null && isDefaultValue.Type != JTokenType.Null)
                {
                    // A missing isDefault stays null, so code that picks the default option has to
                    // decide for itself how to treat null.
                    IsDefault = ((bool)isDefaultValue);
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
