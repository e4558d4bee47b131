using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EvriNia.DAL.Models
{
    /// <summary>
    /// Category model for list content by category
    /// </summary>
    public class CategoryModel
    {
        private Category _category;
        
        /// <summary>
        /// Optional. Category model for list content by category
        /// </summary>
        public Category Category
        {
            get { return this._category; }
            set { this._category = value; }
        }
        
        private string _message;
        
        /// <summary>
        /// Optional. Message
        /// </summary>
        public string Message
        {
            get { return this._message; }
            set { this._message = value; }
        }
        
        private string _resultcode;
        
        /// <summary>
        /// Optional. Result code
        /// </summary>
        public string Resultcode
        {
            get { return this._resultcode; }
            set { this._resultcode = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the CategoryModel class.
        /// </summary>
        public CategoryModel() { }
        
        /// <summary>
        /// Deserialize the object
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // A null argument or a JSON null leaves every property as it was, so calling this on a
            // fresh instance keeps them all null.
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                // The JSON key lookup is case-sensitive; "category" must match the reply exactly
                // or the property stays null.
                JToken categoryValue = inputObject["category"];
                if (categoryValue != null && categoryValue.Type != JTokenType.Null)
                {
                    // A fresh Category is built per call, so a second deserialize replaces the old
                    // one rather than merging into it.
                    Category categoryInstance = new Category();
                    categoryInstance.DeserializeJson(categoryValue);
                    Category = categoryInstance;
                }
                JToken messageValue = inputObject["message"];
                if (messageValue != null && messageValue.Type != JTokenType.Null)
                {
                    // A JSON number or boolean here is converted to its string form by the
                    // explicit cast rather than rejected.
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
