/*
 * Carries one background entry read from JSON: two optional integer dimensions and five optional
 * strings, including a ratio kept as text. The caller creates an instance and passes a JSON object
 * to DeserializeJson. That method assigns each camelCase key that is present and not null,
 * converting height and width to integers. Absent values stay null, so consumers must handle a
 * missing height or width.
 */
namespace EvriNia.DAL.Models
{
    using Microsoft.Rest;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;

    public class Background
    {
        /// <summary>
        /// Nullable so that a value that was not supplied (null) is distinct from an explicit 0 in
        /// the JSON.
        /// </summary>
        private int? _height;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public int? Height
        {
            get { return this._height; }
            set { this._height = value; }
        }
        
        private string _maskurl;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string Maskurl
        {
            get { return this._maskurl; }
            set { this._maskurl = value; }
        }
        
        /// <summary>
        /// Ratio is stored as text and is not computed from Width and Height. Nothing here keeps
        /// the three consistent.
        /// </summary>
        private string _ratio;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string Ratio
        {
            get { return this._ratio; }
            set { this._ratio = value; }
        }
        
        private string _timeofday;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string Timeofday
        {
            get { return this._timeofday; }
            set { this._timeofday = value; }
        }
        
        private string _type;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string Type
        {
            get { return this._type; }
            set { this._type = value; }
        }
        
        private string _url;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public string Url
        {
            get { return this._url; }
            set { this._url = value; }
        }
        
        private int? _width;
        
        /// <summary>
        /// Optional.
        /// </summary>
        public int? Width
        {
            get { return this._width; }
            set { this._width = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the Background class.
        /// </summary>
        public Background()
        {
        }
        
        /// <summary>
        /// Deserialize the object
        /// </summary>
        public virtual void DeserializeJson(JToken inputObject)
        {
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                JToken heightValue = inputObject["height"];
                if (heightValue != null && heightValue.Type != JTokenType.Null)
                {
                    // The int conversion accepts numeric strings and rounds fractional numbers, so
                    // "480" becomes 480 and 2.7 becomes 3. Text such as "auto" throws a
                    // FormatException and skips the remaining keys.
                    this.Height = ((int)heightValue);
                }
                JToken maskurlValue = inputObject["maskurl"];
                if (maskurlValue != null && maskurlValue.Type != JTokenType.Null)
                {
                    this.Maskurl = ((string)maskurlValue);
                }
                JToken ratioValue = inputObject["ratio"];
                if (ratioValue != null && ratioValue.Type != JTokenType.Null)
                {
                    this.Ratio = ((string)ratioValue);
                }
                JToken timeofdayValue = inputObject["timeofday"];
                if (timeofdayValue != null && timeofdayValue.Type != JTokenType.Null)
                {
                    this.Timeofday = ((string)timeofdayValue);
                }
                JToken typeValue = inputObject["type"];
                if (typeValue != null && typeValue.Type != JTokenType.Null)
                {
                    // The JSON key type maps to the Type property; the key match is exact, so
                    // "Type" in the payload would be ignored.
                    this.Type = ((string)typeValue);
                }
                JToken urlValue = inputObject["url"];
                if (urlValue != null && urlValue.Type != JTokenType.Null)
                {
                    this.Url = ((string)urlValue);
                }
                JToken widthValue = inputObject["width"];
                if (widthValue != null && widthValue.Type != JTokenType.Null)
                {
                    // A width beyond the int range throws OverflowException. Because width is read
                    // last, every other field has already been assigned by then.
                    this.Width = ((int)widthValue);
                }
            }
        }
    }
}
