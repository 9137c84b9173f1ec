// Stand-in for the .dfs0 file library: reads and writes time series files in a plain text form.
namespace LANNOLOR.Generic.MikeZero
{
    public class eumQuantity
    {
        public string Item { get; private set; }
        public string Unit { get; private set; }

        public static eumQuantity Create(string item, string unit)
        {
            return new eumQuantity { Item = item, Unit = unit };
        }
    }
}

namespace LANNOLOR.Generic.MikeZero.DFS
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;

    public enum TimeAxisType
    {
        CalendarEquidistant,
        CalendarNonEquidistant
    }

    public enum StatType
    {
        RegularStat
    }

    public enum DfsSimpleType
    {
        Float
    }

    public interface IDfsTemporalAxis
    {
        TimeAxisType TimeAxisType { get; }
        string TimeUnit { get; }
        DateTime StartDateTime { get; }
        double TimeStepInSeconds();
    }

    public interface IDfsDynamicItemInfo
    {
        string Name { get; }
        eumQuantity Quantity { get; }
        int ValueType { get; }
    }

    public interface IDfsFile
    {
        DfsFileHeader FileInfo { get; }
        IList<IDfsDynamicItemInfo> ItemInfo { get; }
        IList<DateTime> Times { get; }

        /// <summary>
        /// All values of the 1-based item, one per time step, the delete value included.
        /// </summary>
        double[] ReadItem(int itemNo);

        void WriteItemTimeStepNext(double time, float[] data);
        void Close();
    }

    public class DfsFileHeader
    {
        public const double DeleteValue = 1e-35;
        public string FileTitle { get; set; }
        public IDfsTemporalAxis TimeAxis { get; set; }
    }

    internal class DfsTemporalAxis : IDfsTemporalAxis
    {
        public TimeAxisType TimeAxisType { get; set; }
        public string TimeUnit { get; set; }
        public DateTime StartDateTime { get; set; }
        public double TimeStep { get; set; }

        public double TimeStepInSeconds()
        {
            return this.TimeStep;
        }
    }

    internal class DfsDynamicItemInfo : IDfsDynamicItemInfo
    {
        public string Name { get; set; }
        public eumQuantity Quantity { get; set; }
        public int ValueType { get; set; }
    }

    public class DfsFactory
    {
        private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

        public object CreateProjectionUndefined()
        {
            return "undefined";
        }

        public object CreateAxisEqD0()
        {
            return "eqD0";
        }

        public IDfsTemporalAxis CreateTemporalEqCalendarAxis(string timeUnit, DateTime start, double startOffset, double timeStep)
        {
            return new DfsTemporalAxis { TimeAxisType = TimeAxisType.CalendarEquidistant, TimeUnit = timeUnit, StartDateTime = start, TimeStep = timeStep };
        }

        public IDfsTemporalAxis CreateTemporalNonEqCalendarAxis(string timeUnit, DateTime start)
        {
            return new DfsTemporalAxis { TimeAxisType = TimeAxisType.CalendarNonEquidistant, TimeUnit = timeUnit, StartDateTime = start };
        }

        /// <summary>
        /// Reads a whole file; throws when it cannot be read or a line does not follow the form.
        /// </summary>
        public static IDfsFile OpenFile(string fileName)
        {
            DfsTemporalAxis axis = new DfsTemporalAxis();
            DfsFile file = new DfsFile(null, new DfsFileHeader { TimeAxis = axis }, new List<IDfsDynamicItemInfo>());
            foreach (string line in File.ReadAllLines(fileName).Where(l => l.Trim().Length > 0))
            {
                string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (line.StartsWith("title:"))
                {
                    file.FileInfo.FileTitle = line.Substring(6).Trim();
                }
                else if (line.StartsWith("time:"))
                {
                    axis.StartDateTime = ParseTime(words[2], words[3]);
                    if (words[1] == "equidistant")
                    {
                        axis.TimeStep = double.Parse(words[4], CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        axis.TimeAxisType = TimeAxisType.CalendarNonEquidistant;
                    }
                }
                else if (line.StartsWith("item:"))
                {
                    string[] parts = line.Substring(5).Split(';');
                    file.ItemInfo.Add(new DfsDynamicItemInfo { Name = parts[0].Trim(), Quantity = eumQuantity.Create(parts[1].Trim(), parts[2].Trim()) });
                }
                else
                {
                    file.Times.Add(ParseTime(words[0], words[1]));
                    file.Rows.Add(file.ItemInfo.Select((item, i) => double.Parse(words[i + 2], CultureInfo.InvariantCulture)).ToArray());
                }
            }
            return file;
        }

        internal static string FormatTime(DateTime time)
        {
            return time.ToString(TimeFormat, CultureInfo.InvariantCulture);
        }

        private static DateTime ParseTime(string date, string time)
        {
            return DateTime.ParseExact(date + " " + time, TimeFormat, CultureInfo.InvariantCulture);
        }
    }

    internal class DfsFile : IDfsFile
    {
        private readonly string fileName;
        private int nextItem;

        public DfsFile(string fileName, DfsFileHeader header, IList<IDfsDynamicItemInfo> items)
        {
            this.fileName = fileName;
            this.FileInfo = header;
            this.ItemInfo = items;
        }

        public DfsFileHeader FileInfo { get; private set; }
        public IList<IDfsDynamicItemInfo> ItemInfo { get; private set; }
        public IList<DateTime> Times { get; } = new List<DateTime>();
        public List<double[]> Rows { get; } = new List<double[]>();

        public double[] ReadItem(int itemNo)
        {
            return this.Rows.Select(r => r[itemNo - 1]).ToArray();
        }

        /// <summary>
        /// Called once per item per step, cycling through the items. On an equidistant axis step n
        /// is at start + n * step and time is not used; otherwise time is in seconds from the start.
        /// </summary>
        public void WriteItemTimeStepNext(double time, float[] data)
        {
            if (this.nextItem == 0)
            {
                IDfsTemporalAxis axis = this.FileInfo.TimeAxis;
                double seconds = (axis.TimeAxisType == TimeAxisType.CalendarEquidistant) ? (this.Times.Count * axis.TimeStepInSeconds()) : time;
                this.Times.Add(axis.StartDateTime.AddSeconds(seconds));
                this.Rows.Add(new double[this.ItemInfo.Count]);
            }
            this.Rows[this.Rows.Count - 1][this.nextItem] = data[0];
            this.nextItem = (this.nextItem + 1) % this.ItemInfo.Count;
        }

        /// <summary>
        /// Writes a file made by the builder.
        /// </summary>
        public void Close()
        {
            IDfsTemporalAxis axis = this.FileInfo.TimeAxis;
            string start = DfsFactory.FormatTime(axis.StartDateTime);
            List<string> lines = new List<string>
            {
                "title: " + this.FileInfo.FileTitle,
                (axis.TimeAxisType == TimeAxisType.CalendarEquidistant)
                    ? "time: equidistant " + start + " " + axis.TimeStepInSeconds().ToString(CultureInfo.InvariantCulture)
                    : "time: non-equidistant " + start
            };
            lines.AddRange(this.ItemInfo.Select(i => "item: " + i.Name + "; " + i.Quantity.Item + "; " + i.Quantity.Unit));
            for (int i = 0; i < this.Rows.Count; i++)
            {
                // The values came in as float, so they are written as float.
                lines.Add(DfsFactory.FormatTime(this.Times[i]) + " " + string.Join(" ", this.Rows[i].Select(v => ((float)v).ToString("R", CultureInfo.InvariantCulture))));
            }
            File.WriteAllLines(this.fileName, lines);
        }
    }

    public class DfsBuilder
    {
        private readonly DfsFileHeader header = new DfsFileHeader();
        private readonly List<IDfsDynamicItemInfo> items = new List<IDfsDynamicItemInfo>();
        private IDfsFile file;

        public static DfsBuilder Create(string fileTitle, string appTitle, int appVersion)
        {
            DfsBuilder builder = new DfsBuilder();
            builder.header.FileTitle = fileTitle;
            return builder;
        }

        public void SetDataType(int dataType)
        {
        }

        public void SetGeographicalProjection(object projection)
        {
        }

        public void SetTemporalAxis(IDfsTemporalAxis timeAxis)
        {
            this.header.TimeAxis = timeAxis;
        }

        public void SetItemStatisticsType(StatType statType)
        {
        }

        public DfsDynamicItemBuilder CreateDynamicItemBuilder()
        {
            return new DfsDynamicItemBuilder();
        }

        public void AddDynamicItem(IDfsDynamicItemInfo item)
        {
            this.items.Add(item);
        }

        public void CreateFile(string fileName)
        {
            this.file = new DfsFile(fileName, this.header, this.items);
        }

        public IDfsFile GetFile()
        {
            return this.file;
        }
    }

    public class DfsDynamicItemBuilder
    {
        private readonly DfsDynamicItemInfo info = new DfsDynamicItemInfo();

        public void Set(string name, eumQuantity quantity, DfsSimpleType dataType)
        {
            this.info.Name = name;
            this.info.Quantity = quantity;
        }

        public void SetValueType(int valueType)
        {
            this.info.ValueType = valueType;
        }

        public void SetAxis(object axis)
        {
        }

        public void SetReferenceCoordinates(float x, float y, float z)
        {
        }

        public IDfsDynamicItemInfo GetDynamicItemInfo()
        {
            return this.info;
        }
    }
}
