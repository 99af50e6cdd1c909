/*
 * An operator choice tied to a DomainCountry and compared by id alone.
 */
using System;
using Newtonsoft.Json;

namespace TelemetryManager.Models
{
    /*Clasa pentru operatori*/
    class DomainOperator : IEquatable<DomainOperator>
    {
        /// <summary>
        /// Round-trips the object through Json.NET, so the result and its country are new
        /// instances, detached from this one.
        /// </summary>
        public DomainOperator copyOf()
        {
            string serialize = JsonConvert.SerializeObject(this);
            return JsonConvert.DeserializeObject<DomainOperator>(serialize);
        }
        bool IEquatable<DomainOperator>.Equals(DomainOperator other)
        {

            if (other.id == id)
                return true;
            return false;

        }

        public int id { get; set; }
        public string name { get; set; }
        public DomainCountry country { get; set; }
    }
}
