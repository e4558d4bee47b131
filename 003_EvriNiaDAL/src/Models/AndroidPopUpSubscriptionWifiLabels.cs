/*
 * Stores nine optional label strings read from a JSON object under the same PascalCase keys that
 * AndroidPopUpSubscriptionLabels uses, so one payload shape can fill either class. A new instance
 * starts with every label null. DeserializeJson copies each key that is present and not JSON null
 * and ignores the rest. There is no validation, defaulting or serialization back to JSON.
 */
namespace EvriNia.DAL.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// The two label classes share no base type or interface, so code that handles both must treat
    /// them separately even though their members match one for one.
    /// </summary>
    public class AndroidPopUpSubscriptionWifiLabels
    {
        private string _buttonBack;

        /// <summary>
        /// Optional.
        /// </summary>
        public string ButtonBack
        {
            get { return this._buttonBack; }
            set { this._buttonBack = value; }
        }

        private string _buttonContinue;

        /// <summary>
        /// Optional.
        /// </summary>
        public string ButtonContinue
        {
            get { return this._buttonContinue; }
            set { this._buttonContinue = value; }
        }

        private string _buttonSubscribe;

        /// <summary>
        /// Optional.
        /// </summary>
        public string ButtonSubscribe
        {
            get { return this._buttonSubscribe; }
            set { this._buttonSubscribe = value; }
        }

        private string _descriptionFooter;

        /// <summary>
        /// Optional.
        /// </summary>
        public string DescriptionFooter
        {
            get { return this._descriptionFooter; }
            set { this._descriptionFooter = value; }
        }

        private string _descriptionStep1;

        /// <summary>
        /// Optional.
        /// </summary>
        public string DescriptionStep1
        {
            get { return this._descriptionStep1; }
            set { this._descriptionStep1 = value; }
        }

        private string _descriptionStep2;

        /// <summary>
        /// Optional.
        /// </summary>
        public string DescriptionStep2
        {
            get { return this._descriptionStep2; }
            set { this._descriptionStep2 = value; }
        }

        private string _subTitle;

        /// <summary>
        /// Optional.
        /// </summary>
        public string SubTitle
        {
            get { return this._subTitle; }
            set { this._subTitle = value; }
        }

        private string _textCost;

        /// <summary>
        /// Optional.
        /// </summary>
        public string TextCost
        {
            get { return this._textCost; }
            set { this._textCost = value; }
        }

        private string _textTC;

        /// <summary>
        /// Optional.
        /// </summary>
        public string TextTC
        {
            get { return this._textTC; }
            set { this._textTC = value; }
        }

        /// <summary>
        /// Initializes a new instance of the
        /// AndroidPopUpSubscriptionWifiLabels class.
        /// </summary>
        public AndroidPopUpSubscriptionWifiLabels()
        {
        }

        /// <summary>
        /// Deserialize the object
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // Returning without changes on a null or JSON-null token lets callers pass an optional
            // sub-object straight through. Non-object tokens such as arrays throw from the string
            // indexer below instead.
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                // Lookup is case-sensitive against the exact PascalCase name. An unknown or
                // differently cased key is ignored rather than reported.
                JToken buttonBackValue = inputObject["ButtonBack"];
                // A skipped key keeps whatever the property held before, so reusing an instance
                // merges payloads. For example, {"ButtonContinue":"Next"} followed by
                // {"ButtonContinue":null} still leaves "Next".
                if (buttonBackValue != null && buttonBackValue.Type != JTokenType.Null)
                {
                    // Numeric JSON values are converted to their invariant text, so 12.5 becomes
                    // "12.5". An object or array here throws and stops the remaining keys from
                    // being read.
                    this.ButtonBack = ((string)buttonBackValue);
                }
                JToken buttonContinueValue = inputObject["ButtonContinue"];
                if (buttonContinueValue != null && buttonContinueValue.Type != JTokenType.Null)
                {
                    this.ButtonContinue = ((string)buttonContinueValue);
                }
                JToken buttonSubscribeValue = inputObject["ButtonSubscribe"];
                if (buttonSubscribeValue != null && buttonSubscribeValue.Type != JTokenType.Null)
                {
                    this.ButtonSubscribe = ((string)buttonSubscribeValue);
                }
                JToken descriptionFooterValue = inputObject["DescriptionFooter"];
                if (descriptionFooterValue != null && descriptionFooterValue.Type != JTokenType.Null)
                {
                    this.DescriptionFooter = ((string)descriptionFooterValue);
                }
                JToken descriptionStep1Value = inputObject["DescriptionStep1"];
                if (descriptionStep1Value != null && descriptionStep1Value.Type != JTokenType.Null)
                {
                    this.DescriptionStep1 = ((string)descriptionStep1Value);
                }
                JToken descriptionStep2Value = inputObject["DescriptionStep2"];
                if (descriptionStep2Value != null && descriptionStep2Value.Type != JTokenType.Null)
                {
                    this.DescriptionStep2 = ((string)descriptionStep2Value);
                }
                JToken subTitleValue = inputObject["SubTitle"];
                if (subTitleValue != null && subTitleValue.Type != JTokenType.Null)
                {
                    this.SubTitle = ((string)subTitleValue);
                }
                JToken textCostValue = inputObject["TextCost"];
                if (textCostValue != null && textCostValue.Type != JTokenType.Null)
                {
                    this.TextCost = ((string)textCostValue);
                }
                // TextTC is read last, so it is left unchanged whenever any earlier conversion
                // throws.
                JToken textTCValue = inputObject["TextTC"];
                if (textTCValue != null && textTCValue.Type != JTokenType.Null)
                {
                    this.TextTC = ((string)textTCValue);
                }
            }
        }
    }
}
