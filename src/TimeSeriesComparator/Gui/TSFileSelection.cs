/*
 * A Windows Forms user control that lets the user pick one dfs0 time series file by dialog, drag
 * and drop or typed path, shows its title, start and end time, step count and step length, and
 * plots one chosen item. Every file change goes through UpdateControl, which reads the file info
 * and rebinds the item combo box. The rebinding replots through the selection handler, then
 * HandleInvalidFile carries the validity flag and CompareDataChanged is raised. Each plotted item
 * is also stored as a TimeSeries in the shared CompareData, so SetCompareData must come before any
 * file is loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using LANNOLOR.TimeSeriesComparator.Data;
using LANNOLOR.MHydro.TSPlotManagerUserCtrl;
using System.Drawing.Drawing2D;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Drawing;
using Steema.TeeChart;
using TimeSeriesComparatorLib;

namespace LANNOLOR.TimeSeriesComparator.Gui
{
    public class TSFileSelection : System.Windows.Forms.UserControl
    {
        public event EventHandler CompareDataChanged;
        public event EventHandler HandleInvalidFile;
        public string TSFileName { get; set; }
        /// <summary>
        /// Item number counted from 1: setting 3 selects combo index 2.
        /// </summary>
        public int SelectedItem
        {
            get
            {
                return m_selectedItem;
            }
            set
            {
                // Changing the index runs cbSelectItem_SelectedIndexChanged, which replots the
                // item before the value is stored here.
                cbSelectItem.SelectedIndex = value - 1;
                m_selectedItem = value;
            }
        }

        public int ItemCount { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public string TimeFormat { get; set; }
        public DfsFileInfo DfsInfo { get; private set; }
        public List<string> ItemList { get; set; }

        // 0 = observation 1 = simulation
        public int ObsSim { get; set; }
        private int m_selectedItem;
        /// <summary>
        /// While true and a file name is set, changing the file first asks the user to confirm;
        /// UpdateControl resets it to false.
        /// </summary>
        public bool HasRun { get; set; }

        /// <summary>
        /// Shared comparison data that receives each plotted series; UpdatePlotControl reads its
        /// lists, so it must be set before a file is loaded.
        /// </summary>
        private CompareData data;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblFilename;
        private System.Windows.Forms.Label lblItem;
        private System.Windows.Forms.Label lblAxis;
        private System.Windows.Forms.OpenFileDialog openTSFileDlg;
        private System.Windows.Forms.ComboBox cbSelectItem;
        private System.Windows.Forms.Label lblStart;
        private System.Windows.Forms.Label lblEnd;
        private System.Windows.Forms.Label lblStep;
        private System.Windows.Forms.TextBox tbStartTime;
        private System.Windows.Forms.TextBox tbEndTime;
        private System.Windows.Forms.TextBox tbTimeStep;
        private System.Windows.Forms.TextBox tbFileName;
        private System.Windows.Forms.Button btnSelectFile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbTitle;
        private LANNOLOR.MHydro.TSPlotManagerUserCtrl.TSPlot tsPlotItem;
        private System.Windows.Forms.Label lblTimeStep;
        private System.Windows.Forms.TextBox tbTimeStepLength;

        public TSFileSelection()
        {
            InitializeComponent();
            tsPlotItem.ShowNoLegend();
            lblTimeStep.Visible = false;
            tbTimeStepLength.Visible = false;
        }

        public void SetCompareData(CompareData d)
        {
            data = d;
        }

        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            // Only when a file is already set and HasRun is true does the user get asked;
            // answering No keeps the current file.
            if (openTSFileDlg.ShowDialog(this) == DialogResult.OK)
            {
                // change file name
                if (!string.IsNullOrEmpty(this.TSFileName) && HasRun)
                {
                    DialogResult result = MessageBox.Show(Properties.CompareResource.WarningChangeFile, Properties.CompareResource.AppTitle,
                               MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        return;
                    }
                }

                TSFileName = openTSFileDlg.FileName;
                UpdateControl();
            }
        }

        public void UpdateControl()
        {
            tbFileName.Text = TSFileName;
            // Moves the caret to the end of the path text.
            tbFileName.Select(tbFileName.Text.Length, 0);

            DfsFileInfo info = null;
            // An empty name, another extension or a missing file skips opening the file and uses
            // the parameterless DfsFileInfo instead, so the rest of the method still runs on its
            // values.
            if (string.IsNullOrEmpty(TSFileName) || Path.GetExtension(TSFileName).ToLower() != ".dfs0" || !File.Exists(TSFileName))
            {
                info = new DfsFileInfo();
            }
            else
            {
                info = new DfsFileInfo(TSFileName);
            }
            DfsInfo = info;
            ItemList = info.ItemList;
            tbTitle.Text = info.FileTitle;

            if (info.IsValid)
            {
                tbStartTime.Text = info.StartTime.ToString(TimeFormat);
                tbEndTime.Text = info.EndTime.ToString(TimeFormat);
                tbTimeStep.Text = info.TimeSteps.ToString();
            }
            else
            {
                tbStartTime.Text = string.Empty;
                tbEndTime.Text = string.Empty;
                tbTimeStep.Text = string.Empty;
            }

            // Copied even when the info is not valid, although the text boxes were cleared above.
            StartTime = info.StartTime;
            EndTime = info.EndTime;
            // Rebinding the DataSource can change the selected index, which replots the first item
            // through cbSelectItem_SelectedIndexChanged.
            cbSelectItem.DataSource = info.ItemList;
            ItemCount = info.ItemList.Count;
            HasRun = false;

            // No item can be plotted, so the previous file's curve is removed here.
            if (info.ItemList.Count == 0)
            {
                tsPlotItem.RemoveAllTSItem();
            }

            // A zero step length hides both step-length controls; otherwise 3600 is shown as "3600
            // s".
            if (info.TimeStepInSecond == 0)
            {
                lblTimeStep.Visible = false;
                tbTimeStepLength.Visible = false;
            }
            else
            {
                lblTimeStep.Visible = true;
                tbTimeStepLength.Visible = true;
                tbTimeStepLength.Text = info.TimeStepInSecond.ToString() + " s";
            }

            // Raised on every update, valid or not; the message is always built, so subscribers
            // must check isValid.
            if (HandleInvalidFile != null)
            {
                string txt = "Invalid time series file: " + this.TSFileName;
                HandleInvalidFile(this, new TSSelectionArgs(txt, info.IsValid));
            }

            // Raised last, after the selection handler may already have stored the new series in
            // data.
            UpdateParentData();
        }

        public string FileTitle
        {
            get { return tbTitle.Text; }
        }

        public void UpdateParentData()
        {
            if (CompareDataChanged != null)
            {
                CompareDataChanged(this, EventArgs.Empty);
            }
        }

        private void cbSelectItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Item numbers are 1-based: combo index 0 becomes item 1. This handler also runs when
            // UpdateControl rebinds the DataSource.
            m_selectedItem = cbSelectItem.SelectedIndex + 1;
            // Replaces the plot and the stored series for the newly chosen item.
            UpdatePlotControl(this.TSFileName, m_selectedItem, tsPlotItem);
        }

        private void tsDragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                String[] fileData = (String[])e.Data.GetData(DataFormats.FileDrop, true);

                // Only the first dropped path is checked; for any other extension the effect is
                // left unchanged.
                if (Path.GetExtension(fileData[0]).ToLower() == ".dfs0")
                {
                    e.Effect = DragDropEffects.Copy;
                }
            }
        }

        private void tsDragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                String[] fileData = (String[])e.Data.GetData(DataFormats.FileDrop, true);

                if (Path.GetExtension(fileData[0]).ToLower() == ".dfs0")
                {
                    // change file name
                    if (!string.IsNullOrEmpty(this.TSFileName) && HasRun)
                    {
                        DialogResult result = MessageBox.Show(Properties.CompareResource.WarningChangeFile, Properties.CompareResource.AppTitle,
                                   MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.No)
                        {
                            return;
                        }
                    }

                    // The text box, the dialog's default name and the property are all updated
                    // before UpdateControl reloads.
                    tbFileName.Text = fileData[0];
                    tbFileName.Select(tbFileName.Text.Length, 0);
                    openTSFileDlg.FileName = fileData[0];
                    TSFileName = fileData[0];
                    UpdateControl();
                }
            }
        }

        /// <summary>
        /// Reads item itemNo, counted from 1, and draws it as the only curve: blue for observation,
        /// red for simulation. The x values are converted to DateTime and the series is stored in
        /// the matching CompareData list. An existing entry with the same file and item is
        /// replaced. Every shown path returns true.
        /// </summary>
        private bool UpdatePlotControl(string filename, int itemNo, TSPlot plot)
        {
            string itemName, itemType, itemUnit;
            double[] xAxis;
            double[] yAxis;
            double yDelta;
            bool hasTime;

            // read data
            DfsFileInfo dfs = new DfsFileInfo();
            dfs.GetDfs0Item(filename, itemNo, out itemName, out itemType, out itemUnit,
                 out xAxis, out yAxis, out yDelta, out hasTime);

            // reset display
            plot.RemoveAllTSItem();
            FastLine line = (FastLine)plot.AddTSItem(xAxis, yAxis, yDelta, null,
                Path.GetFileName(filename), itemType, itemName, itemUnit, false, string.Empty, hasTime, SeriesType.FastLineType);
            line.LinePen.Color = (ObsSim == 0) ? Color.Blue : Color.Red;

            // store data
            DateTime[] time = new DateTime[xAxis.Length];
            for (int i = 0; i < time.Length; i++)
            {
                // X values are OLE Automation dates: 2.0 becomes 1 January 1900 at midnight and
                // 2.5 becomes noon that day.
                time[i] = DateTime.FromOADate(xAxis[i]);
            }

            TimeSeries ts = new TimeSeries(filename, itemNo);
            ts.LoadData(time, yAxis);

            // ObsSim 0 selects the observation list; any other value selects the simulation list.
            List<TimeSeries> listTimeseries = (ObsSim == 0) ? data.ObsTimeseries : data.SimTimeSeries;
            // File names compare without regard to case, so "A.dfs0" and "a.DFS0" match; the same
            // file with another item number is added as a new entry.
            int index = listTimeseries.FindIndex(delegate(TimeSeries ss) { 
                return ss.fileName.ToUpper() == filename.ToUpper() && ss.itemNumber == itemNo; 
            });
            if (index >= 0)
            {
                listTimeseries[index] = ts;
            }
            else
            {
                listTimeseries.Add(ts);
            }

            return true;
        }

        /// <summary>
        /// Passes the range straight to the plot, for example to align it with another control.
        /// </summary>
        public void UpdateXAxisMinMax(double xMin, double xMax)
        {
            tsPlotItem.UpdateXAxisMinMax(xMin, xMax);
        }

        /// <summary>
        /// Applies a typed path when focus leaves the box, with the same confirmation rule as the
        /// button and the drop.
        /// </summary>
        private void tbFileName_Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.TSFileName) && HasRun && TSFileName != tbFileName.Text)
            {
                DialogResult result = MessageBox.Show(Properties.CompareResource.WarningChangeFile, Properties.CompareResource.AppTitle,
                   MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    // Answering No puts the previous path back into the box and keeps the loaded
                    // file.
                    tbFileName.Text = TSFileName;
                    tbFileName.Select(tbFileName.Text.Length, 0);
                    return;
                }
            }

            // An empty TSFileName reloads on every leave, even if the box is still empty; this
            // reload then yields the parameterless info.
            if (string.IsNullOrEmpty(TSFileName) || TSFileName != tbFileName.Text)
            {
                TSFileName = tbFileName.Text;
                UpdateControl();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Control text and layout come from the resource file. The combo box, button, text box and
        /// drag-and-drop handlers are wired here, and AllowDrop enables dropping files onto the
        /// control.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TSFileSelection));
            this.lblFilename = new System.Windows.Forms.Label();
            this.lblItem = new System.Windows.Forms.Label();
            this.lblAxis = new System.Windows.Forms.Label();
            this.openTSFileDlg = new System.Windows.Forms.OpenFileDialog();
            this.cbSelectItem = new System.Windows.Forms.ComboBox();
            this.lblStart = new System.Windows.Forms.Label();
            this.lblEnd = new System.Windows.Forms.Label();
            this.lblStep = new System.Windows.Forms.Label();
            this.tbStartTime = new System.Windows.Forms.TextBox();
            this.tbEndTime = new System.Windows.Forms.TextBox();
            this.tbTimeStep = new System.Windows.Forms.TextBox();
            this.tbFileName = new System.Windows.Forms.TextBox();
            this.btnSelectFile = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tbTitle = new System.Windows.Forms.TextBox();
            this.tsPlotItem = new LANNOLOR.MHydro.TSPlotManagerUserCtrl.TSPlot();
            this.lblTimeStep = new System.Windows.Forms.Label();
            this.tbTimeStepLength = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblFilename
            // 
            resources.ApplyResources(this.lblFilename, "lblFilename");
            this.lblFilename.Name = "lblFilename";
            // 
            // lblItem
            // 
            resources.ApplyResources(this.lblItem, "lblItem");
            this.lblItem.Name = "lblItem";
            // 
            // lblAxis
            // 
            resources.ApplyResources(this.lblAxis, "lblAxis");
            this.lblAxis.Name = "lblAxis";
            // 
            // openTSFileDlg
            // 
            resources.ApplyResources(this.openTSFileDlg, "openTSFileDlg");
            // 
            // cbSelectItem
            // 
            this.cbSelectItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSelectItem.FormattingEnabled = true;
            resources.ApplyResources(this.cbSelectItem, "cbSelectItem");
            this.cbSelectItem.Name = "cbSelectItem";
            this.cbSelectItem.SelectedIndexChanged += new System.EventHandler(this.cbSelectItem_SelectedIndexChanged);
            // 
            // lblStart
            // 
            resources.ApplyResources(this.lblStart, "lblStart");
            this.lblStart.Name = "lblStart";
            // 
            // lblEnd
            // 
            resources.ApplyResources(this.lblEnd, "lblEnd");
            this.lblEnd.Name = "lblEnd";
            // 
            // lblStep
            // 
            resources.ApplyResources(this.lblStep, "lblStep");
            this.lblStep.Name = "lblStep";
            // 
            // tbStartTime
            // 
            resources.ApplyResources(this.tbStartTime, "tbStartTime");
            this.tbStartTime.Name = "tbStartTime";
            this.tbStartTime.ReadOnly = true;
            this.tbStartTime.TabStop = false;
            // 
            // tbEndTime
            // 
            resources.ApplyResources(this.tbEndTime, "tbEndTime");
            this.tbEndTime.Name = "tbEndTime";
            this.tbEndTime.ReadOnly = true;
            this.tbEndTime.TabStop = false;
            // 
            // tbTimeStep
            // 
            resources.ApplyResources(this.tbTimeStep, "tbTimeStep");
            this.tbTimeStep.Name = "tbTimeStep";
            this.tbTimeStep.ReadOnly = true;
            this.tbTimeStep.TabStop = false;
            // 
            // tbFileName
            // 
            resources.ApplyResources(this.tbFileName, "tbFileName");
            this.tbFileName.Name = "tbFileName";
            this.tbFileName.Leave += new System.EventHandler(this.tbFileName_Leave);
            // 
            // btnSelectFile
            // 
            resources.ApplyResources(this.btnSelectFile, "btnSelectFile");
            this.btnSelectFile.Name = "btnSelectFile";
            this.btnSelectFile.UseVisualStyleBackColor = true;
            this.btnSelectFile.Click += new System.EventHandler(this.btnSelectFile_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tbTitle
            // 
            resources.ApplyResources(this.tbTitle, "tbTitle");
            this.tbTitle.Name = "tbTitle";
            this.tbTitle.ReadOnly = true;
            this.tbTitle.TabStop = false;
            // 
            // tsPlotItem
            // 
            this.tsPlotItem.LegendAlignment = Steema.TeeChart.LegendAlignments.Bottom;
            resources.ApplyResources(this.tsPlotItem, "tsPlotItem");
            this.tsPlotItem.Name = "tsPlotItem";
            this.tsPlotItem.TabStop = false;
            // 
            // lblTimeStep
            // 
            resources.ApplyResources(this.lblTimeStep, "lblTimeStep");
            this.lblTimeStep.Name = "lblTimeStep";
            // 
            // tbTimeStepLength
            // 
            resources.ApplyResources(this.tbTimeStepLength, "tbTimeStepLength");
            this.tbTimeStepLength.Name = "tbTimeStepLength";
            this.tbTimeStepLength.ReadOnly = true;
            this.tbTimeStepLength.TabStop = false;
            // 
            // TSFileSelection
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbTimeStepLength);
            this.Controls.Add(this.lblTimeStep);
            this.Controls.Add(this.tsPlotItem);
            this.Controls.Add(this.tbTitle);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnSelectFile);
            this.Controls.Add(this.tbFileName);
            this.Controls.Add(this.tbTimeStep);
            this.Controls.Add(this.tbEndTime);
            this.Controls.Add(this.tbStartTime);
            this.Controls.Add(this.lblStep);
            this.Controls.Add(this.lblEnd);
            this.Controls.Add(this.lblStart);
            this.Controls.Add(this.cbSelectItem);
            this.Controls.Add(this.lblAxis);
            this.Controls.Add(this.lblItem);
            this.Controls.Add(this.lblFilename);
            this.Name = "TSFileSelection";
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.tsDragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.tsDragEnter);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Event data for HandleInvalidFile: errorMsg holds the "invalid file" text even when isValid
    /// is true.
    /// </summary>
    public class TSSelectionArgs:EventArgs
    {
        public string errorMsg;
        public bool isValid = false;

        public TSSelectionArgs(string msg, bool valid)
        {
            errorMsg = msg;
            isValid = valid;
        }
    }
}
