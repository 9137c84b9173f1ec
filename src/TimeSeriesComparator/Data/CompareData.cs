/*
 * Holds the comparator setup: the two file names, the selected items, the comparison period, the
 * output settings and the observed/simulated combination rows. Save writes these as key=value
 * lines in a fixed order, with one Combination line per row. Load reads the lines back in any
 * order. Both record the path in FileName, and neither touches IsModified or IsValid. Setting
 * IsModified raises NoticeFileChanged.
 */
namespace LANNOLOR.TimeSeriesComparator.Data
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using TimeSeriesComparatorLib;

    /// <summary>
    /// The setup document. Save and Load keep it as "key=value" lines; the series that the file
    /// controls read are not saved.
    /// </summary>
    public class CompareData
    {
        private bool isModified;

        /// <summary>
        /// Raised on every set of IsModified, also when the value stays the same.
        /// </summary>
        public event EventHandler NoticeFileChanged;

        public string FileName { get; private set; }
        public string ObsFileName { get; set; }
        public string SimFileName { get; set; }
        public int SelectedObsItem { get; set; }
        public int SelectedSimItem { get; set; }
        public DateTime CompStartTime { get; set; }
        public DateTime CompEndTime { get; set; }
        public string OutputPath { get; set; }
        public string OutputTitle { get; set; }
        public bool IncludeOutput { get; set; }
        /// <summary>
        /// Load replaces this list with a new one, so a reference taken before a Load keeps the old
        /// rows.
        /// </summary>
        public List<CombData> CombDataList { get; set; } = new List<CombData>();
        public bool IsValid { get; set; }
        public List<TimeSeries> ObsTimeseries { get; } = new List<TimeSeries>();
        public List<TimeSeries> SimTimeSeries { get; } = new List<TimeSeries>();

        public bool IsModified
        {
            get
            {
                return this.isModified;
            }
            set
            {
                // The field is stored before the event fires, so handlers that read IsModified see
                // the new value.
                this.isModified = value;
                this.NoticeFileChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void Save(string path)
        {
            // Integers and booleans are written with their default ToString, and the times with
            // the round-trip "o" format, so Load can parse each one back.
            List<string> lines = new List<string>
            {
                "ObsFileName=" + this.ObsFileName,
                "SimFileName=" + this.SimFileName,
                "SelectedObsItem=" + this.SelectedObsItem,
                "SelectedSimItem=" + this.SelectedSimItem,
                "CompStartTime=" + this.CompStartTime.ToString("o"),
                "CompEndTime=" + this.CompEndTime.ToString("o"),
                "OutputPath=" + this.OutputPath,
                "OutputTitle=" + this.OutputTitle,
                "IncludeOutput=" + this.IncludeOutput
            };
            // ViewResult is not written, so a loaded row has it null.
            foreach (CombData cd in this.CombDataList)
            {
                // Tab separated, the item names last.
                lines.Add("Combination=" + string.Join("\t", cd.Index, cd.ObsItemNo, cd.SimItemNo, cd.isUsed, cd.ObsItem, cd.SimItem));
            }
            // Any existing file is overwritten.
            File.WriteAllLines(path, lines);
            // FileName changes only after the write has succeeded; if WriteAllLines throws, it
            // keeps the old path.
            this.FileName = path;
        }

        public void Load(string path)
        {
            // Only the combination list is reset; a key missing from the file leaves its property
            // as it was.
            this.CombDataList = new List<CombData>();
            foreach (string line in File.ReadAllLines(path))
            {
                // The split is at the first '=', so "OutputTitle=a=b" gives the value "a=b". A
                // line without '=' gets -1 here, and Substring(0, -1) then throws
                // ArgumentOutOfRangeException.
                int split = line.IndexOf('=');
                string value = line.Substring(split + 1);
                // An unknown key matches no case and is skipped.
                switch (line.Substring(0, split))
                {
                    case "ObsFileName":
                        this.ObsFileName = value;
                        break;
                    case "SimFileName":
                        this.SimFileName = value;
                        break;
                    case "SelectedObsItem":
                        this.SelectedObsItem = int.Parse(value);
                        break;
                    case "SelectedSimItem":
                        this.SelectedSimItem = int.Parse(value);
                        break;
                    case "CompStartTime":
                        // RoundtripKind keeps the DateTimeKind that the "o" format wrote out.
                        this.CompStartTime = DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                        break;
                    case "CompEndTime":
                        this.CompEndTime = DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                        break;
                    case "OutputPath":
                        this.OutputPath = value;
                        break;
                    case "OutputTitle":
                        this.OutputTitle = value;
                        break;
                    case "IncludeOutput":
                        this.IncludeOutput = bool.Parse(value);
                        break;
                    case "Combination":
                        string[] c = value.Split('\t');
                        // The fields come back in Save's order: c[0] Index, c[1] ObsItemNo, c[2]
                        // SimItemNo, c[3] isUsed, then the two names.
                        this.CombDataList.Add(new CombData(c[4], c[5], int.Parse(c[1]), int.Parse(c[2]), int.Parse(c[0]), bool.Parse(c[3])));
                        break;
                }
            }
            this.FileName = path;
        }
    }
}
