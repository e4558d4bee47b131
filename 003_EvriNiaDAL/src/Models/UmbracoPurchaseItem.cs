/*
 * Holds four strings, Cover, Descrizione, IdOfferta and Titolo. DeserializeJson fills them from
 * JSON keys spelled exactly like the properties, and absent or null keys keep the current value.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Microsoft.Rest;

namespace EvriNia.DAL.Models
{
    public class UmbracoPurchaseItem
    {
        string _cover;
        string _descrizione;
        /// <summary>
        /// Kept as a string, so an id given as a JSON string keeps its exact spelling, leading
        /// zeros included. A numeric JSON value is converted to its string form.
        /// </summary>
        string _idOfferta;
        string _titolo;

        public string Cover
        {
            get { return this._cover; }
            set { this._cover = value; }
        }
        
        public string Descrizione
        {
            get { return this._descrizione; }
            set { this._descrizione = value; }
        }
        
        public string IdOfferta
        {
            get { return this._idOfferta; }
            set { this._idOfferta = value; }
        }
        
        public string Titolo
        {
            get { return this._titolo; }
            set { this._titolo = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the UmbracoPurchaseItem class.
        /// </summary>
        public UmbracoPurchaseItem() { }

        /// <summary>
        /// Deserialize the object
        /// </summary>
        /// <param name="inputObject">
        /// Input object to deserialize from
        /// </param>
        public virtual void DeserializeJson(JToken inputObject)
        {
            // Returns without any change for a null or JSON-null input; any other non-object token
            // throws at the first lookup.
            if (inputObject != null && inputObject.Type != JTokenType.Null)
            {
                JToken coverValue = inputObject["Cover"];
                if (coverValue != null && coverValue.Type != JTokenType.Null)
                {
                    Cover = ((string)coverValue);
                }
                JToken descrizioneValue = inputObject["Descrizione"];
                if (descrizioneValue != null && descrizioneValue.Type != JTokenType.Null)
                {
                    Descrizione = ((string)descrizioneValue);
                }
                JToken idOffertaValue = inputObject["IdOfferta"];
                // A numeric id in the input, e.g. 12, arrives here as the string "12" through
                // Newtonsoft's conversion.
                if (idOffertaValue != null && idOffertaValue.Type != JTokenType.Null)
                {
                    IdOfferta = ((string)idOffertaValue);
                }
                // Lookup is case-sensitive, so titolo in lowercase leaves Titolo null on a fresh
                // instance.
                JToken titoloValue = inputObject["Titolo"];
                if (titoloValue != null && titoloValue.Type != JTokenType.Null)
                {
                    Titolo = ((string)titoloValue);
                }
            }
        }
    }
}
