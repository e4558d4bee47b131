using System;
using System.Text;
using PCLCrypto;
using EvriNia.DAL.Models;
using Xamarin.Forms;

namespace EvriNia.ViewModels
{
    /// <summary>
    /// Process-wide settings and shared state. The plain static fields are mutable, so any page can
    /// change them, and the change is seen by every later reader in the app.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// The Outright/Situation value after seek action
        /// </summary>
        public static int TempSeekValue;

		/// <summary>
		/// The is modified profile clicked.
		/// </summary>
		public static bool IsModifiedProfileClicked;

		/// <summary>
		/// The is new profile.
		/// </summary>
		public static bool IsNewProfile;

		/// <summary>
		/// The is profile updated.
		/// </summary>
		public static bool IsProfileUpdated;

        /// <summary>
        /// The is thumbnail previous delete.
        /// </summary>
        public static bool IsPrevious_Deletion;

        /// <summary>
        /// The is searchfirst.
        /// </summary>
        public static bool IsSearchFirst;

        /// <summary>
        /// The is search result save check.
        /// </summary>
        public static bool IsSearchResultsSaved;

		/// <summary>
		/// The has subscription.
		/// </summary>
		public static bool HasSubscription;

        /// <summary>
        /// The add/update user card.
        /// </summary>
        public static bool IsNotModified;

       /// <summary>
       /// The is subscription popup.
       /// </summary>
       public static bool IsSubscriptionPopup;
        
        /// <summary>
        /// The session Identifier
        /// </summary>
        public static string SessionID;

		/// <summary>
		/// The line type.
		/// </summary>
		public static string LineType;

		/// <summary>
		/// The platform of the device.
		/// </summary>
		public static string Platform;

        /// <summary>
        /// The user identifier
        /// </summary>
        public static string UserID;

		/// <summary>
		/// The subscription status
		/// </summary>
		public static string StatoUtente;
        
		/// <summary>
		/// The app environment: P= production, PP = preproduction
		/// </summary>
		public  const string AppEnvironment = "P";

