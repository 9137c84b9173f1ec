/*
 * Exercises the TSPlot time series control through its TeeChart chart, the plot's first child
 * control, and through the chart's context menu, opened as a right click would open it before
 * items are clicked. Lines are added with AddTSItem from four points at times 0 to 3 and are keyed
 * by file, source, item and unit. The tests cover replacing and removing lines, the zoom history,
 * moving lines to the right axis, legend placement, and carrying settings from one plot to
 * another.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LANNOLOR.MHydro.TSPlotManagerUserCtrl;
using Steema.TeeChart;
using Steema.TeeChart.Styles;
using Xunit;

namespace Tests
{
    public class TSPlotTests
    {
        /// <summary>
        /// Evenly spaced points give a full extent of 0 to 3 on x and 0 to 9 on y, and the zoom
        /// numbers below are worked from these.
        /// </summary>
        private static readonly double[] Time = { 0, 1, 2, 3 };
        private static readonly double[] Values = { 0, 3, 6, 9 };

        private static TChart Chart(TSPlot plot) => (TChart)plot.Controls[0];

        /// <summary>
        /// Every line here comes from "obs.dfs0" and "Obs" with unit m3/s, so lines differ only by
        /// item name; a value of -99 is passed as missing.
        /// </summary>
        private static BaseLine Add(TSPlot plot, string item, double[] y, bool secondary = false, SeriesType type = SeriesType.FastLineType) =>
            plot.AddTSItem(Time, y, -99, null, "obs.dfs0", "Obs", item, "m3/s", secondary, string.Empty, true, type);

        /// <summary>
        /// Single throws unless exactly one menu item has that text.
        /// </summary>
        private static ToolStripMenuItem Item(ToolStripItemCollection items, string text) => items.OfType<ToolStripMenuItem>().Single(i => i.Text == text);

        private static ToolStripMenuItem Item(TSPlot plot, string text) => Item(Chart(plot).ContextMenuStrip.Items, text);

        // Opens and closes the context menu as a right click does; opening rebuilds the
        // secondary-axis submenu and enables the zoom items.
        private static void OpenMenu(TSPlot plot)
        {
            Chart(plot).ContextMenuStrip.Show(Chart(plot), Point.Empty);
            Chart(plot).ContextMenuStrip.Close();
        }

        /// <summary>
        /// The menu is opened first so its items reflect the current plot when the click happens.
        /// </summary>
        private static void Click(TSPlot plot, string text)
        {
            OpenMenu(plot);
            Item(plot, text).PerformClick();
        }

        [Fact]
        public void LinesAreAddedReplacedUnderTheirKeyAndRemoved()
        {
            TSPlot plot = new TSPlot();
            // Q is a fast line on the left axis. H goes on the secondary axis, is a plain Line
            // series, and gets " [2nd Axis]" in its title.
            BaseLine q = Add(plot, "Q", new double[] { 1, -99, 3, 4 });
            BaseLine h = Add(plot, "H", Values, true, SeriesType.LineType);
            Assert.IsType<Line>(h);
            Assert.Equal(new[] { "Q [m3/s]", "H [m3/s] [2nd Axis]" }, Chart(plot).Series.Select(s => s.Title));
            Assert.Equal(new[] { VerticalAxis.Left, VerticalAxis.Right }, new[] { q.VertAxis, h.VertAxis });
            // The missing value is kept as NaN, which is not drawn: a gap in the line.
            Assert.True(double.IsNaN(q.YValues[1]));

            // Adding Q again replaces the old series and appends the new one after H instead of
            // keeping Q's place.
            BaseLine q2 = Add(plot, "Q", Values);
            Assert.Equal(new[] { h, q2 }, Chart(plot).Series);
            Assert.Equal(Values, q2.YValues);

            // Removal takes the same four key parts that AddTSItem used.
            plot.RemoveTSItem("obs.dfs0", "Obs", "Q", "m3/s");
            Assert.Equal(new[] { h }, Chart(plot).Series);
            plot.RemoveAllTSItem();
            Assert.Empty(Chart(plot).Series);
        }

        [Fact]
        public void ZoomInThenPreviousNextAndFullExtent()
        {
            TSPlot plot = new TSPlot();
            Add(plot, "Q", Values);
            Axis x = Chart(plot).Axes.Bottom, y = Chart(plot).Axes.Left;

            // Each zoom in keeps two thirds of the view about its centre.
            Click(plot, "Zoom in");
            // From x 0..3 and y 0..9, the widths 3 and 9 become 2 and 6 about the centres 1.5 and
            // 4.5, which gives 0.5..2.5 and 1.5..7.5.
            Assert.Equal(new[] { 0.5, 2.5, 1.5, 7.5 }, new[] { x.Minimum, x.Maximum, y.Minimum, y.Maximum }, new Tolerance());
            Click(plot, "Zoom in");
            Click(plot, "Previous zoom");
            Assert.Equal(new[] { 0.5, 2.5 }, new[] { x.Minimum, x.Maximum }, new Tolerance());
            OpenMenu(plot);
            Assert.True(Item(plot, "Next zoom").Enabled);
            Click(plot, "Next zoom");
            // Next zoom replays the second zoom in: width 2 becomes 4/3 about 1.5.
            Assert.Equal(new[] { 1.5 - 2.0 / 3, 1.5 + 2.0 / 3 }, new[] { x.Minimum, x.Maximum }, new Tolerance());

            Click(plot, "Previous zoom");
            Click(plot, "Previous zoom");
            // Two steps back restore the full view exactly, and the menu then offers neither
            // Previous zoom nor Next zoom.
            Assert.Equal(new[] { 0.0, 3, 0, 9 }, new[] { x.Minimum, x.Maximum, y.Minimum, y.Maximum });
            OpenMenu(plot);
            Assert.False(Item(plot, "Previous zoom").Enabled);
            Assert.False(Item(plot, "Next zoom").Enabled);

            // A new zoom after Previous zoom drops the steps Next zoom would replay.
            Click(plot, "Zoom in");
            Click(plot, "Zoom in");
            Click(plot, "Previous zoom");
            Click(plot, "Zoom in");
            OpenMenu(plot);
            Assert.False(Item(plot, "Next zoom").Enabled);

            // Zoom to full extent restores 0..3 and 0..9 and leaves nothing for Previous zoom.
            Click(plot, "Zoom to full extent");
            Assert.Equal(new[] { 0.0, 3, 0, 9 }, new[] { x.Minimum, x.Maximum, y.Minimum, y.Maximum });
            OpenMenu(plot);
            Assert.False(Item(plot, "Previous zoom").Enabled);
        }

        [Fact]
        public void SecondaryAxisItemMovesALineToTheRightAxisAndBack()
        {
            TSPlot plot = new TSPlot();
            BaseLine q = Add(plot, "Q", Values);
            BaseLine h = Add(plot, "H", Values, true);
            // The submenu collection is taken once. Each menu opening refills it with one item per
            // line, titled as the series and checked for lines on the right axis.
            ToolStripItemCollection sub = Item(plot, "Use secondary axis").DropDownItems;
            Axis right = Chart(plot).Axes.Right;

            OpenMenu(plot);
            Assert.True(Item(sub, "H [m3/s] [2nd Axis]").Checked);
            // Clicking an unchecked item moves that line to the right axis and shows the axis.
            Item(sub, "Q [m3/s]").PerformClick();
            Assert.Equal(VerticalAxis.Right, q.VertAxis);
            Assert.True(right.Visible);

            OpenMenu(plot);
            // The item for Q keeps its title without the [2nd Axis] suffix. Clicking it again
            // moves Q back to the left axis.
            Assert.True(Item(sub, "Q [m3/s]").Checked);
            Item(sub, "Q [m3/s]").PerformClick();
            Assert.Equal(VerticalAxis.Left, q.VertAxis);
            // H is still on the right axis, so it stays visible until H moves too.
            Assert.True(right.Visible);
            Item(sub, "H [m3/s] [2nd Axis]").PerformClick();
            Assert.Equal(VerticalAxis.Left, h.VertAxis);
            // With no line left on it, the right axis is hidden.
            Assert.False(right.Visible);
        }

        [Fact]
        public void LegendPositionsFollowTheMenuAndTheControlSettings()
        {
            TSPlot plot = new TSPlot();
            Legend legend = Chart(plot).Legend;
            ToolStripMenuItem show = Item(plot, "Show legends");
            string[] names = { "None", "Right", "Above", "Bottom" };
            // Opens the menu and its Show legends dropdown so the check marks are brought up to
            // date, then reads them in the order of names.
            bool[] Checks()
            {
                Chart(plot).ContextMenuStrip.Show(Chart(plot), Point.Empty);
                show.ShowDropDown();
                Chart(plot).ContextMenuStrip.Close();
                return names.Select(n => Item(show.DropDownItems, n).Checked).ToArray();
            }

            // The menu text Above maps to Top; Right and Bottom keep their own names.
            foreach (var pick in new[] { ("Above", LegendAlignments.Top), ("Right", LegendAlignments.Right), ("Bottom", LegendAlignments.Bottom) })
            {
                Checks();
                Item(show.DropDownItems, pick.Item1).PerformClick();
                Assert.Equal((true, pick.Item2), (legend.Visible, legend.Alignment));
                // Only the picked item is checked afterwards.
                Assert.Equal(names.Select(n => n == pick.Item1), Checks());
            }
            Item(show.DropDownItems, "None").PerformClick();
            Assert.False(legend.Visible);
            Assert.Equal(new[] { true, false, false, false }, Checks());

            // Legend settings made on the control rather than through the menu also show in the
            // check marks: Top reads as Above.
            plot.LegendAlignment = LegendAlignments.Top;
            legend.Visible = true;
            Assert.Equal(new[] { false, false, true, false }, Checks());
            plot.ShowNoLegend();
            Assert.Equal(new[] { true, false, false, false }, Checks());
        }

        [Fact]
        public void ImportedSettingsKeepTheStylingOfTheLinesAddTSItemFills()
        {
            TSPlot source = new TSPlot();
            Add(source, "Q", new double[] { 1, 2, 3, 4 }).LinePen.Color = Color.Green;
            source.LegendAlignment = LegendAlignments.Top;
            TSPlot target = new TSPlot();
            // ExprotSetting yields what ImportSetting takes. The legend alignment carries over,
            // and the Q line arrives as a series with no points.
            target.ImportSetting(source.ExprotSetting());
            Assert.Equal(LegendAlignments.Top, Chart(target).Legend.Alignment);
            Assert.Empty(Chart(target).Series.Single().YValues);

            // Filled twice under the same key: the template series is emptied and refilled.
            Add(target, "Q", Values);
            BaseLine q = Add(target, "Q", Values);
            Assert.Same(q, Chart(target).Series.Single());
            // The line keeps the green colour set on the source plot.
            Assert.Equal(Color.Green.ToArgb(), q.LinePen.Color.ToArgb());
            Assert.Equal(Values, q.YValues);

            // A line the template does not hold is drawn as a new series.
            Add(target, "H", Values);
            Assert.Equal(new[] { "Q [m3/s]", "H [m3/s]" }, Chart(target).Series.Select(s => s.Title));

            // The same item and unit from another file is a line of its own.
            BaseLine other = target.AddTSItem(Time, Values, -99, null, "sim.dfs0", "Obs", "Q", "m3/s", false, string.Empty, true);
            Assert.NotSame(q, other);
            Assert.Equal(Values, q.YValues);
        }

        private class Tolerance : System.Collections.Generic.IEqualityComparer<double>
        {
            /// <summary>
            /// Doubles within 1e-9 count as equal, for zoom bounds reached by repeated thirds such
            /// as 1.5 ± 2/3.
            /// </summary>
            public bool Equals(double a, double b) => System.Math.Abs(a - b) < 1e-9;

            /// <summary>
            /// A constant hash leaves every comparison to Equals, so values that are equal within
            /// the tolerance are never told apart by their hash.
            /// </summary>
            public int GetHashCode(double d) => 0;
        }
    }
}
