using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LANNOLOR.Generic.MikeZero;
using LANNOLOR.Generic.MikeZero.DFS;
using LANNOLOR.TimeSeriesComparator.Data;
using TimeSeriesComparatorLib;
using Xunit;

namespace Tests
{
    public class DataTests : IDisposable
    {
        /// <summary>
        /// A fixed start that the expected times are built from.
        /// </summary>
        private static readonly DateTime T0 = new DateTime(2020, 1, 1);
        /// <summary>
        /// A new directory per test instance, so tests that run at the same time never share files.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "DataTests-" + Guid.NewGuid().ToString("N"));

        public DataTests()
        {
            Directory.CreateDirectory(this.dir);
        }

        public void Dispose()
        {
            // Recursive, so every file a test wrote goes too.
            Directory.Delete(this.dir, true);
        }

        private string Write(string name, params string[] lines)
        {
            string path = Path.Combine(this.dir, name);
            File.WriteAllLines(path, lines);
            return path;
        }

        /// <summary>
        /// Reads one item by its number (1 for the first item). The times come back as OLE
        /// Automation dates.
        /// </summary>
        private static double[] Item(string path, int itemNo, out double[] times)
        {
            double[] values;
            new DfsFileInfo().GetDfs0Item(path, itemNo, out _, out _, out _, out times, out values, out _, out _);
            return values;
        }

        [Fact]
        public void SetupIsSavedAndLoadedAgain()
        {
            CompareData data = new CompareData
            {
                ObsFileName = "obs.dfs0", SimFileName = "sim.dfs0", SelectedObsItem = 2, SelectedSimItem = 1,
                CompStartTime = T0.AddHours(1), CompEndTime = T0.AddHours(5),
                OutputPath = "out.dfs0", OutputTitle = "Result", IncludeOutput = true
            };
            data.CombDataList.Add(new CombData("Discharge", "Water Level", 1, 2, 1, true));
            data.CombDataList.Add(new CombData("Level", "Discharge", 2, 1, 2, false));
            int notices = 0;
            data.NoticeFileChanged += (s, e) => notices++;
            // Setting the flag must raise NoticeFileChanged exactly once.
            data.IsModified = true;
            Assert.Equal(1, notices);
            string path = Path.Combine(this.dir, "setup.tsc");
            data.Save(path);

            CompareData loaded = new CompareData();
            loaded.Load(path);
            // Loading remembers the path it read from.
            Assert.Equal(path, loaded.FileName);
            Assert.Equal(
                new object[] { "obs.dfs0", "sim.dfs0", 2, 1, T0.AddHours(1), T0.AddHours(5), "out.dfs0", "Result", true },
                new object[] { loaded.ObsFileName, loaded.SimFileName, loaded.SelectedObsItem, loaded.SelectedSimItem, loaded.CompStartTime, loaded.CompEndTime, loaded.OutputPath, loaded.OutputTitle, loaded.IncludeOutput });
            Assert.Equal(
                new[] { "1 Discharge 1 Water Level 2 True", "2 Level 2 Discharge 1 False" },
                loaded.CombDataList.Select(c => string.Join(" ", c.Index, c.ObsItem, c.ObsItemNo, c.SimItem, c.SimItemNo, c.isUsed)));
        }

        [Fact]
        public void HandWrittenFileIsRead()
        {
            // Text form: a title line, a time line, one "name; type; unit" line per item, then a
            // date, a time and one value per item on each step. The blank line is skipped and is
            // not a step.
            string path = this.Write("obs.dfs0",
                "title: Observed discharge",
                "time: non-equidistant 2020-01-01 00:00:00",
                "item: Discharge; Discharge; m^3/s",
                "item: Level; Water Level; m",
                "2020-01-01 00:00:00 1.5 2.0",
                "2020-01-01 01:00:00 1e-35 2.1",
                "",
                "2020-01-01 03:00:00 2.5 2.2");

            DfsFileInfo info = new DfsFileInfo(path);
            Assert.True(info.IsValid);
            Assert.Equal("Observed discharge", info.FileTitle);
            Assert.Equal(T0, info.StartTime);
            Assert.Equal(T0.AddHours(3), info.EndTime);
            // Only three steps: the blank line does not count, and 02:00 is simply absent.
            Assert.Equal(3, info.TimeSteps);
            // A non-equidistant axis reports a step of 0.
            Assert.Equal(0, info.TimeStepInSecond);
            Assert.Equal(new[] { "1: Discharge", "2: Level" }, info.ItemList);

            new DfsFileInfo().GetDfs0Item(path, 2, out string name, out string type, out string unit, out double[] times, out double[] values, out double deleteValue, out bool timeIsDouble);
            Assert.Equal(new[] { "Level", "Water Level", "m" }, new[] { name, type, unit });
            // The gap from 01:00 to 03:00 stays in the times.
            Assert.Equal(new[] { 0, 1, 3 }.Select(h => T0.AddHours(h).ToOADate()), times);
            Assert.Equal(new[] { 2.0, 2.1, 2.2 }, values);
            Assert.True(double.IsNaN(deleteValue));
            Assert.False(timeIsDouble);
            // The 1e-35 written for Discharge at 01:00 reads back as NaN, the same as the delete
            // value.
            Assert.Equal(new[] { 1.5, double.NaN, 2.5 }, Item(path, 1, out _));
        }

