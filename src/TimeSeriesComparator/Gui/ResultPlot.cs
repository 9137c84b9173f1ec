/*
 * Tabbed plot view with a time series page, an observed-versus-simulated page and a difference
 * page. GoPrieviewMode reads one item from a dfs0 file and draws it in the top plot for
 * observation or the bottom plot for simulation, then shows the time series page; GoResultMode
 * draws the versus and difference series from a CompareResults and shows the versus page. Each
 * update clears its target plot first, so repeated calls replace the series instead of adding to
 * them.
 */
using LANNOLOR.MHydro.TSPlotManagerUserCtrl;
using LANNOLOR.TimeSeriesComparator.Data;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace LANNOLOR.TimeSeriesComparator.Gui
{
    public class ResultPlot : UserControl
    {
        private IContainer components;
        private TabControl tcPlots;
        private TabPage tpVersus;
        private TabPage tpTimeSeries;
        private TSPlot tsPlotBottom;
        private TSPlot tsPlotTop;
        private TSPlot tsPlotVersus;
        private TabPage tpDiff;
        private TSPlot tsPlotDifference;

        /// <summary>
        /// Replaces the designer's right-hand legends so all four plots show them at the top.
        /// </summary>
        public ResultPlot()
        {
            InitializeComponent();
            tsPlotBottom.LegendAlignment = Steema.TeeChart.LegendAlignments.Top;
            tsPlotTop.LegendAlignment = Steema.TeeChart.LegendAlignments.Top;
            tsPlotVersus.LegendAlignment = Steema.TeeChart.LegendAlignments.Top;
            tsPlotDifference.LegendAlignment = Steema.TeeChart.LegendAlignments.Top;
        }

        /// <summary>
        /// Always returns true; the other plot on the page keeps what it showed, so observation and
        /// simulation can be previewed side by side.
        /// </summary>
        public bool GoPrieviewMode(CompareData cd, bool isObs)
        {
            if (isObs)
            {
                this.UpdatePlotControl(cd.ObsFileName, cd.SelectedObsItem, tsPlotTop);
            }
            else
            {
                this.UpdatePlotControl(cd.SimFileName, cd.SelectedSimItem, tsPlotBottom);
            }
            this.tcPlots.SelectTab(0);

            return true;
        }

        public bool GoResultMode(CompareResults cr)
        {
            this.UpdateResultControl(cr.XAxis, cr.YAxis, "Obs. vs Sim.", cr.SimUnit, tsPlotVersus, true);
            this.UpdateResultControl(cr.TAxis, cr.DAxis, "Difference", cr.SimUnit, tsPlotDifference, false);
            // Index 1 is the versus page, given the order in which the designer adds the pages.
            this.tcPlots.SelectTab(1);

            return true;
        }

        /// <summary>
        /// Reads name, type, unit, times, values and delete value of item itemNo through
        /// DfsFileInfo, then plots them as one fast line labelled with the file name, type, name
        /// and unit; always returns true.
        /// </summary>
        private bool UpdatePlotControl(string filename, int itemNo, TSPlot plot)
        {
            string itemName, itemType, itemUnit;
            double[] t, val;
            bool timeIsDouble;
            double deleteValue;
            DfsFileInfo di = new DfsFileInfo();

            di.GetDfs0Item(filename, itemNo, out itemName, out itemType, out itemUnit, out t, out val, out deleteValue, out timeIsDouble);

            plot.RemoveAllTSItem();

            plot.AddTSItem(t, val, deleteValue, null, Path.GetFileName(filename), itemType, itemName, itemUnit, false, string.Empty, timeIsDouble, SeriesType.FastLineType);

            return true;
        }

        private bool UpdateResultControl(double[] x, double[] y, string title, string unit, TSPlot plot, bool timeIsDouble)
        {
            plot.RemoveAllTSItem();

            plot.AddTSItem(x, y, 0, null, string.Empty, string.Empty, title, unit, false, string.Empty, timeIsDouble, SeriesType.FastLineType);
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ResultPlot));
            this.tcPlots = new TabControl();
            this.tpTimeSeries = new TabPage();
            this.tsPlotBottom = new TSPlot();
            this.tsPlotTop = new TSPlot();
            this.tpVersus = new TabPage();
            this.tsPlotVersus = new TSPlot();
            this.tpDiff = new TabPage();
            this.tsPlotDifference = new TSPlot();
            this.tcPlots.SuspendLayout();
            this.tpTimeSeries.SuspendLayout();
            this.tpVersus.SuspendLayout();
            this.tpDiff.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcPlots
            // 
            this.tcPlots.Controls.Add(this.tpTimeSeries);
            this.tcPlots.Controls.Add(this.tpVersus);
            this.tcPlots.Controls.Add(this.tpDiff);
            resources.ApplyResources(this.tcPlots, "tcPlots");
            this.tcPlots.Name = "tcPlots";
            this.tcPlots.SelectedIndex = 0;
            // 
            // tpTimeSeries
            // 
            this.tpTimeSeries.Controls.Add(this.tsPlotBottom);
            this.tpTimeSeries.Controls.Add(this.tsPlotTop);
            resources.ApplyResources(this.tpTimeSeries, "tpTimeSeries");
            this.tpTimeSeries.Name = "tpTimeSeries";
            this.tpTimeSeries.UseVisualStyleBackColor = true;
            // 
            // tsPlotBottom
            // 
            this.tsPlotBottom.LegendAlignment = Steema.TeeChart.LegendAlignments.Right;
            resources.ApplyResources(this.tsPlotBottom, "tsPlotBottom");
            this.tsPlotBottom.Name = "tsPlotBottom";
            // 
            // tsPlotTop
            // 
            this.tsPlotTop.LegendAlignment = Steema.TeeChart.LegendAlignments.Right;
            resources.ApplyResources(this.tsPlotTop, "tsPlotTop");
            this.tsPlotTop.Name = "tsPlotTop";
            // 
            // tpVersus
            // 
            this.tpVersus.Controls.Add(this.tsPlotVersus);
            resources.ApplyResources(this.tpVersus, "tpVersus");
            this.tpVersus.Name = "tpVersus";
            this.tpVersus.UseVisualStyleBackColor = true;
            // 
            // tsPlotVersus
            // 
            this.tsPlotVersus.LegendAlignment = Steema.TeeChart.LegendAlignments.Right;
            resources.ApplyResources(this.tsPlotVersus, "tsPlotVersus");
            this.tsPlotVersus.Name = "tsPlotVersus";
            // 
            // tpDiff
            // 
            this.tpDiff.Controls.Add(this.tsPlotDifference);
            resources.ApplyResources(this.tpDiff, "tpDiff");
            this.tpDiff.Name = "tpDiff";
            this.tpDiff.UseVisualStyleBackColor = true;
            // 
            // tsPlotDifference
            // 
            resources.ApplyResources(this.tsPlotDifference, "tsPlotDifference");
            this.tsPlotDifference.LegendAlignment = Steema.TeeChart.LegendAlignments.Right;
            this.tsPlotDifference.Name = "tsPlotDifference";
            // 
            // ResultPlot
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tcPlots);
            this.Name = "ResultPlot";
            this.tcPlots.ResumeLayout(false);
            this.tpTimeSeries.ResumeLayout(false);
            this.tpVersus.ResumeLayout(false);
            this.tpDiff.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
