using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EvriNia.DAL.Models
{
    /// <summary>
    /// Labels for drm information
    /// </summary>
    public class DRMinformation
    {
        private string _licenseManagerUrl;
        
        /// <summary>
        /// Optional. License manager url
        /// </summary>
        public string LicenseManagerUrl
        {
            get { return this._licenseManagerUrl; }
            set { this._licenseManagerUrl = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the DRMinformation class.
        /// </summary>
        public DRMinformation() { }
        
        /// <summary>
        /// Deserialize the object
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // Null input leaves LicenseManagerUrl null.
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                JToken licenseManagerUrlValue = inputObject["licenseManagerUrl"];
                if (licenseManagerUrlValue != null && licenseManagerUrlValue.Type != JTokenType.Null)
                {
                    // The URL is kept as a plain string; it is not checked to be a well-formed
                    // URI.
                    LicenseManagerUrl = ((string)licenseManagerUrlValue);
                }
            }
        }
    }
}
