// Stand-in for the LiveCharts library: draws each LineSeries' values as a line scaled to the
// control, the X axis' labels under their points and the Y axis' lowest and highest values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace LiveCharts.Wpf
{
    public class CartesianChart : FrameworkElement
    {
        private const double AxisYWidth = 60;
        private const double AxisXHeight = 20;

        /// <summary>
        /// Redraws only when Series is replaced. LiveCharts watches its SeriesCollection and
        /// ChartValues and redraws on in-place changes; here those are plain lists, so such changes
        /// draw nothing new.
        /// </summary>
        public static readonly DependencyProperty SeriesProperty =
            DependencyProperty.Register(nameof(Series), typeof(SeriesCollection), typeof(CartesianChart), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        public SeriesCollection Series
        {
            get { return (SeriesCollection)GetValue(SeriesProperty); }
            set { SetValue(SeriesProperty, value); }
        }

        public List<Axis> AxisX { get; } = new List<Axis>();
        public List<Axis> AxisY { get; } = new List<Axis>();

        protected override IEnumerator LogicalChildren => AxisX.Concat(AxisY).GetEnumerator();

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // The axes join the logical tree, so their bindings see the chart's DataContext.
            foreach (Axis axis in AxisX.Concat(AxisY))
                AddLogicalChild(axis);
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            List<double[]> lines = (Series ?? new SeriesCollection())
                .Where(s => s.Values != null && s.Values.Count > 0)
                .Select(s => s.Values.Cast<object>().Select(Convert.ToDouble).ToArray())
                .ToList();
            if (lines.Count == 0)
                return;

            double min = lines.SelectMany(l => l).Min();
            double max = lines.SelectMany(l => l).Max();
            double range = max > min ? max - min : 1;
            double width = Math.Max(ActualWidth - AxisYWidth, 1);
            double height = Math.Max(ActualHeight - AxisXHeight, 1);
            int count = lines.Max(l => l.Length);
            Func<int, double> x = i => AxisYWidth + (count > 1 ? i * width / (count - 1) : width / 2);
            Func<double, double> y = v => (max - v) / range * height;

            Pen axisPen = new Pen(Brushes.Gray, 1);
            drawingContext.DrawLine(axisPen, new Point(AxisYWidth, 0), new Point(AxisYWidth, height));
            drawingContext.DrawLine(axisPen, new Point(AxisYWidth, height), new Point(AxisYWidth + width, height));

            // Every series gets the same steel-blue pen, whereas LiveCharts gives each series its
            // own Stroke, taken from a palette by default.
            Pen linePen = new Pen(Brushes.SteelBlue, 2);
            foreach (double[] line in lines)
            {
                StreamGeometry geometry = new StreamGeometry();
                using (StreamGeometryContext context = geometry.Open())
                {
                    context.BeginFigure(new Point(x(0), y(line[0])), false, false);
                    context.PolyLineTo(line.Skip(1).Select((v, i) => new Point(x(i + 1), y(v))).ToList(), true, true);
                }
                drawingContext.DrawGeometry(null, linePen, geometry);
            }

            IList<string> labels = AxisX.FirstOrDefault()?.Labels;
            for (int i = 0; labels != null && i < Math.Min(labels.Count, count); i++)
            {
                FormattedText text = Text(labels[i]);
                drawingContext.DrawText(text, new Point(x(i) - text.Width / 2, height + 2));
            }

            Func<double, string> formatter = AxisY.FirstOrDefault()?.LabelFormatter ?? (v => v.ToString(CultureInfo.CurrentCulture));
            // Only the lowest and highest values get a Y label, while LiveCharts labels the axis
            // at regular steps.
            foreach (double value in new[] { min, max })
            {
                FormattedText text = Text(formatter(value));
                drawingContext.DrawText(text, new Point(AxisYWidth - text.Width - 4, Math.Min(y(value), height - text.Height)));
            }
        }

        private FormattedText Text(string text)
        {
            return new FormattedText(text ?? "", CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface("Segoe UI"), 11, Brushes.Black, VisualTreeHelper.GetDpi(this).PixelsPerDip);
        }
    }
}