        [Fact]
        public void UnreadableFileIsInvalidAndGivesEmptyArrays()
        {
            // Equidistant with a 60 second step.
            string[] header = { "title: t", "time: equidistant 2020-01-01 00:00:00 60", "item: A; B; m" };
            string good = this.Write("good.dfs0", header.Concat(new[] { "2020-01-01 00:00:00 1" }).ToArray());
            // A missing file, a step without its value, a header without steps, and a date in
            // another format.
            string[] bad =
            {
                Path.Combine(this.dir, "missing.dfs0"),
                this.Write("novalue.dfs0", header.Concat(new[] { "2020-01-01 00:00:00" }).ToArray()),
                this.Write("nostep.dfs0", header),
                this.Write("badtime.dfs0", header.Concat(new[] { "01/01/2020 00:00:00 1" }).ToArray())
            };
            foreach (string path in bad)
            {
                DfsFileInfo info = new DfsFileInfo(path);
                Assert.False(info.IsValid);
                Assert.Empty(info.ItemList);
                // An invalid file leaves the start time at zero ticks.
                Assert.Equal(new DateTime(0), info.StartTime);
                Assert.Empty(Item(path, 1, out double[] times));
                Assert.Empty(times);
            }
            // A file without items gets asked for item 0.
            Assert.Empty(Item(good, 0, out double[] none));
            Assert.Empty(none);
        }

        [Fact]
        public void EnginePairsObservedStepsWithInterpolatedSimulation()
        {
            // Observed values are hourly from 00:00, 10 to 17, with 03:00 missing.
            CompareData data = new CompareData
            {
                ObsFileName = this.Write("obs.dfs0", new[] { "title: o", "time: equidistant 2020-01-01 00:00:00 3600", "item: Q; Discharge; m^3/s" }
                    .Concat(new[] { "10", "11", "12", "1e-35", "14", "15", "16", "17" }.Select((v, h) => T0.AddHours(h).ToString("yyyy-MM-dd HH:mm:ss") + " " + v)).ToArray()),
                SimFileName = this.Write("sim.dfs0", "title: s", "time: non-equidistant 2020-01-01 00:00:00", "item: Q; Discharge; m^3/s",
                    "2020-01-01 00:00:00 19", "2020-01-01 00:30:00 20", "2020-01-01 02:30:00 24", "2020-01-01 04:00:00 1e-35",
                    "2020-01-01 05:00:00 26", "2020-01-01 06:00:00 28"),
                // Both limits count; 00:00 and 07:00 lie outside.
                CompStartTime = T0.AddHours(1),
                CompEndTime = T0.AddHours(6)
            };
            TSCEngine engine = new TSCEngine(data, new CombData("Q", "Q", 1, 1, 1, true));
            string errMsg = string.Empty;
            Assert.True(engine.RunEngine(ref errMsg));
            // 03:00 has no observation and 04:00 no simulation (03:00 interpolates towards it).
            Assert.Equal(Enumerable.Range(1, 6).Select(h => T0.AddHours(h)), engine.Times);
            Assert.Equal(new[] { 11.0, 12, double.NaN, double.NaN, 15, 16 }, engine.ObsValues);
            // Linear between the simulated points. 01:00 is 0.5 h into the 2 h from 00:30 (20) to
            // 02:30 (24): 20 + 4 * 0.25 = 21. 02:00 gives 20 + 4 * 0.75 = 23.
            Assert.Equal(new[] { 21.0, 23, double.NaN, double.NaN, 26, 28 }, engine.SimValues);
            // Simulation minus observation, e.g. 21 - 11 = 10 at 01:00.
            Assert.Equal(new[] { 10.0, 11, double.NaN, double.NaN, 11, 12 }, engine.Differences);
        }

