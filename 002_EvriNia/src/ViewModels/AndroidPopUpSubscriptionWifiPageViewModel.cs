using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Prism.Commands;
using EvriNia.DAL;
using EvriNia.DAL.Models;
using EvriNia.IDependencyServices;
using EvriNia.ServiceImplemetation;
using EvriNia.Utilities;

namespace EvriNia.ViewModels
{
    /// <summary>
    /// Android subscription pop-up for a user without an account id: the mobile number gets an SMS
    /// code, the code identifies the account, then the purchase runs as in the pop-up it extends.
    /// </summary>
    public class AndroidPopUpSubscriptionWifiPageViewModel : AndroidPopUpSubscriptionPageViewModel
    {
        private string entryPhoneNumberText;
        private string otpNumberText;

        public string EntryPhoneNumberText
        {
            get { return entryPhoneNumberText; }
            set { SetProperty(ref entryPhoneNumberText, value); }
        }

        public string OtpNumberText
        {
            get { return otpNumberText; }
            set { SetProperty(ref otpNumberText, value); }
        }

        /// <summary>
        /// Step one: sends the SMS code to the number.
        /// </summary>
        public DelegateCommand SendOTPCommand { get; set; }

        /// <summary>
        /// Step two: checks the code and subscribes.
        /// </summary>
        public DelegateCommand OTPSubscriptionCommand { get; set; }

        public AndroidPopUpSubscriptionWifiPageViewModel()
        {
            SendOTPCommand = DelegateCommand.FromAsyncHandler(SendOTP);
            OTPSubscriptionCommand = DelegateCommand.FromAsyncHandler(VerifyOTPAndSubscribe);
        }

        private string MobileNumberTyped()
        {
            return string.IsNullOrEmpty(EntryPhoneNumberText) ? string.Empty : EntryPhoneNumberText.Trim();
        }

        /// <summary>
        /// Same checks and messages as the Wi-Fi sign-in overlay: an empty number, a number that is
        /// not ten digits, or the server's message.
        /// </summary>
        private async Task SendOTP()
        {
            string mobileNumber = MobileNumberTyped();
            try
            {
                IsActivityVisible = true;
                if (string.IsNullOrEmpty(mobileNumber))
                {
                    TxtErrorMessage = Constants.INSERT_MOBILE_NUMBER_ERROR;
                }
                else if (!new Regex(@"\d{10}").IsMatch(mobileNumber) || mobileNumber.Length != Constants.MobileLength)
                {
                    TxtErrorMessage = Constants.INVALID_MOBILE_NUMBER_ERROR;
                }
                else
                {
                    OTPModel otpModel = await DataService.OTP.PostAsync(Constants.MOBILE_PREFIX + mobileNumber);
                    AzureService.SendBackendEvent(Constants.INAPPSUBSCRIPTION_PAGE, "OTP", otpModel.Resultcode, otpModel.Message);
                    if (otpModel.Resultcode.Equals(Constants.RESULT_OK))
                    {
                        Constants.UserID = Constants.EncryptSha1Hash(Constants.EncryptMd5Hash(mobileNumber));
                        AppContext.UserID = Constants.UserID;
                        TxtErrorMessage = string.Empty;
                        IsStepOne = false;
                        IsStepTwo = true;
                        ADBMobileService.TrackState(Constants.RICONOSCIMENTOUTENTEINSERIMENTOCODICE, new Dictionary<string, object>(), AppContext);
                    }
                    else
                    {
                        TxtErrorMessage = otpModel.Message;
                    }
                }
            }
            catch (Exception ex)
            {
                TxtErrorMessage = Constants.UNABLE_TO_GET_INFORMATION;
                AzureService.SendError(Constants.INAPPSUBSCRIPTION_PAGE, ex, new Dictionary<string, string> { { "Error", Constants.UNABLE_TO_GET_INFORMATION } }, ActivityType.ERROR);
            }
            finally
            {
                IsActivityVisible = false;
            }
        }

        /// <summary>
        /// A verified code stores the account id and its details; an account that is already
        /// subscribed goes to the welcome page, any other one buys the chosen product.
        /// </summary>
        private async Task VerifyOTPAndSubscribe()
        {
            string code = OtpNumberText;
            long numericCode;
            try
            {
                IsActivityVisible = true;
                if (string.IsNullOrEmpty(code))
                {
                    TxtErrorMessage = Constants.INSERT_PIN_ERROR;
                }
                else if (code.Length > Constants.PINLenght || !long.TryParse(code, out numericCode))
                {
                    TxtErrorMessage = Constants.INVALID_PIN_ERROR;
                }
                else
                {
                    OTPModel otpModel = await DataService.OTP.GetAsync(Constants.MOBILE_PREFIX + MobileNumberTyped(), code);
                    AzureService.SendBackendEvent(Constants.INAPPSUBSCRIPTION_PAGE, "OTP", otpModel.Resultcode, otpModel.Message);
                    if (otpModel.ID != null && otpModel.Resultcode.Equals(Constants.RESULT_OK))
                    {
                        AppContext.Id = otpModel.ID;
                        AppContext.AccountStatus = Constants.ACTIVE;
                        AppContext.ActivationDate = DateTime.Now;
                        await AccountDetails.GetAccountDetails();
                        new SaveAndLoadService().SaveJsonAsync(AppContext);
                        ADBMobileService.TrackAction(Constants.RICONOSCIMENTOUTENTEOK, new Dictionary<string, object>(), AppContext);
                        TxtErrorMessage = string.Empty;
                        if (AppContext.HasSubscription)
                        {
                            if (!EventFired)
                            {
                                EventFired = true;
                                NavigateToPage(Constants.WELCOME_PAGE, null);
                            }
                        }
                        else
                        {
                            SubscriptionCommand.Execute();
                        }
                    }
                    else
                    {
                        TxtErrorMessage = otpModel.Message;
                        ADBMobileService.TrackState(Constants.RICONOSCIMENTOUTENTEKO, new Dictionary<string, object>(), AppContext);
                    }
                }
            }
            catch (Exception ex)
            {
                TxtErrorMessage = AppContext.AccountStatus == Constants.ACTIVE ? Constants.UNABLE_TO_GET_ACCOUNT_INFO : Constants.UNABLE_TO_GET_INFORMATION;
                AzureService.SendError(Constants.SUBSCRIPTIONACTIVATION, ex, new Dictionary<string, string> { { "Error", TxtErrorMessage }, { "Exception", ex.Message }, { "StackTrace", ex.StackTrace } }, ActivityType.ERROR);
            }
            finally
            {
                IsActivityVisible = false;
            }
        }
    }
}
