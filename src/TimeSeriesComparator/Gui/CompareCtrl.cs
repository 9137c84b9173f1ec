/*
 * Drives an editor that compares an observed time series file with a simulated one. The two
 * file-selection controls and the date pickers write into one shared CompareData object, and the
 * combination grid pairs observation items with simulation items. Nearly every edit ends in
 * Validation, which sets the status text and the Run button and stores the result in
 * CompareData.IsValid. A run first saves the document. It then runs one engine per used
 * combination and adds a result tab for each success, keyed by combination Index. After that it
 * writes a log file next to the document and can write one dfs0 file per combination. The settings
 * tab always stays at index 0, and the log tab is kept detached until a run succeeds.
 */
namespace LANNOLOR.TimeSeriesComparator.Gui
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using LANNOLOR.DHIfl;
    using LANNOLOR.Generic.MikeZero;
    using LANNOLOR.Generic.MikeZero.DFS;
    using LANNOLOR.SetupEditorEx.Data;
    using LANNOLOR.SetupEditorEx.Gui;
    using LANNOLOR.TimeSeriesComparator.Data;
    using LANNOLOR.TimeSeriesComparator.Gui.Properties;
    using Microsoft.VisualC.MFC;

    /// <summary>
    /// The hosting editor calls this control through ILannolorSeEditor and IView. Opening a
    /// document calls OnOpenDocument and then UpdateControl, and saving calls OnSaveDocument.
    /// IHelpProvider maps the selected tab to a help ID.
    /// </summary>
    public class CompareCtrl : UserControl, IView, ILannolorSeEditor, IHelpProvider
    {
        /// <summary>
        /// The date pickers and both file-selection controls share this format. A picker whose
        /// CustomFormat is a single space is treated as having no value yet, and SetOverlapTime
        /// checks for exactly that marker.
        /// </summary>
        public const string TimeFormat = "dd/MM/yyyy HH:mm:ss";
        /// <summary>
        /// Holds the log page that the constructor detaches. A successful run adds it again after
        /// the result tabs, and ClearResults removes it together with every other page after the
        /// settings tab.
        /// </summary>
        private TabPage TabLog;
        /// <summary>
        /// Maps a combination Index to its result tab. It stays null until the first successful run
        /// or the first ClearResults, which is why readers check for null before use.
        /// </summary>
        private Dictionary<int, ResultTab> tabList;
        private IContainer components;
        private GroupBox gbObservation;
        private TSFileSelection tsObservation;
        private GroupBox gbSimulation;
        private TSFileSelection tsSimulation;
        private GroupBox gbInterval;
        private Label lblStart;
        private Label lblEndTime;
        private DateTimePicker dtPickStart;
        private DateTimePicker dtPickEnd;
        private BindingSource bsCompareFile;
        private Button btnRun;
        private Validation validationCtrl;
        private TabControl tabCtrlRoot;
        private TabPage tpSetting;
        private Combination combGrid;
        private GroupBox gbOutput;
        private Label label1;
        private Label label2;
        private Button btnOutFile;
        private TextBox tbOutTitle;
        private TextBox tbOutName;
        private SaveFileDialog saveOutputFileDlg;
        private GroupBox groupBox1;
        private TabPage tpLog;
        private TextBox tbLog;
        private GroupBox groupBox2;
        private CheckBox cbSave;

        /// <summary>
        /// The file-selection controls receive this same instance through SetCompareData, so their
        /// changes and this control's changes land in one object.
        /// </summary>
        public CompareData CompareData { get; private set; }

        public CompareCtrl()
        {
            // InitializeComponent must run first because every later line configures controls that
            // it creates.
            this.InitializeComponent();
            this.CompareData = new CompareData();
            // The pickers start blank and disabled. SetOverlapTime fills them in later, once both
            // files give a common interval.
            this.dtPickStart.Format = DateTimePickerFormat.Custom;
            this.dtPickStart.CustomFormat = " ";
            this.dtPickStart.Enabled = false;
            this.dtPickEnd.Format = DateTimePickerFormat.Custom;
            this.dtPickEnd.CustomFormat = " ";
            this.dtPickEnd.Enabled = false;
            this.tsObservation.TimeFormat = TimeFormat;
            this.tsSimulation.TimeFormat = TimeFormat;
            // Both file-selection controls report through the same two handlers, and those
            // handlers tell the controls apart by comparing the sender.
            this.tsObservation.CompareDataChanged += new EventHandler(this.UpdateData);
            this.tsSimulation.CompareDataChanged += new EventHandler(this.UpdateData);
            this.tsObservation.HandleInvalidFile += new EventHandler(this.HandleInvalidDfsFile);
            this.tsSimulation.HandleInvalidFile += new EventHandler(this.HandleInvalidDfsFile);
            this.tsObservation.SetCompareData(this.CompareData);
            this.tsSimulation.SetCompareData(this.CompareData);
            this.combGrid.ViewResult += new EventHandler(this.combGrid_ViewResult);
            this.combGrid.RowNumberChanged += new EventHandler(this.combGrid_RowNumberChanged);
            this.combGrid.RowSelected += new EventHandler(this.combGrid_RowSelected);
            this.combGrid.RowDeleted += new EventHandler(this.combGrid_RowDeleted);
            // InitializeComponent adds tpSetting before tpLog, so index 1 is the log page here.
            // Removing it keeps the log hidden until a run has written to it.
            this.TabLog = this.tabCtrlRoot.TabPages[1];
            this.tabCtrlRoot.TabPages.Remove(this.TabLog);
            this.EnableOutputControl(this.cbSave.Checked);
            // Validation reads the controls and sets the Run button, so it runs last, after every
            // control is wired and configured.
            this.CompareData.IsValid = this.Validation();
        }

        /// <summary>
        /// Removes the result tab of a deleted grid row and renumbers the tabs after it. It then
        /// refreshes validity and the stored combinations from the grid. If a run has already
        /// happened, it also re-enables Run.
        /// </summary>
        private void combGrid_RowDeleted(object sender, EventArgs e)
        {
            if ((this.tabList != null) && (this.tabList.Count > 0))
            {
                ViewResultEventArgs args = e as ViewResultEventArgs;
                if (e == null)
                {
                    return;
                }
                // tabList is keyed by combination Index, which is one higher than args.index.
                // After removing the row's tab, if it has one, every later key moves down by one
                // so the keys stay in step with the remaining grid rows. For example, deleting key
                // 2 from keys 1, 3 and 4 leaves 1, 2 and 3, and those tabs are retitled to match.
                if (this.tabList.ContainsKey(args.index + 1))
                {
                    ResultTab tab = this.tabList[args.index + 1];
                    this.tabCtrlRoot.TabPages.Remove(tab);
                    this.tabList.Remove(args.index + 1);
                }
                // The dictionary is rebuilt rather than rekeyed in place, because changing a
                // Dictionary while enumerating its Keys throws.
                Dictionary<int, ResultTab> dicList = new Dictionary<int, ResultTab>();


                foreach (int i in this.tabList.Keys)
                {
                    ResultTab resultTab = this.tabList[i];
                    if ((i > (args.index + 1)))
                    {
                        resultTab.UpdateTabTitle(string.Format(CompareResource.TextForComparisonResult, (i - 1)), (i - 1));
                        dicList.Add((i - 1), resultTab);
                    }
                    else
                    {
                        dicList.Add(i, resultTab);
                    }
                }
                this.tabList = dicList;
            }

            // This runs even when no result tabs exist, so deleting a row before any run still
            // marks the document modified and revalidates.
            this.CompareData.IsValid = this.Validation();
            this.CompareData.IsModified = true;
            this.CompareData.CombDataList = this.combGrid.GetCombData();
            this.UpdateRunButton();
        }

        /// <summary>
        /// Enables or disables the output name, title and browse button together. The constructor,
        /// UpdateControl and the save checkbox keep them in step with IncludeOutput.
        /// </summary>
        private void EnableOutputControl(bool enable)
        {
            this.tbOutName.Enabled = enable;
            this.tbOutTitle.Enabled = enable;
            this.btnOutFile.Enabled = enable;
        }

        /// <summary>
        /// Moves both file-selection controls to the item numbers of the row the user entered. The
        /// modified flag is read first and restored afterwards, so selecting a row alone leaves the
        /// document's modified state as it was.
        /// </summary>
        private void combGrid_RowSelected(object sender, EventArgs e)
        {
            RowEnterEventArgs args = e as RowEnterEventArgs;
            if (args != null)
            {
                bool wasModified = this.CompareData.IsModified;
                // Item numbers are 1-based and must not exceed the loaded item count. For example,
                // with 3 observation items a row naming item 4 leaves the observation selection
                // unchanged.
                if ((this.tsObservation.ItemCount > 0) && (this.tsObservation.ItemCount >= args.cd.ObsItemNo))
                {
                    this.tsObservation.SelectedItem = args.cd.ObsItemNo;
                }
                if ((this.tsSimulation.ItemCount > 0) && (this.tsSimulation.ItemCount >= args.cd.SimItemNo))
                {
                    this.tsSimulation.SelectedItem = args.cd.SimItemNo;
                }
                if (!wasModified)
                {
                    this.CompareData.IsModified = false;
                }
            }
        }

        /// <summary>
        /// Fires when rows are added or removed. It copies the grid's rows into CompareData so that
        /// saving and running use the current list.
        /// </summary>
        private void combGrid_RowNumberChanged(object sender, EventArgs e)
        {
            this.CompareData.IsValid = this.Validation();
            this.CompareData.IsModified = true;
            this.CompareData.CombDataList = this.combGrid.GetCombData();
            this.UpdateRunButton();
        }

        /// <summary>
        /// Brings the result tab of the chosen combination to the front. The IndexOf check requires
        /// the tab to still be in the tab control and not at the settings position.
        /// </summary>
        private void combGrid_ViewResult(object sender, EventArgs e)
        {
            ViewResultEventArgs args = e as ViewResultEventArgs;

            if ((this.tabList != null) && (this.tabList.Count > 0))
            {
                if ((this.tabList.ContainsKey(args.index) && (this.tabCtrlRoot.TabPages.IndexOf(this.tabList[args.index]) > 0)))
                {
                    this.tabCtrlRoot.SelectTab(this.tabList[args.index]);
                }
            }
        }

        /// <summary>
        /// Pushes a loaded CompareData into the controls. The item numbers and times are read
        /// first, because handlers that fire while the controls update, such as the picker
        /// ValueChanged handlers, write back into CompareData.
        /// </summary>
        public void UpdateControl()
        {
            int newObsItem = this.CompareData.SelectedObsItem;
            int newSimItem = this.CompareData.SelectedSimItem;
            DateTime newStart = this.CompareData.CompStartTime;
            DateTime newEnd = this.CompareData.CompEndTime;
            this.tsObservation.TSFileName = this.CompareData.ObsFileName;
            this.tsObservation.UpdateControl();
            // An item number of 0 or one beyond the file's item count leaves the selection unset.
            // Validation at the end replaces the IsValid values set here.
            if ((newObsItem > 0) && (newObsItem <= this.tsObservation.ItemCount))
            {
                this.CompareData.IsValid = true;
                this.tsObservation.SelectedItem = newObsItem;
            }
            else
            {
                this.CompareData.IsValid = false;
            }
            this.tsSimulation.TSFileName = this.CompareData.SimFileName;
            this.tsSimulation.UpdateControl();
            if ((newSimItem > 0) && (newSimItem <= this.tsSimulation.ItemCount))
            {
                this.CompareData.IsValid = true;
                this.tsSimulation.SelectedItem = newSimItem;
            }
            else
            {
                this.CompareData.IsValid = false;
            }
            // Switching to the real format clears the blank marker, so SetOverlapTime will not
            // later overwrite these loaded times.
            this.dtPickStart.CustomFormat = TimeFormat;
            this.dtPickEnd.CustomFormat = TimeFormat;
            this.dtPickStart.Enabled = true;
            this.dtPickEnd.Enabled = true;
            // DateTimePicker.Value throws when the value lies outside MinDate and MaxDate. A
            // default DateTime, for example, lies before MinDate, so both pickers are disabled
            // instead of showing a wrong date.
            try
            {
                this.dtPickStart.Value = newStart;
                this.dtPickEnd.Value = newEnd;
            }
            catch
            {
                this.dtPickStart.Enabled = false;
                this.dtPickEnd.Enabled = false;
            }
            // Placing the caret at the end keeps the file-name part of a long path in view.
            this.tbOutName.Text = this.CompareData.OutputPath;
            this.tbOutName.Select(this.tbOutName.Text.Length, 0);
            this.saveOutputFileDlg.FileName = this.CompareData.OutputTitle;
            this.tbOutTitle.Text = this.CompareData.OutputTitle;
            this.cbSave.Checked = this.CompareData.IncludeOutput;
            this.EnableOutputControl(this.CompareData.IncludeOutput);
            this.combGrid.SetCombination(this.CompareData.CombDataList);
            // Reset after all control updates, because their change handlers mark the data
            // modified while loading.
            this.CompareData.IsModified = false;
            this.CompareData.IsValid = this.Validation();
        }

        /// <summary>
        /// Commits any pending grid edit and copies the rows into CompareData. It runs only when
        /// the data is valid and Save reports the document as saved. Old results are cleared first.
        /// The first engine failure stops the loop and shows the error. Tabs added before the
        /// failure stay, while the log and the Run button are left unchanged.
        /// </summary>
        private void btnRun_Click(object sender, EventArgs e)
        {
            this.combGrid.EndEdit();
            this.CompareData.CombDataList = this.combGrid.GetCombData();
            if ((this.CompareData.IsValid && this.Save()))
            {
                this.ClearResults();
                StringBuilder bldLog = new StringBuilder();
                bool bSuccess = true;
                // Only rows marked as used are run. The loop counter is 1-based, so each row is
                // read at i - 1.
                List<CombData> combDataUsedList = this.CompareData.CombDataList.FindAll(l => l.isUsed);
                for (int i = 1; (i <= combDataUsedList.Count); i++)
                {
                    TSCEngine engine = new TSCEngine(this.CompareData, combDataUsedList[i - 1]);
                    string errMsg = string.Empty;
                    if (engine.RunEngine(ref errMsg))
                    {
                        // Each section of the log starts with the same title as its tab, followed
                        // by that result's own log text.
                        bldLog.AppendLine(string.Format(CompareResource.TextForComparisonResult, combDataUsedList[i - 1].Index));
                        bldLog.AppendLine();
                        CompareResults result = new CompareResults(engine, combDataUsedList[i - 1], this.CompareData);
                        bldLog.Append(result.LogFile);
                        bldLog.AppendLine();
                        ResultTab newTabPage = new ResultTab();
                        this.tabCtrlRoot.TabPages.Add(newTabPage);
                        newTabPage.UpdateTabPage(string.Format(CompareResource.TextForComparisonResult, combDataUsedList[i - 1].Index), result, combDataUsedList[i - 1].Index);
                        // Both file-selection controls are flagged as having run once any
                        // combination succeeds. ClearResults resets this flag.
                        this.tsObservation.HasRun = true;
                        this.tsSimulation.HasRun = true;
                        if (this.tabList == null)
                        {
                            this.tabList = new Dictionary<int, ResultTab>();
                        }
                        // Dictionary.Add throws on a repeated key, so each used combination needs
                        // a distinct Index. ClearResults empties the dictionary at the start of
                        // every run.
                        this.tabList.Add(combDataUsedList[i - 1].Index, newTabPage);

                        if (this.cbSave.Checked)
                        {
                            // Each combination gets its own output file, named after OutputPath
                            // with the combination Index added.
                            this.WriteOutputDfs0File(this.CompareData.OutputPath, combDataUsedList[i - 1].Index, engine.ObsValues, engine.SimValues, engine.Differences, engine.Times);
                        }
                    }
                    else
                    {
                        bSuccess = false;
                        this.validationCtrl.UpdateStatus(CompareResource.ErrorRunEngine + "\r\n" + errMsg);
                        break;
                    }
                }
                if (bSuccess)
                {
                    // The log is written next to the document, with the extension changed to log.
                    // The same string is assigned to the log text box inside the call, so the file
                    // and the tab always show the same text.
                    File.WriteAllText(Path.ChangeExtension(this.CompareData.FileName, "log"), this.tbLog.Text = bldLog.ToString());
                    this.tabCtrlRoot.TabPages.Add(this.TabLog);
                    // Result tabs were added before the log tab, so index 1 is the first result
                    // tab.
                    this.tabCtrlRoot.SelectTab(1);
                    this.combGrid.UpdateCombViewColumn();
                    // The changed text acts as a flag. UpdateRunButton re-enables the button only
                    // while this text is shown, and only after a later edit leaves the data valid.
                    this.btnRun.Text = CompareResource.TextForComparisonUpdate;
                    this.btnRun.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Writes one dfs0 file with items X, Y and Difference for a combination. For example, with
        /// filename C:\out\res.dfs0 and index 2 it writes C:\out\res - Combination 2.dfs0. The time
        /// axis type and time unit are copied from the observation file, and the axis starts at the
        /// start picker's value.
        /// </summary>
        private void WriteOutputDfs0File(string filename, int index, List<double> x, List<double> y, List<double> diff, List<DateTime> time)
        {
            string extractFile = Path.GetFileNameWithoutExtension(filename);
            extractFile = extractFile + " - Combination " + index.ToString() + ".dfs0";
            string directory = Path.GetDirectoryName(filename);
            filename = Path.Combine(directory, extractFile);

            DfsFactory factory = new DfsFactory();
            // Create the dfs file
            string curLANNOLORRegkey = LANNOLORRegistry.GetRootKey();
            string[] curLANNOLORRegkeySplit = curLANNOLORRegkey.Split('\\');
            // The major version is parsed from the last backslash-separated segment of the
            // registry root key. A segment that is not a whole number makes Int32.Parse throw.
            int majorVersion = Int32.Parse(curLANNOLORRegkeySplit[curLANNOLORRegkeySplit.Length - 1]);

            DfsBuilder builder = DfsBuilder.Create(this.tbOutTitle.Text, Resources.TimeSeries_DfsBuilder_AppTitle, majorVersion);
            builder.SetDataType(0);
            builder.SetGeographicalProjection(factory.CreateProjectionUndefined());

            IDfsTemporalAxis timeAxis;
            // An equidistant calendar axis keeps the observation file's time step. Any other axis
            // type is written as non-equidistant, with each step's offset given explicitly.
            if (this.tsObservation.DfsInfo.DFSFile.FileInfo.TimeAxis.TimeAxisType == TimeAxisType.CalendarEquidistant)
            {
                timeAxis = factory.CreateTemporalEqCalendarAxis(this.tsObservation.DfsInfo.DFSFile.FileInfo.TimeAxis.TimeUnit, this.dtPickStart.Value, 0, this.tsObservation.DfsInfo.DFSFile.FileInfo.TimeAxis.TimeStepInSeconds());
            }
            else
            {
                timeAxis = factory.CreateTemporalNonEqCalendarAxis(this.tsObservation.DfsInfo.DFSFile.FileInfo.TimeAxis.TimeUnit, this.dtPickStart.Value);
            }

            builder.SetTemporalAxis(timeAxis);
            builder.SetItemStatisticsType(StatType.RegularStat);

            // Define dynamic items

            // Observation
            IDfsDynamicItemInfo item = this.tsObservation.DfsInfo.DFSFile.ItemInfo[this.CompareData.CombDataList[index - 1].ObsItemNo - 1];
            // Each item is a single float value on an equidistant 0-D axis. Its quantity, unit and
            // value type come from the observation item of this combination, found at
            // CombDataList[index - 1].
            DfsDynamicItemBuilder itemBuilder = builder.CreateDynamicItemBuilder();
            itemBuilder.Set("X", eumQuantity.Create(item.Quantity.Item, item.Quantity.Unit), DfsSimpleType.Float);
            itemBuilder.SetValueType(item.ValueType);
            itemBuilder.SetAxis(factory.CreateAxisEqD0());
            itemBuilder.SetReferenceCoordinates(1, 2, 3);
            builder.AddDynamicItem(itemBuilder.GetDynamicItemInfo());

            // Simulation
            item = this.tsObservation.DfsInfo.DFSFile.ItemInfo[this.CompareData.CombDataList[index - 1].ObsItemNo - 1];
            itemBuilder = builder.CreateDynamicItemBuilder();
            itemBuilder.Set("Y", eumQuantity.Create(item.Quantity.Item, item.Quantity.Unit), DfsSimpleType.Float);
            itemBuilder.SetValueType(item.ValueType);
            itemBuilder.SetAxis(factory.CreateAxisEqD0());
            itemBuilder.SetReferenceCoordinates(1, 2, 3);
            builder.AddDynamicItem(itemBuilder.GetDynamicItemInfo());

            // Difference
            item = this.tsObservation.DfsInfo.DFSFile.ItemInfo[this.CompareData.CombDataList[index - 1].ObsItemNo - 1];
            itemBuilder = builder.CreateDynamicItemBuilder();
            itemBuilder.Set("Difference", eumQuantity.Create(item.Quantity.Item, item.Quantity.Unit), DfsSimpleType.Float);
            itemBuilder.SetValueType(item.ValueType);
            itemBuilder.SetAxis(factory.CreateAxisEqD0());
            itemBuilder.SetReferenceCoordinates(1, 2, 3);
            builder.AddDynamicItem(itemBuilder.GetDynamicItemInfo());

            // Create the file
            builder.CreateFile(filename);

            // Get the created dfs object implementation
            IDfsFile dfs = builder.GetFile();

            // Write data for all time steps and items
            for (int j = 0; (j < x.Count); j++)
            {
                // The three WriteItemTimeStepNext calls per step must follow the order in which
                // the items were added: X, then Y, then Difference. The step time is given in
                // seconds since the first time, so times of 00:00 and 00:30 are written as 0 and
                // 1800.
                double writeInterval = (time[j] - time[0]).TotalSeconds;
                dfs.WriteItemTimeStepNext(writeInterval, new float[] { (float)x[j] });

                dfs.WriteItemTimeStepNext(writeInterval, new float[] { (float)y[j] });

                dfs.WriteItemTimeStepNext(writeInterval, new float[] { (float)diff[j] });
            }

            // Close the file
            dfs.Close();
        }

        /// <summary>
        /// Passes only when the grid has at least one row marked as used. On success it stores the
        /// rows in CompareData. On failure it replaces errorMsg and leaves the stored list
        /// unchanged.
        /// </summary>
        public bool ValidateCombination(ref string errorMsg)
        {
            bool isValid = true;
            List<CombData> combRows = this.combGrid.GetCombData();
            if ((combRows == null) || (combRows.Count < 1) || combRows.Find(c => c.isUsed) == null)
            {
                errorMsg = CompareResource.NoCompDefined;
                isValid = false;
            }
            else
            {
                this.CompareData.CombDataList = combRows;
            }
            return isValid;
        }

        /// <summary>
        /// A missing file name fails, and so does a loaded file that reports itself as invalid. A
        /// null DfsInfo does not fail the second check. Messages for both sides are joined with
        /// CRLF. Any failure also disables the pickers.
        /// </summary>
        public bool ValidateInputFile(ref string errorMsg)
        {
            bool isValid = true;
            if (string.IsNullOrEmpty(this.CompareData.ObsFileName))
            {
                isValid = false;
                errorMsg = CompareResource.NoObsFile;
            }
            else if (this.tsObservation.DfsInfo != null && !this.tsObservation.DfsInfo.IsValid)
            {
                isValid = false;
                errorMsg = CompareResource.InvalidObsFile;
            }
            if (string.IsNullOrEmpty(this.CompareData.SimFileName))
            {
                isValid = false;
                errorMsg += string.IsNullOrEmpty(errorMsg) ? CompareResource.NoSimFile : ("\r\n" + CompareResource.NoSimFile);
            }
            else if (this.tsSimulation.DfsInfo != null && !this.tsSimulation.DfsInfo.IsValid)
            {
                isValid = false;
                errorMsg += string.IsNullOrEmpty(errorMsg) ? CompareResource.InvalidSimFile : ("\r\n" + CompareResource.InvalidSimFile);
            }
            if (!isValid)
            {
                this.dtPickStart.Enabled = false;
                this.dtPickEnd.Enabled = false;
            }
            return isValid;
        }

        /// <summary>
        /// Checks run in this order: input files, time interval, combinations, then output file. If
        /// the input files fail, only their message is shown and the other checks are skipped. The
        /// Run button is enabled only when every check passed. Otherwise the joined error text
        /// replaces any success status written along the way.
        /// </summary>
        public bool Validation()
        {
            bool isValid = true;
            string errorMsg = string.Empty;
            isValid = this.ValidateInputFile(ref errorMsg);
            if (!isValid)
            {
                this.validationCtrl.UpdateStatus(errorMsg);
                this.btnRun.Enabled = false;
            }
            else
            {
                string strTimeErrorMsg = string.Empty;
                // ValidateTime is given its own empty string, so its message is added to the
                // others rather than replacing them.
                isValid = this.ValidateTime(ref strTimeErrorMsg);
                if (!isValid)
                {
                    errorMsg += (string.IsNullOrEmpty(errorMsg) ? strTimeErrorMsg : ("\r\n" + strTimeErrorMsg));
                    this.btnRun.Enabled = false;
                }

                strTimeErrorMsg = string.Empty;
                if (!this.ValidateCombination(ref strTimeErrorMsg))
                {
                    isValid = false;
                    errorMsg += (string.IsNullOrEmpty(errorMsg) ? strTimeErrorMsg : ("\r\n" + strTimeErrorMsg));
                    this.btnRun.Enabled = false;
                }

                if (this.CompareData.IncludeOutput)
                {
                    // With output turned on, the path must be non-empty and end in exactly
                    // ".dfs0". The comparison is case-sensitive, so OUT.DFS0 fails. If the path
                    // has a directory, that directory must exist. A bare file name has an empty
                    // directory and passes.
                    string strOutFile = this.tbOutName.Text.Trim();
                    string strOutDir = string.IsNullOrEmpty(strOutFile) ? string.Empty : Path.GetDirectoryName(strOutFile);
                    if (string.IsNullOrEmpty(strOutFile))
                    {
                        isValid = false;
                        errorMsg += string.IsNullOrEmpty(errorMsg) ? CompareResource.NoOutFile : ("\r\n" + CompareResource.NoOutFile);
                        this.btnRun.Enabled = false;
                    }
                    else if (Path.GetExtension(strOutFile) != ".dfs0" || (!string.IsNullOrEmpty(strOutDir) && !Directory.Exists(strOutDir)))
                    {
                        isValid = false;
                        errorMsg += string.IsNullOrEmpty(errorMsg) ? CompareResource.InvalidOutFile : ("\r\n" + CompareResource.InvalidOutFile);
                        this.btnRun.Enabled = false;
                    }
                    else
                    {
                        this.validationCtrl.UpdateStatus(CompareResource.ValidationSuccessful);
                        if (isValid)
                        {
                            this.btnRun.Enabled = true;
                        }
                    }
                }
                else
                {
                    this.validationCtrl.UpdateStatus(CompareResource.ValidationSuccessful);
                    if (isValid)
                    {
                        this.btnRun.Enabled = true;
                    }
                }

                if (!isValid)
                {
                    this.validationCtrl.UpdateStatus(errorMsg);
                }
            }
            return isValid;
        }

        /// <summary>
        /// Enables the pickers and then checks the picked interval against the two files. Touching
        /// ranges count as no overlap: observation ending exactly when simulation starts is
        /// rejected. The start must not come after the end and must not come before the overlap
        /// start, and the end must not come after the overlap end.
        /// </summary>
        public bool ValidateTime(ref string errorMsg)
        {
            bool isValid = true;
            this.dtPickStart.Enabled = true;
            this.dtPickEnd.Enabled = true;
            if (this.tsSimulation.StartTime >= this.tsObservation.EndTime || this.tsSimulation.EndTime <= this.tsObservation.StartTime)
            {
                errorMsg = CompareResource.NoCommonInterval;
                this.dtPickStart.Enabled = false;
                this.dtPickEnd.Enabled = false;
                isValid = false;
            }
            else
            {
                DateTime startOverlap, endOverlap;
                if (this.GetOverlapTime(out startOverlap, out endOverlap))
                {
                    if ((this.dtPickStart.Value > this.dtPickEnd.Value) || (this.dtPickStart.Value < startOverlap))
                    {
                        errorMsg = CompareResource.InvalidStartTime;
                        isValid = false;
                    }
                    if (this.dtPickEnd.Value > endOverlap)
                    {
                        errorMsg += string.IsNullOrEmpty(errorMsg) ? CompareResource.InvalidEndTime : ("\r\n" + CompareResource.InvalidEndTime);
                        isValid = false;
                    }
                }
                else
                {
                    // GetOverlapTime can also fail when a file's start time is at or below the
                    // picker's MinDate, for example when a file is not yet loaded. That case is
                    // reported as an invalid start.
                    errorMsg = CompareResource.InvalidStartTime;
                    isValid = false;
                }
            }
            return isValid;
        }

        /// <summary>
        /// Copies a file-selection control's file name and selected item into CompareData. When an
        /// already set file name changes to a different one, earlier results are cleared, but the
        /// first load clears nothing. The grid receives the new item list for the changed side and
        /// null for the other side.
        /// </summary>
        private void UpdateData(object sender, EventArgs e)
        {
            TSFileSelection tsSelection = sender as TSFileSelection;
            if (tsSelection != null)
            {
                this.CompareData.IsModified = true;
                if (tsSelection == this.tsObservation)
                {
                    if (!string.IsNullOrEmpty(this.CompareData.ObsFileName) && this.CompareData.ObsFileName != this.tsObservation.TSFileName)
                    {
                        this.ClearResults();
                    }
                    this.CompareData.ObsFileName = this.tsObservation.TSFileName;
                    this.CompareData.SelectedObsItem = this.tsObservation.SelectedItem;
                    if (this.tsObservation.ItemList != null && this.tsObservation.ItemList.Count > 0)
                    {
                        this.combGrid.UpdateControl(this.tsObservation.ItemList, null);
                    }
                }
                else if (tsSelection == this.tsSimulation)
                {
                    if (!string.IsNullOrEmpty(this.CompareData.SimFileName) && this.CompareData.SimFileName != this.tsSimulation.TSFileName)
                    {
                        this.ClearResults();
                    }
                    this.CompareData.SimFileName = this.tsSimulation.TSFileName;
                    this.CompareData.SelectedSimItem = this.tsSimulation.SelectedItem;
                    if (this.tsSimulation.ItemList != null && this.tsSimulation.ItemList.Count > 0)
                    {
                        this.combGrid.UpdateControl(null, this.tsSimulation.ItemList);
                    }
                }
                this.CompareData.IsValid = this.Validation();
            }
        }

        /// <summary>
        /// Removes every page after the settings tab, including the log tab if it is shown. It then
        /// resets the tab map and both HasRun flags.
        /// </summary>
        private void ClearResults()
        {
            while (this.tabCtrlRoot.TabCount > 1)
            {
                this.tabCtrlRoot.TabPages.RemoveAt(1);
            }
            this.tabList = new Dictionary<int, ResultTab>();
            this.tsObservation.HasRun = false;
            this.tsSimulation.HasRun = false;
        }

        /// <summary>
        /// An invalid file sets IsValid to false and disables Run without a full check. A valid
        /// file is revalidated and can then fill the blank pickers with the overlap.
        /// </summary>
        private void HandleInvalidDfsFile(object sender, EventArgs e)
        {
            TSSelectionArgs args = e as TSSelectionArgs;
            this.CompareData.IsValid = args.isValid;
            if (!args.isValid)
            {
                this.btnRun.Enabled = false;
            }
            else
            {
                this.CompareData.IsValid = this.Validation();
                this.SetOverlapTime();
            }
        }

        /// <summary>
        /// The time is stored before validating because UpdateTSTimeSpan reads the interval from
        /// CompareData, not from the pickers.
        /// </summary>
        private void dtPickStart_ValueChanged(object sender, EventArgs e)
        {
            this.CompareData.CompStartTime = this.dtPickStart.Value;
            this.CompareData.IsValid = this.Validation();
            this.CompareData.IsModified = true;
            this.UpdateRunButton();
            this.UpdateTSTimeSpan();
        }

        private void dtPickEnd_ValueChanged(object sender, EventArgs e)
        {
            this.CompareData.CompEndTime = this.dtPickEnd.Value;
            this.CompareData.IsValid = this.Validation();
            this.CompareData.IsModified = true;
            this.UpdateRunButton();
            this.UpdateTSTimeSpan();
        }

        /// <summary>
        /// Only ever enables the button, and only after a run has changed its text. Disabling is
        /// left to Validation.
        /// </summary>
        private void UpdateRunButton()
        {
            if (this.CompareData.IsValid && this.btnRun.Text == CompareResource.TextForComparisonUpdate)
            {
                this.btnRun.Enabled = true;
            }
        }

        /// <summary>
        /// Fills only pickers that still show the blank marker, so a loaded or user-chosen interval
        /// is kept. The format is set before the value, and setting the value fires the
        /// ValueChanged handlers, which store the time in CompareData.
        /// </summary>
        private void SetOverlapTime()
        {
            DateTime startOverlap, endOverlap;
            if (this.GetOverlapTime(out startOverlap, out endOverlap))
            {
                this.dtPickStart.Enabled = true;
                this.dtPickEnd.Enabled = true;
                if (this.dtPickStart.CustomFormat == " ")
                {
                    this.dtPickStart.CustomFormat = TimeFormat;
                    this.dtPickStart.Value = startOverlap;
                }
                if (this.dtPickEnd.CustomFormat == " ")
                {
                    this.dtPickEnd.CustomFormat = TimeFormat;
                    this.dtPickEnd.Value = endOverlap;
                }
            }
            else
            {
                this.dtPickStart.Enabled = false;
                this.dtPickEnd.Enabled = false;
            }
        }

        /// <summary>
        /// Returns the later of the two starts and the earlier of the two ends. For example,
        /// observation 01:00 to 05:00 and simulation 03:00 to 08:00 give 03:00 to 05:00. It returns
        /// false with both outputs at MinValue when the ranges do not overlap or when either start
        /// is at or below the picker's MinDate. The controls start with DateTime(0), which is below
        /// MinDate.
        /// </summary>
        private bool GetOverlapTime(out DateTime start, out DateTime end)
        {
            start = DateTime.MinValue;
            end = DateTime.MinValue;
            if ((this.tsSimulation.StartTime >= this.tsObservation.EndTime) || (this.tsSimulation.EndTime <= this.tsObservation.StartTime)
                || (this.tsSimulation.StartTime <= this.dtPickStart.MinDate) || (this.tsObservation.StartTime <= this.dtPickStart.MinDate))
            {
                return false;
            }
            if (this.tsObservation.EndTime > this.tsSimulation.StartTime)
            {
                start = (this.tsObservation.StartTime > this.tsSimulation.StartTime) ? this.tsObservation.StartTime : this.tsSimulation.StartTime;
                end = (this.tsObservation.EndTime > this.tsSimulation.EndTime) ? this.tsSimulation.EndTime : this.tsObservation.EndTime;
            }
            else if (this.tsSimulation.EndTime > this.tsObservation.StartTime)
            {
                start = (this.tsSimulation.StartTime > this.tsObservation.StartTime) ? this.tsSimulation.StartTime : this.tsObservation.StartTime;
                end = (this.tsSimulation.EndTime > this.tsObservation.EndTime) ? this.tsObservation.EndTime : this.tsSimulation.EndTime;
            }
            return true;
        }

        private bool Save()
        {
            // SendMessage delivers this message to the process's main window and waits for it to
            // be handled. The result then reflects the state afterwards: true only if the data is
            // no longer marked modified and the document file exists.
            LannolorSeUtil.SendMessage(Process.GetCurrentProcess().MainWindowHandle, 0x111, (IntPtr)0xe103, IntPtr.Zero);
            if (!(this.CompareData.IsModified) && File.Exists(this.CompareData.FileName))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Setting the text fires tbOutName_TextChanged, which validates the path and stores it in
        /// CompareData.
        /// </summary>
        private void btnOutFile_Click(object sender, EventArgs e)
        {
            if (this.saveOutputFileDlg.ShowDialog(this) == DialogResult.OK)
            {
                this.tbOutName.Text = this.saveOutputFileDlg.FileName;
                this.tbOutName.Select(this.tbOutName.Text.Length, 0);
            }
        }

        private void tbOutName_TextChanged(object sender, EventArgs e)
        {
            // Validation reads tbOutName.Text directly, so it does not depend on OutputPath having
            // been updated first.
            this.CompareData.IsValid = this.Validation();
            this.CompareData.OutputPath = this.tbOutName.Text;
            this.CompareData.IsModified = true;
            this.UpdateRunButton();
        }

        private void tbOutTitle_TextChanged(object sender, EventArgs e)
        {
            this.CompareData.IsValid = this.Validation();
            this.CompareData.OutputTitle = this.tbOutTitle.Text;
            this.CompareData.IsModified = true;
            this.UpdateRunButton();
        }

        /// <summary>
        /// Sets the chart range of both file-selection controls to the chosen interval, converted
        /// to OLE Automation dates. Nothing changes while the interval is invalid.
        /// </summary>
        private void UpdateTSTimeSpan()
        {
            string errorMessage = string.Empty;
            if (this.ValidateTime(ref errorMessage))
            {
                this.tsObservation.UpdateXAxisMinMax(this.CompareData.CompStartTime.ToOADate(), this.CompareData.CompEndTime.ToOADate());
                this.tsSimulation.UpdateXAxisMinMax(this.CompareData.CompStartTime.ToOADate(), this.CompareData.CompEndTime.ToOADate());
            }
        }

        private void cbSave_CheckedChanged(object sender, EventArgs e)
        {
            this.EnableOutputControl(this.cbSave.Checked);
            // IncludeOutput is stored before Validation because the output path is checked only
            // when IncludeOutput is set.
            this.CompareData.IncludeOutput = this.cbSave.Checked;
            this.CompareData.IsModified = true;
            this.CompareData.IsValid = this.Validation();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the child controls. tpSetting is added to the tab control before
        /// tpLog, so tpLog sits at index 1, which the constructor relies on. Both file-selection
        /// controls start with DateTime(0) times, which GetOverlapTime treats as no file loaded.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CompareCtrl));
            this.gbObservation = new GroupBox();
            this.gbSimulation = new GroupBox();
            this.gbInterval = new GroupBox();
            this.dtPickEnd = new DateTimePicker();
            this.dtPickStart = new DateTimePicker();
            this.lblEndTime = new Label();
            this.lblStart = new Label();
            this.btnRun = new Button();
            this.tabCtrlRoot = new TabControl();
            this.tpSetting = new TabPage();
            this.groupBox2 = new GroupBox();
            this.groupBox1 = new GroupBox();
            this.gbOutput = new GroupBox();
            this.btnOutFile = new Button();
            this.tbOutTitle = new TextBox();
            this.tbOutName = new TextBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.tpLog = new TabPage();
            this.tbLog = new TextBox();
            this.saveOutputFileDlg = new SaveFileDialog();
            this.cbSave = new CheckBox();
            this.bsCompareFile = new BindingSource(this.components);
            this.validationCtrl = new Validation();
            this.combGrid = new Combination();
            this.tsObservation = new TSFileSelection();
            this.tsSimulation = new TSFileSelection();

            this.gbObservation.SuspendLayout();
            this.gbSimulation.SuspendLayout();
            this.gbInterval.SuspendLayout();
            this.tabCtrlRoot.SuspendLayout();
            this.tpSetting.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbOutput.SuspendLayout();
            this.tpLog.SuspendLayout();
            ((ISupportInitialize)(this.bsCompareFile)).BeginInit();
            this.SuspendLayout();

            this.gbObservation.Controls.Add(this.tsObservation);
            resources.ApplyResources(this.gbObservation, "gbObservation");
            this.gbObservation.Name = "gbObservation";
            this.gbObservation.TabStop = false;

            this.gbSimulation.Controls.Add(this.tsSimulation);
            resources.ApplyResources(this.gbSimulation, "gbSimulation");
            this.gbSimulation.Name = "gbSimulation";
            this.gbSimulation.TabStop = false;

            this.gbInterval.Controls.Add(this.dtPickEnd);
            this.gbInterval.Controls.Add(this.dtPickStart);
            this.gbInterval.Controls.Add(this.lblEndTime);
            this.gbInterval.Controls.Add(this.lblStart);
            resources.ApplyResources(this.gbInterval, "gbInterval");
            this.gbInterval.Name = "gbInterval";
            this.gbInterval.TabStop = false;

            resources.ApplyResources(this.dtPickEnd, "dtPickEnd");
            this.dtPickEnd.Name = "dtPickEnd";
            this.dtPickEnd.ValueChanged += new EventHandler(this.dtPickEnd_ValueChanged);

            resources.ApplyResources(this.dtPickStart, "dtPickStart");
            this.dtPickStart.Name = "dtPickStart";
            this.dtPickStart.ValueChanged += new EventHandler(this.dtPickStart_ValueChanged);

            resources.ApplyResources(this.lblEndTime, "lblEndTime");
            this.lblEndTime.Name = "lblEndTime";

            resources.ApplyResources(this.lblStart, "lblStart");
            this.lblStart.Name = "lblStart";

            resources.ApplyResources(this.btnRun, "btnRun");
            this.btnRun.Name = "btnRun";
            this.btnRun.UseVisualStyleBackColor = true;
            this.btnRun.Click += new EventHandler(this.btnRun_Click);

            this.tabCtrlRoot.Controls.Add(this.tpSetting);
            this.tabCtrlRoot.Controls.Add(this.tpLog);
            resources.ApplyResources(this.tabCtrlRoot, "tabCtrlRoot");
            this.tabCtrlRoot.Name = "tabCtrlRoot";
            this.tabCtrlRoot.SelectedIndex = 0;

            resources.ApplyResources(this.tpSetting, "tpSetting");
            this.tpSetting.BackColor = SystemColors.Control;
            this.tpSetting.Controls.Add(this.groupBox2);
            this.tpSetting.Controls.Add(this.groupBox1);
            this.tpSetting.Controls.Add(this.gbOutput);
            this.tpSetting.Controls.Add(this.gbInterval);
            this.tpSetting.Controls.Add(this.gbObservation);
            this.tpSetting.Controls.Add(this.btnRun);
            this.tpSetting.Controls.Add(this.gbSimulation);
            this.tpSetting.Name = "tpSetting";

            this.groupBox2.Controls.Add(this.validationCtrl);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;

            this.groupBox1.Controls.Add(this.combGrid);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;

            this.gbOutput.Controls.Add(this.cbSave);
            this.gbOutput.Controls.Add(this.btnOutFile);
            this.gbOutput.Controls.Add(this.tbOutTitle);
            this.gbOutput.Controls.Add(this.tbOutName);
            this.gbOutput.Controls.Add(this.label2);
            this.gbOutput.Controls.Add(this.label1);
            resources.ApplyResources(this.gbOutput, "gbOutput");
            this.gbOutput.Name = "gbOutput";
            this.gbOutput.TabStop = false;

            resources.ApplyResources(this.btnOutFile, "btnOutFile");
            this.btnOutFile.Name = "btnOutFile";
            this.btnOutFile.UseVisualStyleBackColor = true;
            this.btnOutFile.Click += new EventHandler(this.btnOutFile_Click);

            resources.ApplyResources(this.tbOutTitle, "tbOutTitle");
            this.tbOutTitle.Name = "tbOutTitle";
            this.tbOutTitle.TextChanged += new EventHandler(this.tbOutTitle_TextChanged);

            resources.ApplyResources(this.tbOutName, "tbOutName");
            this.tbOutName.Name = "tbOutName";
            this.tbOutName.TextChanged += new EventHandler(this.tbOutName_TextChanged);

            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";

            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";

            this.tpLog.Controls.Add(this.tbLog);
            resources.ApplyResources(this.tpLog, "tpLog");
            this.tpLog.Name = "tpLog";
            this.tpLog.UseVisualStyleBackColor = true;

            this.tbLog.BackColor = SystemColors.Window;
            resources.ApplyResources(this.tbLog, "tbLog");
            this.tbLog.Name = "tbLog";
            this.tbLog.ReadOnly = true;

            resources.ApplyResources(this.saveOutputFileDlg, "saveOutputFileDlg");

            resources.ApplyResources(this.cbSave, "cbSave");
            this.cbSave.Name = "cbSave";
            this.cbSave.UseVisualStyleBackColor = true;
            this.cbSave.CheckedChanged += new EventHandler(this.cbSave_CheckedChanged);

            this.bsCompareFile.DataSource = typeof(CompareData);

            resources.ApplyResources(this.validationCtrl, "validationCtrl");
            this.validationCtrl.Name = "validationCtrl";
            this.validationCtrl.TabStop = false;

            this.combGrid.CombTable = null;
            resources.ApplyResources(this.combGrid, "combGrid");
            this.combGrid.Name = "combGrid";
            this.combGrid.ObsFileList = null;
            this.combGrid.SimFileList = null;

            this.tsObservation.AllowDrop = true;
            this.tsObservation.EndTime = new DateTime(0L);
            this.tsObservation.HasRun = false;
            this.tsObservation.ItemCount = 0;
            this.tsObservation.ItemList = null;
            resources.ApplyResources(this.tsObservation, "tsObservation");
            this.tsObservation.Name = "tsObservation";
            this.tsObservation.ObsSim = 0;
            this.tsObservation.SelectedItem = 0;
            this.tsObservation.StartTime = new DateTime(0L);
            this.tsObservation.TimeFormat = null;
            this.tsObservation.TSFileName = null;

            this.tsSimulation.AllowDrop = true;
            this.tsSimulation.EndTime = new DateTime(0L);
            this.tsSimulation.HasRun = false;
            this.tsSimulation.ItemCount = 0;
            this.tsSimulation.ItemList = null;
            resources.ApplyResources(this.tsSimulation, "tsSimulation");
            this.tsSimulation.Name = "tsSimulation";
            this.tsSimulation.ObsSim = 1;
            this.tsSimulation.SelectedItem = 0;
            this.tsSimulation.StartTime = new DateTime(0L);
            this.tsSimulation.TimeFormat = null;
            this.tsSimulation.TSFileName = null;

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tabCtrlRoot);
            this.Name = "CompareCtrl";

            this.gbObservation.ResumeLayout(false);
            this.gbSimulation.ResumeLayout(false);
            this.gbInterval.ResumeLayout(false);
            this.gbInterval.PerformLayout();
            this.tabCtrlRoot.ResumeLayout(false);
            this.tpSetting.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.gbOutput.ResumeLayout(false);
            this.gbOutput.PerformLayout();
            this.tpLog.ResumeLayout(false);
            this.tpLog.PerformLayout();
            ((ISupportInitialize)(this.bsCompareFile)).EndInit();
            this.ResumeLayout(false);
        }

        public void OnActivateView(bool activate)
        {
        }

        /// <summary>
        /// Forwards CompareData's file-change notice to the host together with the current modified
        /// flag. Host must be set before that notice is raised.
        /// </summary>
        public void OnInitialUpdate()
        {
            this.CompareData.NoticeFileChanged += new EventHandler(this.CompareData_NoticeFileChanged);
        }

        public void OnUpdate()
        {
        }

        private void CompareData_NoticeFileChanged(object sender, EventArgs e)
        {
            this.Host.OnDataChanged(this.CompareData.IsModified);
        }

        /// <summary>
        /// Set by the hosting editor. Both the change notice handler and OnSaveDocument call it
        /// without a null check.
        /// </summary>
        public ILannolorSeEditorHost Host { get; set; }

        public bool OnCloseDocument()
        {
            return true;
        }

        public bool OnNewDocument()
        {
            return true;
        }

        /// <summary>
        /// Loads the document and then pushes it into the controls. UpdateControl also resets
        /// IsModified and revalidates.
        /// </summary>
        public bool OnOpenDocument(string filePath)
        {
            this.CompareData.Load(filePath);
            this.UpdateControl();
            return true;
        }

        public bool OnSaveDocument(string filePath)
        {
            // Validate(true) finishes pending edits in the focused control, and EndEdit commits
            // the grid. Both run so that the latest edits reach CompareData before it is written.
            this.Validate(true);
            this.combGrid.EndEdit();
            this.CompareData.CombDataList = this.combGrid.GetCombData();

            this.CompareData.Save(filePath);
            this.CompareData.IsModified = false;
            this.Host.OnDataChanged(false);
            return true;
        }

        public void Undo()
        {

        }

        public void Redo()
        {
        }

        /// <summary>
        /// Picks a help ID from the selected tab. Result tabs are recognized by their ResultTab
        /// type. When no tab matches, helpID is left as the caller passed it.
        /// </summary>
        public bool GetHelpID(Control ctrl, ref int helpID)
        {
            if (this.tabCtrlRoot.SelectedTab == this.tpSetting)
            {
                helpID = 600;
                return true;
            }
            else if (this.tabCtrlRoot.SelectedTab == this.tpLog)
            {
                helpID = 602;
                return true;
            }
            else if (this.tabCtrlRoot.SelectedTab.GetType() == typeof(ResultTab))
            {
                helpID = 601;
                return true;
            }
            return true;
        }
    }
}
