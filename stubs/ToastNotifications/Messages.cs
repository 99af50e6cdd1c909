// Stand-in for the ToastNotifications library: one toast colour per kind of message.
using System.Windows.Media;

namespace ToastNotifications.Messages
{
    /// <summary>
    /// Here each kind only picks a fixed brush; the library builds a separate message type per
    /// kind.
    /// </summary>
    public static class NotifierExtensions
    {
        public static void ShowError(this Notifier notifier, string message)
        {
            notifier.Show(message, Brushes.Firebrick);
        }

        public static void ShowWarning(this Notifier notifier, string message)
        {
            notifier.Show(message, Brushes.DarkOrange);
        }

        public static void ShowSuccess(this Notifier notifier, string message)
        {
            notifier.Show(message, Brushes.SeaGreen);
        }
    }
}
