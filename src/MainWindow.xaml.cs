/*
 * Main window that drives the session: it checks the application version, handles login and
 * logout, lists systems with a text filter, loads and saves settings for the selected system, and
 * edits favourite-operator lists through modal dialogs. Manager calls that may block run inside
 * Task.Run, while the view model's modal flags and Dialog.IsOpen decide which dialog is shown.
 * Selecting a system starts two dataflow loops that poll its details and chart data every 30
 * seconds. StopWork and StartWork, guarded by workLock, end or replace those loops on each new
 * selection, on logout and in Button_Click. Window_Closing calls removeAll on the cams manager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using MaterialDesignThemes.Wpf;
using TelemetryManager.Managers;
using TelemetryManager.ViewModel;
using ToastNotifications;
using ToastNotifications.Lifetime;
using ToastNotifications.Messages;
using ToastNotifications.Position;
using TelemetryManager.Models;
using System.Windows.Markup;
using LiveCharts;
using LiveCharts.Wpf;

namespace TelemetryManager
{
    /// <summary>
    /// Logica di interazione per MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

        /// <summary>
        /// Toast notifier shared with the view model and the version manager; the constructor
        /// creates it once MainWindow points at this window.
        /// </summary>
        public Notifier notifier;

        /// <summary>
        /// CheckVersion creates this and sets it as DataContext; most handlers read it, so it must
        /// exist before any of them runs.
        /// </summary>
        private ViewModel.MainViewModel mainModelView;
        private Managers.Version versionManager;

        /// <summary>
        /// Token sources and blocks of the current polling loops; all four are null when no loop
        /// runs.
        /// </summary>
        private CancellationTokenSource tokenDetails;
        private CancellationTokenSource tokenCharts;

        private ActionBlock<DateTimeOffset> taskDetails;
        private ActionBlock<DateTimeOffset> taskCharts;

        // StopWork and StartWork run under this lock, so two quick selections cannot interleave
        // them and leave a polling loop that no token cancels.
        private readonly object workLock = new object();


        

        public MainWindow()
        {

            InitializeComponent();

            // Set before the notifier is built so that its WindowPositionProvider anchors toasts
            // to this window.
            Application.Current.MainWindow = this;


            // Creo un notificatore
            this.notifier = new Notifier(cfg =>
            {
                // Each toast lives three seconds, and at most five are shown together.
                cfg.LifetimeSupervisor = new TimeAndCountBasedLifetimeSupervisor(TimeSpan.FromSeconds(3), MaximumNotificationCount.FromCount(5));
                cfg.PositionProvider = new WindowPositionProvider(parentWindow: Application.Current.MainWindow, corner: Corner.TopRight, offsetX: 10, offsetY: 60);
                cfg.Dispatcher = System.Windows.Application.Current.Dispatcher;
                cfg.DisplayOptions.TopMost = false;
            });

            // Con il notificatore verifico la versione dell'applicazione
            this.versionManager = new Managers.Version(notifier);
            // CheckVersion runs synchronously up to its first await, so mainModelView and
            // DataContext are already set when the lines below read them.
            this.CheckVersion();
            
            //Setting Window Title
            this.Title = "Telemetry Manager " + Assembly.GetExecutingAssembly().GetName().Version.ToString();


            // A saved user name means remember-me was on at the last login, so the checkbox, user
            // name and decrypted password are restored.
            if(Properties.Settings.Default.userName != string.Empty)
            {
                rememeber_login.IsChecked = Properties.Settings.Default.rememberMe;
                mainModelView.userManager.login.username = Properties.Settings.Default.userName;
                password_login.Password = UnprotectPassword(Properties.Settings.Default.passUser);
            }

            // Inizializza la finestra di login

            mainModelView.modalsManager.login = Visibility.Hidden;
        }

        /// <summary>
        /// Builds the view model, then queries the version manager off the UI thread and opens
        /// either the version dialog or the login dialog, depending on whether the version is
        /// active.
        /// </summary>
        private async void CheckVersion()
        {

            this.mainModelView = new ViewModel.MainViewModel(this.notifier, this.Dialog);

            this.DataContext = this.mainModelView;
            

            // Verifico se c'è un aggiornamento in corso d'opera
            await Task.Run(() =>
            {
                this.versionManager.Check();
            });

            // Verifico se lo stato della versione
            if (this.versionManager.versionValidity != null && this.versionManager.versionValidity.active == false)
            {
                // An inactive version opens the version dialog in place of the login dialog; a
                // null validity result opens no dialog at all.
                this.mainModelView.modalsManager.version = Visibility.Visible;
                this.Dialog.IsOpen = true;
            }
            else if (this.versionManager.versionValidity != null && this.versionManager.versionValidity.active == true)
            {
                // The constructor has already hidden the login modal by the time this runs after
                // the await, so this Visible setting is the one that stays.
                this.mainModelView.modalsManager.login = Visibility.Visible;
                this.Dialog.IsOpen = true;

                Application.Current.MainWindow = this;
            }
            
            
        }

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            Application.Current.MainWindow = this;
        }



        /// <summary>
        /// Same flow as loginButton_Click, started only by the Enter key.
        /// </summary>
        public async void loginButton_Key(object sender, KeyEventArgs e)
        {

            if (e.Key == Key.Enter)
            {

                this.Dialog.IsOpen = false;

                Properties.Settings.Default.rememberMe = this.rememeber_login.IsChecked.Value;

                if (this.rememeber_login.IsChecked == true)
                {
                    Properties.Settings.Default.userName = this.username_login.Text;
                    Properties.Settings.Default.passUser = ProtectPassword(this.password_login.Password);

                    Properties.Settings.Default.Save();
                }
                else
                {
                    Properties.Settings.Default.userName = string.Empty;
                    Properties.Settings.Default.passUser = string.Empty;

                    Properties.Settings.Default.Save();
                }


                // Login con il SAU
                await Task.Run(() =>
                {
                    this.mainModelView.userManager.Login();
                });

                // Se il login ha avuto successo
                if (this.mainModelView.userManager.isLogged())
                {
                    // Domains load before the system list, and each is awaited in turn on a worker
                    // thread.
                    await Task.Run(() =>
                    {
                        this.mainModelView.domainsManager.init();

                    });

                    await Task.Run(() =>
                    {
                        this.mainModelView.systemManager.GetList();
                    });

                    // Managing Filter
                    ICollectionView view = CollectionViewSource.GetDefaultView(this.mainModelView.systemManager.systemList);
                    view.Filter = systemFilter_Handler;

                }
                else // Login error
                {
                    mainModelView.modalsManager.login = Visibility.Visible;
                    Dialog.IsOpen = true;
                }
            }

         }

         /// <summary>
         /// Closes the dialog and persists the remember-me choice. It then logs in off the UI
         /// thread and, on success, loads domains and the system list and installs the list filter.
         /// </summary>
         public async void loginButton_Click(object Sender, RoutedEventArgs e)
         {

            this.Dialog.IsOpen = false;

            // Remember-me is stored either way; only when it is checked are the user name and
            // encrypted password kept, otherwise both are cleared before saving.
            Properties.Settings.Default.rememberMe = this.rememeber_login.IsChecked.Value;

            if (this.rememeber_login.IsChecked == true)
            {
                Properties.Settings.Default.userName = this.username_login.Text;
                Properties.Settings.Default.passUser = ProtectPassword(this.password_login.Password);

                Properties.Settings.Default.Save();
            }
            else
            {
                Properties.Settings.Default.userName = string.Empty;
                Properties.Settings.Default.passUser = string.Empty;

                Properties.Settings.Default.Save();
            }

            // Login con il SAU
            await Task.Run(() =>
            {
                // Login runs on a worker thread, and isLogged is read after the await, back on the
                // UI thread.
                this.mainModelView.userManager.Login();
            });

            // Se il login ha avuto successo
            if (this.mainModelView.userManager.isLogged())
            {
                await Task.Run(() =>
                {
                    this.mainModelView.domainsManager.init();


                });

                await Task.Run(() =>
                {
                    this.mainModelView.systemManager.GetList();
                });


                // Managing Filter
                ICollectionView view = CollectionViewSource.GetDefaultView(this.mainModelView.systemManager.systemList);
                // The filter is attached to the default view of the collection instance held now;
                // a collection assigned later gets its own default view without this filter.
                view.Filter = systemFilter_Handler;

            }
            else // Login error
            {
                // A failed login reopens the same login dialog so the user can try again.
                mainModelView.modalsManager.login = Visibility.Visible;
                Dialog.IsOpen = true;
            }
        }


        /// <summary>
        /// Encrypts with Windows DPAPI for the current user and stores the result as Base64; a null
        /// or empty password gives an empty string.
        /// </summary>
        private static string ProtectPassword(string password)
        {
            if (string.IsNullOrEmpty(password)) return string.Empty;
            byte[] data = ProtectedData.Protect(Encoding.UTF8.GetBytes(password), null, DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(data);
        }

        /// <summary>
        /// Reverses ProtectPassword; a value that is not Base64 or cannot be decrypted for this
        /// user is returned exactly as stored.
        /// </summary>
        private static string UnprotectPassword(string stored)
        {
            if (string.IsNullOrEmpty(stored)) return string.Empty;
            try
            {
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(stored), null, DataProtectionScope.CurrentUser));
            }
            catch (FormatException)
            {
                return stored;
            }
            catch (CryptographicException)
            {
                return stored;
            }
        }

        /// <summary>
        /// Copies the PasswordBox text into the login model on each change.
        /// </summary>
        private void password_Changed(object sender, RoutedEventArgs e)
        {
            this.mainModelView.userManager.login.password = password_login.Password;
        }

        /// <summary>
        /// Keeps a system when the filter box is empty or when its name or description contains the
        /// text, ignoring case: the filter "lab" keeps the name "Lab-2".
        /// </summary>
        private bool systemFilter_Handler(object item)
        {
            if (String.IsNullOrEmpty(this.systemFilter.Text))
            {
                return true;
            }
            else
            {
                return ((item as TelemetryManager.Models.System).name.IndexOf(this.systemFilter.Text, StringComparison.OrdinalIgnoreCase) >= 0 || (item as TelemetryManager.Models.System).description.IndexOf(this.systemFilter.Text, StringComparison.OrdinalIgnoreCase) >= 0);
            }
        }

        private void systemFilter_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Refresh runs systemFilter_Handler again over every item of the list's view.
            CollectionViewSource.GetDefaultView(this.lista.ItemsSource).Refresh();
        }


        /// <summary>
        /// Logs out on a worker thread. Once the user is no longer logged in, polling stops, and
        /// the current system, system list and user are replaced with empty ones before the login
        /// dialog reopens.
        /// </summary>
        public async void logoutButton_Click(object Sender, RoutedEventArgs e)
        {
            await Task.Run(() =>
            {
                this.mainModelView.userManager.Logout();
            });


            if (this.mainModelView.userManager.isLogged() == false)
            {
                // The polling loops end with the session.
                lock (this.workLock)
                {
                    this.StopWork();
                }

                this.mainModelView.systemManager.currentSystem = new SystemComplete();
                this.mainModelView.systemManager.systemList = new System.Collections.ObjectModel.ObservableCollection<TelemetryManager.Models.System>();
                this.mainModelView.userManager.currentUser = new User();

                this.mainModelView.modalsManager.login = Visibility.Visible;
                this.Dialog.IsOpen = true;
            }
        }

        public async void exitButton_Click(object Sender, RoutedEventArgs e)
        {
            // Shutdown waits until Logout has finished.
            await Task.Run(()=> {
                this.mainModelView.userManager.Logout();
            });

            Application.Current.Shutdown();
        }

        public async void exit_Click(object Sender, RoutedEventArgs e)
        {
            // Shuts down without logging out, unlike exitButton_Click.
            Application.Current.Shutdown();
        }


        private async void lista_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            // SelectedItem is read here on the UI thread, before the work moves to Task.Run, where
            // the ListView may not be touched.
            var selected = (TelemetryManager.Models.System)(sender as ListView).SelectedItem;
            await Task.Run(() =>
            {

                // A null selection changes nothing and leaves any running polling as it is.
                if (selected != null)
                {

                    // baseInfo is set first because both settings calls and the polling loops read
                    // its id.
                    this.mainModelView.systemManager.currentSystem.baseInfo = selected;

                    //Estrazione delle impostazioni di sistema
                    this.mainModelView.systemManager.GetOneSettings(this.mainModelView.systemManager.currentSystem.baseInfo.id);

                    //Estrazione delle impostazioni mobile di sistema
                    this.mainModelView.systemManager.GetOneMobileSettings(this.mainModelView.systemManager.currentSystem.baseInfo.id);

                    // Close safely, if open a task
                    lock (this.workLock)
                    {
                        // Stopping before starting leaves only the loops for the newly selected
                        // system.
                        this.StopWork();
                        this.StartWork();
                    }

                    
                }
            });

        }

        /// <summary>
        /// Builds an ActionBlock that runs the action, waits intervall seconds and then posts to
        /// itself again, so one initial Post starts an endless loop. Cancelling the token ends the
        /// wait early and stops the block. An exception from the action faults the block, which
        /// also ends the loop.
        /// </summary>
        ITargetBlock<DateTimeOffset> CreateNeverEndingTask(Action<DateTimeOffset> action, int intervall, CancellationToken cancellationToken)
        {
            // Validate parameters.
            if (action == null) throw new ArgumentNullException(nameof(action));

            // Create a new ActionBlock.
            ActionBlock<DateTimeOffset> block = null;
            // block is declared before it is assigned so that the lambda can capture it and
            // repost. With default options the block handles one message at a time, so one cycle
            // lasts the action time plus the wait: a 2 s action with intervall 30 repeats about
            // every 32 s.
            block = new ActionBlock<DateTimeOffset>(async now =>
            {

                // Run provided action.
                action(now);

                // Asynchronously wait the given number of seconds.
                await Task.Delay(TimeSpan.FromSeconds(intervall), cancellationToken).ConfigureAwait(false);

                // Schedule it again.
                block.Post(DateTimeOffset.Now);
            }, new ExecutionDataflowBlockOptions { CancellationToken = cancellationToken });

            // Return the created block.
            return block;
        }

        /// <summary>
        /// Creates fresh token sources and two 30-second loops, then posts once to each so the
        /// first details and chart fetches happen at once. Each tick reads
        /// currentSystem.baseInfo.id again. Callers hold workLock.
        /// </summary>
        private void StartWork()
        {

            this.tokenCharts = new CancellationTokenSource();
            this.tokenDetails = new CancellationTokenSource();

            this.taskCharts = (ActionBlock<DateTimeOffset>)CreateNeverEndingTask(now => {

                //Estrazione dei dati di stato grafico
                this.mainModelView.systemManager.GetOneCharts(this.mainModelView.systemManager.currentSystem.baseInfo.id);

            }, 30, tokenCharts.Token);

            this.taskDetails = (ActionBlock<DateTimeOffset>)CreateNeverEndingTask(now => {

                //Estrazione dei dati di stato
                this.mainModelView.systemManager.GetOneDetails(this.mainModelView.systemManager.currentSystem.baseInfo.id);

            }, 30, tokenDetails.Token);

            this.taskDetails.Post(DateTimeOffset.Now);
            this.taskCharts.Post(DateTimeOffset.Now);

        }

        /// <summary>
        /// Cancels both loops, disposes their token sources and sets all four fields to null. A
        /// using statement skips Dispose on a null resource and the inner checks skip Cancel, so
        /// this may be called when no loop runs. Callers hold workLock.
        /// </summary>
        private void StopWork()
        {
            // Cancel the token.
            using (this.tokenCharts)
            {
                if (this.tokenCharts != null)
                {
                    this.tokenCharts.Cancel();
                }
            }

            using (this.tokenDetails)
            {
                if (this.tokenDetails != null)
                {
                    this.tokenDetails.Cancel();
                }
            }

            this.tokenDetails = null;
            this.tokenCharts = null;
            this.taskDetails = null;
            this.taskCharts = null;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Stops polling without clearing the selected system.
            lock (this.workLock)
            {
                this.StopWork();
            }
        }

        private void delete_car_pref(object sender, RoutedEventArgs e)
        {
            // The icon's DataContext is the operator row it sits in, and that operator is removed
            // from the car favourites.
            DomainOperator favoriteOperator = (((sender as PackIcon).DataContext) as DomainOperator);

            this.mainModelView.systemManager.currentSystem.mobilesettings.car.favorite_operator.Remove(favoriteOperator);
        }

        private void delete_server_pref(object sender, RoutedEventArgs e)
        {
            // Same as delete_car_pref, for the server favourites.
            DomainOperator favoriteOperator = (((sender as PackIcon).DataContext) as DomainOperator);

            this.mainModelView.systemManager.currentSystem.mobilesettings.server.favorite_operator.Remove(favoriteOperator);
        }

        private void mode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The chosen mode goes through the endpoint's mode setter, so its mode blocks switch.
            ComboBox modes = sender as ComboBox;
            if (modes.SelectedItem != null && modes.DataContext is EndpointSettings endpoint)
                endpoint.mode = new SingleSetting((DomainMode)modes.SelectedItem);
        }

        private async void reset_setting(object sender, RoutedEventArgs e)
        {
            // Fetches the settings of the current system again through GetOneSettings.
            await Task.Run(() =>
            {
                this.mainModelView.systemManager.GetOneSettings(this.mainModelView.systemManager.currentSystem.baseInfo.id);    
            });
        }

        private async void reset_mobile_setting(object sender, RoutedEventArgs e)
        {
            await Task.Run(() =>
            {
                this.mainModelView.systemManager.GetOneMobileSettings(this.mainModelView.systemManager.currentSystem.baseInfo.id);
            });
        }


        private async void save_setting(object sender, RoutedEventArgs e)
        {

            // Any validation error anywhere in the form's logical tree blocks the save and shows a
            // warning instead.
            if (!IsValid(this.settings_form))
            {
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(delegate ()
                                    {
                                        this.notifier.ShowWarning("Some fields are invalid!");
                                    })
                );
            } else
            {
                await Task.Run(() =>
                {
                    this.mainModelView.systemManager.PutOneSettings(this.mainModelView.systemManager.currentSystem.baseInfo.id);
                });
            }

        }

        private async void save_mobile_setting(object sender, RoutedEventArgs e)
        {
            if (!IsValid(this.mobile_settings_form))
            {
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(delegate ()
                                  {
                                      this.notifier.ShowWarning("Some fields are invalid!");
                                  })
                );
            } else
            {
                await Task.Run(() =>
                {
                    this.mainModelView.systemManager.PutOneMobileSettings(this.mainModelView.systemManager.currentSystem.baseInfo.id);
                });
            }
        }

        private void list_auto_size(object sender, SizeChangedEventArgs e)
        {
            ListView listView = (sender as ListView);
            GridView gView = listView.View as GridView;

            // Columns take 45%, 45% and 9% of the width left after a vertical scrollbar: at 1000
            // px with a 17 px scrollbar, 983 px gives 442.35, 442.35 and 88.47, leaving about 1%
            // unused. The GridView must have at least three columns.
            var workingWidth = listView.ActualWidth - SystemParameters.VerticalScrollBarWidth;
            var col1 = 0.45;
            var col2 = 0.45;
            var col3 = 0.09;

            gView.Columns[0].Width = workingWidth * col1;
            gView.Columns[1].Width = workingWidth * col2;
            gView.Columns[2].Width = workingWidth * col3;
        }

        private void copy_car_pref_Click(object sender, RoutedEventArgs e)
        {
            // The server favourites become a new collection holding the car list's items, so later
            // adds or removes on one list do not change the other.
            this.mainModelView.systemManager.currentSystem.mobilesettings.server.favorite_operator = new System.Collections.ObjectModel.ObservableCollection<DomainOperator>(this.mainModelView.systemManager.currentSystem.mobilesettings.car.favorite_operator);
        }

        private void copy_server_pref_Click(object sender, RoutedEventArgs e)
        {
            // Same as copy_car_pref_Click, from server to car.
            this.mainModelView.systemManager.currentSystem.mobilesettings.car.favorite_operator = new System.Collections.ObjectModel.ObservableCollection<DomainOperator>(this.mainModelView.systemManager.currentSystem.mobilesettings.server.favorite_operator);
        }

        private void empty_server_pref_Click(object sender, RoutedEventArgs e)
        {
            // Replaces the list with a new empty one instead of clearing the existing one.
            this.mainModelView.systemManager.currentSystem.mobilesettings.server.favorite_operator = new System.Collections.ObjectModel.ObservableCollection<DomainOperator>();
        }

        private void empty_car_pref_Click(object sender, RoutedEventArgs e)
        {
            this.mainModelView.systemManager.currentSystem.mobilesettings.car.favorite_operator = new System.Collections.ObjectModel.ObservableCollection<DomainOperator>();
        }


        private void open_new_operator_server(object sender, RoutedEventArgs e)
        {
            this.mainModelView.modalsManager.new_operator_server = Visibility.Visible;
            this.Dialog.IsOpen = true;
        }

        private void add_new_operator_server(object sender, RoutedEventArgs e)
        {
            // A duplicate only triggers a warning and keeps the dialog open. Otherwise a copy is
            // added, the operator picker state (filtered list and country) is reset, and the
            // dialog closes.
            if (this.mainModelView.systemManager.currentSystem.mobilesettings.server.favorite_operator.Contains(this.mainModelView.selectedOperator))
            {
                this.notifier.ShowWarning("The selected operator is already in the favorites list");
            } else
            {
                this.mainModelView.systemManager.currentSystem.mobilesettings.server.favorite_operator.Add(this.mainModelView.selectedOperator.copyOf());
                this.mainModelView.filtredOperators = new List<DomainOperator>();
                this.mainModelView.selectedCountry = null;

                this.mainModelView.modalsManager.new_operator_server = Visibility.Hidden;
                this.Dialog.IsOpen = false;
            }
        }


        private void cancel_op_server_pref(object sender, RoutedEventArgs e)
        {

            // Resets the picker state as add_new_operator_server does, without adding anything.
            this.mainModelView.filtredOperators = new List<DomainOperator>();
            this.mainModelView.selectedCountry = null;

            this.mainModelView.modalsManager.new_operator_server = Visibility.Hidden;
            this.Dialog.IsOpen = false;
        }

        private void open_repository(object sender, RoutedEventArgs e)
        {
            // Opens the download page in the default browser through the shell.
            Process.Start(new ProcessStartInfo
            {
                FileName = "https://downloads.example/software/telemetry_manager/",
                UseShellExecute = true
            });
        }

        private void open_new_operator_car(object sender, RoutedEventArgs e)
        {
            this.mainModelView.modalsManager.new_operator_car = Visibility.Visible;
            this.Dialog.IsOpen = true;
        }

        private void add_new_operator_car(object sender, RoutedEventArgs e)
        {
            // Same rules as add_new_operator_server, for the car favourites.
            if (this.mainModelView.systemManager.currentSystem.mobilesettings.car.favorite_operator.Contains(this.mainModelView.selectedOperator))
            {
                this.notifier.ShowWarning("The selected operator already in the favourites");
            }
            else
            {
                this.mainModelView.systemManager.currentSystem.mobilesettings.car.favorite_operator.Add(this.mainModelView.selectedOperator.copyOf());
                this.mainModelView.filtredOperators = new List<DomainOperator>();
                this.mainModelView.selectedCountry = null;

                this.mainModelView.modalsManager.new_operator_car = Visibility.Hidden;
                this.Dialog.IsOpen = false;
            }
        }

        private void cancel_op_car_pref(object sender, RoutedEventArgs e)
        {
            this.mainModelView.filtredOperators = new List<DomainOperator>();
            this.mainModelView.selectedCountry = null;

            this.mainModelView.modalsManager.new_operator_car = Visibility.Hidden;
            this.Dialog.IsOpen = false;
        }




        public void play_racecam_sd(object Sender, RoutedEventArgs e)
        {
            // When PlayCam returns false the cam_open dialog opens; true leaves the dialog closed.
            // The second argument is false here and true in play_racecam_hd.
            if (this.mainModelView.camsManager.PlayCam(this.mainModelView.systemManager.currentSystem.baseInfo.id, false) == false)
            {
                this.mainModelView.modalsManager.cam_open = Visibility.Visible;
                this.Dialog.IsOpen = true;
            }

        }

        public void play_racecam_hd(object Sender, RoutedEventArgs e)
        {
            if (this.mainModelView.camsManager.PlayCam(this.mainModelView.systemManager.currentSystem.baseInfo.id, true) == false)
            {
                this.mainModelView.modalsManager.cam_open = Visibility.Visible;
                this.Dialog.IsOpen = true;
            }
        }

        private void close_mex_cam(object sender, RoutedEventArgs e)
        {
            
            this.mainModelView.modalsManager.cam_open = Visibility.Hidden;
            this.Dialog.IsOpen = false;
        }

        /// <summary>
        /// Removes the cam entry of the current system and hides the cam_open dialog.
        /// </summary>
        private void close_cam(object sender, RoutedEventArgs e)
        {

            // Close MRS History
            this.mainModelView.camsManager.remove(this.mainModelView.systemManager.currentSystem.baseInfo.id);

            this.mainModelView.modalsManager.cam_open = Visibility.Hidden;
            this.Dialog.IsOpen = false;
        }


        /// <summary>
        /// Runs as the window closes and asks the cams manager to remove every entry.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Close all MRS History
            this.mainModelView.camsManager.removeAll();
        }


        /// <summary>
        /// Metodo di validazione dei campi di impostazione
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool IsValid(DependencyObject obj)
        {
            // Recurses depth first: an element passes only if it has no validation error and every
            // DependencyObject child in the logical tree passes too, and All stops at the first
            // failure. Elements reached only through the visual tree are not checked.
            return !Validation.GetHasError(obj) && LogicalTreeHelper.GetChildren(obj).OfType<DependencyObject>().All(IsValid);
        }
    }
}
