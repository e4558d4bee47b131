/*
 * Holds the filter options returned by a service call: lists of categories, sort orders, sort
 * directions and target audiences, plus a message and a result code. The constructor gives each of
 * the four lists an empty LazyList. DeserializeJson then appends one element for each entry of
 * each JSON array, passing the entry to that element type's own DeserializeJson. Keys are
 * camelCase or lowercase and are read in a fixed order. A missing or JSON-null key leaves the
 * matching property untouched.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EvriNia.DAL.Models
{
    /// <summary>
    /// Filter content type, category and Sort Order filter
    /// </summary>
    public class FilterModel
    {
        /// <summary>
        /// Holds ContentTypeObject entries read from the categories key. Each entry has an optional
        /// int ID and a Name.
        /// </summary>
        private IList<ContentTypeObject> _categories;
        
        /// <summary>
        /// Optional. List of categories
        /// </summary>
        public IList<ContentTypeObject> Categories
        {
            get { return this._categories; }
            set { this._categories = value; }
        }
        
        private string _message;
        
        /// <summary>
        /// Optional. message
        /// </summary>
        public string Message
        {
            get { return this._message; }
            set { this._message = value; }
        }
        
        private string _resultcode;
        
        /// <summary>
        /// Optional. result code
        /// </summary>
        public string Resultcode
        {
            get { return this._resultcode; }
            set { this._resultcode = value; }
        }
        
        /// <summary>
        /// This property has the same name as the SortOrder type, so inside this class the name can
        /// mean either one. DeserializeJson writes this.SortOrder to reach the list.
        /// </summary>
        private IList<SortOrder> _sortOrder;
        
        /// <summary>
        /// Optional. List of sort order filter
        /// </summary>
        public IList<SortOrder> SortOrder
        {
            get { return this._sortOrder; }
            set { this._sortOrder = value; }
        }
        
        private IList<SortOrderDir> _sortOrderDir;
        
        /// <summary>
        /// Optional. List of sort order direction
        /// </summary>
        public IList<SortOrderDir> SortOrderDir
        {
            get { return this._sortOrderDir; }
            set { this._sortOrderDir = value; }
        }
        
        private IList<TargetAudienceObject> _targetAudience;
        
        /// <summary>
        /// Optional. List of audience target filter
        /// </summary>
        public IList<TargetAudienceObject> TargetAudience
        {
            get { return this._targetAudience; }
            set { this._targetAudience = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the FilterModel class.
        /// </summary>
        public FilterModel()
        {
            // All four lists start empty rather than null. Callers can enumerate them even when
            // the payload leaves out the key, and the Add calls below need no null check.
            this.Categories = new LazyList<ContentTypeObject>();
            this.SortOrder = new LazyList<SortOrder>();
            this.SortOrderDir = new LazyList<SortOrderDir>();
            this.TargetAudience = new LazyList<TargetAudienceObject>();
        }
        
        /// <summary>
        /// Deserialize the object
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // A null or JSON-null input changes nothing, and the lists keep whatever they already
            // held.
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                JToken categoriesArray = inputObject["categories"];
                if (categoriesArray != null && categoriesArray.Type != JTokenType.Null)
                {
                    // The key must hold a JSON array, or the cast throws InvalidCastException.
                    // Entries are appended, so deserializing two categories onto a list that
                    // already holds one leaves three.
                    foreach (JToken categoriesValue in ((JArray)categoriesArray))
                    {
                        ContentTypeObject contentTypeObjectInstance = new ContentTypeObject();
                        // A JSON null entry inside the array still adds a ContentTypeObject, with
                        // ID and Name both null, because its DeserializeJson ignores null input.
                        contentTypeObjectInstance.DeserializeJson(categoriesValue);
                        Categories.Add(contentTypeObjectInstance);
                    }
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
                // sortOrder and sortOrderDir are separate arrays. Nothing links the nth SortOrder
                // to the nth SortOrderDir, and their counts can differ.
                JToken sortOrderArray = inputObject["sortOrder"];
                if (sortOrderArray != null && sortOrderArray.Type != JTokenType.Null)
                {
                    foreach (JToken sortOrderValue in ((JArray)sortOrderArray))
                    {
                        SortOrder sortOrderInstance = new SortOrder();
                        sortOrderInstance.DeserializeJson(sortOrderValue);
                        this.SortOrder.Add(sortOrderInstance);
                    }
                }
                JToken sortOrderDirArray = inputObject["sortOrderDir"];
                if (sortOrderDirArray != null && sortOrderDirArray.Type != JTokenType.Null)
                {
                    foreach (JToken sortOrderDirValue in ((JArray)sortOrderDirArray))
                    {
                        SortOrderDir sortOrderDirInstance = new SortOrderDir();
                        sortOrderDirInstance.DeserializeJson(sortOrderDirValue);
                        this.SortOrderDir.Add(sortOrderDirInstance);
                    }
                }
                JToken targetAudienceArray = inputObject["targetAudience"];
                if (targetAudienceArray != null && targetAudienceArray.Type != JTokenType.Null)
                {
                    foreach (JToken targetAudienceValue in ((JArray)targetAudienceArray))
                    {
                        TargetAudienceObject targetAudienceObjectInstance = new TargetAudienceObject();
                        targetAudienceObjectInstance.DeserializeJson(targetAudienceValue);
                        this.TargetAudience.Add(targetAudienceObjectInstance);
                    }
                }
            }
        }
    }
}
