// Stand-in for the ToastNotifications library: shows each message as a small toast window,
// stacked at the parent window's corner, closed after the lifetime, never more than the
// maximum count at once (the oldest goes first).
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using ToastNotifications.Lifetime;
using ToastNotifications.Position;

namespace ToastNotifications
{
    public class Notifier
    {
        private readonly NotifierConfiguration configuration = new NotifierConfiguration();
        private readonly List<Window> toasts = new List<Window>();

        public Notifier(Action<NotifierConfiguration> configure)
        {
            configure(configuration);
        }

        internal void Show(string message, Brush background)
        {
            configuration.Dispatcher.Invoke(() =>
            {
                if (toasts.Count >= configuration.LifetimeSupervisor.MaximumCount)
                    toasts[0].Close();

                // Each toast is its own borderless window here, while ToastNotifications draws its
                // toasts inside one notification window.
                Window toast = new Window
                {
                    WindowStyle = WindowStyle.None,
                    ResizeMode = ResizeMode.NoResize,
                    ShowInTaskbar = false,
                    ShowActivated = false,
                    SizeToContent = SizeToContent.WidthAndHeight,
                    Topmost = configuration.DisplayOptions.TopMost,
                    // A window can own others only once it has been shown.
                    Owner = configuration.PositionProvider.ParentWindow.IsLoaded ? configuration.PositionProvider.ParentWindow : null,
                    Content = new Border
                    {
                        Background = background,
                        Padding = new Thickness(12, 8, 12, 8),
                        Child = new TextBlock { Text = message, Foreground = Brushes.White, MaxWidth = 300, TextWrapping = TextWrapping.Wrap }
                    }
                };
                toast.Closed += (s, e) => { toasts.Remove(toast); Arrange(); };
                toasts.Add(toast);
                toast.Show();
                Arrange();

                DispatcherTimer timer = new DispatcherTimer(DispatcherPriority.Normal, configuration.Dispatcher) { Interval = configuration.LifetimeSupervisor.Lifetime };
                timer.Tick += (s, e) => { timer.Stop(); toast.Close(); };
                timer.Start();
            });
        }

        private void Arrange()
        {
            double top = 0;
            foreach (Window toast in toasts)
            {
                Point position = configuration.PositionProvider.GetPosition(toast.ActualWidth, top);
                toast.Left = position.X;
                toast.Top = position.Y;
                top += toast.ActualHeight + 4;
            }
        }
    }

    public class NotifierConfiguration
    {
        public TimeAndCountBasedLifetimeSupervisor LifetimeSupervisor { get; set; }
        public WindowPositionProvider PositionProvider { get; set; }
        public Dispatcher Dispatcher { get; set; }
        public DisplayOptions DisplayOptions { get; } = new DisplayOptions();
    }

    public class DisplayOptions
    {
        public bool TopMost { get; set; }
    }
}
