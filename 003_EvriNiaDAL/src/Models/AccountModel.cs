/*
 * Describes an account as returned by the service: status and service date strings, two nullable
 * flags and a list of Profile entries. DeserializeJson copies each key that is present and not
 * JSON null. For every element of the profiles array it builds a Profile by handing that element
 * to Profile.DeserializeJson. DeserializeJson only adds or overwrites values and never clears one.
 */
using Microsoft.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections;
using System.Collections.Generic;

namespace EvriNia.DAL.Models
{
    public class AccountModel
    {
		private bool? _forceTermCondition;
		private bool? _haspin;
		private string _message;
		/// <summary>
		/// Starts as the list made in the constructor. DeserializeJson adds to it, so setting it to
		/// null before that call makes the Add fail.
		/// </summary>
		private IList<Profile> _profiles;
		private string _resultcode;
		/// <summary>
		/// The service date strings are kept as raw text and are not parsed to DateTime here.
		/// </summary>
		private string _serviceActivationDate;
		private string _serviceCode;
		private string _serviceEndDate;
		private string _serviceStatus;
		
		public bool? ForceTermCondition
		{
			get { return _forceTermCondition; }
			set { _forceTermCondition = value; }
		}
	  
		public bool? Haspin
		{
			get { return _haspin; }
			set { _haspin = value; }
		}
	  
		public string Message
		{
			get { return _message; }
			set { _message = value; }
		}
	  
		public IList<Profile> Profiles
		{
			get { return _profiles; }
			set { _profiles = value; }
		}
		
		public string Resultcode
		{
			get { return _resultcode; }
			set { _resultcode = value; }
		}
	  
		public string ServiceActivationDate
		{
			get { return _serviceActivationDate; }
			set { _serviceActivationDate = value; }
		}
	  
		public string ServiceCode
		{
			get { return _serviceCode; }
			set { _serviceCode = value; }
		}
	  
		public string ServiceEndDate
		{
			get { return _serviceEndDate; }
			set { _serviceEndDate = value; }
		}
	  
		public string ServiceStatus
		{
			get { return _serviceStatus; }
			set { _serviceStatus = value; }
		}
        
        /// <summary>
        /// Initializes a new instance of the AccountModel class.
        /// </summary>
        public AccountModel()
        {
            // Giving Profiles a list here lets DeserializeJson append to it without a null check.
            this.Profiles = new LazyList<Profile>();
        }
        
        /// <summary>
        /// Deserialize the object.
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {                
				JToken forceTermConditionValue = inputObject["forceTermCondition"];
				if (forceTermConditionValue != null && forceTermConditionValue.Type != JTokenType.Null)
				{
					ForceTermCondition = ((bool)forceTermConditionValue);
				}
				JToken haspinValue = inputObject["haspin"];
				if (haspinValue != null && haspinValue.Type != JTokenType.Null)
				{
					Haspin = ((bool)haspinValue);
				}
				JToken messageValue = inputObject["message"];
				if (messageValue != null && messageValue.Type != JTokenType.Null)
				{
					Message = ((string)messageValue);
				}
				JToken profilesArray = inputObject["profiles"];
				if (profilesArray != null && profilesArray.Type != JTokenType.Null)
				{
					// The token is cast to JArray, so a profiles value that is an object or a
					// scalar throws InvalidCastException rather than being skipped.
					foreach (JToken _profilesValue in ((JArray)profilesArray))
					{
						// Entries are appended, not replaced: two calls on one instance with two
						// profiles each leave four items. A JSON null element still yields a
						// Profile with every property null, because Profile.DeserializeJson
						// ignores null tokens.
						Profile _profile = new Profile();
						_profile.DeserializeJson(_profilesValue);
						this.Profiles.Add(_profile);
					}
				}
				JToken resultcodeValue = inputObject["resultcode"];
				if (resultcodeValue != null && resultcodeValue.Type != JTokenType.Null)
				{
					Resultcode = ((string)resultcodeValue);
				}
				JToken serviceActivationDateValue = inputObject["serviceActivationDate"];
				if (serviceActivationDateValue != null && serviceActivationDateValue.Type != JTokenType.Null)
				{
					ServiceActivationDate = ((string)serviceActivationDateValue);
				}
				JToken serviceCodeValue = inputObject["serviceCode"];
				if (serviceCodeValue != null && serviceCodeValue.Type != JTokenType.Null)
				{
					ServiceCode = ((string)serviceCodeValue);
				}
				JToken serviceEndDateValue = inputObject["serviceEndDate"];
				if (serviceEndDateValue != null && serviceEndDateValue.Type != JTokenType.Null)
				{
					ServiceEndDate = ((string)serviceEndDateValue);
				}
				JToken serviceStatusValue = inputObject["serviceStatus"];
				if (serviceStatusValue != null && serviceStatusValue.Type != JTokenType.Null)
				{
					ServiceStatus = ((string)serviceStatusValue);
				}
            }
        }
    }
}
