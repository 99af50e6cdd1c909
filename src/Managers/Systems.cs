/*
 * Keeps the client-side view of the server's systems for WPF binding: a list of systems, one
 * selected SystemComplete, and Visibility flags that drive progress spinners. The selected
 * system's details, settings, mobile settings and charts are filled in by separate requests. Each
 * request method builds its own HttpClient against Properties.Settings.Default.serverUrl and sends
 * the bearer token that Users.Login stores in Application.Current.Properties["jwt"]. It blocks on
 * .Result and writes the decoded JSON into a property. Messages are shown as toasts through the
 * shared Notifier on the UI thread, and the Put methods send back the settings objects that the
 * matching Get methods place in currentSystem.
 */
using MaterialDesignThemes.Wpf;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Text;
using System.Windows;
using System.Windows.Threading;
using TelemetryManager.Models;
using ToastNotifications;
using ToastNotifications.Messages;

namespace TelemetryManager.Managers
{
    /// <summary>
    /// Used as a view model: each public property setter raises PropertyChanged with that
    /// property's name so bindings refresh.
    /// </summary>
    class Systems : INotifyPropertyChanged
    {
        private ObservableCollection<Models.System> _systemList;
        private SystemComplete _currentSystem;
        /// <summary>
        /// Shared toast sink; every error, warning and success message in this class goes through
        /// it.
        /// </summary>
        public Notifier notifier;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached, so the constructor can set properties before
        /// any binding exists.
        /// </summary>
        private void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private Users userManager { get; set; }

        private DialogHost dialogLogin { get; set; }

        /// <summary>
        /// GetList replaces this collection as a whole rather than editing it in place, so bindings
        /// learn of new data through this setter's notification.
        /// </summary>
        public ObservableCollection<Models.System> systemList
        {
            get
            {
                return _systemList;
            }
            set
            {
                _systemList = value;
                NotifyPropertyChanged("systemList");
            }
        }

        /// <summary>
        /// Replacing the whole object raises currentSystem, but the Get methods assign into its
        /// members instead, which raises nothing from this class.
        /// </summary>
        public SystemComplete currentSystem
        {
            get
            {
                return _currentSystem;
            }
            set
            {
                _currentSystem = value;
                NotifyPropertyChanged("currentSystem");
            }
        }

        private Visibility _spinner { get; set; }
        public Visibility spinner
        {
            get
            {
                return _spinner;
            }
            set
            {
                _spinner = value;
                NotifyPropertyChanged("spinner");
            }
        }

        /// <summary>
        /// Shared by GetOneSettings, GetOneMobileSettings and both Put methods; each sets it
        /// Visible when its request starts and Hidden on each branch where the request ends.
        /// </summary>
        private Visibility _spinner_settings { get; set; }
        public Visibility spinner_settings
        {
            get
            {
                return _spinner_settings;
            }
            set
            {
                _spinner_settings = value;
                NotifyPropertyChanged("spinner_settings");
            }
        }

        private Visibility _spinner_list { get; set; }
        public Visibility spinner_list
        {
            get
            {
                return _spinner_list;
            }
            set
            {
                _spinner_list = value;
                NotifyPropertyChanged("spinner_list");
            }
        }

        /// <summary>
        /// All spinners start Hidden, and currentSystem starts as an empty SystemComplete so
        /// bindings see a non-null object before any request completes.
        /// </summary>
        public Systems(Notifier not, Users um, DialogHost dl)
        {
            userManager = um;
            spinner = Visibility.Hidden;
            spinner_settings = Visibility.Hidden;
            spinner_list = Visibility.Hidden;
            systemList = new ObservableCollection<Models.System>();
            currentSystem = new SystemComplete();
            dialogLogin = dl;
            notifier = not;
        }

