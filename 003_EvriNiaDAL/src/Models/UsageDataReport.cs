/*
 * Holds a usage report made of start and end date strings, a message, a resultcode and a list of
 * rows. The constructor starts UsageData as an empty list. DeserializeJson copies the four
 * strings, then builds one row per element of the UsageData array by calling each new row's own
 * DeserializeJson, and appends the rows in order.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Microsoft.Rest;

namespace EvriNia.DAL.Models
{
    public class UsageDataReport
    {
        /// <summary>
        /// The dates are kept as the raw strings from the input, and no parsing or start-before-end
        /// check is done here.
        /// </summary>
        string _endDate;
        string _message;
        string _resultcode;
        string _startDate;
        IList<UsageDataReportRow> _usageData;

        public string EndDate
        {
            get { return this._endDate; }
            set { this._endDate = value; }
        }
        
        public string Message
        {
            get { return this._message; }
            set { this._message = value; }
        }
        
        public string Resultcode
        {
            get { return this._resultcode; }
            set { this._resultcode = value; }
        }
        
        public string StartDate
        {
            get { return this._startDate; }
            set { this._startDate = value; }
        }
        
        public IList<UsageDataReportRow> UsageData
        {
            get { return this._usageData; }
            set { this._usageData = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the UsageDataReport class.
        /// </summary>
        public UsageDataReport()
        {
            // Created up front because the parse loop appends without a null check.
            UsageData = new LazyList<UsageDataReportRow>();
        }

        /// <summary>
        /// Deserialize the object
        /// </summary>
        /// <param name="inputObject">
        /// Input object to deserialize from
        /// </param>
        public virtual void DeserializeJson(JToken inputObject)
        {
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                JToken endDateValue = inputObject["endDate"];
                if (endDateValue != null && endDateValue.Type != JTokenType.Null)
                {
                    // A JSON number here is stored as its string form; nothing checks that the
                    // value is a date.
                    EndDate = ((string)endDateValue);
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
                JToken startDateValue = inputObject["startDate"];
                if (startDateValue != null && startDateValue.Type != JTokenType.Null)
                {
                    StartDate = ((string)startDateValue);
                }
                // The array key is capitalized, unlike the camel-case date and status keys, so
                // usageData in lowercase is not matched.
                JToken usageDataArray = inputObject["UsageData"];
                if (usageDataArray != null && usageDataArray.Type != JTokenType.Null)
                {
                    // Rows accumulate across repeated calls on one instance. A non-array value
                    // fails the JArray cast after the four strings have already been set.
                    foreach (JToken usageDataValue in ((JArray)usageDataArray))
                    {
                        UsageDataReportRow usageDataReportRowInstance = new UsageDataReportRow();
                        usageDataReportRowInstance.DeserializeJson(usageDataValue);
                        // A row is appended only after its parse returns, so a throw leaves the
                        // earlier rows in the list and keeps this one out.
                        UsageData.Add(usageDataReportRowInstance);
                    }
                }
            }
        }
    }
}
