/*
 * Holds the visibility of five modal panels so that at most one is not collapsed at a time. Each
 * setter stores its own value, writes Collapsed straight into the other four backing fields, and
 * raises PropertyChanged for all five names. That way the bindings on every panel refresh after a
 * single assignment. The constructor starts with every panel collapsed.
 */
using System.Windows;

namespace TelemetryManager.Managers {
	class Modals : System.ComponentModel.INotifyPropertyChanged {
		private Visibility _login;
		private Visibility _version;
		private Visibility _new_operator_car;
		private Visibility _cam_open;
		private Visibility _new_operator_server;
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		private void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "") {
			if(this.PropertyChanged != null)
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}
		/// <summary>
		/// Each assignment goes through a setter and raises five notifications, but every one ends
		/// with all panels collapsed, so their order does not matter.
		/// </summary>
		public Modals() {
			this.login = Visibility.Collapsed;
			this.version = Visibility.Collapsed;
			this.cam_open = Visibility.Collapsed;
			this.new_operator_server = Visibility.Collapsed;
			this.new_operator_car = Visibility.Collapsed;
		}
		public Visibility login {
			get {
				return this._login;
			}
			set {
				this._login = value;
				// Writing the other backing fields rather than their properties stops each setter
				// from collapsing this one in turn and firing its own round of events.
				this._cam_open = Visibility.Collapsed;
				this._version = Visibility.Collapsed;
				this._new_operator_server = Visibility.Collapsed;
				this._new_operator_car = Visibility.Collapsed;
				// All five names are raised because four fields changed without going through
				// their own setters.
				NotifyPropertyChanged(nameof(this.login));
				NotifyPropertyChanged(nameof(this.version));
				NotifyPropertyChanged(nameof(this.cam_open));
				NotifyPropertyChanged(nameof(this.new_operator_car));
				NotifyPropertyChanged(nameof(this.new_operator_server));
			}
		}
		public Visibility cam_open{
			get {
				return this._cam_open;
			}
			set {
				this._cam_open = value;
				// Same rule as login: showing the camera panel closes all the others.
				this._login = Visibility.Collapsed;
				this._version = Visibility.Collapsed;
				this._new_operator_server = Visibility.Collapsed;
				this._new_operator_car = Visibility.Collapsed;
				NotifyPropertyChanged(nameof(this.cam_open));
				NotifyPropertyChanged(nameof(this.login));
				NotifyPropertyChanged(nameof(this.version));
				NotifyPropertyChanged(nameof(this.new_operator_car));
				NotifyPropertyChanged(nameof(this.new_operator_server));
			}
		}
		public Visibility version {
			get {
				return this._version;
			}
			set {
				// The notification order differs from the other setters, but the same five names
				// are raised.
				this._version = value;
				this._cam_open = Visibility.Collapsed;
				this._login = Visibility.Collapsed;
				this._new_operator_server = Visibility.Collapsed;
				this._new_operator_car = Visibility.Collapsed;
				NotifyPropertyChanged(nameof(this.login));
				NotifyPropertyChanged(nameof(this.cam_open));
				NotifyPropertyChanged(nameof(this.new_operator_car));
				NotifyPropertyChanged(nameof(this.new_operator_server));
				NotifyPropertyChanged(nameof(this.version));
			}
		}
		public Visibility new_operator_car {
			get {
				return this._new_operator_car;
			}
			set {
				// Setting this to Collapsed also collapses the other four, so it closes every
				// panel at once.
				this._new_operator_car = value;
				this._cam_open = Visibility.Collapsed;
				this._login = Visibility.Collapsed;
				this._version = Visibility.Collapsed;
				this._new_operator_server = Visibility.Collapsed;
				NotifyPropertyChanged(nameof(this.new_operator_car));
				NotifyPropertyChanged(nameof(this.login));
				NotifyPropertyChanged(nameof(this.cam_open));
				NotifyPropertyChanged(nameof(this.version));
				NotifyPropertyChanged(nameof(this.new_operator_server));
			}
		}
		public Visibility new_operator_server {
			get {
				return this._new_operator_server;
			}
			set {
				// For example, setting this to Visible while login is Visible leaves login
				// Collapsed and shows only this panel.
				this._new_operator_server = value;
				this._cam_open = Visibility.Collapsed;
				this._login = Visibility.Collapsed;
				this._version = Visibility.Collapsed;
				this._new_operator_car = Visibility.Collapsed;
				NotifyPropertyChanged(nameof(this.new_operator_server));
				NotifyPropertyChanged(nameof(this.login));
				NotifyPropertyChanged(nameof(this.cam_open));
				NotifyPropertyChanged(nameof(this.version));
				NotifyPropertyChanged(nameof(this.new_operator_car));
			}
		}
	}
}