        [Fact]
        public void EngineFailsWithMessage()
        {
            string obs = this.Write("obs.dfs0", "title: o", "time: equidistant 2020-01-01 00:00:00 3600", "item: Q; Discharge; m^3/s",
                "2020-01-01 00:00:00 1", "2020-01-01 01:00:00 2");
            string sim = this.Write("sim.dfs0", "title: s", "time: equidistant 2020-01-01 01:30:00 3600", "item: Q; Discharge; m^3/s",
                "2020-01-01 01:30:00 1", "2020-01-01 02:30:00 2");
            string missing = Path.Combine(this.dir, "missing.dfs0");
            // The observed steps lie before or after the simulated span, or a file is missing.
            foreach (string[] files in new[] { new[] { obs, sim }, new[] { sim, obs }, new[] { missing, sim }, new[] { obs, missing } })
            {
                // A window of a whole day, so only the spans of the files decide.
                CompareData data = new CompareData { ObsFileName = files[0], SimFileName = files[1], CompStartTime = T0, CompEndTime = T0.AddDays(1) };
                string errMsg = string.Empty;
                Assert.False(new TSCEngine(data, new CombData("Q", "Q", 1, 1, 1, true)).RunEngine(ref errMsg));
                Assert.NotEmpty(errMsg);
            }
        }

