/*
 * Drives the comparator window end to end. Each test writes small hourly text time series into a
 * fresh temporary folder, saves a setup that names them, opens it in MainForm, then reads the
 * editor's status box, buttons, grids, tabs and charts by control name. Helpers write the series,
 * build and open the setup, find controls and raise grid clicks. The last test runs the engine
 * directly and hands its results to the result plot and the result grid. At most one form is kept
 * in a field, so Dispose can close it before the folder is deleted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Comparator;
using LANNOLOR.MHydro.TSPlotManagerUserCtrl;
using LANNOLOR.TimeSeriesComparator.Data;
using LANNOLOR.TimeSeriesComparator.Gui;
using Steema.TeeChart;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The editor in the example's window, driven through its controls as a user drives them.
    /// </summary>
    public class EditorTests : IDisposable
    {
        /// <summary>
        /// A new folder per test instance keeps tests apart, since Open always writes setup.tsc
        /// here and a run writes setup.log beside it.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "tsc-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Holds the form opened last. Open overwrites it without disposing the earlier one, so
        /// tests that open a second form dispose the first themselves.
        /// </summary>
        private MainForm form;

        public EditorTests()
        {
            Directory.CreateDirectory(this.dir);
        }

        public void Dispose()
        {
            // Only the last form is closed here; the folder is then deleted with everything in it.
            if (this.form != null)
                this.form.Dispose();
            Directory.Delete(this.dir, true);
        }

        /// <summary>
        /// Writes an hourly file of two items from the start; value i of item 1 is i, of item 2 is 10 + i.
        /// </summary>
        private string WriteFile(string name, DateTime start, int steps)
        {
            // The header gives a title, an equidistant axis from start with a 3600 second step,
            // and two items. Each data line is the time then one value per item: for start 00:00
            // and i = 4 it reads "2020-01-01 04:00:00 4 14".
            List<string> lines = new List<string> { "title: " + name, "time: equidistant " + start.ToString("yyyy-MM-dd HH:mm:ss") + " 3600", "item: Flow; Discharge; m^3/s", "item: Level; Water Level; m" };
            for (int i = 0; i < steps; i++)
                lines.Add(start.AddHours(i).ToString("yyyy-MM-dd HH:mm:ss") + " " + i + " " + (10 + i));
            string path = Path.Combine(this.dir, name);
            File.WriteAllLines(path, lines);
            return path;
        }

        /// <summary>
        /// Saves a setup with the given pairs (obs item, sim item, used) and opens it in the window.
        /// </summary>
        private CompareCtrl Open(string obs, string sim, bool includeOutput, string output, params int[][] pairs)
        {
            // Item 1 is selected on both sides, and the comparison runs from 02:00 to 08:00 on 1
            // January 2020 whatever the files hold.
            CompareData data = new CompareData();
            data.ObsFileName = obs;
            data.SimFileName = sim;
            data.SelectedObsItem = 1;
            data.SelectedSimItem = 1;
            data.CompStartTime = new DateTime(2020, 1, 1, 2, 0, 0);
            data.CompEndTime = new DateTime(2020, 1, 1, 8, 0, 0);
            data.IncludeOutput = includeOutput;
            data.OutputPath = output;
            // Each pair is {obs item, sim item, used}, numbered from 1 in the order given, with
            // item names left null; {2, 2, 1} becomes pair 2, Level against Level, in use.
            data.CombDataList = pairs.Select((p, i) => new CombData(null, null, p[0], p[1], i + 1, p[2] == 1)).ToList();
            string setup = Path.Combine(this.dir, "setup.tsc");
            // The setup is always saved under the same name, so a second Open in one test
            // overwrites it.
            data.Save(setup);
            this.form = new MainForm(setup);
            this.form.Show();
            return this.form.Editor;
        }

        private static T Find<T>(Control root, string name) where T : Control
        {
            // Searches all descendants and takes the first match; an unknown name throws instead
            // of returning null.
            return (T)root.Controls.Find(name, true)[0];
        }

        private static string Status(CompareCtrl editor)
        {
            return Find<TextBox>(editor, "tbErrorMsg").Text;
        }

        private static TChart Chart(Control root, string plotName)
        {
            // The chart is taken as the plot's first child control.
            return (TChart)Find<TSPlot>(root, plotName).Controls[0];
        }

        private static void ClickCell(DataGridView grid, int column, int row)
        {
            // OnCellContentClick is protected, so reflection calls it to raise CellContentClick
            // for that cell, as a click on its content would.
            typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(column, row) });
        }

        [Fact]
        public void SetupOpensValidatesAndRunsWithOutput()
        {
            string output = Path.Combine(this.dir, "out.dfs0");
            string obs = this.WriteFile("obs.dfs0", new DateTime(2020, 1, 1), 10);
            // Rewrites only item 1's value at 04:00 in the line "04:00:00 4 14" and keeps item 2's
            // 14. The run below counts this point as missing.
            File.WriteAllText(obs, File.ReadAllText(obs).Replace("04:00:00 4 ", "04:00:00 1e-35 "));
            // The simulation runs from 01:00 to 10:00, so both files cover the whole 02:00 to
            // 08:00 window; both pairs are in use.
            CompareCtrl editor = this.Open(obs, this.WriteFile("sim.dfs0", new DateTime(2020, 1, 1, 1, 0, 0), 10), true, output, new[] { 1, 1, 1 }, new[] { 2, 2, 1 });
            // Validation runs on opening, before any run.
            Assert.Equal("Validation was successful", Status(editor));
            Button run = Find<Button>(editor, "btnRun");
            Assert.True(run.Enabled);

            run.PerformClick();

            TabControl tabs = Find<TabControl>(editor, "tabCtrlRoot");
            // After the run there are exactly four tabs: the editor, one per used pair, and a last
            // page whose title is not checked.
            Assert.Equal(new[] { "Result of comparison 1", "Result of comparison 2", tabs.TabPages[3].Text }, tabs.TabPages.Cast<TabPage>().Skip(1).Select(t => t.Text));
            // The first result tab is selected.
            Assert.Equal(1, tabs.SelectedIndex);
            TabPage result = tabs.TabPages[1];
            Assert.Equal(6, Find<DataGridView>(result, "gvPerformance").Rows.Count);
            Assert.Equal(4, Find<DataGridView>(result, "gvStatistics").Rows.Count);
            Assert.Equal(2, Chart(result, "tsPlotAnd").Series.Count);
            Assert.Equal(1, Chart(result, "tsPlotDifference").Series.Count);
            Assert.Equal(2, Chart(result, "tsPlotVersus").Series.Count);
            // The log is named after the setup with a .log extension, and the editor's log box
            // shows the same text.
            string log = File.ReadAllText(Path.Combine(this.dir, "setup.log"));
            Assert.Contains("Result of comparison 2", log);
            // The observed Flow is missing at 04:00, so that pair is left out of the count.
            Assert.Contains("Number of pairs: 6", log);
            // Level has no gap, so comparison 2 pairs every step from 02:00 to 08:00.
            Assert.Contains("Number of pairs: 7", log);
            Assert.Equal(log, Find<TextBox>(editor, "tbLog").Text);
            // Run is disabled once the run is done. The title has no " *", the mark that the
            // second test shows appears after an edit.
            Assert.False(run.Enabled);
            Assert.Equal("Comparator - setup.tsc", this.form.Text);
            int helpID = 0;
            editor.GetHelpID(editor, ref helpID);
            Assert.Equal(601, helpID);

            // 02:00 to 08:00 holds seven observed steps, each paired.
            DfsFileInfo written = new DfsFileInfo(Path.Combine(this.dir, "out - Combination 2.dfs0"));
            // Each used pair goes to its own file, named from the output path with " - Combination
            // " and the pair number before the extension.
            Assert.Equal(new List<string> { "1: X", "2: Y", "3: Difference" }, written.ItemList);
            Assert.Equal(7, written.TimeSteps);
            // The gap keeps its step as a missing value, and each later value its own time.
            new DfsFileInfo().GetDfs0Item(Path.Combine(this.dir, "out - Combination 1.dfs0"), 1, out _, out _, out _, out double[] times, out double[] values, out _, out _);
            // The values match the observed Flow, which is h at hour h, with NaN in place of the
            // 04:00 value.
            Assert.Equal(new[] { 2.0, 3, double.NaN, 5, 6, 7, 8 }, values);
            // Times are stored as OLE Automation dates for hours 2 through 8.
            Assert.Equal(Enumerable.Range(2, 7).Select(h => new DateTime(2020, 1, 1, h, 0, 0).ToOADate()), times);
        }

        [Fact]
        public void StatusTellsWhatIsWrong()
        {
            this.form = new MainForm(null);
            this.form.Show();
            // With no setup, both missing files are reported, one message per line joined by CRLF.
            Assert.Equal("Observation file is not specified\r\nSimulation file is not specified", Status(this.form.Editor));
            this.form.Dispose();

            string obs = this.WriteFile("obs.dfs0", new DateTime(2020, 1, 1), 10);
            string bad = Path.Combine(this.dir, "bad.dfs0");
            File.WriteAllText(bad, "not a time series");
            // Only the observation side is named, because the simulation file here is valid.
            Assert.Equal("Invalid observation file", Status(this.Open(bad, obs, false, null, new[] { 1, 1, 1 })));
            this.form.Dispose();

            string late = this.WriteFile("late.dfs0", new DateTime(2021, 1, 1), 10);
            // late starts a year after obs ends, so the two periods do not overlap.
            Assert.Equal("Baseline (#f1) and simulation result (#f2) does not have a common period.", Status(this.Open(obs, late, false, null, new[] { 1, 1, 1 })));
            this.form.Dispose();

            // The only pair is not in use, so nothing is compared and Run stays disabled.
            CompareCtrl editor = this.Open(obs, this.WriteFile("sim.dfs0", new DateTime(2020, 1, 1), 10), false, null, new[] { 1, 1, 0 });
            Assert.Equal("No compare method defined", Status(editor));
            Assert.False(Find<Button>(editor, "btnRun").Enabled);

            // An edit marks the setup as unsaved with " *" in the title.
            Find<CheckBox>(editor, "cbSave").Checked = true;
            Assert.Equal("Comparator - setup.tsc *", this.form.Text);
            // Asking for output under a .txt name adds a second message below the first.
            Find<TextBox>(editor, "tbOutName").Text = Path.Combine(this.dir, "out.txt");
            Assert.Equal("No compare method defined\r\nInvalid file name for compare result", Status(editor));

            // A pair added in the grid takes the first items and is in use.
            Find<ToolStrip>(editor, "bindingNavigator1").Items["bindingNavigatorAddNewItem"].PerformClick();
            DataGridViewRow row = Find<DataGridView>(editor, "gvCombination").Rows[1];
            // The cells are number, observed item, simulated item and use flag. Now that a pair is
            // in use, the first message is gone.
            Assert.Equal(new object[] { 2, "1: Flow", "1: Flow", true }, row.Cells.Cast<DataGridViewCell>().Take(4).Select(c => c.Value));
            Assert.Equal("Invalid file name for compare result", Status(editor));

            // A side without items leaves the rows without an item there.
            Find<Combination>(editor, "combGrid").UpdateControl(new List<string>(), null);
            // UpdateControl is given an empty item list and null for its second argument.
            Assert.Null(row.Cells[1].Value);
        }

        [Fact]
        public void ViewLinkSelectsTabAndDeletingPairRekeysLaterTabs()
        {
            // There are three used pairs, all inside the window, so the run makes three result
            // tabs.
            CompareCtrl editor = this.Open(this.WriteFile("obs.dfs0", new DateTime(2020, 1, 1), 10), this.WriteFile("sim.dfs0", new DateTime(2020, 1, 1), 10), false, null, new[] { 1, 1, 1 }, new[] { 2, 2, 1 }, new[] { 1, 2, 1 });
            Find<Button>(editor, "btnRun").PerformClick();
            TabControl tabs = Find<TabControl>(editor, "tabCtrlRoot");
            DataGridView grid = Find<DataGridView>(editor, "gvCombination");
            // Column 4 shows the View link for a pair that has a result.
            Assert.Equal("View", grid.Rows[2].Cells[4].Value);

            ClickCell(grid, 4, 2);
            Assert.Equal("Result of comparison 3", tabs.SelectedTab.Text);

            // The navigator deletes the pair in the current row, row 1 here, which is pair 2.
            grid.CurrentCell = grid.Rows[1].Cells[0];
            ToolStrip navigator = Find<ToolStrip>(editor, "bindingNavigator1");
            Assert.True(navigator.Items["bindingNavigatorDeleteItem"].Enabled);
            navigator.Items["bindingNavigatorDeleteItem"].PerformClick();
            // Removing pair 2 retitles the tab of the old pair 3 as comparison 2.
            Assert.Equal(new[] { "Result of comparison 1", "Result of comparison 2" }, tabs.TabPages.Cast<TabPage>().Skip(1).Take(2).Select(t => t.Text));
            ClickCell(grid, 4, 1);
            // The link in that pair's new row 1 now selects tab page 2.
            Assert.Same(tabs.TabPages[2], tabs.SelectedTab);

            // Deleting a pair that has no result moves the later results up as well.
            this.form.Dispose();
            // Pair 1 is not in use, so only pair 2 gets a result tab.
            editor = this.Open(this.WriteFile("obs.dfs0", new DateTime(2020, 1, 1), 10), this.WriteFile("sim.dfs0", new DateTime(2020, 1, 1), 10), false, null, new[] { 1, 1, 0 }, new[] { 2, 2, 1 });
            Find<Button>(editor, "btnRun").PerformClick();
            tabs = Find<TabControl>(editor, "tabCtrlRoot");
            grid = Find<DataGridView>(editor, "gvCombination");
            grid.CurrentCell = grid.Rows[0].Cells[0];
            Find<ToolStrip>(editor, "bindingNavigator1").Items["bindingNavigatorDeleteItem"].PerformClick();
            Assert.Equal("Result of comparison 1", tabs.TabPages[1].Text);
            // Moving to the editor tab first means the click must change the selection for the
            // assertion to hold.
            tabs.SelectedIndex = 0;
            ClickCell(grid, 4, 0);
            Assert.Same(tabs.TabPages[1], tabs.SelectedTab);
        }

        [Fact]
        public void ResultPlotAndResultGridShowAResult()
        {
            CompareData data = new CompareData();
            data.ObsFileName = this.WriteFile("obs.dfs0", new DateTime(2020, 1, 1), 10);
            data.SimFileName = this.WriteFile("sim.dfs0", new DateTime(2020, 1, 1), 10);
            // Item 2, Level, is selected on both sides. The window spans the whole day, so all ten
            // steps fall inside it.
            data.SelectedObsItem = data.SelectedSimItem = 2;
            data.CompStartTime = new DateTime(2020, 1, 1);
            data.CompEndTime = new DateTime(2020, 1, 2);
            // The pair names Flow and Level with items 1 and 2, is numbered 1, and is in use.
            CombData pair = new CombData("Flow", "Level", 1, 2, 1, true);
            TSCEngine engine = new TSCEngine(data, pair);
            string errMsg = string.Empty;
            Assert.True(engine.RunEngine(ref errMsg));
            CompareResults results = new CompareResults(engine, pair, data);

            using (ResultPlot plot = new ResultPlot())
            {
                // Preview mode shows the first tab, with the selected Level item on the top chart
                // and nothing on the bottom chart.
                plot.GoPrieviewMode(data, true);
                TabControl tabs = Find<TabControl>(plot, "tcPlots");
                Assert.Equal(0, tabs.SelectedIndex);
                Assert.Equal("Level [m]", Chart(plot, "tsPlotTop").Series[0].Title);
                Assert.Equal(0, Chart(plot, "tsPlotBottom").Series.Count);

                // Result mode moves to the second tab; the versus chart holds one point per step,
                // ten here.
                plot.GoResultMode(results);
                Assert.Equal(1, tabs.SelectedIndex);
                Assert.Equal(10, Chart(plot, "tsPlotVersus").Series[0].XValues.Count);
                Assert.Equal("Difference [m]", Chart(plot, "tsPlotDifference").Series[0].Title);
            }
            using (ResultGrid grid = new ResultGrid())
            {
                // The standalone grid shows the same six performance rows and the log text of the
                // results.
                grid.UpdateControl(results);
                Assert.Equal(6, Find<DataGridView>(grid, "gvPerformance").Rows.Count);
                Assert.Equal("Baseline", Find<DataGridView>(grid, "gvStatistics").Columns[1].HeaderText);
                Assert.Equal(results.LogFile, Find<TextBox>(grid, "tbLog").Text);
            }
        }
    }
}
