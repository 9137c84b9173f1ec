namespace TimeSeriesComparatorLib
{
    using System;

    /// <summary>
    /// One item of a file as the file controls read it.
    /// </summary>
    public class TimeSeries
    {
        public string fileName;
        public int itemNumber;
        public DateTime[] times;
        public double[] values;

        public TimeSeries(string fileName, int itemNumber)
        {
            this.fileName = fileName;
            this.itemNumber = itemNumber;
        }

        public void LoadData(DateTime[] times, double[] values)
        {
            this.times = times;
            this.values = values;
        }
    }
}
