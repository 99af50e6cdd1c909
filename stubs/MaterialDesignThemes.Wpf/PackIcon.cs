// Stand-in for the MaterialDesignThemes library: draws the icon named by Kind, with the path
// data of the Material.Icons package.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Material.Icons;

namespace MaterialDesignThemes.Wpf
{
    public class PackIcon : Control
    {
        public static readonly DependencyProperty KindProperty =
            DependencyProperty.Register(nameof(Kind), typeof(MaterialIconKind), typeof(PackIcon), new FrameworkPropertyMetadata(default(MaterialIconKind), FrameworkPropertyMetadataOptions.AffectsRender));

        public MaterialIconKind Kind
        {
            get { return (MaterialIconKind)GetValue(KindProperty); }
            set { SetValue(KindProperty, value); }
        }

        protected override Size MeasureOverride(Size constraint)
        {
            return new Size(16, 16);
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            // The transparent rectangle makes the whole square take the mouse, not the path alone.
            drawingContext.DrawRectangle(Brushes.Transparent, null, new Rect(RenderSize));
            drawingContext.PushTransform(new ScaleTransform(RenderSize.Width / 24, RenderSize.Height / 24));
            drawingContext.DrawGeometry(Foreground, null, Geometry.Parse(MaterialIconDataProvider.GetData(Kind)));
            drawingContext.Pop();
        }
    }
}