        /// <summary>
        /// Replaces systemList with the collection decoded from GET systems. A 401 shows the
        /// session-expired toast. Any other non-success status, and any exception including a
        /// timeout at the HttpClient default of 100 seconds, leaves the list unchanged with no
        /// message.
        /// </summary>
        public void GetList()
        {
            HttpClientHandler clientHandler = new HttpClientHandler();
            // Accepts the server certificate only when the platform's chain and name checks report
            // no SslPolicyErrors; otherwise the request throws and ends up in the catch below.
            clientHandler.ServerCertificateCustomValidationCallback = (httpRequestMessage, cert, cetChain, policyErrors) =>
            {
                return policyErrors == SslPolicyErrors.None;
            };
            // Manual means no client certificate is chosen automatically, and none is added to the
            // handler, so none is sent.
            clientHandler.ClientCertificateOptions = ClientCertificateOption.Manual;
            HttpClient client = new HttpClient(clientHandler);

            // Relative paths below resolve against this base: a base ending in /api/ turns systems
            // into .../api/systems, while one ending in /api without the slash turns it into
            // .../systems.
            client.BaseAddress = new Uri(Properties.Settings.Default.serverUrl);
            // Requires a prior successful Users.Login: a missing jwt entry yields null, and
            // ToString then throws here, before the try, so the exception reaches the caller.
            client.DefaultRequestHeaders.Add("Authorization", "Bearer " + Application.Current.Properties["jwt"].ToString());
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            try
            {
                // .Result blocks the calling thread until the response arrives; a transport
                // failure surfaces as an AggregateException, which the catch takes.
                HttpResponseMessage response = client.GetAsync("systems").Result;
                // IsSuccessStatusCode is true only for status codes 200 to 299.
                if (response.IsSuccessStatusCode)
                {
                    // ReadAsAsync decodes the JSON body into a new collection, which goes through
                    // the systemList setter and so raises its change.
                    systemList = response.Content.ReadAsAsync<ObservableCollection<Models.System>>().Result;
                }
                else if (response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    // Dispatcher.Invoke runs the toast on the UI thread whichever thread called
                    // this, and waits until the delegate has run.
                    Application.Current.Dispatcher.Invoke(() => {
                        notifier.ShowError("Your session has expired, please login!");
                        return;
                    });
                }
            } catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Loads GET systems/{id}/details into currentSystem.detailsInfo with a 30 second timeout,
        /// showing spinner meanwhile. Apart from a 401 toast, failures and exceptions only hide the
        /// spinner, so the previous detailsInfo stays.
        /// </summary>
        public void GetOneDetails(int id)
        {
            HttpClientHandler clientHandler = new HttpClientHandler();
            clientHandler.ServerCertificateCustomValidationCallback = (httpRequestMessage, cert, cetChain, policyErrors) =>
            {
                return policyErrors == SslPolicyErrors.None;
            };
            clientHandler.ClientCertificateOptions = ClientCertificateOption.Manual;
            HttpClient client = new HttpClient(clientHandler);

            client.BaseAddress = new Uri(Properties.Settings.Default.serverUrl);
            client.Timeout = TimeSpan.FromSeconds(30);
            client.DefaultRequestHeaders.Add("Authorization", "Bearer " + Application.Current.Properties["jwt"].ToString());
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            try
            {
                // Set inside the try, so each branch below, the catch included, hides it again.
                spinner = Visibility.Visible;
                // For id 7 the relative path is systems/7/details, resolved against serverUrl.
                HttpResponseMessage response = client.GetAsync("systems/" + id.ToString() + "/details").Result;
                if (response.IsSuccessStatusCode)
                {
                    // Assigns into the existing currentSystem object, so no currentSystem change
                    // is raised here.
                    currentSystem.detailsInfo = response.Content.ReadAsAsync<SystemDetails>().Result;
                    spinner = Visibility.Hidden;
                }
                else
                {
                    spinner = Visibility.Hidden;
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        Application.Current.Dispatcher.Invoke(() => {
                            notifier.ShowError("Your session has expired, please login!");
                            return;
                        });
                    }
                }
            } catch (Exception e)
            {
                spinner = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Loads GET systems/{id}/settings into currentSystem.settings. Unlike the list and details
        /// calls, every failure gives a toast: session expired on 401, and a generic settings error
        /// for other statuses and for exceptions.
        /// </summary>
        public void GetOneSettings(int id)
        {
            HttpClientHandler clientHandler = new HttpClientHandler();
            clientHandler.ServerCertificateCustomValidationCallback = (httpRequestMessage, cert, cetChain, policyErrors) =>
            {
                return policyErrors == SslPolicyErrors.None;
            };
            clientHandler.ClientCertificateOptions = ClientCertificateOption.Manual;
            HttpClient client = new HttpClient(clientHandler);

            client.BaseAddress = new Uri(Properties.Settings.Default.serverUrl);
            // A reply slower than five seconds cancels the request, and the resulting exception
            // goes to the catch, which shows the settings error.
            client.Timeout = TimeSpan.FromSeconds(5);
            client.DefaultRequestHeaders.Add("Authorization", "Bearer " + Application.Current.Properties["jwt"].ToString());
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            try
            {
                spinner_settings = Visibility.Visible;
                HttpResponseMessage response = client.GetAsync("systems/" + id.ToString() + "/settings").Result;
                if (response.IsSuccessStatusCode)
                {
                    currentSystem.settings = response.Content.ReadAsAsync<SystemSettings>().Result;
                    spinner_settings = Visibility.Hidden;
                }
                else
                {
                    spinner_settings = Visibility.Hidden;
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        Application.Current.Dispatcher.Invoke(() => {
                            notifier.ShowError("Your session has expired, please login!");
                            return;
                        });
                    }
                    else
                    {
                        Application.Current.Dispatcher.Invoke(() => {
                            notifier.ShowError("An error occurred reading system's settings!");
                            return;
                        });
                    }
                }
            }
            catch (Exception e)
            {
                spinner_settings = Visibility.Hidden;
                Application.Current.Dispatcher.Invoke(() => {
                    notifier.ShowError("An error occurred reading system's settings!");
                    return;
                });
            }
        }

        /// <summary>
        /// Same flow as GetOneSettings against systems/{id}/mobilesettings, filling
        /// currentSystem.mobilesettings and sharing spinner_settings and the same messages.
        /// </summary>
        public void GetOneMobileSettings(int id)
        {
            HttpClientHandler clientHandler = new HttpClientHandler();
            clientHandler.ServerCertificateCustomValidationCallback = (httpRequestMessage, cert, cetChain, policyErrors) =>
            {
                return policyErrors == SslPolicyErrors.None;
            };
            clientHandler.ClientCertificateOptions = ClientCertificateOption.Manual;
            HttpClient client = new HttpClient(clientHandler);

            client.BaseAddress = new Uri(Properties.Settings.Default.serverUrl);
            client.Timeout = TimeSpan.FromSeconds(5);
            client.DefaultRequestHeaders.Add("Authorization", "Bearer " + Application.Current.Properties["jwt"].ToString());
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            try
            {
                spinner_settings = Visibility.Visible;
                HttpResponseMessage response = client.GetAsync("systems/" + id.ToString() + "/mobilesettings").Result;
                if (response.IsSuccessStatusCode)
                {
                    currentSystem.mobilesettings = response.Content.ReadAsAsync<SystemMobileSettings>().Result;
                    spinner_settings = Visibility.Hidden;
                }
                else
                {
                    spinner_settings = Visibility.Hidden;
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        Application.Current.Dispatcher.Invoke(() => {
                            notifier.ShowError("Your session has expired, please login!");
                            return;
                        });
                    }
                    else
                    {
                        Application.Current.Dispatcher.Invoke(() => {
                            notifier.ShowError("An error occurred reading system's settings!");
                            return;
                        });
                    }
                }
            }
            catch (Exception e)
            {
                spinner_settings = Visibility.Hidden;
                Application.Current.Dispatcher.Invoke(() => {
                    notifier.ShowError("An error occurred reading system's settings!");
                    return;
                });
            }
        }

