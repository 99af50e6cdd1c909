/*
 * Shows the assembly version and grows a progress bar on a fast timer. After one second it opens
 * the main window and closes itself.
 */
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

        private DispatcherTimer openTimer = new DispatcherTimer();
        private DispatcherTimer progressTimer = new DispatcherTimer();

        public SplashScreen()
        {
            this.InitializeComponent();
            this.Version.Content = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

            this.openTimer.Tick += new EventHandler(openTimer_Tick);
            this.openTimer.Interval = new TimeSpan(0, 0, 1);
            this.openTimer.Start();

            this.progressTimer.Tick += new EventHandler(progressTimer_Tick);
            // A 10 ms interval gives at most about 100 ticks before the one-second timer fires,
            // and each tick adds 10 to the bar's width.
            this.progressTimer.Interval = new TimeSpan(0, 0, 0, 0, 10);
            this.progressTimer.Start();
        }

        private void openTimer_Tick(object sender, EventArgs e)
        {

            TelemetryManager.MainWindow mainWindow = new TelemetryManager.MainWindow();
            mainWindow.Show();
            mainWindow.Activate();
            // Switching Topmost on and then off brings the new window to the front without leaving
            // it always on top.
            mainWindow.Topmost = true;
            mainWindow.Topmost = false;
            mainWindow.Focus();

            // Both timers stop before Close, so neither ticks again on a closed window.
            this.openTimer.Stop();
            this.progressTimer.Stop();
            this.Close();
            

        }

        private void progressTimer_Tick(object sender, EventArgs e)
        {
            this.progres.Width = (this.progres.Width + 10);
        }

    }
}