        [Fact]
        public void ResultsGiveCriteriaAndStatistics()
        {
            DateTime[] times = Enumerable.Range(0, 4).Select(h => T0.AddHours(h)).ToArray();
            CompareData data = new CompareData { ObsFileName = "obs", SimFileName = "sim", CompStartTime = T0, CompEndTime = T0.AddDays(1) };
            // No files of these names are written, so the run works from the series loaded here.
            data.ObsTimeseries.Add(new TimeSeries("obs", 1));
            data.ObsTimeseries[0].LoadData(times, new[] { 1.0, 2, 3, 4 });
            data.SimTimeSeries.Add(new TimeSeries("SIM", 1));
            data.SimTimeSeries[0].LoadData(times, new[] { 2.0, 2, 4, 3 });
            CombData comb = new CombData("Q", "Q", 1, 1, 1, true);
            TSCEngine engine = new TSCEngine(data, comb);
            string errMsg = string.Empty;
            Assert.True(engine.RunEngine(ref errMsg));

            CompareResults result = new CompareResults(engine, comb, data);
            // Residuals 1, 0, 1, -1; population standard deviations.
            double[] criteria = result.Performance.Rows.Cast<System.Data.DataRow>().Select(r => (double)r[1]).ToArray();
            // Mean residual 1/4, mean absolute residual 3/4, root mean square sqrt(3/4), standard
            // deviation of the residuals sqrt(2.75/4). Correlation is covariance sum 2.5 over
            // sqrt(5 * 2.75). Nash-Sutcliffe is 1 - 3/5.
            double[] expected = { 0.25, 0.75, Math.Sqrt(0.75), Math.Sqrt(0.6875), 2.5 / Math.Sqrt(5 * 2.75), 0.4 };
            Assert.Equal(expected.Length, criteria.Length);
            for (int i = 0; i < expected.Length; i++)
            {
                Assert.Equal(expected[i], criteria[i], 12);
            }
            double[][] stats = result.Statistics.Rows.Cast<System.Data.DataRow>().Select(r => new[] { (double)r[1], (double)r[2], (double)r[3] }).ToArray();
            // Rows are mean, minimum, maximum and standard deviation. The columns are observed,
            // simulated, and simulated minus observed of that row.
            Assert.Equal(new[] { 2.5, 2.75, 0.25 }, stats[0]);
            Assert.Equal(new[] { 1.0, 2, 1 }, stats[1]);
            Assert.Equal(new[] { 4.0, 4, 0 }, stats[2]);
            // Sums of squared deviations are 5 for observed and 2.75 for simulated, each divided
            // by 4.
            Assert.Equal(new[] { Math.Sqrt(1.25), Math.Sqrt(0.6875), Math.Sqrt(0.6875) - Math.Sqrt(1.25) }, stats[3]);
            Assert.Equal(new[] { 1.0, 4, 2, 4 }, new[] { result.ObsMin, result.ObsMax, result.SimMin, result.SimMax });
            Assert.Equal(times.Select(t => t.ToOADate()), result.TAxis);
            Assert.Contains("Number of pairs: 4", result.LogFile);
            Assert.Contains("Nash-Sutcliffe efficiency: 0.4", result.LogFile);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void BuilderWritesFileThatIsReadBack(bool equidistant)
        {
            string obs = this.Write("obs.dfs0", "title: o", "time: " + (equidistant ? "equidistant 2019-01-01 00:00:00 3600" : "non-equidistant 2019-01-01 00:00:00"),
                "item: Level; Water Level; m", "item: Q; Discharge; m^3/s", "2019-01-01 00:00:00 1 2");
            // The source's second item, Q, lends its quantity to all three output items.
            IDfsFile source = new DfsFileInfo(obs).DFSFile;
            List<DateTime> time = new List<DateTime> { T0, T0.AddHours(1), T0.AddHours(3) };
            List<double> x = new List<double> { 1.5, 2.1, 3 };
            List<double> y = new List<double> { 2, 2.4, 2.5 };

            // As CompareCtrl.WriteOutputDfs0File drives it.
            DfsFactory factory = new DfsFactory();
            DfsBuilder builder = DfsBuilder.Create("Result", "app", 1);
            builder.SetDataType(0);
            builder.SetGeographicalProjection(factory.CreateProjectionUndefined());
            IDfsTemporalAxis axis = source.FileInfo.TimeAxis;
            // The equidistant case takes the source's 3600 second step.
            builder.SetTemporalAxis(axis.TimeAxisType == TimeAxisType.CalendarEquidistant
                ? factory.CreateTemporalEqCalendarAxis(axis.TimeUnit, T0, 0, axis.TimeStepInSeconds())
                : factory.CreateTemporalNonEqCalendarAxis(axis.TimeUnit, T0));
            builder.SetItemStatisticsType(StatType.RegularStat);
            // ItemInfo counts from 0, so this is Q.
            IDfsDynamicItemInfo item = source.ItemInfo[1];
            foreach (string name in new[] { "X", "Y", "Difference" })
            {
                DfsDynamicItemBuilder itemBuilder = builder.CreateDynamicItemBuilder();
                itemBuilder.Set(name, eumQuantity.Create(item.Quantity.Item, item.Quantity.Unit), DfsSimpleType.Float);
                itemBuilder.SetValueType(item.ValueType);
                itemBuilder.SetAxis(factory.CreateAxisEqD0());
                itemBuilder.SetReferenceCoordinates(1, 2, 3);
                builder.AddDynamicItem(itemBuilder.GetDynamicItemInfo());
            }
            string path = Path.Combine(this.dir, "out.dfs0");
            builder.CreateFile(path);
            IDfsFile dfs = builder.GetFile();
            for (int j = 0; j < x.Count; j++)
            {
                // Offsets from the first time: 0, 3600 and 10800 seconds.
                double seconds = (time[j] - time[0]).TotalSeconds;
                // One write per item, in the order the items were added, for each step.
                dfs.WriteItemTimeStepNext(seconds, new[] { (float)x[j] });
                dfs.WriteItemTimeStepNext(seconds, new[] { (float)y[j] });
                dfs.WriteItemTimeStepNext(seconds, new[] { (float)(y[j] - x[j]) });
            }
            // Closed before reading back.
            dfs.Close();

            DfsFileInfo info = new DfsFileInfo(path);
            Assert.Equal("Result", info.FileTitle);
            Assert.Equal(new[] { "1: X", "2: Y", "3: Difference" }, info.ItemList);
            Assert.Equal(equidistant ? 3600 : 0, info.TimeStepInSecond);
            // Index 2 is the third item, Difference.
            Assert.Equal(new[] { "Discharge", "m^3/s" }, new[] { info.DFSFile.ItemInfo[2].Quantity.Item, info.DFSFile.ItemInfo[2].Quantity.Unit });
            // An equidistant axis puts step n at start + n * step.
            Assert.Equal(x, Item(path, 1, out double[] times));
            Assert.Equal(new[] { 0, 1, equidistant ? 2 : 3 }.Select(h => T0.AddHours(h).ToOADate()), times);
            // Y minus X at each step.
            Assert.Equal(new[] { 0.5, 0.3, -0.5 }, Item(path, 3, out _));
        }
    }
}