        /// <summary>
        /// Validates, then sends currentSystem.settings as the JSON body of PUT
        /// systems/{id}/settings with a 5 second timeout; only the response status decides which
        /// toast is shown.
        /// </summary>
        public void PutOneSettings(int id)
        {
            // Both the server and car sections must pass isChecked before anything is sent. This
            // runs outside the try, so currentSystem.settings and both sections must be non-null
            // here.
            if (!(currentSystem.settings.server.isChecked() && currentSystem.settings.car.isChecked()))
            {
                Application.Current.Dispatcher.Invoke(() => {
                    notifier.ShowWarning("Some mandatory fields are missing!");
                    return;
                });
                // Leaves PutOneSettings itself; the return inside the lambda above only ends the
                // delegate.
                return;
            }

            HttpClientHandler clientHandler = new HttpClientHandler();
            clientHandler.ServerCertificateCustomValidationCallback = (httpRequestMessage, cert, cetChain, policyErrors) =>
            {
                return policyErrors == SslPolicyErrors.None;
            };
            clientHandler.ClientCertificateOptions = ClientCertificateOption.Manual;
            HttpClient client = new HttpClient(clientHandler);

            client.BaseAddress = new Uri(Properties.Settings.Default.serverUrl);
            client.Timeout = TimeSpan.FromSeconds(5);
            client.DefaultRequestHeaders.Add("Authorization", "Bearer " + Application.Current.Properties["jwt"].ToString());
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            try
            {
                spinner_settings = Visibility.Visible;
                // Newtonsoft serializes the settings object with its default settings into a UTF-8
                // JSON string body labelled application/json.
                HttpResponseMessage response = client.PutAsync("systems/" + id.ToString() + "/settings", new StringContent(JsonConvert.SerializeObject(currentSystem.settings), Encoding.UTF8, "application/json")).Result;
                if (response.IsSuccessStatusCode)
                {
                    spinner_settings = Visibility.Hidden;
                    Application.Current.Dispatcher.Invoke(() => {
                        notifier.ShowSuccess("System's settings updated succesfully!");
                        return;
                    });
                }
                else
                {
                    spinner_settings = Visibility.Hidden;
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        Application.Current.Dispatcher.Invoke(() => {
                            notifier.ShowError("Your session has expired, please login!");
                            return;
                        });
                    } else
                    {
                        Application.Current.Dispatcher.Invoke(() => {
                            notifier.ShowError("An error occurred updating system's settings!");
                            return;
                        });
                    }
                }
            }
            catch (Exception e)
            {
                spinner_settings = Visibility.Hidden;
                Application.Current.Dispatcher.Invoke(() => {
                    notifier.ShowError("An error occurred updating system's settings!");
                    return;
                });
            }
        }

