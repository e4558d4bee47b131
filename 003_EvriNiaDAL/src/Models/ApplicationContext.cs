/*
 * Groups values the app keeps in memory: account info, user identity and type, profile data,
 * display flags, configuration, DRM information and two purchase item lists. Apart from the
 * constructor, which seeds ActivationDate, it has no logic; its properties are plain get/set
 * wrappers over fields. DeviceType is static, so it is one value shared by every instance, while
 * the other members belong to each instance.
 */
using System;
using System.Collections.Generic;
using Microsoft.Rest;

namespace EvriNia.DAL.Models
{
    public class ApplicationContext
    {
		private string _id;
        private AccountModel accountInfo;
        /// <summary>
        /// Exposed as a public field rather than a property, unlike the other members.
        /// </summary>
        public FilterModel filterContent;
		private string userID;
		private string accountStatus;
        private DateTime activationDate;
        /// <summary>
        /// USER_TYPE starts numbering at 1, so until UserType is assigned this field holds 0, which
        /// matches neither TIM nor NOT_TIM.
        /// </summary>
        private USER_TYPE userType;
        private bool _hasSubscription;
        private bool isDefaultProfile;
        private bool _haspin;
        /// <summary>
        /// Has no initializer, so Profiles is null until assigned. AccountModel, by contrast,
        /// creates its list in its constructor.
        /// </summary>
        private IList<Profile> _profiles;
		private bool _isTutorialShown;
		private bool _isFirstLaunch;
        private bool _isDisclaimerShown;
        private Config _configuration;
		private DRMinformation _drmInfo;
		private IList<UmbracoPurchaseItem> _purchaseItemsiOS;
		private IList<UmbracoTMPSubscription> _purchaseItemsAndroid;
        /// <summary>
        /// Nullable, so an unset profile id reads as null rather than 0.
        /// </summary>
        private int? _profileId;
		private string previousPage;
		/// <summary>
		/// Static and never initialised, so DeviceType reads as Mobile (value 0) until some code
		/// assigns it, and one assignment applies to all instances.
		/// </summary>
		private static DeviceStyle  deviceType;

        public enum DeviceStyle
        {
			Mobile = 0,
			Tablet
        }
		
		public enum USER_TYPE
		{
			TIM = 1,
			NOT_TIM
		}

		public ApplicationContext ()
		{
			// Despite the local's name this is DateTime.MinValue, not the current date. Adding 12
			// hours makes ActivationDate noon of that first day, with DateTimeKind Unspecified.
			DateTime TODAY = DateTime.MinValue;
			ActivationDate = TODAY.Add(TimeSpan.FromHours(12));
		}

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public AccountModel AccountInfo
        {
            get { return accountInfo; }
            set { accountInfo = value; }
        }

		public string UserID {
			get {
				return userID;
			}
			set {
				userID = value;
			}
		}
		public string AccountStatus {
			get {
				return accountStatus;
			}
			set {
				accountStatus = value;
			}
		}
		public DateTime ActivationDate {
			get {
				return activationDate;
			}
			set {
				activationDate = value;
			}
		}
		public USER_TYPE UserType {
			get {
				return userType;
			}
			set {
				userType = value;
			}
		}
        public bool HasSubscription
        {
            get { return _hasSubscription; }
            set { _hasSubscription = value; }
        }

        public bool IsDefaultProfile
        {
            get { return isDefaultProfile; }
            set { isDefaultProfile = value; }
        }

        public bool Haspin
        {
            get { return _haspin; }
            set { _haspin = value; }
        }

		public IList<Profile> Profiles {
			get {
				return _profiles;
			}
			set {
				_profiles = value;
			}
		}

		public bool IsTutorialShown {
			get {
				return this._isTutorialShown;
			}
			set {
				this._isTutorialShown = value;
			}
		}

		public bool IsFirstLaunch {
			get {
				return this._isFirstLaunch;
			}
			set {
				this._isFirstLaunch = value;
			}
		}

        public bool IsDisclaimerShown
        {
            get { return _isDisclaimerShown; }
            set { _isDisclaimerShown = value; }
        }

        public Config Configuration
        {
            get { return _configuration;}
            set { _configuration = value;}
        }

		public DRMinformation DRMinfo {
			get {
				return _drmInfo;
			}
			set {
				_drmInfo = value;
			}
		}

		public IList<UmbracoPurchaseItem> PurchaseItemsiOS {
			get {
				return _purchaseItemsiOS;
			}
			set {
				_purchaseItemsiOS = value;
			}
		}
		public IList<UmbracoTMPSubscription> PurchaseItemsAndroid {
			get {
				return _purchaseItemsAndroid;
			}
			set {
				_purchaseItemsAndroid = value;
			}
		}
        public int? ProfileId
        {
            get { return _profileId; }
            set { _profileId = value; }
        }

		public string PreviousPage {
			get {
				return previousPage;
			}
			set {
				previousPage = value;
			}
		}

		public static DeviceStyle DeviceType
		{
			get
			{
				return deviceType;
			}
			set
			{
				deviceType = value;
			}
		}
    }
}
