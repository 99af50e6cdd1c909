// Stand-in for the MaterialDesignThemes library: Hint shows as placeholder text while the
// TextBox or PasswordBox it is set on is empty.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MaterialDesignThemes.Wpf
{
    public static class HintAssist
    {
        public static readonly DependencyProperty HintProperty =
            DependencyProperty.RegisterAttached("Hint", typeof(object), typeof(HintAssist), new PropertyMetadata(null, OnHintChanged));

        public static object GetHint(DependencyObject element)
        {
            return element.GetValue(HintProperty);
        }

        public static void SetHint(DependencyObject element, object value)
        {
            element.SetValue(HintProperty, value);
        }

        private static void OnHintChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is TextBox textBox)
            {
                if (e.OldValue == null)
                    textBox.TextChanged += (s, a) => Show(textBox, textBox.Text);
                Show(textBox, textBox.Text);
            }
            else if (d is PasswordBox passwordBox)
            {
                if (e.OldValue == null)
                    passwordBox.PasswordChanged += (s, a) => Show(passwordBox, passwordBox.Password);
                Show(passwordBox, passwordBox.Password);
            }
        }

        /// <summary>
        /// The hint is painted as the box's Background and replaces any Background set on the box.
        /// MaterialDesignThemes shows the hint through the box's styled template instead.
        /// </summary>
        private static void Show(Control box, string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                box.Background = SystemColors.WindowBrush;
                return;
            }
            TextBlock hint = new TextBlock { Text = GetHint(box)?.ToString(), Foreground = Brushes.Gray, Margin = new Thickness(3, 1, 0, 0) };
            box.Background = new VisualBrush(hint) { Stretch = Stretch.None, AlignmentX = AlignmentX.Left, AlignmentY = AlignmentY.Center };
        }
    }
}
