namespace LANNOLOR.TimeSeriesComparator.Data
{
    using System;
    using System.Collections.Generic;
    using TimeSeriesComparatorLib;

    /// <summary>
    /// Pairs every observed step of one combination inside the comparison period with the
    /// simulated value interpolated linearly in time. The lists hold one entry for every observed
    /// step of the period; at a step outside the simulated span or with NaN on either side, the
    /// observed and simulated values and the difference are NaN.
    /// </summary>
    public class TSCEngine
    {
        private readonly CompareData compareData;
        private readonly CombData combData;

        public TSCEngine(CompareData compareData, CombData combData)
        {
            this.compareData = compareData;
            this.combData = combData;
        }

        public List<DateTime> Times { get; } = new List<DateTime>();
        public List<double> ObsValues { get; } = new List<double>();
        public List<double> SimValues { get; } = new List<double>();

        /// <summary>
        /// Simulated - observed.
        /// </summary>
        public List<double> Differences { get; } = new List<double>();

        public bool RunEngine(ref string errMsg)
        {
            TimeSeries obs = GetSeries(this.compareData.ObsTimeseries, this.compareData.ObsFileName, this.combData.ObsItemNo);
            TimeSeries sim = GetSeries(this.compareData.SimTimeSeries, this.compareData.SimFileName, this.combData.SimItemNo);
            if ((obs.times.Length == 0) || (sim.times.Length == 0))
            {
                errMsg = "The observed or the simulated series cannot be read.";
                return false;
            }
            for (int i = 0; i < obs.times.Length; i++)
            {
                DateTime t = obs.times[i];
                if ((t < this.compareData.CompStartTime) || (t > this.compareData.CompEndTime))
                {
                    continue;
                }
                double s = double.NaN;
                int k = Array.BinarySearch(sim.times, t);
                if (k >= 0)
                {
                    s = sim.values[k];
                }
                else
                {
                    // ~k is the first simulated step after t.
                    k = ~k;
                    if ((k > 0) && (k < sim.times.Length))
                    {
                        double w = (t - sim.times[k - 1]).TotalSeconds / (sim.times[k] - sim.times[k - 1]).TotalSeconds;
                        s = sim.values[k - 1] + (w * (sim.values[k] - sim.values[k - 1]));
                    }
                }
                double o = obs.values[i];
                if (double.IsNaN(o) || double.IsNaN(s))
                {
                    o = s = double.NaN;
                }
                this.Times.Add(t);
                this.ObsValues.Add(o);
                this.SimValues.Add(s);
                this.Differences.Add(s - o);
            }
            if (this.Differences.TrueForAll(double.IsNaN))
            {
                errMsg = "No observed and simulated values to pair in the comparison period.";
                return false;
            }
            return true;
        }

        /// <summary>
        /// The series the file controls read, or else the series read from its file.
        /// </summary>
        private static TimeSeries GetSeries(List<TimeSeries> list, string fileName, int itemNo)
        {
            TimeSeries ts = list.Find(s => string.Equals(s.fileName, fileName, StringComparison.OrdinalIgnoreCase) && (s.itemNumber == itemNo));
            if (ts == null)
            {
                double[] times, values;
                new DfsFileInfo().GetDfs0Item(fileName, itemNo, out _, out _, out _, out times, out values, out _, out _);
                ts = new TimeSeries(fileName, itemNo);
                ts.LoadData(Array.ConvertAll(times, DateTime.FromOADate), values);
            }
            return ts;
        }
    }
}
