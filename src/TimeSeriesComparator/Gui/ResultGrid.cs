/*
 * Shows one CompareResults across three tabs: performance and statistics grids bound to its data,
 * and its log text; UpdateControl refills all three in one call.
 */
using System.Windows.Forms;

using LANNOLOR.TimeSeriesComparator.Data;

namespace LANNOLOR.TimeSeriesComparator.Gui
{
    public partial class ResultGrid : UserControl
    {
        public ResultGrid()
        {
            InitializeComponent();
        }

        public bool UpdateControl(CompareResults cr)
        {
            gvPerformance.DataSource = cr.Performance;
            gvPerformance.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // Headers are set by position after binding, so the bound data must produce at least
            // three columns in this order.
            gvPerformance.Columns[0].HeaderText = Properties.CompareResource.PerformanceIndiceCaption;
            gvPerformance.Columns[1].HeaderText = Properties.CompareResource.PerformanceValueCaption;
            gvPerformance.Columns[2].HeaderText = Properties.CompareResource.PerformanceUnitCaption;

            gvStatistics.DataSource = cr.Statistics;
            gvStatistics.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // The first statistics column is left without a caption.
            gvStatistics.Columns[0].HeaderText = string.Empty;
            gvStatistics.Columns[1].HeaderText = Properties.CompareResource.StatisticsObsCaption;
            gvStatistics.Columns[2].HeaderText = Properties.CompareResource.StatisticsSimCaption;

            tbLog.Text = cr.LogFile;
            // Always returns true.
            return true;
        }
    }
}
