/*
 * Guards startup with a named system mutex: startup tries to acquire it without waiting and
 * releases it at once on success. On failure it warns that another instance is running and shuts
 * the application down.
 */
using System;
using System.Threading;
using System.Windows;
namespace TelemetryManager
{
    /// <summary>
    /// Logica di interazione per App.xaml
    /// </summary>
    public partial class App : Application
    {
        static Mutex _mutex;

        protected override void OnStartup(StartupEventArgs e)
        {
            _mutex = new Mutex(true, "{E6C1709D-15C9-44ED-BB17-1F5230FDE268}");

            // A zero timeout means the check never blocks, and base.OnStartup below runs on both
            // branches.
            if (_mutex.WaitOne(TimeSpan.Zero, true))
            {
                _mutex.ReleaseMutex();
            }
            else
            {
                System.Windows.MessageBox.Show("Another instance of Telemetry Manager is already running!", "Tememetry Manager", MessageBoxButton.OK,MessageBoxImage.Warning);
                System.Windows.Application.Current.Shutdown();
            }
            base.OnStartup(e);
        }

    }
}
