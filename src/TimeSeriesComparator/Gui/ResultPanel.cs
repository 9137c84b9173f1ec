/*
 * Shows one comparison result from a CompareResults: two read-only grids of performance indices
 * and statistics, labels for the compared files, items and period, and three plots. UpdateControl
 * is the entry point; it binds the grids and rebuilds each plot by removing all its series before
 * adding new ones, so a second call replaces the display rather than stacking on it. The versus
 * plot draws simulated against observed values on a shared axis range with a reference line, while
 * the other group shows the difference series and both series over time.
 */
using LANNOLOR.TimeSeriesComparator.Data;
using LANNOLOR.TimeSeriesComparator.Gui.Properties;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace LANNOLOR.TimeSeriesComparator.Gui
{
    using LANNOLOR.MHydro.TSPlotManagerUserCtrl;

    using Steema.TeeChart.Styles;

    public class ResultPanel : UserControl
    {
        /// <summary>
        /// Day-first, 24-hour pattern for the start and end labels of the compared period.
        /// </summary>
        private const string TimeFormat = "dd/MM/yyyy HH:mm:ss";

        private IContainer components;
        private GroupBox gbVersus;
        private TSPlot tsPlotVersus;
        private GroupBox gbAnd;
        private TSPlot tsPlotAnd;
        private TSPlot tsPlotDifference;
        private DataGridView gvPerformance;
        private DataGridView gvStatistics;
        private Label lblObs;
        private Label lblSim;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label lblObsItem;
        private Label lblSimItem;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private Label label5;
        private Label label6;
        private Label lblEndTime;
        private Label lblStartTime;

        /// <summary>
        /// The designer puts legends at the bottom; here the difference and combined plots move
        /// theirs to the top and the versus plot shows none.
        /// </summary>
        public ResultPanel()
        {
            this.InitializeComponent();
            tsPlotDifference.LegendAlignment = Steema.TeeChart.LegendAlignments.Top;
            tsPlotAnd.LegendAlignment = Steema.TeeChart.LegendAlignments.Top;
            tsPlotVersus.ShowNoLegend();
        }

        /// <summary>
        /// Binding the data source creates the grid columns, so the header and sort settings must
        /// come after it and assume at least three performance and four statistics columns; the
        /// column indexer throws on fewer. Sorting is disabled so rows keep the order the result
        /// supplies.
        /// </summary>
        public void UpdateControl(CompareResults cr)
        {
            this.gvPerformance.DataSource = cr.Performance;
            this.gvPerformance.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.gvPerformance.Columns[0].HeaderText = CompareResource.PerformanceIndiceCaption;
            this.gvPerformance.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.gvPerformance.Columns[1].HeaderText = CompareResource.PerformanceValueCaption;
            this.gvPerformance.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.gvPerformance.Columns[2].HeaderText = CompareResource.PerformanceUnitCaption;
            this.gvPerformance.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;

            this.gvStatistics.DataSource = cr.Statistics;
            this.gvStatistics.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.gvStatistics.Columns[0].HeaderText = string.Empty;
            this.gvStatistics.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.gvStatistics.Columns[1].HeaderText = CompareResource.StatisticsObsCaption;
            this.gvStatistics.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.gvStatistics.Columns[2].HeaderText = CompareResource.StatisticsSimCaption;
            this.gvStatistics.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
            this.gvStatistics.Columns[3].HeaderText = CompareResource.StatisticsDiffCaption;
            this.gvStatistics.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;

            this.UpdateVersusPlot(cr);

            //Time series differences
            var line = (FastLine)this.UpdateResultControl(cr.TAxis, cr.DAxis, "Difference", cr.ObsUnit, this.tsPlotDifference, false);
            // The helper returns a BaseLine; the cast to FastLine holds because FastLineType is
            // the series type used.
            line.LinePen.Color = Color.Green;

            //Both simulation and observation
            this.tsPlotAnd.RemoveAllTSItem();

            // Both series use the same TAxis values, blue for observation and red for simulation.
            var obs = (FastLine)this.tsPlotAnd.AddTSItem(cr.TAxis, cr.XAxis, 0, null, string.Empty, string.Empty, "Observation", cr.ObsUnit, false, string.Empty, false, SeriesType.FastLineType);
            obs.LinePen.Color = Color.Blue;
            var sim = (FastLine)this.tsPlotAnd.AddTSItem(cr.TAxis, cr.YAxis, 0, null, string.Empty, string.Empty, "Simulation", cr.SimUnit, false, string.Empty, false, SeriesType.FastLineType);
            sim.LinePen.Color = Color.Red;

            this.lblObs.Text = Path.GetFileName(cr.ObsFileName);
            this.lblObsItem.Text = cr.ObsItem;
            this.lblSim.Text = Path.GetFileName(cr.SimFileName);
            this.lblSimItem.Text = cr.SimItem;
            this.lblStartTime.Text = cr.CompStartTime.ToString(ResultPanel.TimeFormat);
            this.lblEndTime.Text = cr.CompEndTime.ToString(ResultPanel.TimeFormat);
        }

        /// <summary>
        /// Clears every series from the plot and adds one new series, returned so the caller can
        /// style it.
        /// </summary>
        private BaseLine UpdateResultControl(double[] x, double[] y, string title, string unit, TSPlot plot, bool timeIsDouble, SeriesType seriesType = SeriesType.FastLineType)
        {
            plot.RemoveAllTSItem();

            return plot.AddTSItem(x, y, 0, null, string.Empty, string.Empty, title, unit, false, string.Empty, timeIsDouble, seriesType);
        }

        /// <summary>
        /// Builds a scatter of simulated against observed values plus a reference line where both
        /// coordinates are equal, so points on it mean a match; with no data it returns, leaving
        /// the plot empty.
        /// </summary>
        private void UpdateVersusPlot(CompareResults cr)
        {
            this.tsPlotVersus.RemoveAllTSItem();
            if (cr.XAxis.Length <= 0 || cr.XAxis.Length <= 0)
            {
                return;
            }

            // lower takes the smaller of the two minima and upper the larger of the two maxima, so
            // both axes span the combined range of observed and simulated values.
            var lower = cr.ObsMin < cr.SimMin ? cr.ObsMin : cr.SimMin;
            var upper = cr.ObsMax > cr.SimMax ? cr.ObsMax : cr.SimMax;

            var refX = new double[cr.XAxis.Length];
            var refY = new double[cr.XAxis.Length];
            // Both arrays receive identical values, so every reference point lies where SIM equals
            // OBS.
            refX[0] = refY[0] = lower;
            // This spreads the reference line evenly over that range, one point per observed
            // value. For example, with lower 0, upper 10 and 6 values, interval is 2 and the points
            // are 0, 2, 4, 6, 8, 10. With a single value the loop never runs, so only the first
            // point is used.
            var interval = (upper - lower) / (cr.XAxis.Length - 1);
            for (var i = 1; i < cr.XAxis.Length; i++)
            {
                refX[i] = refY[i] = lower + i * interval;
            }

            var line = (FastLine)this.tsPlotVersus.AddTSItem(refX, refY, 0, null, string.Empty, string.Empty, "Reference", cr.ObsUnit, false, string.Empty, true, SeriesType.FastLineType);
            line.LinePen.Color = Color.Green;
            line.LinePen.Width = 2;
            // A Line series with its pen hidden and purple rectangular pointers shown draws only
            // the separate (obs, sim) pairs, with no connecting line.
            var line2 = (Line)this.tsPlotVersus.AddTSItem(cr.XAxis, cr.YAxis, 0, null, string.Empty, string.Empty, "Versus", cr.ObsUnit, false, string.Empty, true, SeriesType.LineType);
            line2.LinePen.Visible = false;
            line2.Pointer.Visible = true;
            line2.Pointer.Color = Color.Purple;
            line2.Pointer.Style = Steema.TeeChart.Styles.PointerStyles.Rectangle;

            // Equal limits on both axes make the reference line run from the lower-left to the
            // upper-right corner.
            this.tsPlotVersus.UpdateXAxisMinMax(lower, upper);
            this.tsPlotVersus.UpdateYAxisMinMax(lower, upper);
            this.tsPlotVersus.SetXAxisLable("OBS");
            this.tsPlotVersus.SetYAxisLable("SIM");
        }

        /// <summary>
        /// The designer container is disposed only on an explicit Dispose, not from a finalizer;
        /// the base class then releases the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, nests them in group boxes and loads size, position and text from
        /// resources, with layout suspended until all children are added.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ResultPanel));
            this.gbVersus = new GroupBox();
            this.gbAnd = new GroupBox();
            this.gvPerformance = new DataGridView();
            this.gvStatistics = new DataGridView();
            this.lblObs = new Label();
            this.lblSim = new Label();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.lblObsItem = new Label();
            this.lblSimItem = new Label();
            this.groupBox1 = new GroupBox();
            this.groupBox2 = new GroupBox();
            this.groupBox3 = new GroupBox();
            this.label5 = new Label();
            this.label6 = new Label();
            this.lblStartTime = new Label();
            this.lblEndTime = new Label();
            this.tsPlotDifference = new TSPlot();
            this.tsPlotAnd = new TSPlot();
            this.tsPlotVersus = new TSPlot();
            this.gbVersus.SuspendLayout();
            this.gbAnd.SuspendLayout();
            ((ISupportInitialize)(this.gvPerformance)).BeginInit();
            ((ISupportInitialize)(this.gvStatistics)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbVersus
            // 
            this.gbVersus.Controls.Add(this.tsPlotVersus);
            resources.ApplyResources(this.gbVersus, "gbVersus");
            this.gbVersus.Name = "gbVersus";
            this.gbVersus.TabStop = false;
            // 
            // gbAnd
            // 
            this.gbAnd.Controls.Add(this.tsPlotDifference);
            this.gbAnd.Controls.Add(this.tsPlotAnd);
            resources.ApplyResources(this.gbAnd, "gbAnd");
            this.gbAnd.Name = "gbAnd";
            this.gbAnd.TabStop = false;
            // 
            // gvPerformance
            // 
            this.gvPerformance.AllowUserToAddRows = false;
            this.gvPerformance.AllowUserToDeleteRows = false;
            this.gvPerformance.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.gvPerformance, "gvPerformance");
            this.gvPerformance.Name = "gvPerformance";
            this.gvPerformance.ReadOnly = true;
            // 
            // gvStatistics
            // 
            this.gvStatistics.AllowUserToAddRows = false;
            this.gvStatistics.AllowUserToDeleteRows = false;
            this.gvStatistics.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.gvStatistics, "gvStatistics");
            this.gvStatistics.Name = "gvStatistics";
            this.gvStatistics.ReadOnly = true;
            // 
            // lblObs
            // 
            resources.ApplyResources(this.lblObs, "lblObs");
            this.lblObs.Name = "lblObs";
            // 
            // lblSim
            // 
            resources.ApplyResources(this.lblSim, "lblSim");
            this.lblSim.Name = "lblSim";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // lblObsItem
            // 
            resources.ApplyResources(this.lblObsItem, "lblObsItem");
            this.lblObsItem.Name = "lblObsItem";
            // 
            // lblSimItem
            // 
            resources.ApplyResources(this.lblSimItem, "lblSimItem");
            this.lblSimItem.Name = "lblSimItem";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.gvPerformance);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.gvStatistics);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lblEndTime);
            this.groupBox3.Controls.Add(this.lblStartTime);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.lblObs);
            this.groupBox3.Controls.Add(this.lblSim);
            this.groupBox3.Controls.Add(this.lblSimItem);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.lblObsItem);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.label4);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // lblStartTime
            // 
            resources.ApplyResources(this.lblStartTime, "lblStartTime");
            this.lblStartTime.Name = "lblStartTime";
            // 
            // lblEndTime
            // 
            resources.ApplyResources(this.lblEndTime, "lblEndTime");
            this.lblEndTime.Name = "lblEndTime";
            // 
            // tsPlotDifference
            // 
            this.tsPlotDifference.LegendAlignment = Steema.TeeChart.LegendAlignments.Bottom;
            resources.ApplyResources(this.tsPlotDifference, "tsPlotDifference");
            this.tsPlotDifference.Name = "tsPlotDifference";
            // 
            // tsPlotAnd
            // 
            this.tsPlotAnd.LegendAlignment = Steema.TeeChart.LegendAlignments.Bottom;
            resources.ApplyResources(this.tsPlotAnd, "tsPlotAnd");
            this.tsPlotAnd.Name = "tsPlotAnd";
            // 
            // tsPlotVersus
            // 
            this.tsPlotVersus.LegendAlignment = Steema.TeeChart.LegendAlignments.Bottom;
            resources.ApplyResources(this.tsPlotVersus, "tsPlotVersus");
            this.tsPlotVersus.Name = "tsPlotVersus";
            // 
            // ResultPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbAnd);
            this.Controls.Add(this.gbVersus);
            this.Name = "ResultPanel";
            this.gbVersus.ResumeLayout(false);
            this.gbAnd.ResumeLayout(false);
            ((ISupportInitialize)(this.gvPerformance)).EndInit();
            ((ISupportInitialize)(this.gvStatistics)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
