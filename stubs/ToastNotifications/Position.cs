// Stand-in for the ToastNotifications library: toasts stack down from the parent window's corner.
using System.Windows;

namespace ToastNotifications.Position
{
    public enum Corner
    {
        TopRight
    }

    public class WindowPositionProvider
    {
        private readonly double offsetX;
        private readonly double offsetY;

        public WindowPositionProvider(Window parentWindow, Corner corner, double offsetX, double offsetY)
        {
            ParentWindow = parentWindow;
            this.offsetX = offsetX;
            this.offsetY = offsetY;
        }

        public Window ParentWindow { get; }

        /// <summary>
        /// Screen position of a toast of the given width that stands stackedHeight below the first.
        /// </summary>
        public Point GetPosition(double width, double stackedHeight)
        {
            return new Point(ParentWindow.Left + ParentWindow.ActualWidth - offsetX - width, ParentWindow.Top + offsetY + stackedHeight);
        }
    }
}
