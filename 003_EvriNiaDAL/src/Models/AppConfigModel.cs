/*
 * Represents a configuration response that combines a result code and message with nested
 * configuration, DRM and versioning objects and two lists of purchase and subscription items. The
 * constructor creates both lists. DeserializeJson fills the model from a JSON object with
 * camelCase keys and hands each nested object or array element to that type's own DeserializeJson.
 * Nested objects are built fresh and replace any previous reference, whereas list elements are
 * appended to the lists the constructor created.
 */
namespace EvriNia.DAL.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections;
    using System.Collections.Generic;

    public class AppConfigModel
    {
        private Config _config;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public Config Config
        {
            get { return this._config; }
            set { this._config = value; }
        }
        
        private DRMinformation _drmInformation;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public DRMinformation DrmInformation
        {
            get { return this._drmInformation; }
            set { this._drmInformation = value; }
        }
        
        private string _message;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string Message
        {
            get { return this._message; }
            set { this._message = value; }
        }
        
        private IList<UmbracoPurchaseItem> _purchaseItemsiOS;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public IList<UmbracoPurchaseItem> PurchaseItemsiOS
        {
            get { return this._purchaseItemsiOS; }
            set { this._purchaseItemsiOS = value; }
        }
        
        private string _resultcode;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string Resultcode
        {
            get { return this._resultcode; }
            set { this._resultcode = value; }
        }
        
        private IList<UmbracoTMPSubscription> _subscriptionTMPItems;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public IList<UmbracoTMPSubscription> SubscriptionTMPItems
        {
            get { return this._subscriptionTMPItems; }
            set { this._subscriptionTMPItems = value; }
        }
        
        private VersioningModel _versioningmodel;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public VersioningModel Versioningmodel
        {
            get { return this._versioningmodel; }
            set { this._versioningmodel = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the AppConfigModel class.
        /// </summary>
        public AppConfigModel()
        {
            // Both lists exist before any JSON is read so that DeserializeJson can call Add
            // without a null check. A response that omits either array therefore yields an empty
            // list rather than null. If a caller later sets one of these properties to null,
            // deserializing that array throws.
            this.PurchaseItemsiOS = new LazyList<UmbracoPurchaseItem>();
            this.SubscriptionTMPItems = new LazyList<UmbracoTMPSubscription>();
        }
        
        /// <summary>
        /// Deserialize the object
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                JToken configValue = inputObject["config"];
                if (configValue != null && configValue.Type != JTokenType.Null)
                {
                    // A fresh Config is built and filled before it is assigned. The property is
                    // replaced only when the key holds a non-null value, and if the nested read
                    // throws, the previous Config stays in place.
                    Config configInstance = new Config();
                    configInstance.DeserializeJson(configValue);
                    this.Config = configInstance;
                }
                JToken drmInformationValue = inputObject["drmInformation"];
                if (drmInformationValue != null && drmInformationValue.Type != JTokenType.Null)
                {
                    DRMinformation drmInformationInstance = new DRMinformation();
                    drmInformationInstance.DeserializeJson(drmInformationValue);
                    this.DrmInformation = drmInformationInstance;
                }
                JToken messageValue = inputObject["message"];
                if (messageValue != null && messageValue.Type != JTokenType.Null)
                {
                    this.Message = ((string)messageValue);
                }
                // The token is cast to JArray, so the key must hold a JSON array. An object or
                // string here throws InvalidCastException and stops the rest of the read, while an
                // empty array adds nothing.
                JToken purchaseItemsiOSArray = inputObject["purchaseItemsiOS"];
                if (purchaseItemsiOSArray != null && purchaseItemsiOSArray.Type != JTokenType.Null)
                {
                    foreach (JToken purchaseItemsiOSValue in ((JArray)purchaseItemsiOSArray))
                    {
                        // One new UmbracoPurchaseItem is created and added per array element, even
                        // for an element that is JSON null, as long as its DeserializeJson
                        // returns.
                        UmbracoPurchaseItem umbracoPurchaseItemInstance = new UmbracoPurchaseItem();
                        umbracoPurchaseItemInstance.DeserializeJson(purchaseItemsiOSValue);
                        // Items are appended, not replaced: calling DeserializeJson twice with two
                        // elements each leaves four items in PurchaseItemsiOS.
                        this.PurchaseItemsiOS.Add(umbracoPurchaseItemInstance);
                    }
                }
                JToken resultcodeValue = inputObject["resultcode"];
                if (resultcodeValue != null && resultcodeValue.Type != JTokenType.Null)
                {
                    this.Resultcode = ((string)resultcodeValue);
                }
                // This array uses the same append behaviour as the purchase items. Existing
                // SubscriptionTMPItems entries are kept and new ones follow them in array order.
                JToken subscriptionTMPItemsArray = inputObject["subscriptionTMPItems"];
                if (subscriptionTMPItemsArray != null && subscriptionTMPItemsArray.Type != JTokenType.Null)
                {
                    foreach (JToken subscriptionTMPItemsValue in ((JArray)subscriptionTMPItemsArray))
                    {
                        UmbracoTMPSubscription umbracoTMPSubscriptionInstance = new UmbracoTMPSubscription();
                        umbracoTMPSubscriptionInstance.DeserializeJson(subscriptionTMPItemsValue);
                        this.SubscriptionTMPItems.Add(umbracoTMPSubscriptionInstance);
                    }
                }
                JToken versioningmodelValue = inputObject["versioningmodel"];
                if (versioningmodelValue != null && versioningmodelValue.Type != JTokenType.Null)
                {
                    // Like config and drmInformation, the versioning model is swapped in only
                    // after its own read completes. An absent key keeps the earlier reference.
                    VersioningModel versioningmodelInstance = new VersioningModel();
                    versioningmodelInstance.DeserializeJson(versioningmodelValue);
                    this.Versioningmodel = versioningmodelInstance;
                }
            }
        }
    }
}
