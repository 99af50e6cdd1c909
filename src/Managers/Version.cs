/*
 * Asks the server whether the running build is still accepted. Check sends the executing
 * assembly's version to appversion and stores the server's VersionValidity, or a local one marked
 * inactive with version "Not Found" when the server answers with an error status.
 */
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Threading;
using TelemetryManager.Models;
using ToastNotifications;
using ToastNotifications.Messages;

namespace TelemetryManager.Managers
{
    class Version
    {
        public Notifier notifier;

        public AppVersion version { get; set; }
        public VersionValidity versionValidity { get; set; }

        public Version(Notifier not)
        {
            notifier = not;
        }

        /// <summary>
        /// Sends no token, so it can run before sign-in. If the request throws, a toast is shown
        /// and versionValidity keeps its earlier value, which is null before the first completed
        /// check.
        /// </summary>
        public void Check()
        {
            version = new AppVersion();
            version.version = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            HttpClientHandler clientHandler = new HttpClientHandler();
            clientHandler.ServerCertificateCustomValidationCallback = (httpRequestMessage, cert, cetChain, policyErrors) =>
            {
                return policyErrors == SslPolicyErrors.None;
            };
            clientHandler.ClientCertificateOptions = ClientCertificateOption.Manual;
            HttpClient client = new HttpClient(clientHandler);

            client.BaseAddress = new Uri(Properties.Settings.Default.serverUrl);
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            try
            {
                HttpResponseMessage response = client.PostAsync("appversion", new StringContent(JsonConvert.SerializeObject(version), Encoding.UTF8, "application/json")).Result;
                if (response.IsSuccessStatusCode)
                {
                    versionValidity = response.Content.ReadAsAsync<VersionValidity>().Result;
                }
                else
                {
                    versionValidity = new VersionValidity();
                    versionValidity.active = false;
                    versionValidity.version = "Not Found";
                }
            }
            catch (Exception e)
            {
                Application.Current.Dispatcher.Invoke(() => {
                    notifier.ShowError("An error occurred reading authorization! Please check your internet connection.");
                    return;
                });
            }
        }
    }
}
