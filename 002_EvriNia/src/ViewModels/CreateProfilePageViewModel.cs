using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EvriNia.DAL;
using EvriNia.DAL.Models;
using Prism.Navigation;
using System.Windows.Input;
using EvriNia.IDependencyServices;
using EvriNia.ServiceImplemetation;
using Prism;
using Xamarin.Forms;
using System.Threading.Tasks;
using Prism.Commands;
using Unity;
using EvriNia.Services;

namespace EvriNia.ViewModels
{
    /// <summary>
    /// View model for creating a profile and editing an existing one. The mode is chosen by the
    /// parameters received in OnNavigatedTo.
    /// </summary>
    public class CreateProfilePageViewModel : BaseViewModel
    {
        #region Variables

        /// <summary>
        /// The cam
        /// </summary>
        public CameraFeatures cam;

        /// <summary>
        /// The _navigation service
        /// </summary>
        public INavigationService _navigationService;

        /// <summary>
        /// The save
        /// </summary>
        public SaveAndLoadService save;

        /// <summary>
        /// The _profile
        /// </summary>
        private Profile _modelProfile;

        /// <summary>
        /// The _iseditProfile
        /// </summary>
        private bool _iseditProfile;

        /// <summary>
        /// The is visible
        /// </summary>
        private bool _isVisible;

        /// <summary>
        /// The model profile
        /// </summary>
        private Profile modelProfile;

        /// <summary>
        /// The profile DOB
        /// </summary>
        private string profileDOB;

        /// <summary>
        /// Gets or sets the profile model obj.
        /// </summary>
        /// <value>
        /// The profile model obj.
        /// </value>
        public ProfileModel ProfileModelObj { get; set; }

        /// <summary>
        /// Gets or sets the complete profile command.
        /// </summary>
        /// <value>
        /// The complete profile command.
        /// </value>
        public DelegateCommand CompleteProfileCommand { get; set; }

        /// <summary>
        /// Gets or sets the back profile command.
        /// </summary>
        /// <value>
        /// The back profile command.
        /// </value>
        public DelegateCommand BackProfileCommand { get; set; }

        /// <summary>
        /// Gets or sets the modify profile command.
        /// </summary>
        /// <value>
        /// The modify profile command.
        /// </value>
        public DelegateCommand ModifyProfileCommand { get; set; }

