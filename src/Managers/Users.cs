/*
 * Holds the sign-in state for WPF binding: the credentials in login, the signed-in user, and
 * derived flags for admin-only and user-only parts of the interface. Login posts the credentials
 * and keeps the returned token in _jwt. It copies the token string into
 * Application.Current.Properties["jwt"], where the Systems request methods read it, then calls
 * GetUser for the user id taken from the token. Logout removes both copies, isLogged reports
 * whether _jwt is set, and errors become toasts on the UI thread through the shared Notifier.
 */
using MaterialDesignThemes.Wpf;
using Newtonsoft.Json;
using System;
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
    class Users : INotifyPropertyChanged
    {
        private Login _login;
        private User _currentUser;
        private Jwt _jwt;
        private Visibility _spinner;

        private DialogHost dialogLogin { get; set; }

        private Systems systemManager { get; set; }

        public Notifier notifier;

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public Jwt jwt { get; set; }

        public Login login
        {
            get
            {
                return _login;
            }
            set
            {
                _login = value;
                NotifyPropertyChanged("login");
            }
        }

        /// <summary>
        /// Also raises the three derived properties, which have no setters and so change for
        /// bindings only through this notification.
        /// </summary>
        public User currentUser
        {
            get
            {
                return _currentUser;
            }
            set
            {
                _currentUser = value;
                NotifyPropertyChanged("currentUser");
                NotifyPropertyChanged("isAdminLogged");
                NotifyPropertyChanged("isAdminLoggedEnabled");
                NotifyPropertyChanged("isUserLogged");
            }
        }

        /// <summary>
        /// A role id of 0 counts as admin; a missing user or role counts as not admin.
        /// isAdminLoggedEnabled applies the same rule as a bool.
        /// </summary>
        public Visibility isAdminLogged
        {
            get
            {
                if (currentUser == null || currentUser.role == null)
                    return Visibility.Hidden;
                if (currentUser.role.id == 0)
                    return Visibility.Visible;
                else
                    return Visibility.Hidden;
            }
        }

        /// <summary>
        /// A missing user or a user id of 0 counts as nobody signed in.
        /// </summary>
        public Visibility isUserLogged
        {
            get
            {
                if (currentUser == null || currentUser.id == 0)
                    return Visibility.Hidden;
                else
                    return Visibility.Visible;
            }
        }

        public bool isAdminLoggedEnabled
        {
            get
            {
                if (currentUser == null || currentUser.role == null)
                    return false;
                if (currentUser.role.id == 0)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Starts with empty Login and User objects so bindings have objects to edit and read
        /// before any request.
        /// </summary>
        public Users(Notifier not, Systems sm, DialogHost dl)
        {
            notifier = not;
            login = new Login();
            currentUser = new User();
            systemManager = sm;
            dialogLogin = dl;
        }

        /// <summary>
        /// Sends no Authorization header, since this call is what obtains the token. Here a 401
        /// means the credentials were rejected rather than that a session expired, hence the
        /// different message.
        /// </summary>
        public void Login()
        {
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
                HttpResponseMessage response = client.PostAsync("login", new StringContent(JsonConvert.SerializeObject(login), Encoding.UTF8, "application/json")).Result;
                if (response.IsSuccessStatusCode)
                {
                    _jwt = response.Content.ReadAsAsync<Jwt>().Result;
                    // A "jwt" entry left from an earlier sign-in is replaced.
                    Application.Current.Properties["jwt"] = _jwt.jwt.ToString();
                    // GetUser runs synchronously after the token is stored, so currentUser is
                    // updated before Login returns.
                    GetUser(_jwt.GetUserId());
                }
                else if (response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    Application.Current.Dispatcher.Invoke(() => {
                        notifier.ShowError("You have entered an invalid username or password!");
                        return;
                    });
                } else
                {
                    Application.Current.Dispatcher.Invoke(() => {
                        notifier.ShowError("An error occurred during login!");
                        return;
                    });
                }
            } catch (Exception e)
            {
                Application.Current.Dispatcher.Invoke(() => {
                    notifier.ShowError("An error occurred during login!");
                    return;
                });
            }
        }

        /// <summary>
        /// Only the token is cleared; currentUser and its derived flags keep their values until
        /// currentUser is set again.
        /// </summary>
        public void Logout()
        {
            _jwt = null;
            Application.Current.Properties.Remove("jwt");
        }

        /// <summary>
        /// True from a successful Login until Logout; it does not check whether the server still
        /// accepts the token.
        /// </summary>
        public bool isLogged()
        {
            return _jwt != null;
        }

        /// <summary>
        /// Reads the token from _jwt rather than from the Application.Current.Properties copy, so a
        /// successful Login must come first. On success, the decoded user replaces currentUser and
        /// raises the derived flags.
        /// </summary>
        public void GetUser(int Id)
        {
            HttpClientHandler clientHandler = new HttpClientHandler();
            clientHandler.ServerCertificateCustomValidationCallback = (httpRequestMessage, cert, cetChain, policyErrors) =>
            {
                return policyErrors == SslPolicyErrors.None;
            };
            clientHandler.ClientCertificateOptions = ClientCertificateOption.Manual;
            HttpClient client = new HttpClient(clientHandler);

            client.BaseAddress = new Uri(Properties.Settings.Default.serverUrl);
            client.DefaultRequestHeaders.Add("Authorization", "Bearer " + _jwt.jwt);
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            try
            {
                HttpResponseMessage response = client.GetAsync("users/" + Id.ToString()).Result;
                if (response.IsSuccessStatusCode)
                {
                    currentUser = response.Content.ReadAsAsync<User>().Result;
                } else if (response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    Application.Current.Dispatcher.Invoke(() => {
                        notifier.ShowError("Your session has expired, please login!");
                        return;
                    });
                } else
                {
                    Application.Current.Dispatcher.Invoke(() => {
                        notifier.ShowError("An error occurred reading user information!");
                        return;
                    });
                }
            } catch (Exception e)
            {
                Application.Current.Dispatcher.Invoke(() => {
                    notifier.ShowError("An error occurred reading user information!");
                    return;
                });
            }
        }
    }
}
