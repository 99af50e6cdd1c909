/*
 * Fetches the domains resource once from the configured server with a bearer token. It publishes
 * the parsed result through the domains property, whose setter raises PropertyChanged so bound
 * views refresh. init blocks its caller until the request finishes.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization.Json;
using System.Windows;

namespace TelemetryManager.Managers {
	class Domains : System.ComponentModel.INotifyPropertyChanged {
		private Models.Domain _domains;
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		private void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "") {
			if(this.PropertyChanged != null)
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}
		public Models.Domain domains {
			get {
				return this._domains;
			}
			set {
				this._domains = value;
				this.NotifyPropertyChanged(nameof(this.domains));
			}
		}
		public void init() {
			var httpClientHandler = new HttpClientHandler() {
				ClientCertificateOptions = ClientCertificateOption.Manual
			};

			var client = new HttpClient(httpClientHandler);

			client.BaseAddress = new Uri(Properties.Settings.Default.serverUrl);
			// A jwt entry must already be stored in the application properties, and this line runs
			// outside the try.
			client.DefaultRequestHeaders.Add("Authorization", "Bearer " + Application.Current.Properties["jwt"].ToString());
			client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

			try {
				HttpResponseMessage response = client.GetAsync("domains").Result;
				// A failed or non-success request leaves domains unchanged and raises no
				// notification.
				if(response.IsSuccessStatusCode)
					this.domains = response.Content.ReadAsAsync<Models.Domain>().Result;
			} catch(Exception) {

			}
		}
	}
}
