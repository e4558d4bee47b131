/*
 * Holds the message and result code strings returned by an account authentication call, copying
 * each from a parsed JSON token only when its key is present and not JSON null.
 */
using Microsoft.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EvriNia.DAL.Models
{
    public class AccountAuthenticationModel
    {
        private string _message;
        private string _resultcode;
                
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
            // A null reference or a JSON null token leaves both properties as they were; a missing
            // key does the same for that one property alone.
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {                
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