        /// <summary>
        /// Mirror of PutOneSettings for currentSystem.mobilesettings and PUT
        /// systems/{id}/mobilesettings, with the same isChecked rule on the server and car sections
        /// and the same messages.
        /// </summary>
        public void PutOneMobileSettings(int id)
        {
            if (!(currentSystem.mobilesettings.server.isChecked() && currentSystem.mobilesettings.car.isChecked()))
            {
                Application.Current.Dispatcher.Invoke(() => {
                    notifier.ShowWarning("Some mandatory fields are missing!");
                    return;
                });
                // Ends the method so no request is sent when validation fails.
                return;
            }

            spinner_settings = Visibility.Visible;

            HttpClientHandler clientHandler = new HttpClientHandler();
            clientHandler.ServerCertificateCustomValidationCallback = (httpRequestMessage, cert, cetChain, policyErrors) =>
            {
                return policyErrors == SslPolicyErrors.None;
            };
            clientHandler.ClientCertificateOptions = ClientCertificateOption.Manual;
            HttpClient client = new HttpClient(clientHandler);

            client.BaseAddress = new Uri(Properties.Settings.Default.serverUrl);
            client.Timeout = TimeSpan.FromSeconds(5);
            client.DefaultRequestHeaders.Add("Authorization", "Bearer " + Application.Current.Properties["jwt"].ToString());
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            try
            {
                spinner_settings = Visibility.Visible;
                // The body is whatever mobilesettings holds at this moment, including edits made
                // through bindings since GetOneMobileSettings loaded it.
                HttpResponseMessage response = client.PutAsync("systems/" + id.ToString() + "/mobilesettings", new StringContent(JsonConvert.SerializeObject(currentSystem.mobilesettings), Encoding.UTF8, "application/json")).Result;
                if (response.IsSuccessStatusCode)
                {
                    response.Content.ReadAsAsync<object>();
                    spinner_settings = Visibility.Hidden;
                    Application.Current.Dispatcher.Invoke(() => {
                        notifier.ShowSuccess("System's settings updated succesfully!");
                        return;
                    });
                }
                else
                {
                    spinner_settings = Visibility.Hidden;
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        Application.Current.Dispatcher.Invoke(() => {
                            notifier.ShowError("Your session has expired, please login!");
                            return;
                        });
                    }
                    else
                    {
                        Application.Current.Dispatcher.Invoke(() => {
                            notifier.ShowError("An error occurred updating system's settings!");
                            return;
                        });
                    }
                }
            }
            catch (Exception e)
            {
                spinner_settings = Visibility.Hidden;
                Application.Current.Dispatcher.Invoke(() => {
                    notifier.ShowError("An error occurred updating system's settings!");
                    return;
                });
            }
        }

        /// <summary>
        /// Loads GET systems/{id}/charts into currentSystem.charts with the default timeout and no
        /// spinner. Like GetList, it reports only a 401 and says nothing on other statuses or on
        /// exceptions.
        /// </summary>
        public void GetOneCharts(int id)
        {
            HttpClientHandler clientHandler = new HttpClientHandler();
            clientHandler.ServerCertificateCustomValidationCallback = (httpRequestMessage, cert, cetChain, policyErrors) =>
            {
                return policyErrors == SslPolicyErrors.None;
            };
            clientHandler.ClientCertificateOptions = ClientCertificateOption.Manual;
            HttpClient client = new HttpClient(clientHandler);

            client.BaseAddress = new Uri(Properties.Settings.Default.serverUrl);
            client.DefaultRequestHeaders.Add("Authorization", "Bearer " + Application.Current.Properties["jwt"].ToString());
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            try
            {
                HttpResponseMessage response = client.GetAsync("systems/" + id.ToString() + "/charts").Result;
                if (response.IsSuccessStatusCode)
                {
                    currentSystem.charts = response.Content.ReadAsAsync<SystemCharts>().Result;
                }
                else if (response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    Application.Current.Dispatcher.Invoke(() => {
                        notifier.ShowError("Your session has expired, please login!");
                        return;
                    });
                }
            }
            catch (Exception e)
            {
            }
        }
    }
}
