using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EvriNia.DAL.Models
{
    /// <summary>
    /// Inform the user about his subscription payment state
    /// </summary>
    public class InAppSubscriptionPageLabels
    {
        private string _checkSubscription;
        
        /// <summary>
        /// Optional. Checking subscription status
        /// </summary>
        public string CheckSubscription
        {
            get { return this._checkSubscription; }
            set { this._checkSubscription = value; }
        }
        
        private string _description;
        
        /// <summary>
        /// Optional. Description for  Disappointed Screen
        /// </summary>
        public string Description
        {
            get { return this._description; }
            set { this._description = value; }
        }
        
        private string _subdescription;
        
        /// <summary>
        /// Optional. Sub description for Disappointed Screen
        /// </summary>
        public string Subdescription
        {
            get { return this._subdescription; }
            set { this._subdescription = value; }
        }
        
        private string _title;
        
        /// <summary>
        /// Optional. Title to appear in the top of the form
        /// </summary>
        public string Title
        {
            get { return this._title; }
            set { this._title = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the InAppSubscriptionPageLabels
        /// class.
        /// </summary>
        public InAppSubscriptionPageLabels() { }
        
        /// <summary>
        /// Deserialize the object
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // Null input leaves every label null.
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                // Each key is PascalCase and read independently; a missing one leaves only that
                // label null.
                JToken checkSubscriptionValue = inputObject["CheckSubscription"];
                if (checkSubscriptionValue != null && checkSubscriptionValue.Type != JTokenType.Null)
                {
                    CheckSubscription = ((string)checkSubscriptionValue);
                }
                JToken descriptionValue = inputObject["Description"];
                if (descriptionValue != null && descriptionValue.Type != JTokenType.Null)
                {
                    Description = ((string)descriptionValue);
                }
                JToken subdescriptionValue = inputObject["Subdescription"];
                if (subdescriptionValue != null && subdescriptionValue.Type != JTokenType.Null)
                {
                    Subdescription = ((string)subdescriptionValue);
                }
                JToken titleValue = inputObject["Title"];
                if (titleValue != null && titleValue.Type != JTokenType.Null)
                {
                    // An empty JSON string is kept as empty, not as absent.
                    Title = ((string)titleValue);
                }
            }
        }
    }
}