		/// <summary>
		/// Each *_PAGE property builds its navigation name again on every read, so a change to
		/// ApplicationContext.DeviceType shows up on the next read. On Mobile the base name gets
		/// "MobilePage" appended, otherwise "Page", e.g. "Disclaimer" gives "DisclaimerMobilePage"
		/// or "DisclaimerPage". Any rename of a page type must keep both suffixed forms matching
		/// these strings.
		/// </summary>
		public static string DISCLAIMER_PAGE
		{
			get
			{
				var page = "Disclaimer";
				// Only DeviceStyle.Mobile selects the mobile layout. Every other DeviceStyle value
				// falls through to the "Page" form.
				if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile)
				{
					return page + "MobilePage";
				}
				return page + "Page";
			}
		}

		public static string WELCOME_PAGE
		{
			get
			{
				var page = "Welcome";
				if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile)
				{
					return page + "MobilePage";
				}
				return page + "Page";
			}
		}
        
		public static string HOMEPREV_PAGE
		{
			get
			{
				var page = "HomePrev";
				if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile)
				{
					return page + "MobilePage";
				}
				return page + "Page";
			}
		}
        
		public static string CATEGORY_PAGE
		{
			get
			{
				var page = "CategoryDetail";
				if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile)
				{
					return page + "MobilePage";
				}
				return page + "Page";
			}
		}
        
		public static string CONTENT_PAGE
		{
			get
			{
				var page = "ContentDetail";
				if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile)
				{
					return page + "MobilePage";
				}
				return page + "Page";
			}
		}
       
		public static string CREATEPROFILE_PAGE
		{
			get
			{
				var page = "CreateProfile";
				if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile)
				{
					return page + "MobilePage";
				}
				return page + "Page";
			}
		}
       
		public static string EXTENDEDsPLASH_PAGE
		{
			get
			{
				var page = "ExtendedSplash";
				if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile)
				{
					return page + "MobilePage";
				}
				return page + "Page";
			}
		}
        
		public static string NOTIFICATION_PAGE
		{
			get
			{
				var page = "Notification";
				if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile)
				{
					return page + "MobilePage";
				}
				return page + "Page";
			}
		}

		public static string TUTORIALPREPAGE
		{
			get
			{
				var page = "TutorialPre";
				if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile)
				{
					return page + "MobilePage";
				}
				return page + "Page";
			}
		}
       
		public static string LOGIN_PAGE
		{
			get
			{
				var page = "Login";
				if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile)
				{
					return page + "MobilePage";
				}
				return page + "Page";
			}
		}
        
		public static string MEDIAPLAYER_PAGE
		{
			get
			{
				var page = "MediaPlayer";
				if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile)
				{
					return page + "MobilePage";
				}
				return page + "Page";
			}
		}
        
		public static string PINREGISTRATION_PAGE
		{
			get
			{
				var page = "PinRegisteration";
				if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile)
				{
					return page + "MobilePage";
				}
				return page + "Page";
			}
		}
        
		public static string PROFILEMANAGEMENT_PAGE
		{
			get
			{
				var page = "ProfileManage";
				if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile)
				{
					return page + "MobilePage";
				}
				return page + "Page";
			}
		}
        
		public static string PROFILEUAGAGE_PAGE
		{
			get
			{
				var page = "ProfileUsage";
				if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile)
				{
					return page + "MobilePage";
				}
				return page + "Page";
			}
		}

        public static string SEARCH_PAGE
        {
            get
            {
                var page = "Search";
                if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile)
                {
                    return page + "MobilePage";
                }
                return page + "Page";
            }
        }
        
		/// <summary>
		/// This property has no device check, so phone and tablet both get "WebViewerPage".
		/// </summary>
		public static string WEBVIEWER_PAGE
        {
			get 
			{
                return "WebViewer" + "Page";
            }
        }
        
		public static string INAPPSUBSCRIPTION_PAGE
        {
            get
            {
                var page = "InAppSubscription";
                if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile)
                {
                    return page + "MobilePage";
                }
                return page + "Page";
            }
        }
        
		public static string INAPPSUBSCRIPTIONDETAIL_PAGE
        {
            get
            {
                var page = "InAppPurchaseDetail";
                if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile)
                {
                    return page + "MobilePage";
                }
                return page + "Page";
            }
        }
        
		public static string WHOAREYOUPROFILE_PAGE
        {
            get
            {
                var page = "WhoAreYouProfile";
                if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile)
                {
                    return page + "MobilePage";
                }
                return page + "Page";
            }
        }
        
		public static string TUTORIAL_PAGE
        {
            get
            {
                var page = "Tutorial";
                if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile)
                {
                    return page + "MobilePage";
                }
                return page + "Page";
            }
        }
        
		public static string SLEEP_PAGE
        {
            get
            {
				var page = "Sleep";
				if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile)
				{
					return page + "MobilePage";
				}
				return page + "Page";
            }
        }
		
		public static string SETTIMELIMIT_PAGE
        {
            get
            {
				var page = "SetTimeLimit";
				if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile)
				{
					return page + "MobilePage";
				}
				return page + "Page";
            }
        }
        
		public static string CREATESIBLINGPROFILE_PAGE
        {
            get
            {
				var page = "CreateSiblingProfile";
				if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile)
				{
					return page + "MobilePage";
				}
				return page + "Page";
            }
        }

        /// <summary>
        /// Follows the same suffix rule as the other pages, but its base string already ends in
        /// "Page", and the suffix is appended to that base as it stands.
        /// </summary>
        public static string WIFIAUTH
        {
            get
            {
				var page = "WifiAuthPage";
				if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile)
				{
					return page + "MobilePage";
				}
				return page + "Page";
            }
        }

		public static string TERMSANDCONDITION_PAGE
        {
			get 
			{
				var page = "TermsAndConditions";
				if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile)
				{
					return page + "MobilePage";
				}
				return page + "Page";
			}
		}

		public static string PRIVACY_PAGE
        {
            get
            {
				var page = "Privacy";
				if (ApplicationContext.DeviceType == ApplicationContext.DeviceStyle.Mobile)
				{
					return page + "MobilePage";
				}
				return page + "Page";
            }
		}

		public static string PLAY_BUTTON
        {
            get
            {
				return "PlayButton.png";
            }
        }
        
		public static string AUDIO_BUTTON
		{
			get
			{
				return "audioicon.png";
			}
		}

        public static string DEFAULTPROFILE_IMAGE
		{
			get 
			{
                return "DefaultProfile.png";
			}
		}

		public static string ICONPROFILE
		{
			get
			{
				return " ";
			}
		}

		public static string SLEEPPROFILE_IMAGE
		{
			get
			{
				return "PlaceholderTile.png";
			}
		}

        /// <summary>
        /// Static flags that keep their value for the life of the process. Nothing in this class
        /// resets them, so whoever sets one to true must clear it again.
        /// </summary>
        public static bool REFRESH_REQUIRED = false;
        public static bool PROFILE_CHANGED = false;
		
		  /// <summary>
        /// The local folder name.
        /// </summary>
        public static string LOCAL_FOLDER_NAME = "EvriNia";

        /// <summary>
        /// Local file name
        /// </summary>
        public static string LOCAL_FILE_NAME = "AppLaunchData.json";
        

        /// <summary>
        /// The local file name timedetails.
        /// </summary>
        public static string LOCAL_FILE_NAMR_TIMEDETAILS = "UsesTimeData.json";

        /// <summary>
        /// The search data.
        /// </summary>
        public static string SEARCH_DATA = "SearchData";

        /// <summary>
        /// Bounds for grid opacity, from GridOpacityMin (0) to GridOpacityMax (10).
        /// </summary>
        public static int GridOpacityMax = 10;
        
        public static int GridOpacityMin = 0;

        /// <summary>
        /// Rating codes: 1 is good, 2 is medium, 3 is bad. Lower numbers mean better ratings, so
        /// any code that compares or stores ratings depends on this order.
        /// </summary>
        public static int GoodRating = 1;
        
        public static int MediumRating = 2;
        
        public static int BadRating = 3;


		/// <summary>
  		/// The Pin length.
  		/// </summary>
		public static int PINLenght = 10;

		/// <summary>
		/// The login pin length
		/// </summary>
		public static int LOGINPINLenght = 4;

		/// <summary>
		/// Mobile number length.
		/// </summary>
		public static int MobileLength = 10;

		/// <summary>
		/// The mobile prefix.
		/// </summary>
		public static string MOBILE_PREFIX = "0039";

        /// <summary>
        /// The history length.
        /// </summary>
        internal static int? USER_HISTORY_LENGHT = 30;

        /// <summary>
        /// The invalid pin error.
        /// </summary>
		public static string INVALID_PIN_ERROR = "Codice non valido";

        /// <summary>
        /// The no pin.
        /// </summary>
        public static string NO_PIN = "Inserisci il PIN";
        
		/// <summary>
		/// The login invalid pin error.
		/// </summary>
		public static string LOGIN_INVALID_PIN_ERROR = "PIN non valido , dovrebbe essere di 4 cifre";
        
		/// <summary>
		/// The non numeric pin error.
		/// </summary>
		public static string NON_NUMERIC_PIN_ERROR = "PIN deve essere numerico";

		/// <summary>
		/// Result success indication
		/// </summary>
		public static string RESULT_OK = "OK";

		/// <summary>
		/// The KO code when the user provided an incorrect PIN
		/// </summary>
		public static string KO_WRONG_PIN = "KO_WRONG_PIN";

		/// <summary>
		/// The KO code when the user provided an incorrect PIN 
		/// and he has reached the maximum attempts
		/// </summary>
		public static string KO_PIN_0_ATTEMPTS_REMAINING = "KO_PIN_0_ATTEMPTS_REMAINING";

		/// <summary>
		/// Pin attempt exceed  error
		/// </summary>
		public static string PIN_ATTEMPT_EXCEEDS_ERROR = "OPS! Hai sbagliato il pin 4 volte di seguito.\nClicca su \"RECUPERA PIN\" per riceverlo via sms.";

		/// <summary>
		/// Pin attempt exceeds error by entering it invalid
		/// </summary>
		public static string PIN_ATTEMPT_EXCEEDS_COUNTDOWN = "Attendi {0} second{1} per riprovare.";

		/// <summary>
		/// Valid mobile number error.
		/// </summary>
		public static string INVALID_MOBILE_NUMBER_ERROR = "Formato non valido";

		/// <summary>
		/// The mobile number error.
		/// </summary>
		public static string INSERT_MOBILE_NUMBER_ERROR = "Inserisci il tuo numero di cellulare";

		/// <summary>
		/// Invalid mobile number.
		/// </summary>
		public static string INVALID_MOBILE_NUMBER = "Numero cellulare invalido";

		/// <summary>
		/// The incorrect pin error.
		/// </summary>
		public static string INCORRECT_PIN_ERROR = "Pin non valido";

		/// <summary>
		/// Invalid pin error.
		/// </summary>
		public static string INVALID_PIN = "Pin non valido";

		/// <summary>
		/// The error when the pin has not been received
		/// </summary>
		public static string INSERT_PIN_ERROR = "Si prega di inserire il codice ricevuto via sms";

		/// <summary>
		/// The unable to get information.
		/// </summary>
		public static string UNABLE_TO_GET_INFORMATION = "Ops! Si è verificato un errore nel recuperare i tuoi dati, riprova più tardi";

		/// <summary>
		/// The unable to get account info.
		/// </summary>
		public static string UNABLE_TO_GET_ACCOUNT_INFO = "Riconoscimento avvenuto, ma si è verificato un errore nel recupero dei dati";

        /// <summary>
        /// The unable to purchase subscription.
        /// </summary>
		public static string UNABLE_TO_PURCHASE_SUBSCRIPTION = "Ops! Si è verificato un errore durante l'acquisto";

        /// <summary>
        /// The create name 3char.
        /// </summary>
		public static string CREATE_NAME_3CHAR = "Il nome deve avere una lunghezza minima di 3 caratteri!";

		/// <summary>
		/// The create name specifies.
		/// </summary>
		public static string CREATE_NAME_SPECIFIES = "Per favore, specifica il nome del bambino!";

		/// <summary>
		/// Create profile already name error
		/// </summary>
		public static string CREATE_ALREADY_NAME = "Hai già creato un profilo con questo nome";
        
		/// <summary>
		/// The error message when the toggle is on but no range age has been selected
		/// </summary>
		public static string TOGGLE_ERROR_MSG = "Specifica un intervallo di età per filtrare i contenuti";

		/// <summary>
		/// When the toggle is on.
		/// </summary>
		public static string TOGGLE_SWITCH_ON = "Filtra i contenuti in base all’età";

		/// <summary>
		/// When the toggle is off.
		/// </summary>
		public static string TOGGLE_SWITCH_OFF = "Nessun filtro in base all’età";
        
		/// <summary>
        /// The search age error.
        /// </summary>
		public static string SERACH_AGE_ERROR = "Gentile Cliente,attualmente non puoi filtrare i contenuti con l’intervallo scelto, se vuoi cambiare le impostazioni accedi all’Area dei Grandi e modifica il profilo del tuo bimbo.";

		/// <summary>
		/// The terms condiction popup title.
		/// </summary>
		public static string TERMS_CONDICTION_POPUP_TITLE = "MODIFICA DELLE CONDIZIONI DEL SERVIZIO";

		/// <summary>
		/// The terms condiction popup descr.
		/// </summary>
		public static string TERMS_CONDICTION_POPUP_DESCR = "È avvenuta una modifica ai termini e condizioni del servizio e informativa Privacy\nÈ necessaria la presa visione dell’informativa sulla privacy\nProseguendo dichiari di aver accettato termini e condizioni del servizio";

		/// <summary>
		/// The current attempts.
		/// </summary>
		public static int PIN_ATTEMPTS = 0;

        /// <summary>
        /// The video format windows.
        /// </summary>
		public static string VIDEO_FORMAT_WINDOWS = "DASH";

        /// <summary>
        /// The video format ios.
        /// </summary>
		public static string VIDEO_FORMAT_IOS = "HLSV3";

        /// <summary>
        /// The video format android.
        /// </summary>
		public static string VIDEO_FORMAT_ANDROID = "DASH";

		/// <summary>
		/// The leaf node.
		/// </summary>
		public static string LEAF_NODE = "leaf";

		/// <summary>
		/// The node.
		/// </summary>
		public static string NODE = "node";

		/// <summary>
		/// The blank space .
		/// </summary>
		public static string BlankSpace = " ";

		/// <summary>
		/// The url encode for blank space.
		/// </summary>
		public static string UrlEncode = "%20";

		/// <summary>
		/// The recall event MediaEnded.
		/// </summary>
		public static string MediaEnded = "MediaEnded";

		/// <summary>
		/// Seek value for post serialization.
		/// </summary>
		public static string MediaCurrentSeekValue = "MediaCurrentSeekValue";

		/// <summary>
		/// The recall event Media url.
		/// </summary>
		public static string mediaURL = "mediaURL";

		/// <summary>
		/// The recall event Media Type.
		/// </summary>
		public static string mediaType = "mediaType";

		/// <summary>
		/// The recall event Media Id.
		/// </summary>
		public static string mediaID = "mediaID";
        
		/// <summary>
		/// The recall event Media External Id.
		/// </summary>
		public static string mediaExternalID = "mediaExternalID";

		/// <summary>
		/// The recall event Media Provider Id.
		/// </summary>
		public static string contentProviderID = "contentProviderID";

		/// <summary>
		/// The recall event Media Master Id.
		/// </summary>
		public static string masterID = "masterID";

		/// <summary>
		/// The recall event Media Poster/thumbnails.
		/// </summary>
		public static string mediaPoster = "mediaPoster";

		/// <summary>
		/// The recall event Media Title.
		/// </summary>
		public static string mediaTitle = "mediaTitle";

		/// <summary>
		/// The recall event Media Description.
		/// </summary>
		public static string mediaDescription = "mediaDescription";

		/// <summary>
		/// The recall event Media Episode.
		/// </summary>
		public static string mediaEpisode = "mediaEpisode";

		/// <summary>
		/// The recall event Media Content Type.
		/// </summary>
		public static string mediaContentType = "mediaContentType";

		/// <summary>
		/// The recall event Media Fee content type.
		/// </summary>
		public static string mediaFeecontent = "mediaFeecontent";
        
		/// <summary>
		/// The recall event BookMarking page.
		/// </summary>
		public static string mediaContentBookmark = "mediaContentBookmark";

		/// <summary>
		/// The recall event Catalogue List.
		/// </summary>
		public static string catalogueList = "catalogueList";

		/// <summary>
		/// The usage detail of audio for cxense event recording.
		/// </summary>
		public static string Audio = "audio";

		/// <summary>
		/// The DOB FORMAT.
		/// </summary>
		public static string DOB_FORMAT = "yyyy-MM-dd";

		/// <summary>
		/// The purchase identifier.
		/// </summary>
		public static string purchaseId = "PurchaseId";
		/// <summary>
		/// The purchase title.
		/// </summary>
		public static string purchaseTitle = "PurchaseTitle";
		/// <summary>
		/// The purchase description.
		/// </summary>
		public static string purchaseDescription = "PurchaseDescription";
		/// <summary>
		/// The purchase itunes title.
		/// </summary>
		public static string purchaseItunesTitle = "PurchaseItunesTitle";
		/// <summary>
		/// The purchase itunes description.
		/// </summary>
		public static string purchaseItunesDescription = "PurchaseItunesDescription";
		/// <summary>
		/// The purchase price.
		/// </summary>
		public static string purchasePrice = "PurchasePrice";
		/// <summary>
		/// The purchase image url.
		/// </summary>
		public static string purchaseImageUrL = "PurchaseImageUrL";

		/// <summary>
		/// The page size to read the pagination data
		/// </summary>
		public static int PAGE_SIZE  = 30;

        /// <summary>
        /// The search error no items.
        /// </summary>
        public static string Search_Error_NoItems = @"Nessun contenuto trovato";

		/// <summary>
		/// The search error two items.
		/// </summary>
		public static string Search_Error_TwoItems = @"Inserisci almeno 3 caratteri";

        /// <summary>
        /// The no contents.
        /// </summary>
        public static string No_Contents = @"Nessun contenuto presente";

        /// <summary>
        /// The SearchCheck audio.
        /// </summary>
        public static string AudioCheck = "audio";

        /// <summary>
        /// The Search check video.
        /// </summary>
        public static string VideoCheck = "video";

        /// <summary>
        /// The Search check game.
        /// </summary>
        public static string GameCheck = "giochi";


		/// <summary>
		/// Invalida Birthday format error
		/// </summary>
		public static string INVALID_DOB = @"Formato non valido";

		/// <summary>
		/// Birthday not in range error.
		/// </summary>
		public static string DOB_NOT_IN_RANGE = @"Data non valida";

	    /// <summary>
	    /// Parental gate 3 error.
	    /// </summary>
        public static string PARENTALGATE_ERROR_3TIME = @"Hai sbagliato tre volte l'operazione, risolvi questa nuova operazione";

	    /// <summary>
	    /// Parental gate format error.
	    /// </summary>
        public static string PARENTALGATE_FORMAT_ERROR = @"Formato inserito non valido";

	    /// <summary>
	    /// Invalid parental gate.
	    /// </summary>
        public static string PARENTALGATE_ERROR_RESULT = @"Il risultato dell'operazione è sbagliato";

	    /// <summary>
        /// Void parental gate result.
	    /// </summary>
        public static string PARENTALGATE_ERROR_VOIDRESULT = @"Inserisci il risultato dell'operazione nel box bianco";

        /// <summary>
        /// The app version.
        /// </summary>
		public static string appVersion = "0.9";

		/// <summary>
		/// The version.
		/// </summary>
        public static string Version = (string.Format("v.{0} {1}", appVersion, AppEnvironment));

        /// <summary>
        /// Valid bookmark bounds for each platform. The Android pair (10000 to 30000) is 1000 times
        /// the iOS and UWP pairs (10 to 30), so a value must be checked against the pair for the
        /// platform it came from.
        /// </summary>
        public static long MinValidBookmarkValueDroid = 10000;

		public static long MaxValidBookmarkValueDroid = 30000;

		public static long MinValidBookmarkValueIOS = 10;

		public static long MaxValidBookmarkValueIOS = 30;

		public static long MinValidBookmarkValueUWP = 10;

		public static long MaxValidBookmarkValueUWP = 30;

		/// <summary>
		/// The code for a line that is not of the operator's mobile network.
		/// </summary>
		public static string NON_TIM_MOBILE = "KO_NOT_TIM_MOBILE";
		/// <summary>
		/// The abbonato weekly.
		/// </summary>
		public static string ABBONAMENTO_SETTIMANALE = "abbonato settimanale";

		/// <summary>
		/// The abbonato monthly/mensile.
		/// </summary>
		public static string ABONAMENTO_MENSILE = "abbonato mensile";
		/// <summary>
		/// The not abbonato. 
		/// </summary>
		public static string ABBONAMENTO_NONABBONATO = "non abbonato";

		/// <summary>
		/// The subscription status active
		/// </summary>
		public static string ACTIVE = "ACTIVE";

		/// <summary>
		/// The subscription status Inactive
		/// </summary>
		public static string INACTIVE = "INACTIVE";

		#region CxenseEvent

        // Cxense Properties Name
        /// <summary>
        /// The previous page.
        /// </summary>
        public static string PREVIOUSPAGE = "PreviousPage";

		/// <summary>
		/// The item id
		/// </summary>
		public static string ITEMID = "ItemId";

		/// <summary>
		/// The content identifier
		/// </summary>
		public static string CONTENTID = "ContentId";

		/// <summary>
		/// The error description
		/// </summary>
		public static string ERRORDESCRIPTION = "ErrorDescription";

        /// <summary>
        /// The response of the callback for the lineType
        /// </summary>
        public static string BACKENDRESPONS = "Risposta Backend";
		#endregion


		#region Cxense Event Name

		/// <summary>
		/// The change page event of CXENSE Name.
		/// </summary>
		public static string CHANGEPAGEEVENT = "Change page";

		/// <summary>
		/// The monster click change to mediaplayer page.
		/// </summary>
		public static string MONSTERCLICK = "Click on monster";

		/// <summary>
		/// The parent area access popup.
		/// </summary>
		public static string PARENTAREAACCESS = "Parent Area Access";
        
        /// <summary>
		/// The pin modification event.
		/// </summary>
		public static string PINMODIFICATION = "Pin Modification";

        /// <summary>
        /// The profile created.
        /// </summary>
        public static string PROFILECREATED = "Parent Created";

		/// <summary>
		/// The content suggested selected.
		/// </summary>
		public static string CONTENTSUGGESTEDSELECTED = "Select Suggested Content";

		/// <summary>
		/// The set time limit.
		/// </summary>
		public static string SETLIMIT = "Set limit";

		/// <summary>
		/// The activate subscription.
		/// </summary>
		public static string SUBSCRIPTIONACTIVATION = "Subscription Activation";

		/// <summary>
		/// The deactivate subscription.
		/// </summary>
		public static string SUBSCRIPTIONDEACTIVATION = "Subscription Deactivation";
        
		/// <summary>
		/// The tile click.
		/// </summary>
		public static string TILECLICK = "Tap on a Tile";
        #endregion

        #region EventNames
        public static string INIZIORIPRODUZIONE = "inizioRiproduzione";

        /// <summary>
        /// The play.
        /// </summary>
        public static string PLAY = "play";

        /// <summary>
        /// The guarda anche.
        /// </summary>
        public static string GUARDAANCHE = "guardaAnche";

        /// <summary>
        /// The impostazioni profilo.
        /// </summary>
        public static string IMPOSTAZIONIPROFILO = "impostazioniProfilo";

        /// <summary>
        /// The limite ore.
        /// </summary>
        public static string LIMITEORE = "limiteOre";

        /// <summary>
        /// The abbonamento ok.
        /// </summary>
        public static string ABBONAMENTOOK = "abbonamentoOk";

        /// <summary>
        /// The abbonamento disattivato.
        /// </summary>
        public static string ABBONAMENTODISATTIVATO = "abbonamentoDisattivato";

        /// <summary>
        /// The riconoscimento utente ok.
        /// </summary>
        public static string RICONOSCIMENTOUTENTEOK = "riconoscimentoUtenteOk";

        /// <summary>
        /// The sicurezza bimbo ok.
        /// </summary>
        public static string SICUREZZABIMBOOK = "sicurezzaBimboOk";

        /// <summary>
        /// The ricerca risultati.
        /// </summary>
        public static string RICERCARISULTATI = "ricerca:risultati";

        /// <summary>
        /// The home screen.
        /// </summary>
        public static string HOMESCREEN = "home screen";

        /// <summary>
        /// The ricerca.
        /// </summary>
        public static string RICERCA = "ricerca";

        /// <summary>
        /// The abbonamento entra.
        /// </summary>
        public static string ABBONAMENTOENTRAINTIM = "abbonamento:entra in tim smart kid";

        /// <summary>
        /// The area grandi impostazioni.
        /// </summary>
        public static string AREAGRANDIIMPOSTAZIONI = "area grandi:impostazioni";

        /// <summary>
        /// The richiesta disattivazione.
        /// </summary>
        public static string RICHIESTADISATTIVAZIONE = "richiesta disattivazione abbonamento";

        /// <summary>
        /// The abbonamento inserimento numero.
        /// </summary>
        public static string ABBONAMENTOINSERIMENTONUMERO = "abbonamento:inserimento numero tim";

        /// <summary>
        /// The riconoscimento utente k o.
        /// </summary>
        public static string RICONOSCIMENTOUTENTEKO = "riconoscimento utente:riconoscimento non avvenuto";

        /// <summary>
        /// The abbonamento attiva abbonamento.
        /// </summary>
        public static string ABBONAMENTOATTIVAABBONAMENTO = "abbonamento:attiva abbonamento";

        /// <summary>
        /// The riconoscimento utente inserimento codice.
        /// </summary>
        public static string RICONOSCIMENTOUTENTEINSERIMENTOCODICE = "riconoscimento utente:inserimento codice conferma";

        /// <summary>
        /// The area grandi crea pin.
        /// </summary>
        public static string AREAGRANDICREAPIN = "area grandi:crea pin di accesso";

        /// <summary>
        /// The area grandi sicurezza.
        /// </summary>
        public static string AREAGRANDISICUREZZA = "area grandi:sicurezza bimbo";

        #endregion

        #region Media Events

        /// <summary>
        /// The content error.
        /// </summary>
        public static string CONTENTERROR = "Content Error";

        /// <summary>
        /// The content fast forward.
        /// </summary>
        public static string CONTENTFASTFORWARD = "Content FastForward";

        /// <summary>
        /// The content pause.
        /// </summary>
        public static string CONTENTPAUSE = "Content Pause";

        /// <summary>
        /// The content play.
        /// </summary>
        public static string CONTENTPLAY = "Content Play";

        /// <summary>
        /// The content rating.
        /// </summary>
        public static string CONTENTRATING = "Content Rating";

        /// <summary>
        /// The content rewind.
        /// </summary>
        public static string CONTENTREWIND = "Content Rewind";

        /// <summary>
        /// The content seek.
        /// </summary>
        public static string CONTENTSEEK = "Content Seek";

        /// <summary>
        /// The content stop.
        /// </summary>
        public static string CONTENTSTOP = "Content Stop";

        /// <summary>
        /// The search content.
        /// </summary>
        public static string SEARCHCONTENT = "Search Content";

        #endregion

        #region Type Encoding in CxenseDTO

        /// <summary>
        /// The game type.
        /// </summary>
        public static string GAMETYPE = "game";

        /// <summary>
        /// The series type.
        /// </summary>
        public static string SERIESTYPE = "series";

        /// <summary>
        /// The video type.
        /// </summary>
        public static string VIDEOTYPE = "video";

        /// <summary>
        /// The audio type.
        /// </summary>
        public static string AUDIOTYPE = "audio";

        #endregion

		#region Page Identifiers

        /// <summary>
        /// The home.
        /// </summary>
        public static string HOME = "Home";

        /// <summary>
        /// The tutorial.
        /// </summary>
        public static string TUTORIAL = "Tutorial";

        /// <summary>
        /// The tutorial intro.
        /// </summary>
        public static string TUTORIAL_INTRO = "Tutorial Intro";

        /// <summary>
        /// The parent area.
        /// </summary>
        public static string PARENT_AREA = "Parent Area";

        /// <summary>
        /// The manage profile.
        /// </summary>
        public static string MANAGE_PROFILE = "Manage Profile";

        /// <summary>
        /// The WHOAREYOU.
        /// </summary>
        public static string WHOAREYOU = "Who Are You";

        /// <summary>
        /// The category.
        /// </summary>
        public static string CATEGORY = "Category";

        /// <summary>
        /// The content.
        /// </summary>
        public static string CONTENT = "Content";

        /// <summary>
        /// The series.
        /// </summary>
        public static string SERIES = "Series";

        /// <summary>
        /// The game.
        /// </summary>
        public static string GAME = "Game";

        /// <summary>
        /// The mediaplayer.
        /// </summary>
        public static string MEDIAPLAYER = "Media Player";

        /// <summary>
        /// The subscription.
        /// </summary>
        public static string SUBSCRIPTION = "Subscription";

        /// <summary>
        /// The deactivation.
        /// </summary>
        public static string DEACTIVATION = "Deactivation";

        /// <summary>
        /// The wifi.
        /// </summary>
        public static string WIFI = "WIFI Authentication";

        /// <summary>
        /// The search.
        /// </summary>
        public static string SEARCH = "Search";

        /// <summary>
        /// The login.
        /// </summary>
        public static string LOGIN = "Login";

        /// <summary>
        /// The pinregister.
        /// </summary>
        public static string PINREGISTER = "Pin Registration";

        /// <summary>
        /// The create profile.
        /// </summary>
        public static string CREATEPROFILE = "Create Profile";

        /// <summary>
        /// The modify profile.
        /// </summary>
        public static string MODIFYPROFILE = "Modify Profile";

        /// <summary>
        /// The usage profile.
        /// </summary>
        public static string USAGEPROFILE = "Usage Profile";

        /// <summary>
        /// The disclaimer.
        /// </summary>
        public static string DISCLAIMER = "Disclaimer";

        /// <summary>
        /// The webview.
        /// </summary>
        public static string WEBVIEW = "Web View";

        /// <summary>
        /// The extended splash.
        /// </summary>
        public static string EXTENDEDSPLASH = "Launch Screen";

        /// <summary>
        /// The welcome.
        /// </summary>
        public static string WELCOME = "Welcome";

        /// <summary>
        /// The set time limit.
        /// </summary>
        public static string SETPAGELIMIT = "Set Time Limit";

        /// <summary>
        /// The start up.
        /// </summary>
        public static string STARTUP = "StartUp";

        /// <summary>
        /// The sleeping page.
        /// </summary>
        public static string SLEEP = "Sleep";

		/// <summary>
		/// The privacy.
		/// </summary>
		public static string PRIVACY = "Privacy";

		/// <summary>
		/// The termsconditions.
		/// </summary>
		public static string TERMSCONDITIONS = "Terms and Conditions";
        #endregion

        #region App update constants

        /// <summary>
        /// Subscription kinds as enum values. The display strings for weekly, monthly and no
        /// subscription are the separate ABBONAMENTO_* fields above.
        /// </summary>
        public enum SubscriptionType { WEEKLY, MONTHLY, NO_SUBSCRIPTION }

		/// <summary>
		/// The update not required.
		/// </summary>
		public static string UpdateNotRequired = "NOT REQUIRED";

		/// <summary>
		/// The update optional.
		/// </summary>
		public static string UpdateOptional = "OPTIONAL";

		/// <summary>
		/// The update mandatory/required.
		/// </summary>
		public static string UpdateMandatory = "REQUIRED";

		/// <summary>
		/// The title update required.
		/// </summary>
		public static string TitleUpdateRequired = "AGGIORNAMENTO NECESSARIO DELL'APP";

		/// <summary>
		/// The title update optional.
		/// </summary>
		public static string TitleUpdateOptional = "AGGIORNAMENTO CONSIGLIATO DELL'APP";

        /// <summary>
        /// The pages in application
        /// </summary>
        public enum Pages
        {
            /// <summary>
            /// Enum order gives HomePage 0, CategoryPage 1 and ContentPage 2. Reordering changes
            /// any stored or compared integer value.
            /// </summary>
            HomePage, CategoryPage, ContentPage
        }

        #endregion

        #region Initial language selection

	    /// <summary>
		/// The first launch.
		/// </summary>
		private static bool firstLaunch = false;

		/// <summary>
		/// Gets or sets a value indicating whether language change applied at first launch page
		/// </summary>
		/// <value><c>true</c> if first launch; otherwise, <c>false</c>.</value>
		public static bool FirstLaunch
		{
			get
			{
				return firstLaunch;
			}
			set
			{
				firstLaunch = value;
			}
		}

		#endregion
        /// <summary>
        /// Builds UserID from SessionID as the uppercase hex SHA-1 of the MD5 hex text, so the same
        /// session id always yields the same user id. If SessionID is null, Encoding.UTF8.GetBytes
        /// throws ArgumentNullException and UserID is left unchanged.
        /// </summary>
        public static void SetSessionAsNumber()
		{
            // The MD5 step runs first and its hex string becomes the SHA-1 input. Swapping the
            // order, or changing either hex format, changes every UserID derived from it.
            UserID = Constants.EncryptSha1Hash(Constants.EncryptMd5Hash(SessionID));
		}
		/// <summary>
		/// Returns the SHA-1 of the UTF-8 bytes of id as uppercase hex. SHA-1 yields 20 bytes, so
		/// the result is always 40 characters long. An empty id still hashes, since it is zero
		/// bytes of input.
		/// </summary>
		public static string EncryptSha1Hash(String id)
		{
			IHashAlgorithmProvider hashAlgorithmProvider = WinRTCrypto.HashAlgorithmProvider.OpenAlgorithm(HashAlgorithm.Sha1);
			// Using UTF-8 makes the same text produce the same bytes, and so the same hash, on
			// every platform.
			byte[] hashDataInBytes = Encoding.UTF8.GetBytes(id);
			byte[] hashBytes = hashAlgorithmProvider.HashData(hashDataInBytes);

			var encryptedKey = new StringBuilder();

			// "X2" pads each byte to two uppercase hex digits, e.g. 0x0A gives "0A" and 0xAB gives
			// "AB".
			for (int i = 0; i < hashBytes.Length; i++)
			{
				encryptedKey.Append(hashBytes[i].ToString("X2"));
			}
			return encryptedKey.ToString();
		}
		/// <summary>
		/// Returns the MD5 of the UTF-8 bytes of id as uppercase hex text built from the 16 hash
		/// bytes.
		/// </summary>
		public static string EncryptMd5Hash(String id)
		{
			IHashAlgorithmProvider hashAlgorithmProvider = WinRTCrypto.HashAlgorithmProvider.OpenAlgorithm(HashAlgorithm.Md5);
			byte[] hashDataInBytes = Encoding.UTF8.GetBytes(id);
			byte[] hashBytes = hashAlgorithmProvider.HashData(hashDataInBytes);

			var encryptedKey = new StringBuilder();

			for (int i = 0; i < hashBytes.Length; i++)
			{
				// "X1" sets a minimum of one digit, so bytes below 0x10 produce a single
				// character, e.g. 0x0A gives "A" while 0xAB gives "AB". The result therefore
				// ranges from 16 to 32 characters. Changing the format would change every value
				// built from it, including UserID.
				encryptedKey.Append(hashBytes[i].ToString("X1"));
			}
			return encryptedKey.ToString();
		}
    }
}
