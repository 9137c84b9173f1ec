/*
 * Builds the figures for one combination from an engine that has already run. It keeps only the
 * steps whose difference is not NaN and copies them into parallel arrays for plotting. From those
 * arrays it fills a statistics table and a performance table, then writes both tables into a text
 * log. The units are read from the two .dfs0 files through DfsFileInfo. All work happens in the
 * constructor, and the properties are fixed afterwards.
 */
namespace LANNOLOR.TimeSeriesComparator.Data
{
    using System;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Statistics and performance criteria of one run combination. Residual = simulated -
    /// observed. Every standard deviation here is the population one (divided by n).
    /// </summary>
    public class CompareResults
    {
        private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// The engine needs at least one step with a non-NaN difference. With none, the arrays are
        /// empty and Min() throws InvalidOperationException.
        /// </summary>
        public CompareResults(TSCEngine engine, CombData combData, CompareData compareData)
        {
            this.ObsFileName = compareData.ObsFileName;
            this.SimFileName = compareData.SimFileName;
            this.ObsItem = combData.ObsItem;
            this.SimItem = combData.SimItem;
            this.ObsUnit = GetUnit(compareData.ObsFileName, combData.ObsItemNo);
            this.SimUnit = GetUnit(compareData.SimFileName, combData.SimItemNo);
            this.CompStartTime = compareData.CompStartTime;
            this.CompEndTime = compareData.CompEndTime;
            // Only the complete pairs count: the engine's difference is NaN where a value is missing.
            int[] pairs = Enumerable.Range(0, engine.Times.Count).Where(i => !double.IsNaN(engine.Differences[i])).ToArray();
            // The four arrays stay parallel: index j in each one belongs to the same complete
            // pair.
            this.TAxis = pairs.Select(i => engine.Times[i].ToOADate()).ToArray();
            this.XAxis = pairs.Select(i => engine.ObsValues[i]).ToArray();
            this.YAxis = pairs.Select(i => engine.SimValues[i]).ToArray();
            this.DAxis = pairs.Select(i => engine.Differences[i]).ToArray();
            this.ObsMin = this.XAxis.Min();
            this.ObsMax = this.XAxis.Max();
            this.SimMin = this.YAxis.Min();
            this.SimMax = this.YAxis.Max();

            this.Statistics = new DataTable();
            this.Statistics.Columns.Add("Statistic");
            this.Statistics.Columns.Add("Observed", typeof(double));
            this.Statistics.Columns.Add("Simulated", typeof(double));
            this.Statistics.Columns.Add("Difference", typeof(double));
            string[] names = { "Mean", "Minimum", "Maximum", "Standard deviation" };
            // Each function is applied to the observed and then the simulated values, one table
            // row per name.
            Func<double[], double>[] stats = { v => v.Average(), v => v.Min(), v => v.Max(), StdDev };
            for (int i = 0; i < names.Length; i++)
            {
                double obs = stats[i](this.XAxis);
                double sim = stats[i](this.YAxis);
                // Difference is taken between the two statistics, so the standard deviation row
                // holds sd(sim) - sd(obs), which is not the standard deviation of the residuals.
                this.Statistics.Rows.Add(names[i], obs, sim, sim - obs);
            }

            double obsMean = this.XAxis.Average();
            double simMean = this.YAxis.Average();
            // Divided by n, like StdDev, so the correlation below is the Pearson coefficient.
            // Example: obs {1,2,3}, sim {2,2,4} gives covariance 2/3.
            double covariance = this.XAxis.Zip(this.YAxis, (x, y) => (x - obsMean) * (y - simMean)).Average();
            this.Performance = new DataTable();
            this.Performance.Columns.Add("Criterion");
            this.Performance.Columns.Add("Value", typeof(double));
            this.Performance.Columns.Add("Unit");
            // Every error criterion is given in the observed unit; SimUnit is only stored. With
            // the example above the residuals are {1,0,1}, so mean error and mean absolute error
            // are 2/3 and RMSE is sqrt(2/3), about 0.816.
            this.Performance.Rows.Add("Mean error", this.DAxis.Average(), this.ObsUnit);
            this.Performance.Rows.Add("Mean absolute error", this.DAxis.Average(d => Math.Abs(d)), this.ObsUnit);
            this.Performance.Rows.Add("Root mean square error", Math.Sqrt(this.DAxis.Average(d => d * d)), this.ObsUnit);
            this.Performance.Rows.Add("Standard deviation of residuals", StdDev(this.DAxis), this.ObsUnit);
            // Example: 0.667 / (sqrt(2/3) * sqrt(8/9)) is about 0.866. If either side is constant,
            // the divisor is 0 and the value becomes NaN or infinite.
            this.Performance.Rows.Add("Correlation coefficient", covariance / (StdDev(this.XAxis) * StdDev(this.YAxis)), "-");
            // Example: 1 - 2/2 = 0, which is no better than the observed mean. A constant observed
            // series gives a zero denominator, so the value becomes NaN or negative infinity.
            this.Performance.Rows.Add("Nash-Sutcliffe efficiency", 1 - (this.DAxis.Sum(d => d * d) / this.XAxis.Sum(x => (x - obsMean) * (x - obsMean))), "-");

            StringBuilder log = new StringBuilder();
            log.AppendLine("Files: " + this.ObsFileName + " (observed), " + this.SimFileName + " (simulated)");
            log.AppendLine("Items: " + this.ObsItem + " (observed), " + this.SimItem + " (simulated)");
            log.AppendLine("Period: " + this.CompStartTime.ToString(TimeFormat, CultureInfo.InvariantCulture) + " - " + this.CompEndTime.ToString(TimeFormat, CultureInfo.InvariantCulture));
            log.AppendLine("Number of pairs: " + this.TAxis.Length);
            foreach (DataRow row in this.Statistics.Rows)
            {
                // ItemArray supplies the four cells as the format arguments, and the invariant
                // culture keeps a '.' decimal point in the log.
                log.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0}: observed {1}, simulated {2}, difference {3}", row.ItemArray));
            }
            foreach (DataRow row in this.Performance.Rows)
            {
                log.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0}: {1} {2}", row.ItemArray));
            }
            this.LogFile = log.ToString();
        }

        public string ObsFileName { get; private set; }
        public string SimFileName { get; private set; }
        public string ObsItem { get; private set; }
        public string SimItem { get; private set; }
        public string ObsUnit { get; private set; }
        public string SimUnit { get; private set; }
        public DateTime CompStartTime { get; private set; }
        public DateTime CompEndTime { get; private set; }

        /// <summary>
        /// The times of the complete pairs as OLE dates.
        /// </summary>
        public double[] TAxis { get; private set; }
        public double[] XAxis { get; private set; }
        public double[] YAxis { get; private set; }
        public double[] DAxis { get; private set; }
        public double ObsMin { get; private set; }
        public double ObsMax { get; private set; }
        public double SimMin { get; private set; }
        public double SimMax { get; private set; }

        /// <summary>
        /// Criterion, value, unit.
        /// </summary>
        public DataTable Performance { get; private set; }

        /// <summary>
        /// Name, observed, simulated, difference (simulated - observed).
        /// </summary>
        public DataTable Statistics { get; private set; }
        public string LogFile { get; private set; }

        private static double StdDev(double[] values)
        {
            double mean = values.Average();
            return Math.Sqrt(values.Average(v => (v - mean) * (v - mean)));
        }

        private static string GetUnit(string fileName, int itemNo)
        {
            string unit;
            // Reads the whole item only to get its unit; a file or item that cannot be read gives
            // an empty unit.
            new DfsFileInfo().GetDfs0Item(fileName, itemNo, out _, out _, out unit, out _, out _, out _, out _);
            return unit;
        }
    }
}
