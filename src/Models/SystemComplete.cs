/*
 * Aggregates what is shown for the selected system: base info, details, charts, settings and
 * mobile settings. Each setter raises PropertyChanged for its own name and for the computed
 * properties derived from it, so WPF bindings re-read them; the computed properties have no setter
 * and raise nothing themselves. BoolToVisibility turns a bool into a Visibility in bindings.
 */
using LiveCharts;
using LiveCharts.Wpf;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;

namespace TelemetryManager.Models
{
    class SystemComplete:INotifyPropertyChanged
    {
        private System _baseInfo;
        private SystemDetails _detailsInfo;
        private SystemCharts _charts;
        private SystemSettings _settings;
        private SystemMobileSettings _mobilesettings;

        private SeriesCollection _serie;



        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Four read-only properties depend on baseInfo; any new property that reads it must be
        /// added to this list, or its binding will keep a stale value.
        /// </summary>
        public System baseInfo {
            get
            {
                return _baseInfo;
            }
            set
            {
                _baseInfo = value;
                NotifyPropertyChanged("baseInfo");
                NotifyPropertyChanged("isSystemSelected");
                NotifyPropertyChanged("hasRemoteConfig");
                NotifyPropertyChanged("hasServer");
                NotifyPropertyChanged("hasModeOption");
            }
        }
        public SystemDetails detailsInfo {
            get
            {
                return _detailsInfo;
            }
            set
            {
                _detailsInfo = value;
                NotifyPropertyChanged("detailsInfo");
            }
        }
        public SystemCharts charts {
            get
            {
                return _charts;
            }
            set
            {
                _charts = value;
                NotifyPropertyChanged("charts");
                NotifyPropertyChanged("totalChartSerie");
            }
        }
        public SystemSettings settings {
            get
            {
                return _settings;
            }
            set
            {
                _settings = value;
                NotifyPropertyChanged("settings");
            }
        }
        public SystemMobileSettings mobilesettings {
            get
            {
                return _mobilesettings;
            }
            set
            {
                _mobilesettings = value;
                NotifyPropertyChanged("mobilesettings");
            }
        }


        /// <summary>
        /// Builds a fresh SeriesCollection with one line series from charts.total.values on each
        /// read, and returns null while charts is null; charts.total must be set whenever charts
        /// is.
        /// </summary>
        public SeriesCollection totalChartSerie
        {
            get
            {
                if (charts == null)
                    return null;

                return new SeriesCollection
                {
                    new LineSeries
                    {
                        Values = new ChartValues<decimal>(charts.total.values)
                    }
                };
            }
        }

        public Visibility isSystemSelected
        {
            get
            {
                // Hidden rather than Collapsed, so the element keeps its layout space while no
                // system is selected.
                if (baseInfo == null)
                    return Visibility.Hidden;
                return Visibility.Visible;
            }
        }

        public Visibility hasRemoteConfig
        {
            get
            {
                if (this.baseInfo == null)
                    return Visibility.Collapsed;

                // Shown only for version ids 2, 3 and 5; id 4, for example, collapses the element,
                // as does a missing baseInfo.
                if (this.baseInfo.version.id == 2)
                    return Visibility.Visible;
                if (this.baseInfo.version.id == 3)
                    return Visibility.Visible;
                if (this.baseInfo.version.id == 5)
                    return Visibility.Visible;

                return Visibility.Collapsed;
            }
        }

        public Visibility hasServer
        {
            get
            {
                if (this.baseInfo == null)
                    return Visibility.Collapsed;

                // Version id 4 is the one id that hides the server part; every other id shows it.
                if (this.baseInfo.version.id == 4)
                    return Visibility.Collapsed;

                return Visibility.Visible;
            }
        }

        public bool hasModeOption
        {
            get
            {
                if (this.baseInfo == null)
                    return false;

                // Software version id 4 or higher enables the option; id 3 or below, or no
                // baseInfo, does not.
                if (this.baseInfo.version_sw.id > 3)
                    return true;

                return false;
            }
        }


    }

    /// <summary>
    /// Maps true to Collapsed and false to Visible by default, and a "True" parameter inverts this.
    /// Deriving from ConverterMarkupExtension lets XAML use it directly as a markup extension.
    /// </summary>
    [ValueConversion(typeof(bool), typeof(Visibility))]
    public class BoolToVisibility : Utitlity.ConverterMarkupExtension<BoolToVisibility>
    {
        /// <summary>
        /// global:: is needed because inside this namespace System names the model class, not the
        /// framework namespace.
        /// </summary>
        public override object Convert(object value, Type targetType, object parameter, global::System.Globalization.CultureInfo culture)
        {
            // Parsed outside the try, so the parameter must be a string that parses as a boolean,
            // such as "True" or "False"; null or any other value throws instead of falling back.
            bool isInverted = bool.Parse((string)parameter);
            try
            {
                if (((bool)value))
                    return isInverted ? Visibility.Visible : Visibility.Collapsed;
                else
                    return isInverted ? Visibility.Collapsed : Visibility.Visible;
            }
            catch (Exception)
            {
                // A value that cannot be unboxed as bool, including null, lands here and shows the
                // element.
                return Visibility.Visible;
            }

        }

        /// <summary>
        /// One-way only: a binding that writes back gets NotSupportedException.
        /// </summary>
        public override object ConvertBack(object value, Type targetType, object parameter, global::System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
