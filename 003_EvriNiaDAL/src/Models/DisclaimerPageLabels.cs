/*
 * Holds the labels for a disclaimer screen that has a privacy section and a terms and conditions
 * section, each with a button caption, a description and a title. DeserializeJson reads the six
 * strings from PascalCase keys of a JSON object. A key that is absent or JSON null leaves its
 * property unchanged. Config keeps its own Privacy and Termsandconditions strings, which it reads
 * from lowercase keys.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EvriNia.DAL.Models
{
    /// <summary>
    /// Labels for Disclaimer Page
    /// </summary>
    public class DisclaimerPageLabels
    {
        /// <summary>
        /// The fields come in matching privacy and terms pairs for button, description and title.
        /// Each field of a pair is read from its own key, so one side can be filled while the other
        /// stays null.
        /// </summary>
        private string _buttonPrivacy;
        
        /// <summary>
        /// Optional. Button Privacy
        /// </summary>
        public string ButtonPrivacy
        {
            get { return this._buttonPrivacy; }
            set { this._buttonPrivacy = value; }
        }
        
        private string _buttonTermsAndConditions;
        
        /// <summary>
        /// Optional. Button Terms and Conditions
        /// </summary>
        public string ButtonTermsAndConditions
        {
            get { return this._buttonTermsAndConditions; }
            set { this._buttonTermsAndConditions = value; }
        }
        
        private string _descriptionPrivacy;
        
        /// <summary>
        /// Optional. Description (text) Privacy
        /// </summary>
        public string DescriptionPrivacy
        {
            get { return this._descriptionPrivacy; }
            set { this._descriptionPrivacy = value; }
        }
        
        private string _descriptionTermsAndConditions;
        
        /// <summary>
        /// Optional. Terms and conditions description
        /// </summary>
        public string DescriptionTermsAndConditions
        {
            get { return this._descriptionTermsAndConditions; }
            set { this._descriptionTermsAndConditions = value; }
        }
        
        private string _titlePrivacy;
        
        /// <summary>
        /// Optional. Title Privacy
        /// </summary>
        public string TitlePrivacy
        {
            get { return this._titlePrivacy; }
            set { this._titlePrivacy = value; }
        }
        
        private string _titleTermsAndConditions;
        
        /// <summary>
        /// Optional. Terms and conditions title
        /// </summary>
        public string TitleTermsAndConditions
        {
            get { return this._titleTermsAndConditions; }
            set { this._titleTermsAndConditions = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the DisclaimerPageLabels class.
        /// </summary>
        public DisclaimerPageLabels() { }
        
        /// <summary>
        /// Deserialize the object
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // A null reference or JSON null skips all reads, so all six properties stay as they
            // were.
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                // Keys must match exactly, including case; ButtonTermsAndConditions has a capital
                // T, A and C. The lowercase termsandconditions key that Config uses would not
                // match here.
                JToken buttonPrivacyValue = inputObject["ButtonPrivacy"];
                if (buttonPrivacyValue != null && buttonPrivacyValue.Type != JTokenType.Null)
                {
                    ButtonPrivacy = ((string)buttonPrivacyValue);
                }
                JToken buttonTermsAndConditionsValue = inputObject["ButtonTermsAndConditions"];
                if (buttonTermsAndConditionsValue != null && buttonTermsAndConditionsValue.Type != JTokenType.Null)
                {
                    ButtonTermsAndConditions = ((string)buttonTermsAndConditionsValue);
                }
                JToken descriptionPrivacyValue = inputObject["DescriptionPrivacy"];
                if (descriptionPrivacyValue != null && descriptionPrivacyValue.Type != JTokenType.Null)
                {
                    DescriptionPrivacy = ((string)descriptionPrivacyValue);
                }
                JToken descriptionTermsAndConditionsValue = inputObject["DescriptionTermsAndConditions"];
                if (descriptionTermsAndConditionsValue != null && descriptionTermsAndConditionsValue.Type != JTokenType.Null)
                {
                    // Description strings are copied as they are, with no trimming or markup
                    // handling. The cast throws if the value is an object or array rather than a
                    // scalar.
                    DescriptionTermsAndConditions = ((string)descriptionTermsAndConditionsValue);
                }
                JToken titlePrivacyValue = inputObject["TitlePrivacy"];
                if (titlePrivacyValue != null && titlePrivacyValue.Type != JTokenType.Null)
                {
                    TitlePrivacy = ((string)titlePrivacyValue);
                }
                // This is the last read. If an earlier cast throws, this title keeps its earlier
                // value.
                JToken titleTermsAndConditionsValue = inputObject["TitleTermsAndConditions"];
                if (titleTermsAndConditionsValue != null && titleTermsAndConditionsValue.Type != JTokenType.Null)
                {
                    TitleTermsAndConditions = ((string)titleTermsAndConditionsValue);
                }
            }
        }
    }
}
