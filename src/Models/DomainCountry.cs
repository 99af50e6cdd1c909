/*
 * A country choice compared by id alone: two instances with the same id are equal, and GetHashCode
 * returns that id so hashing agrees with equality.
 */
using System;

namespace TelemetryManager.Models
{
    /*Clasa pentru tari*/
    class DomainCountry:IEquatable<DomainCountry>
    {
        bool IEquatable<DomainCountry>.Equals(DomainCountry other)
        {
           
            if (other.id == id)
                return true;
            return false;    
            
        }

        public override int GetHashCode()
        {
            return id;
        }

        public int id { get; set; }
        public string name { get; set; }
        public string country_code { get; set; }
    }
}
