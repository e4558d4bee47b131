/*
 * Holds the reply to a terms-and-conditions acceptance call, filled from a parsed JSON token by
 * DeserializeJson: one nullable flag plus message and result code strings. Each key is read on its
 * own. A key that is missing or JSON null leaves its property untouched, so the property keeps
 * whatever value it had before.
 */
using Microsoft.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EvriNia.DAL.Models
{
    public class AcceptTermsConditionModel
    {
        private bool? _hasRefreshedTermsAndCondition;
        private string _message;
        private string _resultcode;
                
        public bool? HasRefreshedTermsAndCondition
        {
            get { return _hasRefreshedTermsAndCondition; }
            set { _hasRefreshedTermsAndCondition = value; }
        }
      
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }
      
        public string Resultcode
        {
            get { return _resultcode; }
            set { _resultcode = value; }
        }
        
        
        /// <summary>
        /// Deserialize the object.
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {                
                // Key lookup is case-sensitive. This key is PascalCase while the other two are
                // lowercase, so the JSON must spell it exactly this way or the flag stays null.
                JToken hasRefreshedTermsAndConditionValue = inputObject["HasRefreshedTermsAndCondition"];
                if (hasRefreshedTermsAndConditionValue != null && hasRefreshedTermsAndConditionValue.Type != JTokenType.Null)
                {
                    // The explicit bool cast throws if the token holds a value Json.NET cannot
                    // convert to bool.
                    HasRefreshedTermsAndCondition = ((bool)hasRefreshedTermsAndConditionValue);
                }
                JToken messageValue = inputObject["message"];
                if (messageValue != null && messageValue.Type != JTokenType.Null)
                {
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
