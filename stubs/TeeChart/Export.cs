// Stand-in for the chart library: image and template export and import of a chart.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Steema.TeeChart.Styles;

namespace Steema.TeeChart.Export
{
    public class ChartExport
    {
        internal ChartExport(TChart chart)
        {
            Image = new ImageExport(chart);
            Template = new ChartTemplate(chart);
        }

        public ImageExport Image { get; }
        public ChartTemplate Template { get; }

        public string GetBase64(MemoryStream stream) => Convert.ToBase64String(stream.ToArray());
    }

    public class ChartImport
    {
        internal ChartImport(TChart chart)
        {
            Template = new ChartTemplate(chart);
        }

        public ChartTemplate Template { get; }

        public MemoryStream DecodeBase64(string text) => new MemoryStream(Convert.FromBase64String(text));
    }

    public class ImageExport
    {
        internal ImageExport(TChart chart)
        {
            JPEG = Bitmap = new ClipboardImage(chart);
        }

        public ClipboardImage JPEG { get; }
        public ClipboardImage Bitmap { get; }
    }

    public class ClipboardImage
    {
        private readonly TChart chart;

        internal ClipboardImage(TChart chart)
        {
            this.chart = chart;
        }

        public void CopyToClipboard() => Clipboard.SetImage(chart.ToBitmap());
    }

    /// <summary>
    /// Text form of a chart: one tab-separated line for the chart, one per axis and one per series
    /// (type, title, colour, vertical axis, then "x y" pairs when IncludeData). Texts are
    /// URI-escaped so tabs and line breaks in them survive.
    /// </summary>
    public class ChartTemplate
    {
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        private readonly TChart chart;

        internal ChartTemplate(TChart chart)
        {
            this.chart = chart;
        }

        public bool IncludeData { get; set; } = true;

        private Dictionary<string, Axis> Axes => new Dictionary<string, Axis> { ["Left"] = chart.Axes.Left, ["Top"] = chart.Axes.Top, ["Right"] = chart.Axes.Right, ["Bottom"] = chart.Axes.Bottom };

        public void Save(Stream stream)
        {
            using (StreamWriter w = new StreamWriter(stream, new UTF8Encoding(false), 1024, true))
            {
                Write(w, "Chart", Uri.EscapeDataString(chart.Text), chart.Header.Visible, chart.Legend.Visible, chart.Legend.Alignment, chart.Panel.Color.ToArgb(), chart.Walls.Back.Color.ToArgb());
                foreach (KeyValuePair<string, Axis> a in Axes)
                    Write(w, "Axis", a.Key, a.Value.Visible, a.Value.Title.Visible, Uri.EscapeDataString(a.Value.Title.Text));
                foreach (Series s in chart.Series)
                    Write(w, "Series", s is Line ? "Line" : "FastLine", Uri.EscapeDataString(s.Title), s.LinePen.Color.ToArgb(), s.VertAxis,
                        IncludeData ? string.Join(" ", s.XValues.Zip(s.YValues, (x, y) => x.ToString("R", Inv) + " " + y.ToString("R", Inv))) : "");
            }
        }

        /// <summary>
        /// Applies the settings and replaces the chart's series with the template's.
        /// </summary>
        public void Load(Stream stream)
        {
            chart.Series.Clear();
            foreach (string[] f in new StreamReader(stream).ReadToEnd().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.Split('\t')))
                if (f[0] == "Chart")
                {
                    chart.Text = Uri.UnescapeDataString(f[1]);
                    chart.Header.Visible = bool.Parse(f[2]);
                    chart.Legend.Visible = bool.Parse(f[3]);
                    chart.Legend.Alignment = Parse<LegendAlignments>(f[4]);
                    chart.Panel.Color = Color.FromArgb(int.Parse(f[5], Inv));
                    chart.Walls.Back.Color = Color.FromArgb(int.Parse(f[6], Inv));
                }
                else if (f[0] == "Axis")
                {
                    Axis a = Axes[f[1]];
                    a.Visible = bool.Parse(f[2]);
                    a.Title.Visible = bool.Parse(f[3]);
                    a.Title.Text = Uri.UnescapeDataString(f[4]);
                }
                else
                {
                    Series s = f[1] == "Line" ? new Line() : (Series)new FastLine();
                    s.Title = Uri.UnescapeDataString(f[2]);
                    s.LinePen.Color = Color.FromArgb(int.Parse(f[3], Inv));
                    s.VertAxis = Parse<VerticalAxis>(f[4]);
                    double[] p = f[5].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(v => double.Parse(v, Inv)).ToArray();
                    for (int i = 0; i < p.Length; i += 2)
                        s.Add(p[i], p[i + 1]);
                    chart.Series.Add(s);
                }
        }

        private static void Write(TextWriter w, params object[] fields) => w.WriteLine(string.Join("\t", fields.Select(o => Convert.ToString(o, Inv))));

        private static T Parse<T>(string text) => (T)Enum.Parse(typeof(T), text);
    }
}
