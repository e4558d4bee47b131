/*
 * Holds the label sets for the app's pages and pop-ups, plus a message and a result code, all read
 * from one JSON object. DeserializeJson builds a new LabelsPage and a new LabelsPopUp from their
 * nested objects and assigns them, replacing any earlier instances. It then copies the two
 * strings.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EvriNia.DAL.Models
{
    /// <summary>
    /// Labels for login page, shared, help
    /// </summary>
    public class LabelConfiguration
    {
        /// <summary>
        /// Stays null when the LabelsPage key is absent or JSON null. Unlike the list models, this
        /// class creates no default instance, so callers must check for null before use.
        /// </summary>
        private LabelsPage _labelsPage;
        
        /// <summary>
        /// Optional. Labels for the differents screens
        /// </summary>
        public LabelsPage LabelsPage
        {
            get { return this._labelsPage; }
            set { this._labelsPage = value; }
        }
        
        private LabelsPopUp _labelsPopUp;
        
        /// <summary>
        /// Optional. Labels for the differents screens
        /// </summary>
        public LabelsPopUp LabelsPopUp
        {
            get { return this._labelsPopUp; }
            set { this._labelsPopUp = value; }
        }
        
        private string _message;
        
        /// <summary>
        /// Optional. Message
        /// </summary>
        public string Message
        {
            get { return this._message; }
            set { this._message = value; }
        }
        
        private string _resultcode;
        
        /// <summary>
        /// Optional. Result code
        /// </summary>
        public string Resultcode
        {
            get { return this._resultcode; }
            set { this._resultcode = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the LabelConfiguration class.
        /// </summary>
        public LabelConfiguration() { }
        
        /// <summary>
        /// Deserialize the object
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                // The nested keys are PascalCase, while message and resultcode below are
                // lowercase. JObject lookups are case-sensitive.
                JToken labelsPageValue = inputObject["LabelsPage"];
                if (labelsPageValue != null && labelsPageValue.Type != JTokenType.Null)
                {
                    // A new instance is built each time instead of filling the existing one. When
                    // the key is present, the earlier LabelsPage contents are discarded.
                    LabelsPage labelsPageInstance = new LabelsPage();
                    labelsPageInstance.DeserializeJson(labelsPageValue);
                    LabelsPage = labelsPageInstance;
                }
                JToken labelsPopUpValue = inputObject["LabelsPopUp"];
                if (labelsPopUpValue != null && labelsPopUpValue.Type != JTokenType.Null)
                {
                    LabelsPopUp labelsPopUpInstance = new LabelsPopUp();
                    labelsPopUpInstance.DeserializeJson(labelsPopUpValue);
                    LabelsPopUp = labelsPopUpInstance;
                }
                JToken messageValue = inputObject["message"];
                if (messageValue != null && messageValue.Type != JTokenType.Null)
                {
                    // Message is read after the nested labels, so if reading them throws, Message
                    // and Resultcode stay unset.
                    Message = ((string)messageValue);
                }
                JToken resultcodeValue = inputObject["resultcode"];
                if (resultcodeValue != null && resultcodeValue.Type != JTokenType.Null)
                {
                    Resultcode = ((string)resultcodeValue);
                }
            }
        }
    }
}
