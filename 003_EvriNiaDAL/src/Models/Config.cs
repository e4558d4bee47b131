/*
 * Holds app configuration read from a JSON object: a list of Background entries and five strings
 * for compatible devices, forced update, launcher step URL, privacy and terms and conditions. The
 * constructor seeds Background with an empty LazyList so that DeserializeJson can append to it.
 * DeserializeJson reads each key in turn and hands each element of the background array to
 * Background.DeserializeJson. A key that is missing or JSON null leaves the matching property at
 * its current value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EvriNia.DAL.Models
{
    /// <summary>
    /// Config data
    /// </summary>
    public class Config
    {
        /// <summary>
        /// The constructor creates this list and DeserializeJson only appends to it; if it is set
        /// to null, a later DeserializeJson with a background array throws NullReferenceException.
        /// </summary>
        private IList<Background> _background;
        
        /// <summary>
        /// Optional. Background data
        /// </summary>
        public IList<Background> Background
        {
            get { return this._background; }
            set { this._background = value; }
        }
        
        private string _compatibledevices;
        
        /// <summary>
        /// Optional. Compatible devices
        /// </summary>
        public string Compatibledevices
        {
            get { return this._compatibledevices; }
            set { this._compatibledevices = value; }
        }
        
        private string _forceupdate;
        
        /// <summary>
        /// Optional. Force update
        /// </summary>
        public string Forceupdate
        {
            get { return this._forceupdate; }
            set { this._forceupdate = value; }
        }
        
        private string _launcherStepURL;
        
        /// <summary>
        /// Optional. Launcher step url
        /// </summary>
        public string LauncherStepURL
        {
            get { return this._launcherStepURL; }
            set { this._launcherStepURL = value; }
        }
        
        private string _privacy;
        
        /// <summary>
        /// Optional. Url for Privacy
        /// </summary>
        public string Privacy
        {
            get { return this._privacy; }
            set { this._privacy = value; }
        }
        
        private string _termsandconditions;
        
        /// <summary>
        /// Optional. Url for terms and conditions
        /// </summary>
        public string Termsandconditions
        {
            get { return this._termsandconditions; }
            set { this._termsandconditions = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the Config class.
        /// </summary>
        public Config()
        {
            this.Background = new LazyList<Background>();
        }
        
        /// <summary>
        /// Deserialize the object
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // A null reference or a JSON null token leaves every property unchanged. Any other
            // token that is not an object, such as an array or a scalar, makes the key lookups
            // below throw.
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                // JObject key lookups are case-sensitive, so these names must match the payload
                // exactly. launcherStepURL is mixed case while the other keys are all lower case.
                JToken backgroundArray = inputObject["background"];
                if (backgroundArray != null && backgroundArray.Type != JTokenType.Null)
                {
                    // The cast needs a JSON array; an object or scalar under this key throws
                    // InvalidCastException. Entries are appended, so calling DeserializeJson twice
                    // with two items each leaves four entries, and an empty array adds none.
                    foreach (JToken backgroundValue in ((JArray)backgroundArray))
                    {
                        Background backgroundInstance = new Background();
                        backgroundInstance.DeserializeJson(backgroundValue);
                        this.Background.Add(backgroundInstance);
                    }
                }
                JToken compatibledevicesValue = inputObject["compatibledevices"];
                if (compatibledevicesValue != null && compatibledevicesValue.Type != JTokenType.Null)
                {
                    Compatibledevices = ((string)compatibledevicesValue);
                }
                JToken forceupdateValue = inputObject["forceupdate"];
                if (forceupdateValue != null && forceupdateValue.Type != JTokenType.Null)
                {
                    // The flag is stored as text and not parsed, so any caller has to interpret
                    // the string itself.
                    Forceupdate = ((string)forceupdateValue);
                }
                JToken launcherStepURLValue = inputObject["launcherStepURL"];
                if (launcherStepURLValue != null && launcherStepURLValue.Type != JTokenType.Null)
                {
                    LauncherStepURL = ((string)launcherStepURLValue);
                }
                JToken privacyValue = inputObject["privacy"];
                if (privacyValue != null && privacyValue.Type != JTokenType.Null)
                {
                    Privacy = ((string)privacyValue);
                }
                JToken termsandconditionsValue = inputObject["termsandconditions"];
                if (termsandconditionsValue != null && termsandconditionsValue.Type != JTokenType.Null)
                {
                    Termsandconditions = ((string)termsandconditionsValue);
                }
            }
        }
    }
}
