// Stand-in for the chart library: line series that keep their points and drawing settings.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Steema.TeeChart.Styles
{
    public enum VerticalAxis { Left, Right }

    public enum TreatNullsStyle { DoNotPaint }

    public enum PointerStyles { Rectangle }

    public class SeriesPen : ChartPart
    {
        private Color color;
        private int width = 1;
        private bool visible = true;

        public Color Color { get => color; set => Set(ref color, value); }
        public int Width { get => width; set => Set(ref width, value); }
        public bool Visible { get => visible; set => Set(ref visible, value); }
    }

    public class SeriesPointer : ChartPart
    {
        private Color color;
        private bool visible;

        /// <summary>
        /// Markers are drawn in the pen colour while this is empty.
        /// </summary>
        public Color Color { get => color; set => Set(ref color, value); }
        public bool Visible { get => visible; set => Set(ref visible, value); }
        public PointerStyles Style { get; set; }
    }

    public class Series : ChartPart
    {
        private string title = "";
        private bool active = true;
        private VerticalAxis vertAxis;

        public Series()
        {
            LinePen.Changed = () => Changed?.Invoke();
        }

        /// <summary>
        /// The points; a DateTime x is kept as its OLE date.
        /// </summary>
        public List<double> XValues { get; } = new List<double>();
        public List<double> YValues { get; } = new List<double>();
        public string Title { get => title; set => Set(ref title, value); }
        public bool Active { get => active; set => Set(ref active, value); }
        public VerticalAxis VertAxis { get => vertAxis; set => Set(ref vertAxis, value); }
        public bool TreatNaNAsNull { get; set; }
        public TreatNullsStyle TreatNulls { get; set; }
        public SeriesPen LinePen { get; } = new SeriesPen();

        public void Add(double x, double y)
        {
            XValues.Add(x);
            YValues.Add(y);
        }

        public void Add(DateTime x, double y) => Add(x.ToOADate(), y);

        public void Clear()
        {
            XValues.Clear();
            YValues.Clear();
            Changed?.Invoke();
        }
    }

    public class BaseLine : Series
    {
    }

    public class FastLine : BaseLine
    {
    }

    public class Line : BaseLine
    {
        public Line()
        {
            Pointer.Changed = () => Changed?.Invoke();
        }

        public SeriesPointer Pointer { get; } = new SeriesPointer();
    }
}
