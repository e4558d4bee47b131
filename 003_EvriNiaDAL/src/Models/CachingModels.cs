/*
 * Defines plain data classes that are filled from Newtonsoft.Json tokens: two containers,
 * LabelsPage and LabelsPopUp, that group nested label objects, several label classes holding
 * display strings, and small result models carrying message and resultcode strings plus, in some,
 * an id, a remaining-attempts count, a validity flag or a nested Profile. Each class has an empty
 * constructor, field-backed get/set properties and a virtual DeserializeJson that looks up a fixed
 * list of keys in the token and assigns only those that are present and not JSON null. The
 * containers and ProfileModel pass each nested object token to a fresh child instance's
 * DeserializeJson, so one call on a root object fills the whole tree from the top down. Instances
 * share no state; the expected order is to construct an object, then call DeserializeJson on it,
 * then read its properties.
 */
using System;
using System.Runtime;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EvriNia.DAL.Models
{
    /// <summary>
    /// Holds thirteen page-level label objects. Each stays null until DeserializeJson finds a
    /// matching, non-null key, so code reading a page's labels has to check for null before using
    /// it.
    /// </summary>
    public class LabelsPage
    {
        /// <summary>
        /// Initializes a new instance of the LabelsPage class.
        /// </summary>
        public LabelsPage()
        {
        }
        
        /// <summary>
        /// Stays null when the JSON has no "CreateProfilePageLabels" key or that key holds JSON
        /// null; the constructor sets nothing.
        /// </summary>
        private CreateProfilePageLabels _createProfilePageLabels;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public CreateProfilePageLabels CreateProfilePageLabels
        {
            get { return this._createProfilePageLabels; }
            // The setter does no checks, so callers may assign null or replace the child object
            // directly; DeserializeJson uses this same setter.
            set { this._createProfilePageLabels = value; }
        }
        
        private CreateSiblingProfilePageLabels _createSiblingProfilePageLabels;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public CreateSiblingProfilePageLabels CreateSiblingProfilePageLabels
        {
            get { return this._createSiblingProfilePageLabels; }
            set { this._createSiblingProfilePageLabels = value; }
        }
        
        /// <summary>
        /// The field and property are spelled DisclamerPageLabels while their type is
        /// DisclaimerPageLabels; the JSON key read at the matching step uses the property's
        /// spelling.
        /// </summary>
        private DisclaimerPageLabels _disclamerPageLabels;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public DisclaimerPageLabels DisclamerPageLabels
        {
            get { return this._disclamerPageLabels; }
            set { this._disclamerPageLabels = value; }
        }
        
        private InAppSubscriptionPageLabels _inAppSubscriptionPageLabels;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public InAppSubscriptionPageLabels InAppSubscriptionPageLabels
        {
            get { return this._inAppSubscriptionPageLabels; }
            set { this._inAppSubscriptionPageLabels = value; }
        }
        
        private LoginPageLabels _loginPageLabels;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public LoginPageLabels LoginPageLabels
        {
            get { return this._loginPageLabels; }
            set { this._loginPageLabels = value; }
        }
        
        /// <summary>
        /// Unlike its siblings, this property and its JSON key have no "Labels" suffix, and the
        /// type shares the property's name.
        /// </summary>
        private PinRegistrationPage _pinRegistrationPage;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public PinRegistrationPage PinRegistrationPage
        {
            get { return this._pinRegistrationPage; }
            set { this._pinRegistrationPage = value; }
        }
        
        private PrivacyPageLabels _privacyPageLabels;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public PrivacyPageLabels PrivacyPageLabels
        {
            get { return this._privacyPageLabels; }
            set { this._privacyPageLabels = value; }
        }
        
        private ProfileManagePageLabels _profileManagePageLabels;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public ProfileManagePageLabels ProfileManagePageLabels
        {
            get { return this._profileManagePageLabels; }
            set { this._profileManagePageLabels = value; }
        }
        
        private SetTimeLimitPageLabels _setTimeLimitPageLabels;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public SetTimeLimitPageLabels SetTimeLimitPageLabels
        {
            get { return this._setTimeLimitPageLabels; }
            set { this._setTimeLimitPageLabels = value; }
        }
        
        private TermsAndConditionsPageLabels _termsAndConditionsPageLabels;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public TermsAndConditionsPageLabels TermsAndConditionsPageLabels
        {
            get { return this._termsAndConditionsPageLabels; }
            set { this._termsAndConditionsPageLabels = value; }
        }
        
        private TutorialPageLabels _tutorialPageLabels;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public TutorialPageLabels TutorialPageLabels
        {
            get { return this._tutorialPageLabels; }
            set { this._tutorialPageLabels = value; }
        }
        
        private WelcomePageLabels _welcomePageLabels;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public WelcomePageLabels WelcomePageLabels
        {
            get { return this._welcomePageLabels; }
            set { this._welcomePageLabels = value; }
        }
        
        private WhoAreYouProfilePageLabels _whoAreYouProfilePageLabels;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public WhoAreYouProfilePageLabels WhoAreYouProfilePageLabels
        {
            get { return this._whoAreYouProfilePageLabels; }
            set { this._whoAreYouProfilePageLabels = value; }
        }
        
        /// <summary>
        /// Deserialize the object.
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // A C# null argument and a JSON null token both return without touching any property.
            // The string-key lookups below assume a JSON object; with an array or a primitive
            // token the indexer throws instead of being skipped.
            if (inputObject != null && inputObject.Type != Newtonsoft.Json.Linq.JTokenType.Null)
            {
                // On a JObject the string indexer returns C# null when the key is missing, and the
                // match is exact and case-sensitive, so "createProfilePageLabels" would not be
                // found.
                JToken createProfilePageLabelsValue = inputObject["CreateProfilePageLabels"];
                // There are two separate checks because the two cases look different. A missing
                // key gives C# null, while {"CreateProfilePageLabels": null} gives a token whose
                // Type is Null. Either way the property keeps whatever value it already had.
                if (createProfilePageLabelsValue != null && createProfilePageLabelsValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    // A new child is built on every call rather than reusing the current one. When
                    // the key is present, the old child is replaced as a whole, and labels it held
                    // that the new JSON lacks are lost. Top-level properties whose keys are absent
                    // are kept, so a second call on the same LabelsPage merges at this level but
                    // replaces below it.
                    CreateProfilePageLabels createProfilePageLabelsInstance = new CreateProfilePageLabels();
                    // The child is filled before it is assigned. If the child's DeserializeJson
                    // throws, this property keeps its previous value, properties assigned earlier
                    // in this method stay set, and the later keys are not read.
                    createProfilePageLabelsInstance.DeserializeJson(createProfilePageLabelsValue);
                    this.CreateProfilePageLabels = createProfilePageLabelsInstance;
                }
                // The keys are handled one at a time in a fixed order. Each one is independent, so
                // any mix of present and absent pages gives a partly filled LabelsPage.
                JToken createSiblingProfilePageLabelsValue = inputObject["CreateSiblingProfilePageLabels"];
                if (createSiblingProfilePageLabelsValue != null && createSiblingProfilePageLabelsValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    CreateSiblingProfilePageLabels createSiblingProfilePageLabelsInstance = new CreateSiblingProfilePageLabels();
                    createSiblingProfilePageLabelsInstance.DeserializeJson(createSiblingProfilePageLabelsValue);
                    this.CreateSiblingProfilePageLabels = createSiblingProfilePageLabelsInstance;
                }
                // The lookup key is the literal "DisclamerPageLabels", matched exactly. Renaming
                // the C# property would not change which JSON key is read.
                JToken disclamerPageLabelsValue = inputObject["DisclamerPageLabels"];
                if (disclamerPageLabelsValue != null && disclamerPageLabelsValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    DisclaimerPageLabels disclamerPageLabelsInstance = new DisclaimerPageLabels();
                    disclamerPageLabelsInstance.DeserializeJson(disclamerPageLabelsValue);
                    // Assigning without "this." goes through the same DisclamerPageLabels setter
                    // as the other branches.
                    DisclamerPageLabels = disclamerPageLabelsInstance;
                }
                JToken inAppSubscriptionPageLabelsValue = inputObject["InAppSubscriptionPageLabels"];
                if (inAppSubscriptionPageLabelsValue != null && inAppSubscriptionPageLabelsValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    InAppSubscriptionPageLabels inAppSubscriptionPageLabelsInstance = new InAppSubscriptionPageLabels();
                    inAppSubscriptionPageLabelsInstance.DeserializeJson(inAppSubscriptionPageLabelsValue);
                    this.InAppSubscriptionPageLabels = inAppSubscriptionPageLabelsInstance;
                }
                JToken loginPageLabelsValue = inputObject["LoginPageLabels"];
                if (loginPageLabelsValue != null && loginPageLabelsValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    LoginPageLabels loginPageLabelsInstance = new LoginPageLabels();
                    loginPageLabelsInstance.DeserializeJson(loginPageLabelsValue);
                    this.LoginPageLabels = loginPageLabelsInstance;
                }
                // The key is "PinRegistrationPage", with no "Labels" suffix, matching the property
                // name.
                JToken pinRegistrationPageValue = inputObject["PinRegistrationPage"];
                if (pinRegistrationPageValue != null && pinRegistrationPageValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    PinRegistrationPage pinRegistrationPageInstance = new PinRegistrationPage();
                    pinRegistrationPageInstance.DeserializeJson(pinRegistrationPageValue);
                    this.PinRegistrationPage = pinRegistrationPageInstance;
                }
                JToken privacyPageLabelsValue = inputObject["PrivacyPageLabels"];
                if (privacyPageLabelsValue != null && privacyPageLabelsValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    PrivacyPageLabels privacyPageLabelsInstance = new PrivacyPageLabels();
                    privacyPageLabelsInstance.DeserializeJson(privacyPageLabelsValue);
                    this.PrivacyPageLabels = privacyPageLabelsInstance;
                }
                JToken profileManagePageLabelsValue = inputObject["ProfileManagePageLabels"];
                if (profileManagePageLabelsValue != null && profileManagePageLabelsValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    ProfileManagePageLabels profileManagePageLabelsInstance = new ProfileManagePageLabels();
                    profileManagePageLabelsInstance.DeserializeJson(profileManagePageLabelsValue);
                    this.ProfileManagePageLabels = profileManagePageLabelsInstance;
                }
                // Same pattern as above: an absent key or a JSON null leaves
                // SetTimeLimitPageLabels unchanged, and an object token replaces it with a freshly
                // filled instance.
                JToken setTimeLimitPageLabelsValue = inputObject["SetTimeLimitPageLabels"];
                if (setTimeLimitPageLabelsValue != null && setTimeLimitPageLabelsValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    SetTimeLimitPageLabels setTimeLimitPageLabelsInstance = new SetTimeLimitPageLabels();
                    setTimeLimitPageLabelsInstance.DeserializeJson(setTimeLimitPageLabelsValue);
                    this.SetTimeLimitPageLabels = setTimeLimitPageLabelsInstance;
                }
                JToken termsAndConditionsPageLabelsValue = inputObject["TermsAndConditionsPageLabels"];
                if (termsAndConditionsPageLabelsValue != null && termsAndConditionsPageLabelsValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    TermsAndConditionsPageLabels termsAndConditionsPageLabelsInstance = new TermsAndConditionsPageLabels();
                    termsAndConditionsPageLabelsInstance.DeserializeJson(termsAndConditionsPageLabelsValue);
                    this.TermsAndConditionsPageLabels = termsAndConditionsPageLabelsInstance;
                }
                JToken tutorialPageLabelsValue = inputObject["TutorialPageLabels"];
                if (tutorialPageLabelsValue != null && tutorialPageLabelsValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    TutorialPageLabels tutorialPageLabelsInstance = new TutorialPageLabels();
                    tutorialPageLabelsInstance.DeserializeJson(tutorialPageLabelsValue);
                    this.TutorialPageLabels = tutorialPageLabelsInstance;
                }
                // If this key holds a string or a number instead of an object, it is still not
                // JSON null, so it reaches the child's DeserializeJson, where the string-key
                // lookups on a primitive token throw.
                JToken welcomePageLabelsValue = inputObject["WelcomePageLabels"];
                if (welcomePageLabelsValue != null && welcomePageLabelsValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    WelcomePageLabels welcomePageLabelsInstance = new WelcomePageLabels();
                    welcomePageLabelsInstance.DeserializeJson(welcomePageLabelsValue);
                    this.WelcomePageLabels = welcomePageLabelsInstance;
                }
                JToken whoAreYouProfilePageLabelsValue = inputObject["WhoAreYouProfilePageLabels"];
                if (whoAreYouProfilePageLabelsValue != null && whoAreYouProfilePageLabelsValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    WhoAreYouProfilePageLabels whoAreYouProfilePageLabelsInstance = new WhoAreYouProfilePageLabels();
                    whoAreYouProfilePageLabelsInstance.DeserializeJson(whoAreYouProfilePageLabelsValue);
                    this.WhoAreYouProfilePageLabels = whoAreYouProfilePageLabelsInstance;
                }
            }
        }
    }
    
    /// <summary>
    /// Groups six pop-up label objects. Its shape and its fill rules match LabelsPage: each
    /// property stays null until its key appears with a non-null value.
    /// </summary>
    public class LabelsPopUp
    {
        /// <summary>
        /// Initializes a new instance of the LabelsPopUp class.
        /// </summary>
        public LabelsPopUp()
        {
        }
        
        /// <summary>
        /// Null until the key "AndroidPopUpSubscriptionLabels" is found with a non-null value; no
        /// default instance is created.
        /// </summary>
        private AndroidPopUpSubscriptionLabels _androidPopUpSubscriptionLabels;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public AndroidPopUpSubscriptionLabels AndroidPopUpSubscriptionLabels
        {
            get { return this._androidPopUpSubscriptionLabels; }
            set { this._androidPopUpSubscriptionLabels = value; }
        }
        
        /// <summary>
        /// A separate object from AndroidPopUpSubscriptionLabels with its own key, so the two can
        /// be present or absent independently of each other.
        /// </summary>
        private AndroidPopUpSubscriptionWifiLabels _androidPopUpSubscriptionWifiLabels;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public AndroidPopUpSubscriptionWifiLabels AndroidPopUpSubscriptionWifiLabels
        {
            get { return this._androidPopUpSubscriptionWifiLabels; }
            set { this._androidPopUpSubscriptionWifiLabels = value; }
        }
        
        private DeactivateSubscriptionLabels _deactivateSubscriptionLabels;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public DeactivateSubscriptionLabels DeactivateSubscriptionLabels
        {
            get { return this._deactivateSubscriptionLabels; }
            set { this._deactivateSubscriptionLabels = value; }
        }
        
        private LauncherInfoLabels _launcherInfoLabels;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public LauncherInfoLabels LauncherInfoLabels
        {
            get { return this._launcherInfoLabels; }
            set { this._launcherInfoLabels = value; }
        }
        
        private ParentalControlLabels _parentalControlLabels;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public ParentalControlLabels ParentalControlLabels
        {
            get { return this._parentalControlLabels; }
            set { this._parentalControlLabels = value; }
        }
        
        private WifiAuthLabels _wifiAuthLabels;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public WifiAuthLabels WifiAuthLabels
        {
            get { return this._wifiAuthLabels; }
            set { this._wifiAuthLabels = value; }
        }
        
        /// <summary>
        /// Deserialize the object.
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // Same guard as in LabelsPage: null input or a JSON null token is ignored, and any
            // non-object token makes the keyed lookups below throw.
            if (inputObject != null && inputObject.Type != Newtonsoft.Json.Linq.JTokenType.Null)
            {
                // Keys are case-sensitive exact names. For example,
                // {"androidPopUpSubscriptionLabels": {...}} matches nothing here and leaves the
                // property null.
                JToken androidPopUpSubscriptionLabelsValue = inputObject["AndroidPopUpSubscriptionLabels"];
                if (androidPopUpSubscriptionLabelsValue != null && androidPopUpSubscriptionLabelsValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    // A fresh child replaces any earlier one whenever the key is present, so
                    // calling DeserializeJson twice does not merge the two payloads' strings
                    // inside this child.
                    AndroidPopUpSubscriptionLabels androidPopUpSubscriptionLabelsInstance = new AndroidPopUpSubscriptionLabels();
                    androidPopUpSubscriptionLabelsInstance.DeserializeJson(androidPopUpSubscriptionLabelsValue);
                    this.AndroidPopUpSubscriptionLabels = androidPopUpSubscriptionLabelsInstance;
                }
                JToken androidPopUpSubscriptionWifiLabelsValue = inputObject["AndroidPopUpSubscriptionWifiLabels"];
                if (androidPopUpSubscriptionWifiLabelsValue != null && androidPopUpSubscriptionWifiLabelsValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    AndroidPopUpSubscriptionWifiLabels androidPopUpSubscriptionWifiLabelsInstance = new AndroidPopUpSubscriptionWifiLabels();
                    androidPopUpSubscriptionWifiLabelsInstance.DeserializeJson(androidPopUpSubscriptionWifiLabelsValue);
                    this.AndroidPopUpSubscriptionWifiLabels = androidPopUpSubscriptionWifiLabelsInstance;
                }
                JToken deactivateSubscriptionLabelsValue = inputObject["DeactivateSubscriptionLabels"];
                if (deactivateSubscriptionLabelsValue != null && deactivateSubscriptionLabelsValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    DeactivateSubscriptionLabels deactivateSubscriptionLabelsInstance = new DeactivateSubscriptionLabels();
                    deactivateSubscriptionLabelsInstance.DeserializeJson(deactivateSubscriptionLabelsValue);
                    this.DeactivateSubscriptionLabels = deactivateSubscriptionLabelsInstance;
                }
                // LauncherInfoLabels is shown below; its DeserializeJson reads ButtonContinue,
                // Text and TextHuawei from the token passed in here.
                JToken launcherInfoLabelsValue = inputObject["LauncherInfoLabels"];
                if (launcherInfoLabelsValue != null && launcherInfoLabelsValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    LauncherInfoLabels launcherInfoLabelsInstance = new LauncherInfoLabels();
                    launcherInfoLabelsInstance.DeserializeJson(launcherInfoLabelsValue);
                    this.LauncherInfoLabels = launcherInfoLabelsInstance;
                }
                JToken parentalControlLabelsValue = inputObject["ParentalControlLabels"];
                if (parentalControlLabelsValue != null && parentalControlLabelsValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    ParentalControlLabels parentalControlLabelsInstance = new ParentalControlLabels();
                    parentalControlLabelsInstance.DeserializeJson(parentalControlLabelsValue);
                    this.ParentalControlLabels = parentalControlLabelsInstance;
                }
                // Last key read. If any earlier child throws, this one is never reached and keeps
                // its previous value.
                JToken wifiAuthLabelsValue = inputObject["WifiAuthLabels"];
                if (wifiAuthLabelsValue != null && wifiAuthLabelsValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    WifiAuthLabels wifiAuthLabelsInstance = new WifiAuthLabels();
                    wifiAuthLabelsInstance.DeserializeJson(wifiAuthLabelsValue);
                    this.WifiAuthLabels = wifiAuthLabelsInstance;
                }
            }
        }
    }
    
    /// <summary>
    /// Three display strings, filled either through DeserializeJson under the keys ButtonContinue,
    /// Text and TextHuawei or through the setters.
    /// </summary>
    public class LauncherInfoLabels
    {
        /// <summary>
        /// Initializes a new instance of the LauncherInfoLabels class.
        /// </summary>
        public LauncherInfoLabels()
        {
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
        
        private string _text;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string Text
        {
            get { return this._text; }
            set { this._text = value; }
        }
        
        /// <summary>
        /// Kept beside Text as an independent string; nothing in this class chooses between Text
        /// and TextHuawei, so that choice is left to whatever reads them.
        /// </summary>
        private string _textHuawei;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string TextHuawei
        {
            get { return this._textHuawei; }
            set { this._textHuawei = value; }
        }
        
        /// <summary>
        /// Deserialize the object.
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // Calling this on a fresh instance leaves every string null that is missing from the
            // JSON; calling it on a filled instance changes only the strings whose keys are
            // present.
            if (inputObject != null && inputObject.Type != Newtonsoft.Json.Linq.JTokenType.Null)
            {
                JToken buttonContinueValue = inputObject["ButtonContinue"];
                if (buttonContinueValue != null && buttonContinueValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    // The explicit string cast returns the text of a string token and the text
                    // form of a number or boolean token, so {"ButtonContinue": 5} gives "5". An
                    // object or array token makes the cast throw. An empty string "" is kept as ""
                    // and not turned into null.
                    this.ButtonContinue = ((string)buttonContinueValue);
                }
                JToken textValue = inputObject["Text"];
                if (textValue != null && textValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    this.Text = ((string)textValue);
                }
                JToken textHuaweiValue = inputObject["TextHuawei"];
                if (textHuaweiValue != null && textHuaweiValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    // Read and assigned regardless of whether Text was present; the two keys do
                    // not depend on each other.
                    this.TextHuawei = ((string)textHuaweiValue);
                }
            }
        }
    }
    
    /// <summary>
    /// Login screen strings under the PascalCase keys ButtonContinue, ButtonPIN and Title.
    /// </summary>
    public class LoginPageLabels
    {
        /// <summary>
        /// Initializes a new instance of the LoginPageLabels class.
        /// </summary>
        public LoginPageLabels()
        {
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
        
        /// <summary>
        /// The JSON key is "ButtonPIN" with an upper-case PIN; because lookups are case-sensitive,
        /// "ButtonPin" would leave this null.
        /// </summary>
        private string _buttonPIN;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string ButtonPIN
        {
            get { return this._buttonPIN; }
            set { this._buttonPIN = value; }
        }
        
        private string _title;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string Title
        {
            get { return this._title; }
            set { this._title = value; }
        }
        
        /// <summary>
        /// Deserialize the object.
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // A JSON null token or a C# null reference leaves all three strings as they were, so
            // stale values from an earlier call can remain.
            if (inputObject != null && inputObject.Type != Newtonsoft.Json.Linq.JTokenType.Null)
            {
                JToken buttonContinueValue = inputObject["ButtonContinue"];
                if (buttonContinueValue != null && buttonContinueValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    this.ButtonContinue = ((string)buttonContinueValue);
                }
                JToken buttonPINValue = inputObject["ButtonPIN"];
                if (buttonPINValue != null && buttonPINValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    this.ButtonPIN = ((string)buttonPINValue);
                }
                JToken titleValue = inputObject["Title"];
                if (titleValue != null && titleValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    this.Title = ((string)titleValue);
                }
            }
        }
    }
    
    /// <summary>
    /// Result model whose JSON keys are all lower case ("id", "message", "resultcode"), unlike the
    /// PascalCase keys of the label classes.
    /// </summary>
    public class OTPModel
    {
        /// <summary>
        /// Initializes a new instance of the OTPModel class.
        /// </summary>
        public OTPModel()
        {
        }
        
        /// <summary>
        /// Exposed as ID but read from the key "id". Renaming the property would not change the
        /// key.
        /// </summary>
        private string _id;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string ID
        {
            get { return this._id; }
            set { this._id = value; }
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
        
        private string _resultcode;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string Resultcode
        {
            get { return this._resultcode; }
            set { this._resultcode = value; }
        }
        
        /// <summary>
        /// Deserialize the object.
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            if (inputObject != null && inputObject.Type != Newtonsoft.Json.Linq.JTokenType.Null)
            {
                // Because the match is exact, a payload with "ID" or "Id" is not found here, and
                // ID stays null even though a similarly named value is present.
                JToken idValue = inputObject["id"];
                if (idValue != null && idValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    this.ID = ((string)idValue);
                }
                JToken messageValue = inputObject["message"];
                if (messageValue != null && messageValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    this.Message = ((string)messageValue);
                }
                JToken resultcodeValue = inputObject["resultcode"];
                if (resultcodeValue != null && resultcodeValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    // Resultcode is kept as text and never parsed. A numeric JSON value such as 0
                    // becomes the string "0", so comparisons elsewhere have to use string values.
                    this.Resultcode = ((string)resultcodeValue);
                }
            }
        }
    }
    
    /// <summary>
    /// Parental-control strings read from the PascalCase keys ButtonContinue, Description and
    /// Title; each is set only when present and not JSON null.
    /// </summary>
    public class ParentalControlLabels
    {
        /// <summary>
        /// Initializes a new instance of the ParentalControlLabels class.
        /// </summary>
        public ParentalControlLabels()
        {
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
        
        private string _description;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string Description
        {
            get { return this._description; }
            set { this._description = value; }
        }
        
        private string _title;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string Title
        {
            get { return this._title; }
            set { this._title = value; }
        }
        
        /// <summary>
        /// Deserialize the object.
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // Each key is checked on its own, so a payload with only "Title" updates Title and
            // leaves ButtonContinue and Description unchanged.
            if (inputObject != null && inputObject.Type != Newtonsoft.Json.Linq.JTokenType.Null)
            {
                JToken buttonContinueValue = inputObject["ButtonContinue"];
                if (buttonContinueValue != null && buttonContinueValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    this.ButtonContinue = ((string)buttonContinueValue);
                }
                JToken descriptionValue = inputObject["Description"];
                if (descriptionValue != null && descriptionValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    this.Description = ((string)descriptionValue);
                }
                JToken titleValue = inputObject["Title"];
                if (titleValue != null && titleValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    this.Title = ((string)titleValue);
                }
            }
        }
    }
    
    /// <summary>
    /// Carries only a message and a resultcode read from lower-case keys. PurchaseModel and
    /// RatingModel read the same two keys in the same way.
    /// </summary>
    public class PINModel
    {
        /// <summary>
        /// Initializes a new instance of the PINModel class.
        /// </summary>
        public PINModel()
        {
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
        
        private string _resultcode;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string Resultcode
        {
            get { return this._resultcode; }
            set { this._resultcode = value; }
        }
        
        /// <summary>
        /// Deserialize the object.
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // The same input token can be given to PINModel, PurchaseModel or RatingModel with
            // identical results for these two fields, since all three use the same keys and casts.
            if (inputObject != null && inputObject.Type != Newtonsoft.Json.Linq.JTokenType.Null)
            {
                JToken messageValue = inputObject["message"];
                if (messageValue != null && messageValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    this.Message = ((string)messageValue);
                }
                JToken resultcodeValue = inputObject["resultcode"];
                if (resultcodeValue != null && resultcodeValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    this.Resultcode = ((string)resultcodeValue);
                }
            }
        }
    }
    
    /// <summary>
    /// Four independent strings. Title, TitleCreate and TitleEdit are separate keys, and nothing
    /// here derives one from another.
    /// </summary>
    public class PinRegistrationPage
    {
        /// <summary>
        /// Initializes a new instance of the PinRegistrationPage class.
        /// </summary>
        public PinRegistrationPage()
        {
        }
        
        private string _buttonSave;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string ButtonSave
        {
            get { return this._buttonSave; }
            set { this._buttonSave = value; }
        }
        
        private string _title;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string Title
        {
            get { return this._title; }
            set { this._title = value; }
        }
        
        private string _titleCreate;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string TitleCreate
        {
            get { return this._titleCreate; }
            set { this._titleCreate = value; }
        }
        
        private string _titleEdit;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string TitleEdit
        {
            get { return this._titleEdit; }
            set { this._titleEdit = value; }
        }
        
        /// <summary>
        /// Deserialize the object.
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // Fills ButtonSave, Title, TitleCreate and TitleEdit in that order; an object or array
            // under any key makes its string cast throw and stops the later keys.
            if (inputObject != null && inputObject.Type != Newtonsoft.Json.Linq.JTokenType.Null)
            {
                JToken buttonSaveValue = inputObject["ButtonSave"];
                if (buttonSaveValue != null && buttonSaveValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    this.ButtonSave = ((string)buttonSaveValue);
                }
                JToken titleValue = inputObject["Title"];
                if (titleValue != null && titleValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    this.Title = ((string)titleValue);
                }
                JToken titleCreateValue = inputObject["TitleCreate"];
                if (titleCreateValue != null && titleCreateValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    this.TitleCreate = ((string)titleCreateValue);
                }
                JToken titleEditValue = inputObject["TitleEdit"];
                if (titleEditValue != null && titleEditValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    this.TitleEdit = ((string)titleEditValue);
                }
            }
        }
    }
    
    /// <summary>
    /// Result model with two nullable value fields, so each one can report "not supplied"
    /// separately from a real false or 0.
    /// </summary>
    public class PINVerificationModel
    {
        /// <summary>
        /// Initializes a new instance of the PINVerificationModel class.
        /// </summary>
        public PINVerificationModel()
        {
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
        
        /// <summary>
        /// Null means "remainingattempts" was missing or JSON null; 0 means the JSON actually held
        /// zero.
        /// </summary>
        private int? _remainingattempts;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public int? Remainingattempts
        {
            get { return this._remainingattempts; }
            set { this._remainingattempts = value; }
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
        
        /// <summary>
        /// Three states: null when "valid" was absent or null, otherwise true or false exactly as
        /// the JSON gave it.
        /// </summary>
        private bool? _valid;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public bool? Valid
        {
            get { return this._valid; }
            set { this._valid = value; }
        }
        
        /// <summary>
        /// Deserialize the object.
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // An exception from one cast stops the method midway. For example,
            // {"message":"m","remainingattempts":"x","valid":true} sets Message, then throws on
            // "x", leaving Resultcode and Valid as they were.
            if (inputObject != null && inputObject.Type != Newtonsoft.Json.Linq.JTokenType.Null)
            {
                JToken messageValue = inputObject["message"];
                if (messageValue != null && messageValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    this.Message = ((string)messageValue);
                }
                JToken remainingattemptsValue = inputObject["remainingattempts"];
                if (remainingattemptsValue != null && remainingattemptsValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    // The explicit int cast takes an integer token such as 3 and gives 3, which is
                    // then stored as int?. A value that cannot be converted, or a number beyond
                    // int range such as 3000000000, makes the cast throw.
                    this.Remainingattempts = ((int)remainingattemptsValue);
                }
                JToken resultcodeValue = inputObject["resultcode"];
                if (resultcodeValue != null && resultcodeValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    this.Resultcode = ((string)resultcodeValue);
                }
                JToken validValue = inputObject["valid"];
                if (validValue != null && validValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    // The explicit bool cast is used here. A JSON true or false maps straight
                    // across, and a token that cannot be converted to bool throws and leaves Valid
                    // unchanged.
                    this.Valid = ((bool)validValue);
                }
            }
        }
    }
    
    /// <summary>
    /// Privacy screen strings read from the keys Button, Description and Title; the single-button
    /// key is "Button", not ButtonContinue.
    /// </summary>
    public class PrivacyPageLabels
    {
        /// <summary>
        /// Initializes a new instance of the PrivacyPageLabels class.
        /// </summary>
        public PrivacyPageLabels()
        {
        }
        
        private string _button;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string Button
        {
            get { return this._button; }
            set { this._button = value; }
        }
        
        private string _description;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string Description
        {
            get { return this._description; }
            set { this._description = value; }
        }
        
        private string _title;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string Title
        {
            get { return this._title; }
            set { this._title = value; }
        }
        
        /// <summary>
        /// Deserialize the object.
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // Same fill rule as the other label classes: present, non-null keys overwrite, and
            // missing keys leave the current values in place.
            if (inputObject != null && inputObject.Type != Newtonsoft.Json.Linq.JTokenType.Null)
            {
                JToken buttonValue = inputObject["Button"];
                if (buttonValue != null && buttonValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    this.Button = ((string)buttonValue);
                }
                JToken descriptionValue = inputObject["Description"];
                if (descriptionValue != null && descriptionValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    this.Description = ((string)descriptionValue);
                }
                JToken titleValue = inputObject["Title"];
                if (titleValue != null && titleValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    this.Title = ((string)titleValue);
                }
            }
        }
    }
    
    /// <summary>
    /// Nine strings read from PascalCase keys. Activate and deactivate labels for both the launcher
    /// and the subscription are kept as separate properties, so showing one or the other is up to
    /// the code that reads them.
    /// </summary>
    public class ProfileManagePageLabels
    {
        /// <summary>
        /// Initializes a new instance of the ProfileManagePageLabels class.
        /// </summary>
        public ProfileManagePageLabels()
        {
        }
        
        private string _buttonActivateLauncher;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string ButtonActivateLauncher
        {
            get { return this._buttonActivateLauncher; }
            set { this._buttonActivateLauncher = value; }
        }
        
        private string _buttonActivateSubscription;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string ButtonActivateSubscription
        {
            get { return this._buttonActivateSubscription; }
            set { this._buttonActivateSubscription = value; }
        }
        
        private string _buttonDeactivateLauncher;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string ButtonDeactivateLauncher
        {
            get { return this._buttonDeactivateLauncher; }
            set { this._buttonDeactivateLauncher = value; }
        }
        
        private string _buttonDeactivateSubscription;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string ButtonDeactivateSubscription
        {
            get { return this._buttonDeactivateSubscription; }
            set { this._buttonDeactivateSubscription = value; }
        }
        
        private string _buttonEditPIN;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string ButtonEditPIN
        {
            get { return this._buttonEditPIN; }
            set { this._buttonEditPIN = value; }
        }
        
        private string _buttonInfoPrivacy;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string ButtonInfoPrivacy
        {
            get { return this._buttonInfoPrivacy; }
            set { this._buttonInfoPrivacy = value; }
        }
        
        /// <summary>
        /// Read from the key "ButtonTC" exactly, so the JSON must use that abbreviated, upper-case
        /// name.
        /// </summary>
        private string _buttonTC;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string ButtonTC
        {
            get { return this._buttonTC; }
            set { this._buttonTC = value; }
        }
        
        private string _buttonTutorial;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string ButtonTutorial
        {
            get { return this._buttonTutorial; }
            set { this._buttonTutorial = value; }
        }
        
        private string _title;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string Title
        {
            get { return this._title; }
            set { this._title = value; }
        }
        
        /// <summary>
        /// Deserialize the object.
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // Reads the nine keys in declaration order, each guarded on its own; on a fresh
            // instance any key missing from the payload leaves its string null.
            if (inputObject != null && inputObject.Type != Newtonsoft.Json.Linq.JTokenType.Null)
            {
                JToken buttonActivateLauncherValue = inputObject["ButtonActivateLauncher"];
                if (buttonActivateLauncherValue != null && buttonActivateLauncherValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    this.ButtonActivateLauncher = ((string)buttonActivateLauncherValue);
                }
                JToken buttonActivateSubscriptionValue = inputObject["ButtonActivateSubscription"];
                if (buttonActivateSubscriptionValue != null && buttonActivateSubscriptionValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    this.ButtonActivateSubscription = ((string)buttonActivateSubscriptionValue);
                }
                JToken buttonDeactivateLauncherValue = inputObject["ButtonDeactivateLauncher"];
                if (buttonDeactivateLauncherValue != null && buttonDeactivateLauncherValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    this.ButtonDeactivateLauncher = ((string)buttonDeactivateLauncherValue);
                }
                JToken buttonDeactivateSubscriptionValue = inputObject["ButtonDeactivateSubscription"];
                if (buttonDeactivateSubscriptionValue != null && buttonDeactivateSubscriptionValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    this.ButtonDeactivateSubscription = ((string)buttonDeactivateSubscriptionValue);
                }
                JToken buttonEditPINValue = inputObject["ButtonEditPIN"];
                if (buttonEditPINValue != null && buttonEditPINValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    this.ButtonEditPIN = ((string)buttonEditPINValue);
                }
                JToken buttonInfoPrivacyValue = inputObject["ButtonInfoPrivacy"];
                if (buttonInfoPrivacyValue != null && buttonInfoPrivacyValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    this.ButtonInfoPrivacy = ((string)buttonInfoPrivacyValue);
                }
                JToken buttonTCValue = inputObject["ButtonTC"];
                if (buttonTCValue != null && buttonTCValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    this.ButtonTC = ((string)buttonTCValue);
                }
                JToken buttonTutorialValue = inputObject["ButtonTutorial"];
                if (buttonTutorialValue != null && buttonTutorialValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    this.ButtonTutorial = ((string)buttonTutorialValue);
                }
                JToken titleValue = inputObject["Title"];
                if (titleValue != null && titleValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    this.Title = ((string)titleValue);
                }
            }
        }
    }
    
    /// <summary>
    /// Wraps an optional nested Profile with message and resultcode strings, all under lower-case
    /// keys.
    /// </summary>
    public class ProfileModel
    {
        /// <summary>
        /// Initializes a new instance of the ProfileModel class.
        /// </summary>
        public ProfileModel()
        {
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
        
        /// <summary>
        /// Null unless the "profile" key holds a non-null value; it is then filled through
        /// Profile's own DeserializeJson.
        /// </summary>
        private Profile _profile;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public Profile Profile
        {
            get { return this._profile; }
            set { this._profile = value; }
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
        
        /// <summary>
        /// Deserialize the object.
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            if (inputObject != null && inputObject.Type != Newtonsoft.Json.Linq.JTokenType.Null)
            {
                JToken messageValue = inputObject["message"];
                if (messageValue != null && messageValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    this.Message = ((string)messageValue);
                }
                // The key is lower-case "profile"; a payload using "Profile" is not matched and
                // the property stays null.
                JToken profileValue = inputObject["profile"];
                if (profileValue != null && profileValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    // A new Profile is created on each call where the key is present, so the old
                    // Profile object is replaced and not merged into.
                    Profile profileInstance = new Profile();
                    profileInstance.DeserializeJson(profileValue);
                    this.Profile = profileInstance;
                }
                JToken resultcodeValue = inputObject["resultcode"];
                if (resultcodeValue != null && resultcodeValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    // Read after Profile, so if the nested Profile throws while being filled,
                    // Resultcode is not updated for this payload.
                    this.Resultcode = ((string)resultcodeValue);
                }
            }
        }
    }
    
    /// <summary>
    /// Two strings read from "message" and "resultcode"; the same shape and rules as PINModel and
    /// RatingModel.
    /// </summary>
    public class PurchaseModel
    {
        /// <summary>
        /// Initializes a new instance of the PurchaseModel class.
        /// </summary>
        public PurchaseModel()
        {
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
        
        private string _resultcode;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string Resultcode
        {
            get { return this._resultcode; }
            set { this._resultcode = value; }
        }
        
        /// <summary>
        /// Deserialize the object.
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // A null or JSON-null token leaves Message and Resultcode as they were, which on a new
            // instance means both stay null.
            if (inputObject != null && inputObject.Type != Newtonsoft.Json.Linq.JTokenType.Null)
            {
                JToken messageValue = inputObject["message"];
                if (messageValue != null && messageValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    this.Message = ((string)messageValue);
                }
                JToken resultcodeValue = inputObject["resultcode"];
                if (resultcodeValue != null && resultcodeValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    this.Resultcode = ((string)resultcodeValue);
                }
            }
        }
    }
    
    /// <summary>
    /// Same two lower-case keys and the same string casts as PurchaseModel; filling one type from a
    /// token gives the same values as filling the other.
    /// </summary>
    public class RatingModel
    {
        /// <summary>
        /// Initializes a new instance of the RatingModel class.
        /// </summary>
        public RatingModel()
        {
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
        
        private string _resultcode;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string Resultcode
        {
            get { return this._resultcode; }
            set { this._resultcode = value; }
        }
        
        /// <summary>
        /// Deserialize the object.
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            if (inputObject != null && inputObject.Type != Newtonsoft.Json.Linq.JTokenType.Null)
            {
                JToken messageValue = inputObject["message"];
                if (messageValue != null && messageValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    this.Message = ((string)messageValue);
                }
                JToken resultcodeValue = inputObject["resultcode"];
                if (resultcodeValue != null && resultcodeValue.Type != Newtonsoft.Json.Linq.JTokenType.Null)
                {
                    // As in the other result models, the result code is kept as the raw JSON text
                    // and not parsed or checked against known codes.
                    this.Resultcode = ((string)resultcodeValue);
                }
            }
        }
    }
}
