/*
 * Holds the mobile settings of the two endpoints, server and car. Each EndpointMobileSettings
 * raises PropertyChanged from every setter so bound controls update. isChecked reports whether the
 * values are complete, and its only rule ties the CAN base id to the CAN flag.
 */
using System;

using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Collections.ObjectModel;

namespace TelemetryManager.Models
{
    class SystemMobileSettings
    {
        public EndpointMobileSettings server { get; set; }
        public EndpointMobileSettings car { get; set; }
    }

    class EndpointMobileSettings:INotifyPropertyChanged
    {
        private SingleSetting _mobile_band;
        private DomainService _service_profile;
        private ObservableCollection<DomainOperator> _favorite_operator;
        private bool _can_enabled;
        private string _can_base_id;

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Every caller in this class passes the property name explicitly, so the CallerMemberName
        /// default is not relied on.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public SingleSetting mobile_band {
            get
            {
                return _mobile_band;
            }
            set
            {
                _mobile_band = value;
                NotifyPropertyChanged("mobile_band");
            }
        }
        /// <summary>
        /// The notification fires only when the collection is replaced; adding or removing items is
        /// reported by ObservableCollection's own change event.
        /// </summary>
        public ObservableCollection<DomainOperator> favorite_operator { 
            get
            {
                return _favorite_operator;
            }
            set
            {
                _favorite_operator = value;
                NotifyPropertyChanged("favorite_operator");
            }
        }
        public DomainService service_profile
        {
            get
            {
                return _service_profile;
            }
            set
            {
                _service_profile = value;
                NotifyPropertyChanged("service_profile");
            }
        }
        public bool can_enabled
        {
            get
            {

                return _can_enabled;
            }
            set
            {
                _can_enabled = value;
                NotifyPropertyChanged("can_enabled");
            }
        }
        public string can_base_id {
            get
            {
                return _can_base_id;
            }
            set
            {
                _can_base_id = value;
                NotifyPropertyChanged("can_base_id");
            }
        }

        /// <summary>
        /// Fails only when CAN is on with a null or empty base id. Example: can_enabled false with
        /// an empty id passes; true with "100" passes; true with "" fails.
        /// </summary>
        public bool isChecked()
        {
            if (can_enabled && String.IsNullOrEmpty(can_base_id))
                return false;

            return true;
        }

    }
}
