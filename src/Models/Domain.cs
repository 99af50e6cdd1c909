/*
 * Gathers the lookup lists a settings screen chooses from, such as modes, bands, bauds, service
 * profiles, operators and countries. Two boolean choice lists are fixed in the constructor, and
 * usedCountries is recomputed from operators on every read, so operators must be set before it is
 * read.
 */
using System.Collections.Generic;
using System.Linq;

namespace TelemetryManager.Models
{
    /*Clasa domeniu*/
    class Domain
    {
        public List<DomainTransmissionMode> t_modes { get; set; }
        public List<DomainMode> modes { get; set; }
        public List<DomainBand> bands { get; set; }
        public List<DomainBaud> bauds { get; set; }
        public List<DomainService> services { get; set; }
        public List<DomainOperator> operators { get; set; }
        public List<DomainCountry> countries { get; set; }
        public List<DomainCountry> usedCountries
        {
            get
            {
                // Distinct compares countries through DomainCountry's id-based equality, so
                // operators sharing a country id give one entry; then any country named ANY is
                // dropped. Example: countries with ids 1, 1 and 9, where 9 is named ANY, yield the
                // single country 1.
                return operators
                    .Select(x => x.country)
                    .Distinct()
                    .Where(x=>x.name != "ANY")
                    .ToList();
            }
        }

        public List<DomainEnabled> can_enabled { get; set; }
        public List<DomainEnabled> eth0_config_enabled { get; set; }

        public Domain()
        {
            can_enabled = new List<DomainEnabled>();
            DomainEnabled enabled = new DomainEnabled();
            enabled.value = true;
            enabled.name = "Enabled";
            DomainEnabled disabled = new DomainEnabled();
            disabled.value = false;
            disabled.name = "Disabled";
            can_enabled.Add(enabled);
            can_enabled.Add(disabled);

            // The value order here is the reverse of can_enabled: false comes first, labelled
            // Default, and true second, labelled Custom.
            eth0_config_enabled = new List<DomainEnabled>();
            DomainEnabled defaultConfig = new DomainEnabled();
            defaultConfig.value = false;
            defaultConfig.name = "Default";
            DomainEnabled customConfig = new DomainEnabled();
            customConfig.value = true;
            customConfig.name = "Custom";
            eth0_config_enabled.Add(defaultConfig);
            eth0_config_enabled.Add(customConfig);
        }
    }
}
