/*
 * Describes one profile inside an account and fills it from a parsed JSON token.
 * AccountModel.DeserializeJson creates one of these for every element of its profiles array. Each
 * key is copied only when present and not JSON null, so missing values stay as they were (null on
 * a new instance). Name, age group, avatar, gender and birth date are kept as strings, play time
 * and id as nullable ints, and the filter and default flags as nullable bools.
 */
using Microsoft.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EvriNia.DAL.Models
{
    public class Profile
    {
        /// <summary>
        /// Image has no key in DeserializeJson and changes only by direct assignment.
        /// </summary>
        private string _image;
        private string _agegroup;
        private string _avatar;
        /// <summary>
        /// Filled by an int cast from dailyplaytime; a value beyond Int32 range throws
        /// OverflowException.
        /// </summary>
        private int? _dailyplaytime;
        /// <summary>
        /// The dob key is stored as raw text; no date parsing or format check happens here.
        /// </summary>
        private string _dob;
        private bool? _filterByAgeGroup;
        private bool? _filterByGender;
        private string _gender;
        private int? _id;
        private bool? _isDefault;
        private string _name;
                
        public string Image
        {
            get { return _image; }
            set { _image = value; }
        }
      
        public string Agegroup
        {
            get { return _agegroup; }
            set { _agegroup = value; }
        }
      
        public string Avatar
        {
            get { return _avatar; }
            set { _avatar = value; }
        }
      
        public int? Dailyplaytime
        {
            get { return _dailyplaytime; }
            set { _dailyplaytime = value; }
        }
      
        public string Dob
        {
            get { return _dob; }
            set { _dob = value; }
        }
      
        public bool? FilterByAgeGroup
        {
            get { return _filterByAgeGroup; }
            set { _filterByAgeGroup = value; }
        }
      
        public bool? FilterByGender
        {
            get { return _filterByGender; }
            set { _filterByGender = value; }
        }
      
        public string Gender
        {
            get { return _gender; }
            set { _gender = value; }
        }
      
        public int? ID
        {
            get { return _id; }
            set { _id = value; }
        }
      
        public bool? IsDefault
        {
            get { return _isDefault; }
            set { _isDefault = value; }
        }
      
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        
        
        /// <summary>
        /// Deserialize the object.
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // An array element that is JSON null reaches here from AccountModel and returns a
            // profile with every property null.
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {                
                JToken agegroupValue = inputObject["agegroup"];
                if (agegroupValue != null && agegroupValue.Type != JTokenType.Null)
                {
                    Agegroup = ((string)agegroupValue);
                }
                JToken avatarValue = inputObject["avatar"];
                if (avatarValue != null && avatarValue.Type != JTokenType.Null)
                {
                    Avatar = ((string)avatarValue);
                }
                JToken dailyplaytimeValue = inputObject["dailyplaytime"];
                if (dailyplaytimeValue != null && dailyplaytimeValue.Type != JTokenType.Null)
                {
                    Dailyplaytime = ((int)dailyplaytimeValue);
                }
                JToken dobValue = inputObject["dob"];
                if (dobValue != null && dobValue.Type != JTokenType.Null)
                {
                    Dob = ((string)dobValue);
                }
                JToken filterByAgeGroupValue = inputObject["filterByAgeGroup"];
                if (filterByAgeGroupValue != null && filterByAgeGroupValue.Type != JTokenType.Null)
                {
                    // The bool cast throws for a token Json.NET cannot turn into a bool, such as
                    // an object or an array.
                    FilterByAgeGroup = ((bool)filterByAgeGroupValue);
                }
                JToken filterByGenderValue = inputObject["filterByGender"];
                if (filterByGenderValue != null && filterByGenderValue.Type != JTokenType.Null)
                {
                    FilterByGender = ((bool)filterByGenderValue);
                }
                // Unlike most keys this one is capitalised, and JObject lookups are
                // case-sensitive, so a lowercase "gender" in the JSON is ignored.
                JToken genderValue = inputObject["Gender"];
                if (genderValue != null && genderValue.Type != JTokenType.Null)
                {
                    Gender = ((string)genderValue);
                }
                // A profile without an id keeps ID null, so comparisons by ID must allow for null.
                JToken iDValue = inputObject["id"];
                if (iDValue != null && iDValue.Type != JTokenType.Null)
                {
                    ID = ((int)iDValue);
                }
                // Also capitalised: only "IsDefault" sets this flag, and "isDefault" would leave
                // it null.
                JToken isDefaultValue = inputObject["IsDefault"];
                if (isDefaultValue != null && isDefaultValue.Type != JTokenType.Null)
                {
                    IsDefault = ((bool)isDefaultValue);
                }
                JToken nameValue = inputObject["name"];
                if (nameValue != null && nameValue.Type != JTokenType.Null)
                {
                    Name = ((string)nameValue);
                }
            }
        }
    }
}
