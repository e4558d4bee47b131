/*
 * Holds three optional strings for a subscription's service code, id and status, and fills them
 * from a JSON object with camelCase keys. DeserializeJson copies each key that is present and
 * non-null and leaves the others as they were. The values are kept as raw text with no parsing or
 * validation.
 */
namespace EvriNia.DAL.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class AppleStoreStatus
    {
        private string _serviceCode;

        /// <summary>
        /// Optional.
        /// </summary>
        public string ServiceCode
        {
            get { return this._serviceCode; }
            set { this._serviceCode = value; }
        }

        private string _subscriptionId;

        /// <summary>
        /// Optional.
        /// </summary>
        public string SubscriptionId
        {
            get { return this._subscriptionId; }
            set { this._subscriptionId = value; }
        }

        private string _subscriptionStatus;

        /// <summary>
        /// Optional.
        /// </summary>
        public string SubscriptionStatus
        {
            get { return this._subscriptionStatus; }
            set { this._subscriptionStatus = value; }
        }

        /// <summary>
        /// Initializes a new instance of the AppleStoreStatus class.
        /// </summary>
        public AppleStoreStatus()
        {
        }

        /// <summary>
        /// Deserialize the object
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // A null or JSON-null token leaves all three values unchanged. A non-object token
            // throws from the indexer.
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                JToken serviceCodeValue = inputObject["serviceCode"];
                if (serviceCodeValue != null && serviceCodeValue.Type != JTokenType.Null)
                {
                    // A numeric serviceCode such as 42 still lands here as the string "42" through
                    // the explicit conversion. An object value throws.
                    this.ServiceCode = ((string)serviceCodeValue);
                }
                JToken subscriptionIdValue = inputObject["subscriptionId"];
                if (subscriptionIdValue != null && subscriptionIdValue.Type != JTokenType.Null)
                {
                    this.SubscriptionId = ((string)subscriptionIdValue);
                }
                JToken subscriptionStatusValue = inputObject["subscriptionStatus"];
                if (subscriptionStatusValue != null && subscriptionStatusValue.Type != JTokenType.Null)
                {
                    // The status is stored verbatim, so any comparison against expected status
                    // words is left to callers and is case-sensitive if done with ordinary string
                    // equality.
                    this.SubscriptionStatus = ((string)subscriptionStatusValue);
                }
            }
        }
    }
}
