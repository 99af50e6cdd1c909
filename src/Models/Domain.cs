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
        /// <summary>
        /// Countries that have at least one operator, in first-seen order, leaving out the entry
        /// named "ANY". Distinct compares by id through DomainCountry's IEquatable. Every operator
        /// must have a non-null country, and the list is rebuilt on each read.
        /// </summary>
        public List<DomainCountry> usedCountries
        {
            get
            {
                return operators
                    .Select(x => x.country)
                    .Distinct()
                    .Where(x=>x.name != "ANY")
                    .ToList();
            }
        }

        public List<DomainEnabled> can_enabled { get; set; }
        public List<DomainEnabled> eth0_config_enabled { get; set; }

        /// <summary>
        /// Fixed choice lists that pair a label with the bool it stands for. "Default" means
        /// eth0_config_enabled is false and "Custom" means true. The list order sets the display
        /// order.
        /// </summary>
        public Domain()
        {
            can_enabled = new List<DomainEnabled>();
            DomainEnabled op1 = new DomainEnabled();
            op1.value = true;
            op1.name = "Enabled";
            DomainEnabled op2 = new DomainEnabled();
            op2.value = false;
            op2.name = "Disabled";
            can_enabled.Add(op1);
            can_enabled.Add(op2);

            eth0_config_enabled = new List<DomainEnabled>();
            DomainEnabled op3 = new DomainEnabled();
            op3.value = false;
            op3.name = "Default";
            DomainEnabled op4 = new DomainEnabled();
            op4.value = true;
            op4.name = "Custom";
            eth0_config_enabled.Add(op3);
            eth0_config_enabled.Add(op4);
        }
    }
}
