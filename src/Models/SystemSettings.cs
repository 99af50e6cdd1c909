/*
 * Holds the network and stream settings of the two endpoints, server and car. EndpointSettings
 * stores the chosen transmission mode, baud, operating mode, stream target and eth0 address; its
 * setters raise PropertyChanged for themselves and for the Visibility properties computed from
 * them, which show one form section per operating mode. isChecked tells whether the fields that
 * the chosen mode and the eth0 option need are filled in. SingleSetting is a selected choice built
 * from a DomainMode.
 */
using System;

using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;

namespace TelemetryManager.Models
{
    class SystemSettings
    {
        public EndpointSettings server { get; set; }
        public EndpointSettings car { get; set; }
    }

    class EndpointSettings : INotifyPropertyChanged
    {
        private SingleSetting _t_mode;
        private SingleSetting _serial_baud;
        private SingleSetting _mode;
        private bool? _stream_mode;
        private string _stream_ip;
        /// <summary>
        /// The ports are nullable so an empty field stays distinct from 0; isChecked tests them
        /// with HasValue.
        /// </summary>
        private int? _stream_local_port;
        private int? _stream_remote_port;
        private string _eth0_ip;
        private string _eth0_msk;
        private string _eth0_gw;
        private bool _eth0_config_enabled;

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Every caller passes the name explicitly, which lets one setter raise events for several
        /// properties.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public SingleSetting t_mode {
            get
            {
                return _t_mode;
            }
            set
            {
                _t_mode = value;
                NotifyPropertyChanged("t_mode");
                // hasCoupledSystems reads t_mode, so it is announced with it.
                NotifyPropertyChanged("hasCoupledSystems");
            }
        }
        public SingleSetting serial_baud {
            get
            {
                return _serial_baud;
            }
            set
            {
                _serial_baud = value;
                NotifyPropertyChanged("serial_baud");
            }
        }
        public SingleSetting mode {
            get
            {
                return _mode;
            }
            set
            {
                _mode = value;
                NotifyPropertyChanged("mode");
                // Each of the four section visibilities reads mode, so all are raised when it
                // changes; a new mode-based property must be added here too.
                NotifyPropertyChanged("hasUdpConfig");
                NotifyPropertyChanged("hasSerialConfig");
                NotifyPropertyChanged("hasTcpConfig");
                NotifyPropertyChanged("hasMarelliConfig");
            }
        }

        /// <summary>
        /// Used by modes 1, 2 and 3, and isChecked requires it in each of them.
        /// </summary>
        public string stream_ip
        {
            get
            {
                return _stream_ip;
            }
            set
            {
                _stream_ip = value;
                NotifyPropertyChanged("stream_ip");
            }
        }
        public bool? stream_mode
        {
            get
            {
                return _stream_mode;
            }
            set
            {
                _stream_mode = value;
                NotifyPropertyChanged("stream_mode");
            }
        }
        public int? stream_local_port
        {
            get
            {
                return _stream_local_port;
            }
            set
            {
                _stream_local_port = value;
                NotifyPropertyChanged("stream_local_port");
            }
        }
        public int? stream_remote_port
        {
            get
            {
                return _stream_remote_port;
            }
            set
            {
                _stream_remote_port = value;
                NotifyPropertyChanged("stream_remote_port");
            }
        }
        public string eth0_ip
        {
            get
            {

                return _eth0_ip;
            }
            set
            {
                _eth0_ip = value;
                NotifyPropertyChanged("eth0_ip");
            }
        }
        public string eth0_msk
        {
            get
            {

                return _eth0_msk;
            }
            set
            {
                _eth0_msk = value;
                NotifyPropertyChanged("eth0_msk");
            }
        }
        public string eth0_gw
        {
            get
            {

                return _eth0_gw;
            }
            set
            {
                _eth0_gw = value;
                NotifyPropertyChanged("eth0_gw");
            }
        }
        public bool eth0_config_enabled
        {
            get
            {

                return _eth0_config_enabled;
            }
            set
            {
                _eth0_config_enabled = value;
                NotifyPropertyChanged("eth0_config_enabled");
                // hasNetworkConfig is derived from this flag and has to be refreshed along with
                // it.
                NotifyPropertyChanged("hasNetworkConfig");
            }
        }

        /// <summary>
        /// Mode ids map to sections as 0 to hasSerialConfig, 1 to hasUdpConfig, 2 to hasTcpConfig
        /// and 3 to hasMarelliConfig. A null mode collapses all four, and an id outside 0 to 3
        /// shows none of them.
        /// </summary>
        public Visibility hasUdpConfig
        {
            get
            {
                if (mode == null)
                    return Visibility.Collapsed;

                if (mode.id == 1)
                    return Visibility.Visible;

                return Visibility.Collapsed;
            }
        }

        public Visibility hasTcpConfig
        {
            get
            {
                if (mode == null)
                    return Visibility.Collapsed;

                if (mode.id == 2)
                    return Visibility.Visible;

                return Visibility.Collapsed;
            }
        }

        public Visibility hasMarelliConfig
        {
            get
            {
                if (mode == null)
                    return Visibility.Collapsed;

                if (mode.id == 3)
                    return Visibility.Visible;

                return Visibility.Collapsed;
            }
        }

        public Visibility hasSerialConfig
        {
            get
            {
                if (mode == null)
                    return Visibility.Collapsed;

                if (mode.id == 0)
                    return Visibility.Visible;

                return Visibility.Collapsed;
            }
        }

        public Visibility hasNetworkConfig
        {
            get
            {
                if (eth0_config_enabled)
                    return Visibility.Visible;
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Visible when no transmission mode is chosen yet or when its id is 0; any other id
        /// collapses it.
        /// </summary>
        public Visibility hasCoupledSystems
        {
            get
            {
                if (t_mode == null)
                {
                    return Visibility.Visible;
                }
                
                if(t_mode.id == 0)
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Requires mode to be set, as mode.id is read without a null check. By mode id: 1 needs
        /// stream_ip and both ports, 2 needs stream_ip and the remote port, 3 needs stream_ip
        /// alone, and 0 or any other id needs no stream field. Example: mode 2 with an ip, remote
        /// port 5000 and a null local port passes these checks.
        /// </summary>
        public bool isChecked()
        {

            if (mode.id == 1)
            {
                if (String.IsNullOrEmpty(stream_ip) || !stream_local_port.HasValue || !stream_remote_port.HasValue)
                    return false;
            }

            if (mode.id == 2)
            {
                if (String.IsNullOrEmpty(stream_ip) || !stream_remote_port.HasValue)
                    return false;
            }

            if (mode.id == 3)
            {
                if (String.IsNullOrEmpty(stream_ip))
                    return false;
            }

            // Only the enabled eth0 configuration is validated; IP and mask must be filled, while
            // the gateway may stay empty.
            if (eth0_config_enabled)
            {
                if (String.IsNullOrEmpty(eth0_ip) || String.IsNullOrEmpty(eth0_msk))
                    return false;
            }

            return true;

        }

        


    }


    /// <summary>
    /// A selected choice: id and name are copied from a DomainMode and value is left null. A null
    /// argument leaves the defaults, id 0 and a null name; since hasSerialConfig treats id 0 as the
    /// serial mode, such a setting used as mode shows the serial section.
    /// </summary>
    class SingleSetting 
    {
        public int id { get; set; }
        public int? value { get; set; }
        public string name { get; set; }

        public SingleSetting(DomainMode dm)
        {
            if (dm != null)
            {
                id = dm.id;
                value = null;
                name = dm.name;
            }
        }
    }
    
}
