/*
 * Builds the JSON body for a campaign request from three optional strings. Unlike the other models
 * here, it only serializes. SerializeJson writes each non-null property into a JSON object under
 * its lowercase key and returns that object.
 */
namespace EvriNia.DAL.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class CampaignRequest
    {
        private string _idaccount;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string Idaccount
        {
            get { return this._idaccount; }
            set { this._idaccount = value; }
        }
        
        private string _so;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string SO
        {
            get { return this._so; }
            set { this._so = value; }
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
        /// Initializes a new instance of the CampaignRequest class.
        /// </summary>
        public CampaignRequest()
        {
        }
        
        /// <summary>
        /// Serialize the object
        /// </summary>
        public virtual JToken SerializeJson(JToken outputObject)
        {
            // Passing null gets a new JObject. Passing an existing object adds to it in place,
            // overwriting these three keys and keeping any others.
            if (outputObject == null)
            {
                outputObject = new JObject();
            }
            // Only null is skipped, so an empty string is still written. With Idaccount "7", SO
            // null and Url "x", the result is {"idaccount":"7","url":"x"}.
            if (Idaccount != null)
            {
                outputObject["idaccount"] = Idaccount;
            }
            if (SO != null)
            {
                outputObject["so"] = SO;
            }
            if (Url != null)
            {
                outputObject["url"] = Url;
            }
            return outputObject;
        }
    }
}
