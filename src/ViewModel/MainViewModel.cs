/*
 * Main window view model: it creates the managers for users, systems, domains, modals and cams,
 * keeps the shared notifier, and drives a country-then-operator selection. Choosing a country
 * rebuilds filtredOperators from domainsManager's operator list and raises the change events that
 * the bound lists and flags need.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using MaterialDesignThemes.Wpf;
using TelemetryManager.Managers;
using TelemetryManager.Models;
using ToastNotifications;

namespace TelemetryManager.ViewModel
{
    class MainViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// A public field rather than a property, so WPF bindings cannot reach it; it is handed to
        /// the user and system managers.
        /// </summary>
        public Notifier notifier;
        private DomainCountry _selectedCountry;
        private DomainOperator _selectedOperator;
        private List<DomainOperator> _filtredOperators;

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public Users userManager { get; set; }
        public Systems systemManager { get; set; }
        public Domains domainsManager { get; set; }
        public Modals modalsManager { get; set; }
        public Cams camsManager { get; set; }

        public Func<double, string> mbFormatter { get; set; }

        public DomainCountry selectedCountry
        {
            get
            {
                return _selectedCountry;
            }
            set
            {
                _selectedCountry = value;
                // The operator list shows the chosen country's operators, and nothing without one.
                filtredOperators = value == null ? new List<DomainOperator>() : domainsManager.domains.operators.Where(o => o.country.id == value.id).ToList();
                NotifyPropertyChanged("selectedCountry");
                NotifyPropertyChanged("isCountrySelected");
            }
        }

        public DomainOperator selectedOperator
        {
            get
            {
                return _selectedOperator;
            }
            set
            {
                _selectedOperator = value;
                NotifyPropertyChanged("selectedOperator");
            }
        }

        public List<DomainOperator> filtredOperators
        {
            get
            {
                return _filtredOperators;
            }
            set
            {
                _filtredOperators = value;
                NotifyPropertyChanged("filtredOperators");
            }
        }

        /// <summary>
        /// Reads the backing field, which changes only through the selectedCountry setter, and that
        /// setter raises this property's notification.
        /// </summary>
        public bool isCountrySelected
        {
            get
            {
                if (_selectedCountry == null)
                    return false;
                return true;
            }
        }

        public MainViewModel(Notifier not, DialogHost dl)
        {
            notifier = not;
            // Created first because the selectedCountry setter reads
            // domainsManager.domains.operators.
            domainsManager = new Domains();
            // Starts empty so bound lists see a list rather than null before any country is
            // chosen.
            filtredOperators = new List<DomainOperator>();
            modalsManager = new Modals();
            userManager = new Users(notifier, systemManager, dl);
            systemManager = new Systems(notifier, userManager, dl);
            camsManager = new Cams();
            // Formats with one required and one optional decimal plus a trailing space: 3 gives
            // "3.0 " and 1.25 gives "1.25 ", with the decimal separator taken from the current
            // culture.
            mbFormatter = val => val.ToString("0.0#") + " ";
        }
    }
}