        /// <summary>
        /// Gets or sets the profile DOB.
        /// </summary>
        /// <value>
        /// The profile DOB.
        /// </value>
        public string ProfileDOB
        {
            get
            {
                return profileDOB;
            }
            set
            {
                SetProperty(ref profileDOB, value);
                // Any change to the typed date clears the date error message.
                TxtErrorDOB = string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the model pofile.
        /// </summary>
        /// <value>
        /// The model pofile.
        /// </value>
        public Profile ModelPofile
        {
            get { return modelProfile; }
            set { SetProperty(ref modelProfile, value); }
        }

        /// <summary>
        /// Gets or sets the navigate page.
        /// </summary>
        /// <value>
        /// The navigate page.
        /// </value>
        public DelegateCommand NavigatePage { get; set; }

        /// <summary>
        /// Gets or sets the image command.
        /// </summary>
        /// <value>
        /// The image command.
        /// </value>
        public DelegateCommand ImageCommand { get; set; }

        /// <summary>
        /// Gets or sets the button command.
        /// </summary>
        /// <value>
        /// The button command.
        /// </value>
        public DelegateCommand<object> ButtonCommand { get; set; }

        /// <summary>
        /// Gets or sets the gender command.
        /// </summary>
        /// <value>
        /// The gender command.
        /// </value>
        public DelegateCommand<object> GenderCommand { get; set; }

        /// <summary>
        /// Gets or sets the pic command.
        /// </summary>
        /// <value>
        /// The pic command.
        /// </value>
        public DelegateCommand PicCommand { get; set; }

        /// <summary>
        /// Gets or sets the save DOB.
        /// </summary>
        /// <value>
        /// The save DOB.
        /// </value>
        public DelegateCommand SaveDOB { get; set; }

        /// <summary>
        /// Gets or sets the image close.
        /// </summary>
        /// <value>
        /// The image close.
        /// </value>
        public DelegateCommand ImageClose { get; set; }

        /// <summary>
        /// Gets or sets the modify close.
        /// </summary>
        /// <value>
        /// The modify close.
        /// </value>
        public DelegateCommand ModifyClose { get; set; }

        /// <summary>
        /// Gets or sets the navigate to profile usage.
        /// </summary>
        /// <value>
        /// The navigate to profile usage.
        /// </value>
        public DelegateCommand NavigateToProfileUsage { get; set; }

        /// <summary>
        /// The modify temporary name
        /// </summary>
        private string modifyTempName;

        /// <summary>
        /// Gets or sets the name of the modify temporary.
        /// </summary>
        /// <value>
        /// The name of the modify temporary.
        /// </value>
        public string ModifyTempName
        {
            get { return modifyTempName; }
            set { SetProperty(ref modifyTempName, value); }
        }

        /// <summary>
        /// The modify dob
        /// </summary>
        private DateTime modifyDOB;

        /// <summary>
        /// Gets or sets the modify dob.
        /// </summary>
        /// <value>
        /// The modify dob.
        /// </value>
        public DateTime ModifyDOB
        {
            get { return modifyDOB; }
            set { SetProperty(ref modifyDOB, value); }
        }

        /// <summary>
        /// The modify image
        /// </summary>
        private string modifyImage;

        /// <summary>
        /// Gets or sets the modify image.
        /// </summary>
        /// <value>
        /// The modify image.
        /// </value>
        public string ModifyImage
        {
            get { return modifyImage; }
            set { SetProperty(ref modifyImage, value); }
        }

        /// <summary>
        /// The modify gender
        /// </summary>
        private string modifyGender;

        /// <summary>
        /// Gets or sets the modify gender.
        /// </summary>
        /// <value>
        /// The modify gender.
        /// </value>
        public string ModifyGender
        {
            get { return modifyGender; }
            set { SetProperty(ref modifyGender, value); }
        }

        /// <summary>
        /// The is back press
        /// </summary>
        private bool isBackPress = false;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is back press.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is back press; otherwise, <c>false</c>.
        /// </value>
        public bool IsBackPress
        {
            get
            {
                return isBackPress;
            }
            set
            {
                SetProperty(ref isBackPress, value);
            }
        }

        /// <summary>
        /// The modify age group
        /// </summary>
        private string modifyAgeGroup;

        /// <summary>
        /// Gets or sets the modify age group.
        /// </summary>
        /// <value>
        /// The modify age group.
        /// </value>
        public string ModifyAgeGroup
        {
            get { return modifyAgeGroup; }
            set { SetProperty(ref modifyAgeGroup, value); }
        }

        /// <summary>
        /// The modify filter age
        /// </summary>
        private bool? modifyFilterAge;

        /// <summary>
        /// Gets or sets the modify filter age.
        /// </summary>
        /// <value>
        /// The modify filter age.
        /// </value>
        public bool? ModifyFilterAge
        {
            get { return modifyFilterAge; }
            set { modifyFilterAge = value; }
        }

        /// <summary>
        /// The p filter age
        /// </summary>
        private bool? pFilterAge;

        /// <summary>
        /// Gets or sets the p filter age.
        /// </summary>
        /// <value>
        /// The p filter age.
        /// </value>
        public bool? PFilterAge
        {
            get { return pFilterAge; }
            set { SetProperty(ref pFilterAge, value); }
        }

        /// <summary>
        /// The modify pop up visible
        /// </summary>
        private bool modifyPopUpVisible;

        /// <summary>
        /// Gets or sets a value indicating whether [modify pop up visible].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [modify pop up visible]; otherwise, <c>false</c>.
        /// </value>
        public bool ModifyPopUpVisible
        {
            get { return modifyPopUpVisible; }
            set { SetProperty(ref modifyPopUpVisible, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is active.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is active; otherwise, <c>false</c>.
        /// </value>
        private bool isActive;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is active.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is active; otherwise, <c>false</c>.
        /// </value>
        public bool IsActive
        {
            get { return isActive; }
            set
            {
                SetProperty(ref isActive, value);
            }
        }

        /// <summary>
        /// The unmodified profile
        /// </summary>
        private Profile unmodifiedProfile;

        /// <summary>
        /// Gets or sets the unmodified pofile.
        /// </summary>
        /// <value>
        /// The unmodified pofile.
        /// </value>
        public Profile UnmodifiedPofile
        {
            get { return unmodifiedProfile = new Profile(); }
            set { unmodifiedProfile = value; }
        }

        /// <summary>
        /// The width request
        /// </summary>
        private int widthRequest;

        /// <summary>
        /// Gets or sets the width request.
        /// </summary>
        /// <value>
        /// The width request.
        /// </value>
        public int WidthRequest
        {
            get { return widthRequest; }
            set
            {
                SetProperty(ref widthRequest, value);
            }
        }

        /// <summary>
        /// The height request
        /// </summary>
        private int heightRequest;

        /// <summary>
        /// Gets or sets the height request.
        /// </summary>
        /// <value>
        /// The height request.
        /// </value>
        public int HeightRequest
        {
            get { return heightRequest; }
            set
            {
                SetProperty(ref heightRequest, value);
            }
        }

        /// <summary>
        /// The visible
        /// </summary>
        private bool visible;

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="CreateProfilePageViewModel"/> is visible.
        /// </summary>
        /// <value>
        ///   <c>true</c> if visible; otherwise, <c>false</c>.
        /// </value>
        public bool Visible
        {
            get { return visible; }
            set
            {
                SetProperty(ref visible, value);
            }
        }

        /// <summary>
        /// The is temporary
        /// </summary>
        private bool isTemp;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is temporary.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is temporary; otherwise, <c>false</c>.
        /// </value>
        public bool IsTemp
        {
            get { return isTemp; }
            set
            {
                SetProperty(ref isTemp, value);
            }
        }

        /// <summary>
        /// The default image visibility
        /// </summary>
        private bool defaultImageVisibility;

        /// <summary>
        /// Gets or sets a value indicating whether [default image visibility].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [default image visibility]; otherwise, <c>false</c>.
        /// </value>
        public bool DefaultImageVisibility
        {
            get { return defaultImageVisibility; }
            set { SetProperty(ref defaultImageVisibility, value); }
        }

        /// <summary>
        /// The avatar image visibility
        /// </summary>
        private bool avatarImageVisibility;

        /// <summary>
        /// Gets or sets a value indicating whether [avatar image visibility].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [avatar image visibility]; otherwise, <c>false</c>.
        /// </value>
        public bool AvatarImageVisibility
        {
            get { return avatarImageVisibility; }
            set { SetProperty(ref avatarImageVisibility, value); }
        }

        /// <summary>
        /// The TXT error message
        /// </summary>
        private string txtErrorMessage;

        /// <summary>
        /// Gets or sets the TXT error message.
        /// </summary>
        /// <value>
        /// The TXT error message.
        /// </value>
        public string TxtErrorMessage
        {
            get { return txtErrorMessage; }
            set { SetProperty(ref txtErrorMessage, value); }
        }

        /// <summary>
        /// The TXT error DOB
        /// </summary>
        private string txtErrorDOB;

        /// <summary>
        /// Gets or sets the TXT error DOB.
        /// </summary>
        /// <value>
        /// The TXT error DOB.
        /// </value>
        public string TxtErrorDOB
        {
            get { return txtErrorDOB; }
            set { SetProperty(ref txtErrorDOB, value); }
        }

        /// <summary>
        /// The TXT toggle error MSG
        /// </summary>
        private string txtToggleErrorMsg;

        /// <summary>
        /// Gets or sets the TXT toggle error MSG.
        /// </summary>
        /// <value>
        /// The TXT toggle error MSG.
        /// </value>
        public string TxtToggleErrorMsg
        {
            get { return txtToggleErrorMsg; }
            set { SetProperty(ref txtToggleErrorMsg, value); }
        }

        /// <summary>
        /// The edit opacity
        /// </summary>
        private double editOpacity = 0;

        /// <summary>
        /// Gets or sets the edit opacity.
        /// </summary>
        /// <value>
        /// The edit opacity.
        /// </value>
        public double EditOpacity
        {
            get { return editOpacity; }
            set { SetProperty(ref editOpacity, value); }
        }

        /// <summary>
        /// The p image
        /// </summary>
        private string pImage;

        /// <summary>
        /// Gets or sets the p image.
        /// </summary>
        /// <value>
        /// The p image.
        /// </value>
        public string PImage
        {
            get { return pImage; }
            set
            {
                SetProperty(ref pImage, value);
            }
        }

        /// <summary>
        /// The imagesourceb
        /// </summary>
        private string _imagesourceb;

        /// <summary>
        /// Gets or sets the image source.
        /// </summary>
        /// <value>
        /// The image source.
        /// </value>
        public string ImageSourceb
        {
            get { return _imagesourceb; }
            set
            {
                SetProperty(ref _imagesourceb, value);
                // In edit mode a new image is mirrored into ModifyImage, so the change check
                // notices a new photo.
                if (IsEditProfile == true)
                {
                    ModifyImage = value;
                }
            }
        }

        /// <summary>
        /// The opacity value
        /// </summary>
        private float opacityValue = 0;

        /// <summary>
        /// Gets or sets the opacity value.
        /// </summary>
        /// <value>
        /// The opacity value.
        /// </value>
        public float OpacityValue
        {
            get { return opacityValue; }
            set { SetProperty(ref opacityValue, value); }
        }

        /// <summary>
        /// The image visible
        /// </summary>
        private bool imageVisible = false;

        /// <summary>
        /// Gets or sets a value indicating whether [image visible].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [image visible]; otherwise, <c>false</c>.
        /// </value>
        public bool ImageVisible
        {
            get { return imageVisible; }
            set
            {
                SetProperty(ref imageVisible, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [is for edit profile].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is for edit profile]; otherwise, <c>false</c>.
        /// </value>
        public bool IsForEditProfile { get; set; }

        /// <summary>
        /// The event fired
        /// </summary>
        private bool eventFired;

        /// <summary>
        /// Gets or sets a value indicating whether [event fired].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [event fired]; otherwise, <c>false</c>.
        /// </value>
        public bool EventFired
        {
            get { return eventFired; }
            set { eventFired = value; }
        }

        /// <summary>
        /// The is toggeled
        /// </summary>
        private bool isToggeled;

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="CreateProfilePageViewModel"/> is toggled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if toggled; otherwise, <c>false</c>.
        /// </value>
        public bool IsToggled
        {
            get
            {
                return isToggeled;
            }
            set
            {
                SetProperty(ref isToggeled, value);
            }
        }

        /// <summary>
        /// The profile name
        /// </summary>
        private string profileName;

        /// <summary>
        /// The pname
        /// </summary>
        private string pname;

        /// <summary>
        /// Gets or sets the name of the profile.
        /// </summary>
        /// <value>
        /// The name of the profile.
        /// </value>
        public string ProfileName
        {
            get { return profileName; }
            set
            {
                SetProperty(ref profileName, value);
                // Validation reads the name from ModelPofile, so it must be copied there on every
                // change.
                ModelPofile.Name = value;
                // This condition holds for any value, so every assignment clears the name error
                // message.
                if ((!string.IsNullOrEmpty(ProfileName)) || ((string.IsNullOrEmpty(ProfileName))))
                {
                    TxtErrorMessage = string.Empty;
                }
                // In edit mode the name is mirrored into ModifyTempName, which the change check
                // compares with the stored name.
                if (IsEditProfile == true)
                {
                    ModifyTempName = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the p name.
        /// </summary>
        /// <value>
        /// The p name.
        /// </value>
        public string PName
        {
            get { return pname; }
            set
            {
                SetProperty(ref pname, value);
            }
        }

        /// <summary>
        /// The forecolor agegroup
        /// </summary>
        private Color _forecolorAgegroup1;

        /// <summary>
        /// The forecolor agegroup
        /// </summary>
        private Color _forecolorAgegroup2;

        /// <summary>
        /// The forecolor agegroup
        /// </summary>
        private Color _forecolorAgegroup3;

        /// <summary>
        /// The backcolor agegroup
        /// </summary>
        private Color _backcolorAgegroup1;

        /// <summary>
        /// The backcolor agegroup
        /// </summary>
        private Color _backcolorAgegroup2;

        /// <summary>
        /// The backcolor agegroup
        /// </summary>
        private Color _backcolorAgegroup3;

        /// <summary>
        /// The backcolor male
        /// </summary>
        private Color _backcolorMale;

        /// <summary>
        /// The backcolor female
        /// </summary>
        private Color _backcolorFemale;

        /// <summary>
        /// The forecolor male
        /// </summary>
        private Color _forecolorMale;

        /// <summary>
        /// The forecolor female
        /// </summary>
        private Color _forecolorFemale;

        /// <summary>
        /// Gets or sets the forecolor agegroup3.
        /// </summary>
        /// <value>
        /// The forecolor agegroup3.
        /// </value>
        public Color ForecolorAgegroup3
        {
            get
            {
                return _forecolorAgegroup3;
            }
            set
            {
                SetProperty(ref _forecolorAgegroup3, value);
            }
        }

        /// <summary>
        /// Gets or sets the forecolor agegroup2.
        /// </summary>
        /// <value>
        /// The forecolor agegroup2.
        /// </value>
        public Color ForecolorAgegroup2
        {
            get
            {
                return _forecolorAgegroup2;
            }
            set
            {
                SetProperty(ref _forecolorAgegroup2, value);
            }
        }

        /// <summary>
        /// Gets or sets the forecolor agegroup1.
        /// </summary>
        /// <value>
        /// The forecolor agegroup1.
        /// </value>
        public Color ForecolorAgegroup1
        {
            get
            {
                return _forecolorAgegroup1;
            }
            set
            {
                SetProperty(ref _forecolorAgegroup1, value);
            }
        }

        /// <summary>
        /// Gets or sets the forecolor male.
        /// </summary>
        /// <value>
        /// The forecolor male.
        /// </value>
        public Color ForecolorMale
        {
            get
            {
                return _forecolorMale;
            }
            set
            {
                SetProperty(ref _forecolorMale, value);
            }
        }

        /// <summary>
        /// Gets or sets the forecolor female.
        /// </summary>
        /// <value>
        /// The forecolor female.
        /// </value>
        public Color ForecolorFemale
        {
            get
            {
                return _forecolorFemale;
            }
            set
            {
                SetProperty(ref _forecolorFemale, value);
            }
        }

        /// <summary>
        /// Gets or sets the backcolor male.
        /// </summary>
        /// <value>
        /// The backcolor male.
        /// </value>
        public Color BackcolorMale
        {
            get
            {
                return _backcolorMale;
            }
            set
            {
                SetProperty(ref _backcolorMale, value);
            }
        }

        /// <summary>
        /// Gets or sets the backcolor female.
        /// </summary>
        /// <value>
        /// The backcolor female.
        /// </value>
        public Color BackcolorFemale
        {
            get
            {
                return _backcolorFemale;
            }
            set
            {
                SetProperty(ref _backcolorFemale, value);
            }
        }

        /// <summary>
        /// Gets or sets the backcolor agegroup1.
        /// </summary>
        /// <value>
        /// The backcolor agegroup1.
        /// </value>
        public Color BackcolorAgegroup1
        {
            get
            {
                return _backcolorAgegroup1;
            }
            set
            {
                SetProperty(ref _backcolorAgegroup1, value);
            }
        }

        /// <summary>
        /// Gets or sets the backcolor agegroup2.
        /// </summary>
        /// <value>
        /// The backcolor agegroup2.
        /// </value>
        public Color BackcolorAgegroup2
        {
            get
            {
                return _backcolorAgegroup2;
            }
            set
            {
                SetProperty(ref _backcolorAgegroup2, value);
            }
        }

        /// <summary>
        /// Gets or sets the backcolor agegroup3.
        /// </summary>
        /// <value>
        /// The backcolor agegroup3.
        /// </value>
        public Color BackcolorAgegroup3
        {
            get
            {
                return _backcolorAgegroup3;
            }
            set
            {
                SetProperty(ref _backcolorAgegroup3, value);
            }
        }


        /// <summary>
        /// The inverse edit profile
        /// </summary>
        private bool _inverseEditProfile;

        /// <summary>
        /// Gets or sets a value indicating whether [inverse edit profile].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [inverse edit profile]; otherwise, <c>false</c>.
        /// </value>
        public bool InverseEditProfile
        {
            get
            {
                return _inverseEditProfile;
            }
            set
            {
                SetProperty(ref _inverseEditProfile, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [is edit profile].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is edit profile]; otherwise, <c>false</c>.
        /// </value>
        public bool IsEditProfile
        {
            get
            {
                return _iseditProfile;
            }
            set
            {
                SetProperty(ref _iseditProfile, value);
            }
        }

        /// <summary>
        /// The is label
        /// </summary>
        private bool isLabel;

        /// <summary>
        /// Gets or sets a value indicating whether [is label].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is label]; otherwise, <c>false</c>.
        /// </value>
        public bool IsLabel
        {
            get
            {
                return isLabel;
            }
            set
            {
                SetProperty(ref isLabel, value);
            }
        }

        /// <summary>
        /// The is image enable
        /// </summary>
        private bool isImageEnable;

        /// <summary>
        /// Gets or sets a value indicating whether [is image enable].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is image enable]; otherwise, <c>false</c>.
        /// </value>
        public bool IsImageEnable
        {
            get { return isImageEnable; }
            set { SetProperty(ref isImageEnable, value); }
        }

        /// <summary>
        /// The name
        /// </summary>
        private string name;

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get { return name; }
            set
            {
                SetProperty(ref name, value);
            }
        }

        /// <summary>
        /// The dob
        /// </summary>
        private DateTime dob;

        /// <summary>
        /// The i
        /// </summary>
        private int i = 0;

        /// <summary>
        /// The is error message
        /// </summary>
        private bool isErrorMsg = false;

        /// <summary>
        /// Gets or sets a value indicating whether [is error message].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is error message]; otherwise, <c>false</c>.
        /// </value>
        public bool IsErrorMsg
        {
            get
            {
                return isErrorMsg;
            }
            set
            {
                SetProperty(ref isErrorMsg, value);
            }
        }

        /// <summary>
        /// The p dob
        /// </summary>
        private DateTime pDOB;
        /// <summary>
        /// Gets or sets the p dob.
        /// </summary>
        /// <value>
        /// The p dob.
        /// </value>
        public DateTime PDOB
        {
            get
            {
                return pDOB;
            }
            set
            {
                SetProperty(ref pDOB, value);
            }
        }

        /// <summary>
        /// Validates the dob.
        /// </summary>
        private void ValidateDOB()
        {
            // IsErrorMsg is false only when DOB is later than the current moment. A date equal to
            // now or earlier sets it to true.
            int result1 = DateTime.Compare(DOB, DateTime.Now);

            if (result1 < 0)
            {
                IsErrorMsg = true;
            }
            else if (result1 == 0) // currentdate
            {
                IsErrorMsg = true;
            }
            else
            {
                IsErrorMsg = false;
            }
        }

        /// <summary>
        /// Gets or sets the dob.
        /// </summary>
        /// <value>
        /// The dob.
        /// </value>
        public DateTime DOB
        {
            get
            {
                return dob;
            }
            set
            {
                SetProperty(ref dob, value);
                // In edit mode the date is mirrored into ModifyDOB, which the change check
                // compares by day.
                if (IsEditProfile == true)
                {
                    ModifyDOB = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the profile image file.
        /// </summary>
        /// <value>
        /// The name of the profile image file.
        /// </value>
        public string ProfileImageFileName { get; set; }

        /// <summary>
        /// Gets or sets the azure service.
        /// </summary>
        /// <value>
        /// The azure service.
        /// </value>
        public IVisualStudioAppCenterService AzureService { get; set; }

        /// <summary>
        /// Gets or sets the data service.
        /// </summary>
        /// <value>
        /// The data service.
        /// </value>
        [Unity.Dependency]
        public ITelecomVASAPI DataService { get; set; }

        /// <summary>
        /// The default
        /// </summary>
        private string imageIcon = "ms-appx:///Assets/iconphoto1.png"; // Default image

        #endregion Variables

        #region constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="CreateProfilePageViewModel"/> class.
        /// </summary>
        /// <param name="navigationService">The navigation service.</param>
        /// <param name="azureService">The azure service.</param>
        public CreateProfilePageViewModel(INavigationService navigationService, IVisualStudioAppCenterService azureService) : base(navigationService)
        {
            ModelPofile = new Profile();
            // White backgrounds mean nothing is selected, which is the state the selection
            // handlers start from.
            BackcolorAgegroup1 = Color.White;
            BackcolorAgegroup2 = Color.White;
            BackcolorAgegroup3 = Color.White;
            BackcolorFemale = Color.White;
            BackcolorMale = Color.White;
            ModelPofile = new Profile();
            _navigationService = navigationService;
            NavigatePage = new DelegateCommand(NavigateCommandPage);
            ImageCommand = new DelegateCommand(NavigateBackPage);
            ButtonCommand = new DelegateCommand<Object>(SaveCommand);
            GenderCommand = new DelegateCommand<Object>(SelectGender);
            PicCommand = new DelegateCommand(async () => await ClickPicture());
            SaveDOB = new DelegateCommand(SaveDOBmandPage);
            ImageClose = new DelegateCommand(ImageCloseCommand);
            ModifyClose = new DelegateCommand(ModifyPopClose);
            CompleteProfileCommand = new DelegateCommand(CompleteProfile);
            ModifyProfileCommand = new DelegateCommand(OpenModifyPopUp);
            BackProfileCommand = new DelegateCommand(RevertModifyProfile);
            ProfileModelObj = new ProfileModel();
            NavigateToProfileUsage = new DelegateCommand(EditCloseCommand);
            AzureService = azureService;
            HeightRequest = 0;
            WidthRequest = 0;
            Visible = false;
            ImageVisible = false;
            OpacityValue = 1.0f;

            // IsEditProfile is always false during construction, so the default image shows until
            // navigation switches to edit mode.
            if (!IsEditProfile)
            {
                DefaultImageVisibility = true;
                AvatarImageVisibility = false;
            }
            else
            {
                DefaultImageVisibility = false;
                AvatarImageVisibility = true;
            }
            if (string.IsNullOrEmpty(modelProfile.Image))
            {
                ImageVisible = true;
            }
            TxtErrorMessage = string.Empty;
        }
        #endregion

        #region ClickPicture
        /// <summary>
        /// Clicks the picture.
        /// </summary>
        /// <returns></returns>
        public async Task ClickPicture()
        {
            try
            {
                SaveAndLoadService savedata = new SaveAndLoadService();
                // The file name is a 17-digit timestamp running from the year down to
                // milliseconds, so each capture gets its own name.
                ProfileImageFileName = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                cam = new CameraFeatures();
                byte[] profile = new byte[0];

                byte[] image = await cam.TakePicture();

                // A null result leaves image null, so the block below skips loading and keeps the
                // current picture.
                if (image != null)
                {
                    profile = image;
                    savedata.SaveImageByte(profile, ProfileImageFileName);
                    profile = new byte[0];
                    image = new byte[0];
                }
                if (ModelPofile != null && image != null)
                {
                    string bytearray = savedata.LoadImageByte(ProfileImageFileName);
                    // If the stored image cannot be read back, the previous image is kept.
                    if (!string.IsNullOrEmpty(bytearray))
                    {
                        modelProfile.Image = bytearray;
                    }
                }
                OpacityValue = 1.0f;
                ImageVisible = false;
                ImageSourceb = ModelPofile.Image;
                if (string.IsNullOrEmpty(modelProfile.Image))
                {
                    DefaultImageVisibility = true;
                    AvatarImageVisibility = false;
                    ImageVisible = true;
                }
                else if (IsEditProfile == true && string.IsNullOrEmpty(modelProfile.Image))
                {
                    ImageVisible = true;
                    DefaultImageVisibility = false;
                    AvatarImageVisibility = true;
                }
                else
                {
                    DefaultImageVisibility = false;
                    AvatarImageVisibility = true;
                }
            }
            catch (Exception e)
            {
                // Capture or storage failures are only reported, and the current picture is kept.
                AzureService.SendError("CreateProfilePage", e, new Dictionary<string, string> { { "Network Error", e.Message } , { "StackTrace", e.StackTrace }  }, ActivityType.ERROR);
            }
        }
        #endregion

        #region Subscribe - Event invoking multiple time in iOS
        /// <summary>
        /// Subscribes this instance.
        /// </summary>
        public void Subscribe()
        {
            // This clears the EventFired guard so that the create, save and back commands respond
            // again after returning to the page. OnNavigatedTo calls it on every platform except
            // iOS.
            EventFired = false;
        }
        #endregion

        #region ModifyPopClose
        /// <summary>
        /// Modifies the pop close.
        /// </summary>
        public void ModifyPopClose()
        {
            ModifyPopUpVisible = false;
        }
        #endregion

        #region ImageCloseCommand
        /// <summary>
        /// Images the close command.
        /// </summary>
        public void ImageCloseCommand()
        {
        }
        #endregion

        #region EditCloseCommand
        /// <summary>
        /// Edits the close command.
        /// </summary>
        public async void EditCloseCommand()
        {
           
            // EventFired blocks repeat taps while a save and navigation are in progress. Only
            // Subscribe, a validation failure, a failed save or an exception in the guarded
            // methods clears it.
            if (!EventFired)
            {
                EventFired = true;
                var saved = await UpdateProfile();
                // A save the backend did not confirm keeps the page, so the user can try again.
                if (saved == null || saved.Resultcode != "OK")
                {
                    EventFired = false;
                    return;
                }
                NavigationParameters param = new NavigationParameters();
                param.Add("profileID", ModelPofile.ID);
                ModifyPopUpVisible = false;

                // The save is awaited before going back, so local storage is updated when the
                // previous page appears.
                _navigationService.GoBack();
            }
        }
        #endregion


        #region SelectGender
        private void SelectGender(Object obj)
        {
            if (!string.IsNullOrEmpty(obj.ToString()))
            {
                string Gender = obj.ToString();
                switch (Gender)
                {

                    case "BAMBINO":
                        // The highlighted background colour is the only record of the current
                        // selection. Tapping the selected button again clears Gender and
                        // FilterByGender. OnNavigatedTo highlights the stored gender with this
                        // same hex value, so that selection can also be toggled off.
                        if (BackcolorMale != Color.FromHex("#ea2228"))
                        {
                            BackcolorMale = Color.FromHex("#ea2228");
                            BackcolorFemale = Color.White;
                            ModelPofile.Gender = "M";
                            ForecolorFemale = Color.FromHex("#158be4");
                            ForecolorMale = Color.White;
                        }
                        else
                        {
                            BackcolorMale = Color.White;
                            BackcolorFemale = Color.White;
                            ForecolorFemale = Color.FromHex("#158be4");
                            ForecolorMale = Color.FromHex("#158be4");
                            ModelPofile.Gender = string.Empty;
                            ModelPofile.FilterByGender = false;
                            Gender = string.Empty;
                        }
                        break;
                    case "BAMBINA":
                        if (BackcolorFemale != Color.FromHex("#ea2228"))
                        {
                            BackcolorMale = Color.White;
                            BackcolorFemale = Color.FromHex("#ea2228");
                            ForecolorMale = Color.FromHex("#158be4");
                            ForecolorFemale = Color.White;
                            ModelPofile.Gender = "F";
                        }
                        else
                        {
                            BackcolorMale = Color.White;
                            BackcolorFemale = Color.White;
                            ForecolorFemale = Color.FromHex("#158be4");
                            ForecolorMale = Color.FromHex("#158be4");
                            ModelPofile.Gender = string.Empty;
                            ModelPofile.FilterByGender = false;
                            Gender = string.Empty;
                        }
                        break;
                    default:
                        break;
                }
                // Gender holds the tapped parameter, or an empty string after a deselect, so
                // FilterByGender stays true only while a gender is chosen.
                if (!string.IsNullOrEmpty(Gender))
                    ModelPofile.FilterByGender = true;
                else
                    ModelPofile.FilterByGender = false;

                if (IsEditProfile == true)
                {
                    // The button parameters "BAMBINO" and "BAMBINA" map back to the stored codes
                    // "M" and "F". After a deselect, ModifyGender becomes null.
                    if (Gender == "BAMBINO")
                    {
                        ModifyGender = "M";
                    }
                    else if (Gender == "BAMBINA")
                    {
                        ModifyGender = "F";
                    }
                    else
                    {
                        ModifyGender = null;
                    }
                }
            }
        }

        #endregion

        #region Save command
        /// <summary>
        /// Saves the command.
        /// </summary>
        /// <param name="obj">The object.</param>
        public void SaveCommand(Object obj)
        {
            if (!string.IsNullOrEmpty(obj.ToString()))
            {
                string agegroup = obj.ToString();
                // Any tap on an age-group button clears the toggle error message.
                TxtToggleErrorMsg = string.Empty;
                switch (agegroup)
                {
                    case "2-3":
                        // Here the selected state is read from the background being Color.Red.
                        // Tapping the selected group again clears it.
                        if (BackcolorAgegroup1 != Color.Red)
                        {
                            BackcolorAgegroup1 = Color.Red;
                            BackcolorAgegroup2 = Color.White;
                            BackcolorAgegroup3 = Color.White;
                            ForecolorAgegroup1 = Color.White;
                            ForecolorAgegroup2 = Color.FromHex("#158be4");
                            ForecolorAgegroup3 = Color.FromHex("#158be4");
                        }
                        else
                        {
                            BackcolorAgegroup1 = Color.White;
                            BackcolorAgegroup2 = Color.White;
                            BackcolorAgegroup3 = Color.White;
                            ForecolorAgegroup1 = Color.FromHex("#158be4");
                            ForecolorAgegroup2 = Color.FromHex("#158be4");
                            ForecolorAgegroup3 = Color.FromHex("#158be4");
                            agegroup = string.Empty;
                        }
                        break;
                    case "4-6":
                        if (BackcolorAgegroup2 != Color.Red)
                        {
                            BackcolorAgegroup1 = Color.White;
                            BackcolorAgegroup2 = Color.Red;
                            BackcolorAgegroup3 = Color.White;
                            ForecolorAgegroup2 = Color.White;
                            ForecolorAgegroup1 = Color.FromHex("#158be4");
                            ForecolorAgegroup3 = Color.FromHex("#158be4");
                        }
                        else
                        {
                            BackcolorAgegroup1 = Color.White;
                            BackcolorAgegroup2 = Color.White;
                            BackcolorAgegroup3 = Color.White;
                            ForecolorAgegroup1 = Color.FromHex("#158be4");
                            ForecolorAgegroup2 = Color.FromHex("#158be4");
                            ForecolorAgegroup3 = Color.FromHex("#158be4");
                            agegroup = string.Empty;
                        }
                        break;
                    case "7-8":
                        if (BackcolorAgegroup3 != Color.Red)
                        {
                            BackcolorAgegroup1 = Color.White;
                            BackcolorAgegroup2 = Color.White;
                            BackcolorAgegroup3 = Color.Red;
                            ForecolorAgegroup3 = Color.White;
                            ForecolorAgegroup1 = Color.FromHex("#158be4");
                            ForecolorAgegroup2 = Color.FromHex("#158be4");
                        }
                        else
                        {
                            BackcolorAgegroup1 = Color.White;
                            BackcolorAgegroup2 = Color.White;
                            BackcolorAgegroup3 = Color.White;
                            ForecolorAgegroup1 = Color.FromHex("#158be4");
                            ForecolorAgegroup2 = Color.FromHex("#158be4");
                            ForecolorAgegroup3 = Color.FromHex("#158be4");
                            agegroup = string.Empty;
                        }
                        break;
                    default:
                        break;
                }

                // FilterByAgeGroup follows whether a group remains selected. After a deselect,
                // Agegroup is saved as an empty string.
                if (!string.IsNullOrEmpty(agegroup))
                    ModelPofile.FilterByAgeGroup = true;
                else
                    ModelPofile.FilterByAgeGroup = false;

                ModelPofile.Agegroup = agegroup;

                if (IsEditProfile == true)
                {
                    ModifyAgeGroup = agegroup;
                }
            }
        }
        #endregion Save command

        #region NavigateCommandPage

        /// <summary>
        /// Navigates the command page.
        /// </summary>
        public void NavigateCommandPage()
        {
            try
            {
                // Creation checks run in this order: a name is given, no existing profile has the
                // same name ignoring case, the trimmed name has at least 3 characters, and the
                // birth date is in range. Only when all pass does the flow move on to
                // SaveDOBmandPage.
                if (!string.IsNullOrEmpty(modelProfile.Name))
                {
                    Profile pro = null;
                    if (AppContext.Profiles != null)
                    {
                        // The duplicate check compares the untrimmed name, ignoring case. "Anna"
                        // matches an existing "anna", but "Anna " does not.
                        pro = AppContext.Profiles.FirstOrDefault(i => i.Name.ToLower() == modelProfile.Name.ToLower());
                    }
                    else
                    {
                        AppContext.Profiles = new List<Profile>();
                    }
                    if (pro == null)
                    {
                        if (!string.IsNullOrEmpty(modelProfile.Name.Trim()))
                        {
                            // More than 2 characters are required after trimming. "Al" is rejected
                            // and "Ada" is accepted.
                            if (modelProfile.Name.Trim().Length > 2)
                            {
                                if (ValidateProfileDOB())
                                {
                                    SaveDOBmandPage();
                                }
                                else
                                {
                                    TxtErrorDOB = Constants.DOB_NOT_IN_RANGE;
                                }
                            }
                            else
                            {
                                TxtErrorMessage = Constants.CREATE_NAME_3CHAR;
                            }
                        }
                        else
                        {
                            TxtErrorMessage = Constants.CREATE_NAME_SPECIFIES;
                        }
                    }
                    else
                    {
                        TxtErrorMessage = Constants.CREATE_ALREADY_NAME;
                    }
                }
                else
                {
                    TxtErrorMessage = Constants.CREATE_NAME_SPECIFIES;
                }

                // The date is checked again whatever the name result was, so a name error and a
                // date error can show at the same time.
                if (!ValidateProfileDOB())
                {
                    TxtErrorDOB = Constants.DOB_NOT_IN_RANGE;
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region ValidateProfileDOB

        /// <summary>
        /// Validates the profile dob.
        /// </summary>
        /// <returns>boolean</returns>
        private bool ValidateProfileDOB()
        {
            try
            {
                if (!string.IsNullOrEmpty(ProfileDOB))
                {
                    // ParseExact is called with a null provider, so the slash in "d/M/yyyy" stands
                    // for the current culture's date separator. Single or double digits are
                    // accepted for day and month, so "5/3/2010" and "05/03/2010" both parse.
                    var tempDOB = DateTime.ParseExact(ProfileDOB, "d/M/yyyy", null);
                    DateTime CurrentDateTime = System.DateTime.Today;
                    var currentDate = DateTime.Today;
                    DateTime endOfyear = new System.DateTime(currentDate.Year, 01, 01); // jan 1st of current year
                    DateTime yearwith80 = endOfyear.AddYears(-80); // eightyyearback Date

                    // The lower bound is exclusive. The 1 January eighty years before the current
                    // year is rejected, and the day after it is the earliest accepted date.
                    // tempDOB carries no time, so the two compare equal on that first day.
                    int result1 = DateTime.Compare(tempDOB, yearwith80);
                    if (result1 > 0)
                    {
                        int result2 = DateTime.Compare(CurrentDateTime, tempDOB);

                        // Today is accepted, so only dates after today fail the upper bound.
                        if (result2 > 0 || result2 == 0)
                        {
                            // On success this method also sets DOB. In edit mode the DOB setter
                            // copies the value into ModifyDOB, so callers that compare ModifyDOB
                            // must validate first.
                            DOB = tempDOB;
                            return true;// DOB greater than yearwith80 and range with current date
                        }
                        else
                        {
                            return false; // DOB greater than yearwith80 and not in current date //greater than current date
                        }
                    }
                }
                else
                {
                    // An empty birth date counts as valid. DOB is set to DateTime.MinValue, which
                    // marks "no birth date" for the rest of this class. Assigning ProfileDOB also
                    // clears TxtErrorDOB through its setter.
                    ProfileDOB = string.Empty;
                    DOB = DateTime.MinValue;
                    return true;
                }
                return false;
            }

            catch (Exception)
            {
                TxtErrorDOB = Constants.INVALID_DOB;
            }
            return false;
        }
        #endregion

        #region FormatProfileName

        /// <summary>
        /// Formats the name of the profile.
        /// </summary>
        /// <param name="profileName">Name of the profile.</param>
        /// <returns></returns>
        private string FormatProfileName(string profileName)
        {
            if (string.IsNullOrEmpty(profileName))
            {
                return string.Empty;
            }
            else
            {
                // A one-letter name becomes just that letter in upper case, because Substring(1)
                // returns an empty string.
                return char.ToUpper(profileName[0]) + profileName.Substring(1).ToLower(); // Be sure the first char is upper case, and the rest is lower case
            }
        }

        #endregion FormatProfileName

        #region NavigateToWRU

        /// <summary>
        /// Navigates to WRU.
        /// </summary>
        public void NavigateToWRU()
        {
            NavigateToPage(Constants.WHOAREYOUPROFILE_PAGE, new NavigationParameters());
        }

        /// <summary>
        /// Navigates the back.
        /// </summary>
        public void NavigateBack()
        {
            _navigationService.GoBack();
        }

        /// <summary>
        /// Navigates to home page.
        /// </summary>
        public void NavigateToHomePage()
        {
            NavigateToPage(Constants.HOMEPREV_PAGE, null);
        }
        public void NavigateBackPage()
        {
            if (!EventFired)
            {
                Constants.IsNotModified = true;
                EventFired = true;
                // When profiles already exist, edit mode goes back and create mode opens the
                // who-are-you page. When no profile exists, it goes to the home preview page.
                if (AppContext.Profiles != null && AppContext.Profiles.Count > 0)
                {
                    if (IsEditProfile)
                    {
                        _navigationService.GoBack();
                    }
                    else
                    {
                        NavigateToPage(Constants.WHOAREYOUPROFILE_PAGE, new NavigationParameters());
                        // The page-change report is sent after navigation has been requested.
                        AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string> { { "PageId", Constants.WHOAREYOU }, { "EventType", Constants.CHANGEPAGEEVENT }, { "PreviousPageId", Constants.CREATEPROFILE} , { "Platform", Constants.Platform } }, ActivityType.EVENT);
                    }
                }
                else
                {
                    NavigateToPage(Constants.HOMEPREV_PAGE, new NavigationParameters());
                    AzureService.SendReport(Constants.CHANGEPAGEEVENT, new Dictionary<string, string> { { "PageId", Constants.WHOAREYOU }, { "EventType", Constants.CHANGEPAGEEVENT }, { "PreviousPageId", Constants.CREATEPROFILE }, { "Platform", Constants.Platform } }, ActivityType.EVENT);
                }
            }
        }
        #endregion NavigateToWRU

        #region SaveDOBmandPage

        /// <summary>
        /// Saves the dobmand page.
        /// </summary>
        public void SaveDOBmandPage()
        {
            try
            {
                if (!EventFired)
                {
                    EventFired = true;
                    AzureService.SendActivityReport("Profile-Creation-SetBirthdate", new Dictionary<string, string> { { Constants.PREVIOUSPAGE, "CreateProfile" } }, ActivityAction.START);
                    // The birth date is stored as a UTC round-trip string. For example, local
                    // midnight at UTC+1 is stored as 23:00 of the day before with a trailing Z.
                    // Later parses of the string turn it back into local midnight.
                    ModelPofile.Dob = DOB.ToUniversalTime().ToString("o");
                    // Any Gender other than "F", including an empty one, is reported as "bambino".
                    // For example, "F" with age group "4-6" gives "bambina + 4-6 anni".
                    string bambinoType = (ModelPofile.Gender == "F" ? "bambina" : "bambino") + " + " + ModelPofile.Agegroup + " anni";
                    ADBMobileService.TrackAction(Constants.IMPOSTAZIONIPROFILO, new Dictionary<string, object> { { "smartkid.setting", bambinoType } }, AppContext);
                    AzureService.SendActivityReport("Profile-Creation-SetBirthdate", null, ActivityAction.STOP);

                    NavigationParameters parameter = new NavigationParameters();
                    parameter.Add("profileID", ModelPofile.ID);
                    parameter.Add("ProfileImage", ImageSourceb);
                    // With a birth date, the next page receives the UTC round-trip string. Without
                    // one, it receives the empty ProfileDOB instead of the string form of
                    // DateTime.MinValue.
                    if (!string.IsNullOrEmpty(ProfileDOB))
                    {
                        parameter.Add("Dob", ModelPofile.Dob);
                    }
                    else
                    {
                        parameter.Add("Dob", ProfileDOB);
                    }
                    parameter.Add("Name", ModelPofile.Name);
                    var ageGroup = ModelPofile.Agegroup;           
                    parameter.Add("AgeGroup", ageGroup);
                    // Without a chosen photo, one of three built-in images is sent instead.
                    parameter.Add("Image", setDefaultImageIfVoid(ModelPofile.Image));
                    parameter.Add("FilterByAgeGroup", ModelPofile.FilterByAgeGroup);
                    parameter.Add("Gender", ModelPofile.Gender);
                    parameter.Add("FilterByGender", ModelPofile.FilterByGender);
                    NavigateToPage(Constants.SETTIMELIMIT_PAGE, parameter);
                }
            }
            catch (Exception e)
            {
                // Clearing the guard lets the user tap again after a failure.
                EventFired = false;
                AzureService.SendError("CreateProfilePage", e, new Dictionary<string, string> { { "Network Error", e.Message }, { "StackTrace", e.StackTrace } }, ActivityType.ERROR);
            }
        }

        #endregion SaveDOBcommandPage

        #region RevertModifyProfile

        /// <summary>
        /// Reverts the modify profile.
        /// </summary>
        public void RevertModifyProfile()
        {
            // This closes the popup and leaves through the back path without posting the edits.
            ModifyPopUpVisible = false;
            NavigateBackPage();
        }
        #endregion

        #region OpenModifyPopUp

        /// <summary>
        /// Opens the modify pop up.
        /// </summary>
        public async void OpenModifyPopUp()
        {
            // Edit checks run in this order: the name is not used by another profile, the trimmed
            // name has at least 3 characters, and the birth date is in range. Only after that are
            // the edited values compared with the stored profile.
            if (ModelPofile != null)
            {
                if (AppContext.Profiles != null)
                {

                    Profile profile = AppContext.Profiles.FirstOrDefault(i => i.ID == ModelPofile.ID);

                    DateTime DOBOnLoad = DateTime.MinValue;
                    if (!string.IsNullOrEmpty(profile.Dob))
                    {
                        DOBOnLoad = Convert.ToDateTime(profile.Dob);
                    }
                    var modifyprofName = ModelPofile.Name.Trim();
                    var profileswithThesameName = AppContext.Profiles.Where(a => a.Name.ToLower() == modifyprofName.ToLower()).ToList();
                    // A name clash is reported only when exactly one stored profile has that name,
                    // ignoring case, and that profile has a different ID. Keeping the profile's
                    // own name passes.
                    if (profileswithThesameName.Count == 1)
                    {
                        if (ModelPofile.ID != profileswithThesameName[0].ID)
                        {
                            TxtErrorMessage = Constants.CREATE_ALREADY_NAME;
                            EventFired = false;
                            return;
                        }
                    }
                    // A name that is only whitespace is treated as missing.
                    if (!string.IsNullOrWhiteSpace(ModelPofile.Name))
                    {
                        if (ModelPofile.Name.Trim().Length < 3)
                        {
                            TxtErrorMessage = Constants.CREATE_NAME_3CHAR;
                            EventFired = false;
                            return;
                        }
                    }
                    else
                    {
                        TxtErrorMessage = Constants.CREATE_NAME_SPECIFIES;
                        EventFired = false;
                        return;
                    }

                    // This check has to run before the change comparison below. A successful parse
                    // writes DOB, and DOB writes ModifyDOB, so the comparison sees the typed date.
                    // With an empty field both sides become DateTime.MinValue and compare equal.
                    if (!ValidateProfileDOB())
                    {
                        TxtErrorDOB = Constants.DOB_NOT_IN_RANGE;
                    }
                    else
                    {
                        int? currentprofileId = AppContext.Profiles.FirstOrDefault(i => i.ID == AppContext.ProfileId)?.ID;
                        int? selectedTabID = profile.ID;

                        // The refresh flags are raised only when the profile being edited is the
                        // one currently active in AppContext.ProfileId.
                        if (currentprofileId == selectedTabID)
                        {
                            var modifiedGender = ModifyGender;
                            var originalGender = profile.Gender;
                            // A change of gender or age group sets REFRESH_REQUIRED. A change of
                            // age group also sets PROFILE_CHANGED.
                            if ((modifiedGender != originalGender) || ModifyAgeGroup != profile.Agegroup)
                            {
                                Constants.REFRESH_REQUIRED = true;
                            }
                            if (ModifyAgeGroup != profile.Agegroup)
                            {
                                Constants.PROFILE_CHANGED = true;
                            }
                        }

                        // The confirmation popup opens only if at least one edited value differs
                        // from the stored profile. Birth dates are compared by day only. With no
                        // change, the page just goes back.
                        if ((profile.Name != ModifyTempName) ||
                            (ModifyGender != profile.Gender) ||
                            (ModifyAgeGroup != profile.Agegroup) ||
                            (ModifyImage != profile.Image) || (ModifyDOB.Date != DOBOnLoad.Date))
                        {
                            ModifyPopUpVisible = true;
                        }
                        else
                        {
                            _navigationService.GoBack();
                        }
                    }
                }
            }
            else
            {
                TxtErrorMessage = Constants.CREATE_NAME_SPECIFIES;
                EventFired = false;
            }
        }

        #endregion

        #region CompleteProfile

        /// <summary>
        /// Completes the profile.
        /// </summary>
        public async void CompleteProfile()
        {
            try
            {
                if (!EventFired)
                {
                    // IsNotModified is false when leaving after a save and true when leaving
                    // through the back path.
                    Constants.IsNotModified = false;
                    EventFired = true;
                    var saved = await UpdateProfile();
                    // A save the backend did not confirm keeps the page, so the user can try again.
                    if (saved == null || saved.Resultcode != "OK")
                    {
                        EventFired = false;
                        return;
                    }
                    // BackProfile.ID records which profile was saved, for use after going back.
                    ViewModels.Common.BackProfile.ID = ModelPofile.ID;
                    ModifyPopUpVisible = false;
                    _navigationService.GoBack();
                }
            }
            catch (Exception e)
            {
                EventFired = false;
                AzureService.SendError("CreateProfilePage", e, new Dictionary<string, string> { { "Network Error", e.Message }, { "StackTrace", e.StackTrace } }, ActivityType.ERROR);
            }
        }
        #endregion

        #region UpdateProfile

        /// <summary>
        /// Updates the profile.
        /// </summary>
        /// <returns></returns>
        public async Task<ProfileModel> UpdateProfile()
        {
            if (ModelPofile != null)
            {
                // PostData reads Dob again and reformats it with Constants.DOB_FORMAT, so Dob must
                // be refreshed from DOB before the post.
                ModelPofile.Dob = DOB.ToUniversalTime().ToString("o");
                return await PostData();
            }
            return null;
        }
        #endregion

        #region OnNavigatedFrom

        /// <summary>
        /// Called when [navigated from].
        /// </summary>
        /// <param name="param">The parameters.</param>
        public override void OnNavigatedFrom(NavigationParameters param)
        {
            AzureService.SendActivityReport("ProfileEditPage", null, ActivityAction.STOP);
            TxtErrorDOB = string.Empty;
            TxtErrorMessage = string.Empty;
        }
        #endregion OnNavigatedFrom

        #region OnNavigatedTo

        /// <summary>
        /// Called when [navigated to].
        /// </summary>
        /// <param name="param">The parameters.</param>
        public override void OnNavigatedTo(NavigationParameters param)
        {
            try
            {
                // The Modify fields are reset on every arrival, so change detection starts from
                // the profile being loaded and not from an earlier visit.
                ModifyTempName = string.Empty;
                ModifyAgeGroup = string.Empty;
                ModifyImage = string.Empty;
                // This placeholder is replaced by the stored birth date in edit mode when one
                // exists.
                ModifyDOB = DateTime.Now;
                ModifyFilterAge = null;
                ModifyGender = null;
                IsLabel = true;
                ForecolorAgegroup1 = Color.FromHex("#158be4");
                ForecolorAgegroup2 = Color.FromHex("#158be4");
                ForecolorAgegroup3 = Color.FromHex("#158be4");
                ForecolorFemale = Color.FromHex("#158be4");
                ForecolorMale = Color.FromHex("#158be4");

                // On iOS EventFired is not reset here, so it keeps whatever value it had when the
                // page was left.
                if (Device.RuntimePlatform != Device.iOS)
                {
                    Subscribe();
                }

                if (param != null)
                {
                    foreach (KeyValuePair<string, object> pair in param)
                    {
                        if (pair.Key == "profileMode")
                        {
                            IsEditProfile = true;
                            AppContext.PreviousPage = Constants.CREATEPROFILE_PAGE;
                        }
                        // A profileID parameter switches the page to edit mode and copies the
                        // stored profile into ModelPofile and into the matching Modify fields.
                        if (pair.Key == "profileID")
                        {
                            IsEditProfile = true;
                            IsLabel = false;
                            IsActive = true;
                            int? profileID = Convert.ToInt32(pair.Value);
                            var profile = AppContext.Profiles.FirstOrDefault(i => i.ID == profileID);
                            // On iOS, null text fields are loaded as empty strings. Other
                            // platforms keep them null.
                            if (Device.RuntimePlatform == Device.iOS)
                            {
                                ModelPofile.ID = profile.ID;
                                ModelPofile.Image = profile.Image == null ? "" : profile.Image;
                                ModifyImage = ModelPofile.Image;
                                ModelPofile.Name = profile.Name;
                                ModelPofile.Dob = profile.Dob == null ? "" : profile.Dob;
                                ModelPofile.Agegroup = profile.Agegroup == null ? "" : profile.Agegroup;
                                ModifyAgeGroup = profile.Agegroup == null ? "" : profile.Agegroup;
                                ModelPofile.IsDefault = profile.IsDefault;
                                ModelPofile.Dailyplaytime = profile.Dailyplaytime;
                                ModelPofile.FilterByAgeGroup = profile.FilterByAgeGroup;
                                ModifyFilterAge = profile.FilterByAgeGroup;
                                ModelPofile.Gender = profile.Gender == null ? "" : profile.Gender;
                                ModelPofile.FilterByGender = profile.FilterByGender;
                                ModifyGender = profile.Gender == null ? "" : profile.Gender;
                                ModifyTempName = profile.Name;
                                // ProfileDOB briefly holds the raw stored string. In edit mode it
                                // is rewritten as "dd/MM/yyyy" further down.
                                ProfileDOB = ModelPofile.Dob;
                                PFilterAge = profile.FilterByAgeGroup;
                            }
                            else
                            {
                                ModelPofile.ID = profile.ID;
                                ModelPofile.Image = profile.Image;
                                ModifyImage = ModelPofile.Image;
                                ModelPofile.Name = profile.Name;
                                ModelPofile.Dob = profile.Dob;
                                ModelPofile.Agegroup = profile.Agegroup;
                                ModifyAgeGroup = profile.Agegroup;
                                ModelPofile.IsDefault = profile.IsDefault;
                                ModelPofile.Dailyplaytime = profile.Dailyplaytime;
                                ModelPofile.FilterByAgeGroup = profile.FilterByAgeGroup;
                                ModifyFilterAge = profile.FilterByAgeGroup;
                                ModelPofile.Gender = profile.Gender;
                                ModelPofile.FilterByGender = profile.FilterByGender;
                                ModifyGender = ModelPofile.Gender;
                                ModifyTempName = profile.Name;
                                ProfileDOB = ModelPofile.Dob;
                                PFilterAge = profile.FilterByAgeGroup;
                            }
                        }
                    }
                }

                string previousPage = string.Empty;
                if (param != null && param.ContainsKey(Constants.PREVIOUSPAGE))
                {
                    previousPage = param[Constants.PREVIOUSPAGE].ToString();
                    AppContext.PreviousPage = previousPage;
                }


                // The edit layout applies only when profileMode is "EditProfile". If profileID is
                // present with any other mode, neither branch runs.
                if (param != null && param.ContainsKey("profileID"))
                {
                    var edit = param["profileMode"];
                    if (edit != null && edit.ToString() == "EditProfile")
                    {
                        AzureService.SendActivityReport("ProfileEditPage", new Dictionary<string, string> { { Constants.PREVIOUSPAGE, previousPage } }, ActivityAction.START);
                        IsEditProfile = true;
                        IsImageEnable = true;
                        EditOpacity = 0.7;

                        // A stored empty or null birth date leaves the date field and ModifyDOB
                        // untouched.
                        if (ModelPofile.Dob != null && ModelPofile.Dob.ToString() != string.Empty)
                        {
                            // DateTime.Parse turns a UTC "o" string into local time, which
                            // restores the local day written by UpdateProfile.
                            PDOB = DateTime.Parse(ModelPofile.Dob);
                            DOB = DateTime.Parse(ModelPofile.Dob);
                            // The parsed value is written out as "dd/MM/yyyy" and read back so
                            // that only the calendar day is kept. A stored DateTime.MinValue comes
                            // back equal to new DateTime(), and that case is shown as an empty
                            // field.
                            DateTime dob = DateTime.ParseExact(DOB.ToString("dd/MM/yyyy"), "d/M/yyyy", null);
                            DateTime dd = new DateTime();
                            if (dob == dd)
                            {
                                ProfileDOB = string.Empty;
                            }
                            else
                            {
                                ProfileDOB = dob.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
                            }
                            ModifyDOB = DOB;
                        }
                        PImage = ModelPofile.Image;
                        ImageSourceb = ModelPofile.Image;

                        PName = ModelPofile.Name;
                        ProfileName = ModelPofile.Name;
                        // Without a stored image, the default picture is shown instead of the
                        // avatar.
                        if (string.IsNullOrEmpty(modelProfile.Image))
                        {
                            DefaultImageVisibility = true;
                            AvatarImageVisibility = false;
                            ImageVisible = true;
                        }
                        else
                        {
                            ImageVisible = false;
                            DefaultImageVisibility = false;
                            AvatarImageVisibility = true;
                        }
                        // The layout binds to this as the opposite of IsEditProfile, which is now
                        // final.
                        InverseEditProfile = !IsEditProfile;
                        switch (ModelPofile.Agegroup)
                        {
                            case "2-3":
                                BackcolorAgegroup1 = Color.FromHex("#ea2228");
                                ForecolorAgegroup1 = Color.White;
                                ForecolorAgegroup2 = Color.FromHex("#158be4");
                                ForecolorAgegroup3 = Color.FromHex("#158be4");
                                break;
                            case "4-6":
                                BackcolorAgegroup2 = Color.FromHex("#ea2228");
                                ForecolorAgegroup1 = Color.FromHex("#158be4");
                                ForecolorAgegroup2 = Color.White;
                                ForecolorAgegroup3 = Color.FromHex("#158be4");
                                break;
                            case "7-8":
                                BackcolorAgegroup3 = Color.FromHex("#ea2228");
                                ForecolorAgegroup1 = Color.FromHex("#158be4");
                                ForecolorAgegroup2 = Color.FromHex("#158be4");
                                ForecolorAgegroup3 = Color.White;
                                break;

                        }
                        switch (ModelPofile.Gender)
                        {
                            case "M":
                                BackcolorMale = Color.FromHex("#ea2228");
                                ForecolorMale = Color.White;
                                ForecolorFemale = Color.FromHex("#158be4");
                                break;
                            case "F":
                                BackcolorFemale = Color.FromHex("#ea2228");
                                ForecolorMale = Color.FromHex("#158be4");
                                ForecolorFemale = Color.White;
                                break;
                            default:
                                break;
                        }
                    }
                }
                else //from create profile page
                {
                    // A new profile starts with both filters off until a gender or an age group is
                    // picked.
                    ModelPofile.FilterByGender = false;
                    ModelPofile.FilterByAgeGroup = false;
                    AzureService.SendActivityReport("Profile-Creation", new Dictionary<string, string> { { Constants.PREVIOUSPAGE, previousPage } }, ActivityAction.START);
                    InverseEditProfile = !IsEditProfile;
                }
            }
            catch (Exception e)
            {
                AzureService.SendError("CreateProfilePage", e, new Dictionary<string, string> { { "Network Error", e.Message }, { "StackTrace", e.StackTrace } }, ActivityType.ERROR);
            }
        }
        #endregion OnNavigatedTo
        /// <summary>
        /// Posts the data.
        /// </summary>
        /// <returns>Class of ProfileModel</returns>
        public async Task<ProfileModel> PostData()
        {
            string name1 = string.Empty;
            ProfileModel profileModel = null;
            try
            {

                SaveAndLoadService saveAppContext = new SaveAndLoadService();
                string date = string.Empty;
                if (!string.IsNullOrEmpty(ModelPofile.Dob))
                {
                    // Convert.ToDateTime turns the UTC "o" string back into local time before
                    // formatting. That way the day sent matches the day the user entered.
                    date = Convert.ToDateTime(ModelPofile.Dob).ToString(Constants.DOB_FORMAT);
                }
              
                // The name is sent with its first letter upper case and the rest lower case. For
                // example, "mARIA" becomes "Maria" and "anna maria" becomes "Anna maria".
                name1 = FormatProfileName(ModelPofile.Name);
                // PutAsync takes its arguments by position, so their order here must match its
                // parameter list.
                profileModel = await DataService.Profile.PutAsync(AppContext.Id, Convert.ToInt32(ModelPofile.ID), name1, ModelPofile.Agegroup, Convert.ToInt32(ModelPofile.Dailyplaytime), null, null, null, null, date, ModelPofile.FilterByAgeGroup,ModelPofile.Gender,ModelPofile.FilterByGender);
                // Local data changes only when the backend answers "OK". The stored entry with the
                // same ID is removed, and ModelPofile is added at the end of a new list, so the
                // edited profile moves to the last position.
                if (profileModel != null && profileModel.Resultcode.Equals("OK"))
                {
                    int id = Convert.ToInt32(ModelPofile.ID);
                    var profile = AppContext.Profiles.FirstOrDefault(i => i.ID == id);
                    var list = AppContext.Profiles.ToList();
                    if (profile != null)
                    { list.Remove(profile); }
                    list.Add(ModelPofile);
                    // The list is replaced instead of changed in place, and the whole AppContext
                    // is then written to storage.
                    AppContext.Profiles = list;
                    saveAppContext.SaveJsonAsync(AppContext);                                     
                }
                else
                {
                    AzureService.SendReport(Constants.BACKENDRESPONS, new Dictionary<string, string> { { "PageId", Constants.CREATEPROFILE }, { "EventType", Constants.BACKENDRESPONS }, { "Status", "KO" }, { "ReturnCode", profileModel.Message }, { "System", "Backend" }, { "Functionality", "getBackground" } }, ActivityType.EVENT);
                }
            }
            catch (Exception e3)
            {
                AzureService.SendError("CreateProfilePage", e3, new Dictionary<string, string> { { "Network Error", e3.Message }, { "StackTrace", e3.StackTrace } }, ActivityType.ERROR);
                AzureService.SendReport(Constants.BACKENDRESPONS, new Dictionary<string, string> { { "PageId", Constants.CREATEPROFILE }, { "EventType", Constants.BACKENDRESPONS }, {  "Status", "KO" }, { "ReturnCode", e3.Message }, { "System", "Backend" }, { "Functionality", "Profile" } }, ActivityType.EVENT);
            }

            // The backend's answer, or null when the call threw.
            return profileModel;
        }


        /// <summary>
        /// Sets the default image if void.
        /// </summary>
        /// <param name="profileImage">The profile image.</param>
        /// <returns></returns>
        private string setDefaultImageIfVoid(string profileImage)
        {
            // The default camera icon path counts as no image, the same as null or empty.
            if (profileImage == "" || profileImage == null || profileImage == imageIcon)
            {
                
                // The placeholder image cycles with the number of profiles. For example, 4
                // profiles give 4 % 3 = 1, which selects "Whoprofile02.png". Count is never
                // negative, so the default branch never runs.
                switch (AppContext.Profiles.Count % 3)
                {
                    case 0:
                        profileImage = "Whoprofile01.png";
                        break;
                    case 1:
                        profileImage = "Whoprofile02.png";
                        break;
                    case 2:
                        profileImage = "Whoprofile03.png";
                        break;
                    default:
                        profileImage = "Whoprofile03.png";
                        break;
                }
            }

            return profileImage;
        }
    }
}
