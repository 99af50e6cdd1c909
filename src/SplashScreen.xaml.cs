using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace TelemetryManager
{
    /// <summary>
    /// Logica di interazione per SplashScreen.xaml
    /// </summary>
    public partial class SplashScreen : Window
    {

        private DispatcherTimer dispatcherTimer = new DispatcherTimer();
        private DispatcherTimer dispatcherTimer2 = new DispatcherTimer();

        public SplashScreen()
        {
            this.InitializeComponent();
            this.Version.Content = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

            this.dispatcherTimer.Tick += new EventHandler(dt_event);
            this.dispatcherTimer.Interval = new TimeSpan(0, 0, 1);
            // After one second the main window is opened and the splash closes.
            this.dispatcherTimer.Start();

            this.dispatcherTimer2.Tick += new EventHandler(dt_event_2);
            // Each tick widens the progress bar by 10 px.
            this.dispatcherTimer2.Interval = new TimeSpan(0, 0, 0, 0, 10);
            this.dispatcherTimer2.Start();
        }

        private void dt_event(object sender, EventArgs e)
        {

            TelemetryManager.MainWindow win2 = new TelemetryManager.MainWindow();
            win2.Show();
            win2.Activate();
            // Toggling Topmost brings the window to the front without leaving it pinned above
            // others.
            win2.Topmost = true;
            win2.Topmost = false;
            win2.Focus();

            // Both timers stop so neither fires on a closed window.
            this.dispatcherTimer.Stop();
            this.dispatcherTimer2.Stop();
            // The main window is shown before this close, so with the default shutdown mode the
            // application keeps running.
            this.Close();
            

        }

        private void dt_event_2(object sender, EventArgs e)
        {
            this.progres.Width = (this.progres.Width + 10);
        }

    }
}
