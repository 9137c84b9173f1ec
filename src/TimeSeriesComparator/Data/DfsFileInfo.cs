namespace LANNOLOR.TimeSeriesComparator.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using LANNOLOR.Generic.MikeZero.DFS;

    /// <summary>
    /// Header and items of a .dfs0 file. new DfsFileInfo() and a file that cannot be read both give
    /// an invalid file without items.
    /// </summary>
    public class DfsFileInfo
    {
        public DfsFileInfo()
        {
            this.ItemList = new List<string>();
        }

        public DfsFileInfo(string fileName) : this()
        {
            try
            {
                IDfsFile dfs = DfsFactory.OpenFile(fileName);
                // A file without time steps throws here and stays invalid.
                this.StartTime = dfs.Times[0];
                this.EndTime = dfs.Times[dfs.Times.Count - 1];
                this.TimeSteps = dfs.Times.Count;
                this.TimeStepInSecond = dfs.FileInfo.TimeAxis.TimeStepInSeconds();
                this.FileTitle = dfs.FileInfo.FileTitle;
                this.ItemList = dfs.ItemInfo.Select((item, i) => (i + 1) + ": " + item.Name).ToList();
                this.DFSFile = dfs;
                this.IsValid = true;
            }
            catch (Exception)
            {
            }
        }

        public bool IsValid { get; private set; }
        public string FileTitle { get; private set; }
        public DateTime StartTime { get; private set; }
        public DateTime EndTime { get; private set; }
        public int TimeSteps { get; private set; }

        /// <summary>
        /// 0 when the steps are not equidistant.
        /// </summary>
        public double TimeStepInSecond { get; private set; }

        /// <summary>
        /// "1: name", "2: name", ...
        /// </summary>
        public List<string> ItemList { get; private set; }

        public IDfsFile DFSFile { get; private set; }

        /// <summary>
        /// Reads the 1-based item: times as OLE dates on a calendar axis, a missing value as NaN,
        /// which is also the delete value. A file or item that cannot be read gives empty arrays.
        /// </summary>
        public void GetDfs0Item(string fileName, int itemNo, out string name, out string type, out string unit, out double[] times, out double[] values, out double deleteValue, out bool timeIsDouble)
        {
            name = type = unit = string.Empty;
            times = values = new double[0];
            deleteValue = double.NaN;
            timeIsDouble = false;
            try
            {
                IDfsFile dfs = DfsFactory.OpenFile(fileName);
                IDfsDynamicItemInfo item = dfs.ItemInfo[itemNo - 1];
                values = dfs.ReadItem(itemNo).Select(v => (v == DfsFileHeader.DeleteValue) ? double.NaN : v).ToArray();
                times = dfs.Times.Select(t => t.ToOADate()).ToArray();
                name = item.Name;
                type = item.Quantity.Item;
                unit = item.Quantity.Unit;
            }
            catch (Exception)
            {
            }
        }
    }
}
