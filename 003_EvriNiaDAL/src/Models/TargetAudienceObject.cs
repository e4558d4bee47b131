/*
 * One audience entry: a nullable id and a name, filled by DeserializeJson from the id and name
 * keys. Absent or null keys leave the value unchanged.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Microsoft.Rest;

namespace EvriNia.DAL.Models
{
    public class TargetAudienceObject
    {
        /// <summary>
        /// Nullable so a missing id stays null instead of 0.
        /// </summary>
        int? _id;
        string _name;

        public int? ID
        {
            get { return this._id; }
            set { this._id = value; }
        }
        
        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the TargetAudienceObject class.
        /// </summary>
        public TargetAudienceObject() { }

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
                    // Converts a number or a numeric string, e.g. "7" gives 7. A value that cannot
                    // be converted throws before name is read; when this runs inside
                    // TargetAudienceModel, the parse of the whole list stops there.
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
