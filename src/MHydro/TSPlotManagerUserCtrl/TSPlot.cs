/*
 * Hosts a TeeChart control that plots time series and adds a context menu for zoom steps, per-line
 * secondary axis, legend placement, export, printing and a styling dialog. AddTSItem keys each
 * line by source, type, name and unit in m_TSGroup, so adding the same key again replaces that
 * line. The secondary-axis submenu is rebuilt from m_TSGroup every time the menu opens, and each
 * submenu item carries its key and line in Tag. Previous and Next zoom share the chart's zoom
 * history and _RedoList. A template loaded through ImportSetting sets _SettingImported, and after
 * that, new data is poured into series whose titles match instead of drawing fresh ones.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Steema.TeeChart;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Export;
using System.Drawing.Printing;
using Editors = Steema.TeeChart.Editors;

namespace LANNOLOR.MHydro.TSPlotManagerUserCtrl
{
    /// <summary>
    /// Usercontrol to plot plot tu curves
    /// </summary>
    public partial class TSPlot : UserControl
    {
        /// <summary>
        /// Appended to a default line title when the line is drawn on the right axis, so "H [m]"
        /// becomes "H [m] [2nd Axis]".
        /// </summary>
        private const string StrRightAxis = " [2nd Axis]";
        /// <summary>
        /// Zoom snapshots taken off the history by Previous zoom, newest on top, so that Next zoom
        /// can reapply them in reverse order; any new zoom or a return to full extent clears it.
        /// </summary>
        private Stack<ZoomSnapshot> _RedoList;
        /// <summary>
        /// Created on the components container so that Dispose releases it together with the
        /// context menu.
        /// </summary>
        private Steema.TeeChart.Editor m_SymbologyDialog;
        /// <summary>
        /// True once a template has been loaded; nothing here sets it back to false.
        /// </summary>
        private bool _SettingImported;

        /// <summary>
        /// Constructor
        /// </summary>
        public TSPlot()
        {
            InitializeComponent();

            // Previous zoom and the menu's enabled states read HistorySteps, which only fill while
            // history is on.
            m_tChart.Zoom.History = true;
            _RedoList = new Stack<ZoomSnapshot>();
            m_SymbologyDialog = new Editor(components);
            _SettingImported = false;

            m_tChart.Panel.Gradient.Visible = false;
            m_tChart.Panel.Color = Color.White;

            m_tChart.Walls.Back.Gradient.Visible = false;
            m_tChart.Walls.Back.Color = Color.White;
           
        }
        /// <summary>
        /// Dict storing TSGroup lines
        /// </summary>
        private Dictionary<string, BaseLine> m_TSGroup = new Dictionary<string, BaseLine>();

        /// <summary>
        /// Add a line to the plot
        /// </summary>
        /// <param name="timeArray">Time array</param>
        /// <param name="YArray">Array of Y values</param>
        /// <param name="delVal">Missing value</param>
        /// <param name="tag">Line tag</param>
        /// <param name="sourceName">Source name</param>
        /// <param name="itemType">Item type</param>
        /// <param name="itemName">Item name</param>
        /// <param name="itemUnit">Item unit</param>
        /// <param name="useSecondaryAxis">Flag indicating whether to use secondary axis</param>
        /// <param name="plotTitle">Line title</param>
        /// <param name="timeisDouble">Indicating time values are double or datetime</param>
        /// <param name="seriesType">seriestype</param>
        /// <returns></returns>
        public BaseLine AddTSItem(double[] timeArray, double[] YArray, double delVal, object tag, string sourceName, string itemType, string itemName, string itemUnit, bool useSecondaryAxis, string plotTitle, bool timeisDouble, SeriesType seriesType = SeriesType.FastLineType)
        {
            // m_TSGroup maps each key to one line at most, so an existing line for the key is
            // detached first and the key re-added at the end.
            BaseLine line; 

            string key = MakeKey(sourceName, itemType, itemName, itemUnit);                     
            if (m_TSGroup.TryGetValue(key, out line))
            {
                // With a template loaded, the old series is only emptied so its title and style
                // stay on the chart for the lookup below; otherwise it is deleted from the chart.
                if (_SettingImported)
                    line.Clear();
                else
                    GraphHelper.DeleteLine(m_tChart, line);
                m_TSGroup.Remove(key);
            }


            // A non-empty plotTitle wins unchanged, even with useSecondaryAxis; only the built
            // default gets the axis suffix.
            string lineName = plotTitle;
            if (string.IsNullOrEmpty(lineName))
            {
                lineName = MakeTSTitle(itemName, itemUnit);
                if (useSecondaryAxis)
                    lineName = lineName + StrRightAxis;
            }

            //Get the line object
            if (_SettingImported)                    
            {
                // The template series is found by title. "as FastLine" gives null when no series
                // has this title or it is another type, and a series that already holds another
                // key's line is not reused; in those cases a new series is drawn instead.
                line = m_tChart.Series.WithTitle(lineName) as FastLine;

                //Plot line
                if (line != null && !m_TSGroup.ContainsValue(line))
                {
                    // Points go in one by one. A value equal to delVal becomes NaN, so it adds a
                    // point with no value rather than being skipped; e.g. with delVal -1e-35, Y of
                    // {2, -1e-35, 3} adds 2, NaN, 3. Times are taken as plain doubles or as OLE
                    // Automation dates.
                    for(int i=0;i<timeArray.Length;i++)
                    {
                        if (timeisDouble)
                        {
                            //Handle undefined values
                            if (!object.Equals(YArray[i], delVal))
                                line.Add(timeArray[i], YArray[i]);
                            else
                                line.Add(timeArray[i], double.NaN);
                        }
                        else
                        {
                            //Handle undefined values
                            if (!object.Equals(YArray[i], delVal))
                                line.Add(DateTime.FromOADate(timeArray[i]), YArray[i]);
                            else
                                line.Add(DateTime.FromOADate(timeArray[i]), double.NaN);
                        }  
                    }
                                        
                }
                else
                {
                    // Same drawing as the non-template branch, used when no free FastLine with the
                    // title exists.
                    switch (seriesType)
                    {
                        case SeriesType.FastLineType:
                            // The title given here is replaced at the end of the method by
                            // lineName.
                            line = GraphHelper.DrawFastLine(m_tChart, timeArray, YArray, delVal, MakeTSTitle(itemName, itemUnit), timeisDouble);
                            break;
                        case SeriesType.LineType:
                        // Any series type other than FastLineType draws an ordinary Line.
                        default:
                            line = GraphHelper.DrawLine(m_tChart, timeArray, YArray, delVal, MakeTSTitle(itemName, itemUnit), timeisDouble);
                            break;
                    }
                }
            }
            else
            {
                //Plot line
                switch (seriesType)
                {
                    case SeriesType.FastLineType:
                        line = GraphHelper.DrawFastLine(m_tChart, timeArray, YArray, delVal, MakeTSTitle(itemName, itemUnit), timeisDouble);
                        break;
                    case SeriesType.LineType:
                    default:
                        line = GraphHelper.DrawLine(m_tChart, timeArray, YArray, delVal, MakeTSTitle(itemName, itemUnit), timeisDouble);
                        break;
                }                                                        
            }            

            // Set on every path so a reused template series and a fresh one end with the same
            // title and axis.
            line.Title = lineName;
            // Only the line's axis is set; whether the right axis shows is changed by the submenu
            // handler.
            line.VertAxis = useSecondaryAxis ? VerticalAxis.Right : VerticalAxis.Left;
           
            // Add cannot hit a duplicate because the key was removed above if present.
            m_TSGroup.Add(key, line);
            // An item left in the submenu for this key holds the replaced line, so it is dropped
            // and the item made anew.
            ToolStripMenuItem oldItem = FindSecondaryAxisMenuItem(key);
            if (oldItem != null)
                useSecondaryAxisToolStripMenuItem.DropDownItems.Remove(oldItem);
            AddSecondaryAxisMenuItem(key);
        
            return line;
        }

        /// <summary>
        /// Finds the submenu item whose Tag holds this key, or returns null. Every drop-down entry
        /// is cast to ToolStripMenuItem, which holds because AddSecondaryAxisMenuItem is the only
        /// code that adds to this submenu.
        /// </summary>
        private ToolStripMenuItem FindSecondaryAxisMenuItem(string key)
        {
            foreach (ToolStripMenuItem item in this.useSecondaryAxisToolStripMenuItem.DropDownItems)
            {
                if (item.Tag != null)
                {
                    KeyValuePair<string, BaseLine> pair = (KeyValuePair<string, BaseLine>)item.Tag;
                    if (pair.Key == key)
                        return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds one check item for the key's line: its text is the line title, it starts checked
        /// when the line is on the right axis, and Tag keeps the key and the line for
        /// SubMenuItem_Click. A key not in m_TSGroup adds nothing.
        /// </summary>
        private void AddSecondaryAxisMenuItem(string key)
        {
            if (!m_TSGroup.ContainsKey(key))
                return;
            
            BaseLine line = m_TSGroup[key];
            ToolStripMenuItem item = new ToolStripMenuItem();
            item.Size = new Size(108, 22);
            item.Text = line.Title;
            item.CheckState = (line.VertAxis == VerticalAxis.Right) ? CheckState.Checked : CheckState.Unchecked;
            item.Tag = new KeyValuePair<string, BaseLine>(key, line);
            item.Click += new EventHandler(this.SubMenuItem_Click);
            // With CheckOnClick the check flips before Click runs, which is the state
            // SubMenuItem_Click reads.
            item.CheckOnClick = true;
            useSecondaryAxisToolStripMenuItem.DropDownItems.Add(item);
        }

        /// <summary>
        /// Make a unique key associated with time series for a plot
        /// </summary>
        /// <param name="sourceName"></param>
        /// <param name="itemType"></param>
        /// <param name="itemName"></param>
        /// <param name="itemUnit"></param>
        /// <returns></returns>
        private string MakeKey(string sourceName, string itemType, string itemName, string itemUnit)
        {
            // Joins the four parts with '&'; e.g. "Src", "Level", "H", "m" gives "Src&Level&H&m".
            return string.Format("{0}&{1}&{2}&{3}", sourceName, itemType, itemName, itemUnit);
        }

        /// <summary>
        /// Make a plot title based on the item name and unit
        /// </summary>
        /// <param name="tsName"></param>
        /// <param name="tsUnit"></param>
        /// <returns></returns>
        private string MakeTSTitle(string tsName, string tsUnit)
        {
            // E.g. name "H" and unit "m" give "H [m]".
            return string.Format("{0} [{1}]", tsName, tsUnit);               
        }


        /// <summary>
        /// Remove All Time series items
        /// </summary>
        public void RemoveAllTSItem()
        {
            // Clears the chart, the key map and the submenu together so that none of them holds
            // lines the others have lost.
            GraphHelper.DeleteAll(m_tChart);
            m_TSGroup.Clear();
            useSecondaryAxisToolStripMenuItem.DropDownItems.Clear();
        }

        /// <summary>
        /// Remove one Time series
        /// </summary>
        /// <param name="sourceName"></param>
        /// <param name="itemType"></param>
        /// <param name="itemName"></param>
        /// <param name="itemUnit"></param>
        public void RemoveTSItem(string sourceName, string itemType, string itemName, string itemUnit)
        {
            BaseLine line;

            // An unknown key does nothing. The submenu item for the key is not touched here; the
            // menu is rebuilt from m_TSGroup when it next opens, so the item goes away then.
            string key = MakeKey(sourceName, itemType, itemName, itemUnit);
            if (m_TSGroup.TryGetValue(key, out line))
            {
                GraphHelper.DeleteLine(m_tChart, line);
                m_TSGroup.Remove(key);
            }
        }

        private void zoomInToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ZoomPercent(150) shows two thirds of each axis about its centre and records the
            // step; a new zoom makes the snapshots of Next zoom stale.
            m_tChart.Zoom.ZoomPercent(150);
            _RedoList.Clear();
        }

        /// <summary>
        /// Empties the zoom history and sets the non-public zoomCounter field to 0 through
        /// reflection before calling Undo; if the library has no such field, InvokeMember throws
        /// MissingFieldException.
        /// </summary>
        private void zoomToFullExtentToolStripMenuItem_Click(object sender, EventArgs e)
        {            
            //Clear Zoom History
            m_tChart.Zoom.HistorySteps.Clear();

            //Reset Zoom count to 0
            m_tChart.Zoom.GetType().InvokeMember("zoomCounter", System.Reflection.BindingFlags.SetField | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, m_tChart.Zoom, new object[] { 0 });
            m_tChart.Zoom.Undo();
            //Clear the redo list
            _RedoList.Clear();
            
        }

        private void previousZoomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With no history there is nothing to undo, and the redo list is left unchanged.
            int len = m_tChart.Zoom.HistorySteps.Count;
            if (len == 0)
                return;

            // The newest history entry is pushed before Undo drops it. When it is the last entry,
            // undoing goes back to the start, and the redo list is cleared instead, so Next zoom
            // is no longer available.
            if (len > 1)            
                _RedoList.Push(m_tChart.Zoom.HistorySteps[len - 1]);
            else 
                _RedoList.Clear();
            
            m_tChart.Zoom.Undo();           
        }

        private void nextZoomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_RedoList.Count > 0)
            {
                ZoomSnapshot snapShot = _RedoList.Pop();
                //Redo 
                m_tChart.Axes.Left.SetMinMax(snapShot.AxesMinMax[0], snapShot.AxesMinMax[1]);
                m_tChart.Axes.Top.SetMinMax(snapShot.AxesMinMax[2], snapShot.AxesMinMax[3]);
                m_tChart.Axes.Right.SetMinMax(snapShot.AxesMinMax[4], snapShot.AxesMinMax[5]);
                m_tChart.Axes.Bottom.SetMinMax(snapShot.AxesMinMax[6], snapShot.AxesMinMax[7]);

                // The non-public addZoomSnapshot is invoked by reflection so that the reapplied
                // limits enter the history again and Previous zoom can undo them.
                m_tChart.Zoom.GetType().InvokeMember("addZoomSnapshot", System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, m_tChart.Zoom, null);
            }
        }

        /// <summary>
        /// Update Xaxis minima and maxima
        /// </summary>
        /// <param name="xMin"></param>
        /// <param name="xMax"></param>
        public void UpdateXAxisMinMax(double xMin,double xMax)
        {
            // Only the bottom axis is set; lines on the right axis keep their own vertical scale.
            m_tChart.Axes.Bottom.SetMinMax(xMin, xMax);
        }

        /// <summary>
        /// Update Y axis minima and maxima
        /// </summary>
        /// <param name="yMin"></param>
        /// <param name="yMax"></param>
        public void UpdateYAxisMinMax(double yMin, double yMax)
        {
            // Affects only the left axis, not the right axis used for secondary lines.
            m_tChart.Axes.Left.SetMinMax(yMin, yMax);            
        }
       
        /// <summary>
        /// Label the x axis
        /// </summary>
        /// <param name="lable"></param>
        public void SetXAxisLable(string lable)
        {
            // The title is also made visible, since setting the text alone does not show it.
            m_tChart.Axes.Bottom.Title.Text = lable;
            m_tChart.Axes.Bottom.Title.Visible = true;
        }

        public void SetYAxisLable(string lable)
        {
            // As for the x axis, the left axis title is made visible as well.
            m_tChart.Axes.Left.Title.Text = lable;
            m_tChart.Axes.Left.Title.Visible = true;
        }

        private void useSecondaryAxisToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void showLegendsToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void copyToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Puts a JPEG image of the chart as it is drawn now on the clipboard.
            m_tChart.Export.Image.JPEG.CopyToClipboard();
        }

        private void saveToImageFileToolStripMenuItem_Click(object sender, EventArgs e)
        {            
            // Opens the library's export dialog for the chart modally on top of other windows;
            // format and file choice are up to that dialog.
            Editors.Export.ExportEditor dlg = new Editors.Export.ExportEditor(m_tChart.Chart);            
            dlg.TopMost = true;
            dlg.Text = "TS Plot";
            dlg.ShowDialog();
           
        }

        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog must point at printDocument1 so that the printer picked there is the one
            // Print uses.
            printDialog1.Document = printDocument1;

            if (printDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    printDocument1.Print();
                }
                catch (Exception ex)
                {
                    // When printing throws, the print controller is ended explicitly, and the
                    // user is told why nothing was printed. Print has usually ended it already,
                    // and under Mono a second end throws, which is not passed on.
                    try
                    {
                        printDocument1.PrintController.OnEndPrint(printDocument1, new PrintEventArgs());
                    }
                    catch (NullReferenceException)
                    {
                    }
                    MessageBox.Show(ex.Message, "TS Plot", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Prints by putting a bitmap of the chart on the clipboard and drawing it at the page's
        /// top-left at its own size, so whatever the clipboard held before is replaced.
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            this.m_tChart.Export.Image.Bitmap.CopyToClipboard();
           
            using (Image img = (Image) Clipboard.GetDataObject().GetData(typeof(Bitmap)))
                e.Graphics.DrawImage(img, new Point(0, 0));
        }

        /// <summary>
        /// CheckOnClick has already toggled None; the other three are cleared so that at most one
        /// placement shows as checked.
        /// </summary>
        private void noneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_tChart.Legend.Visible = false;
            rightToolStripMenuItem.Checked = false;
            aboveToolStripMenuItem.Checked = false;
            bottomToolStripMenuItem.Checked = false;
        }

        /// <summary>
        /// Sets alignment and visibility together, so choosing a placement also brings back a
        /// hidden legend; the refresh redraws it at once.
        /// </summary>
        private void rightToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_tChart.Legend.Alignment = LegendAlignments.Right;
            m_tChart.Legend.Visible = true;

            noneToolStripMenuItem.Checked = false;
            aboveToolStripMenuItem.Checked = false;
            bottomToolStripMenuItem.Checked = false;

            m_tChart.Refresh();
        }

        /// <summary>
        /// Same pattern as Right, with the legend above the chart.
        /// </summary>
        private void aboveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_tChart.Legend.Alignment = LegendAlignments.Top;
            m_tChart.Legend.Visible = true;

            noneToolStripMenuItem.Checked = false;
            rightToolStripMenuItem.Checked = false;
            bottomToolStripMenuItem.Checked = false;

            m_tChart.Refresh();
        }

        /// <summary>
        /// The submenu is rebuilt on every opening so that its texts and checks follow titles and
        /// axes changed elsewhere, for example by the symbology dialog or by RemoveTSItem.
        /// </summary>
        private void m_Menu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //Update secondary Axis menu
            useSecondaryAxisToolStripMenuItem.DropDownItems.Clear();

            foreach (KeyValuePair<string, BaseLine> pair in m_TSGroup)
                AddSecondaryAxisMenuItem(pair.Key);
                                   

            //Update zoom next/previous
            previousZoomToolStripMenuItem.Enabled = m_tChart.Zoom.HistorySteps.Count > 0;
            // Next zoom is enabled only while snapshots from Previous zoom remain.
            nextZoomToolStripMenuItem.Enabled = _RedoList.Count > 0;
        }

        /// <summary>
        /// Moves a single line between the left and right axis. The right axis is then shown if any
        /// line in the submenu is still checked.
        /// </summary>
        private void SubMenuItem_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already toggled the item, so its check says where the line goes.
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            BaseLine line = ((KeyValuePair<string, BaseLine>)item.Tag).Value;
            line.VertAxis = item.Checked ? VerticalAxis.Right : VerticalAxis.Left;
            m_tChart.Axes.Right.Visible = CheckSecAxisSelected();
        }

        /// <summary>
        /// Returns true at the first checked item; e.g. with two lines on the right, unchecking one
        /// keeps the axis visible. An empty submenu gives false.
        /// </summary>
        private bool CheckSecAxisSelected()
        {
            bool visible = false;
            foreach (ToolStripMenuItem menuItem in useSecondaryAxisToolStripMenuItem.DropDownItems)
                if (menuItem.CheckState == CheckState.Checked)
                {
                    visible = true;
                    break;
                }

            return visible;
        }

        private void m_tChart_AfterDraw(object sender, Graphics3D g)
        {
                      
        }

        /// <summary>
        /// Same pattern as Right, with the legend below the chart.
        /// </summary>
        private void bottomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_tChart.Legend.Alignment = LegendAlignments.Bottom;
            m_tChart.Legend.Visible = true;

            noneToolStripMenuItem.Checked = false;
            rightToolStripMenuItem.Checked = false;
            aboveToolStripMenuItem.Checked = false;

            m_tChart.Refresh();
        }

        /// <summary>
        /// The dialog is set up again on each click and bound to this chart. Most tabs are hidden
        /// and it opens on Axis; ShowModal blocks until it is closed.
        /// </summary>
        private void symbologyDialogToolStripMenuItem_Click(object sender, EventArgs e)
        {                        
            m_SymbologyDialog.Chart = m_tChart;
            m_SymbologyDialog.HighLightTabs = true;

            m_SymbologyDialog.HideTabs = new Editors.ChartEditorTabs[] { Editors.ChartEditorTabs.Annotation, Editors.ChartEditorTabs.Export, Editors.ChartEditorTabs.Functions, 
                                                                     Editors.ChartEditorTabs.MarksCallout, Editors.ChartEditorTabs.Panel, Editors.ChartEditorTabs.Peers, 
                                                                     Editors.ChartEditorTabs.Steps, Editors.ChartEditorTabs.Series, Editors.ChartEditorTabs.Tools,
                                                                     Editors.ChartEditorTabs.SeriesColor, Editors.ChartEditorTabs.SeriesPointer, 
                                                                     Editors.ChartEditorTabs.General, Editors.ChartEditorTabs.SeriesMarks, Editors.ChartEditorTabs.SeriesStairs};
            m_SymbologyDialog.Options = new Editors.ChartEditorOptions[] { Editors.ChartEditorOptions.All };
           
            m_SymbologyDialog.DefaultTab = Editors.ChartEditorTabs.Axis;
            m_SymbologyDialog.Title = "TS Plot Symbology";
                      
            m_SymbologyDialog.ShowModal();
        }

        /// <summary>
        /// Export tschart settings
        /// </summary>
        /// <returns></returns>
        public string ExprotSetting()
        {            
            // Only formatting goes into the template, not the data points, so the string stays
            // small and ImportSetting brings back only style.
            m_tChart.Export.Template.IncludeData = false;

            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                m_tChart.Export.Template.Save(ms);
                // Encodes the template stream as a Base64 string that ImportSetting can read back.
                return m_tChart.Export.GetBase64(ms);
            }           
        }

        /// <summary>
        /// Import TsPlot Setting
        /// </summary>
        /// <param name="setting"></param>
        public void ImportSetting(string setting)
        {
            // A null or empty setting leaves the chart and _SettingImported as they are.
            if (string.IsNullOrEmpty(setting))
                return;

            using (System.IO.MemoryStream ms = m_tChart.Import.DecodeBase64(setting))
            {
                m_tChart.Import.Template.Load(ms);
                // Set only after Load returns, so a template that fails to load leaves AddTSItem
                // drawing new series.
                _SettingImported = true;
            }
        }

        /// <summary>
        /// components holds the context menu and the symbology editor, so both are disposed with
        /// the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lets callers hide the legend the way the None item does; the None check itself is set
        /// when the submenu next opens.
        /// </summary>
        public void ShowNoLegend()
        {
            m_tChart.Legend.Visible = false;
            rightToolStripMenuItem.Checked = false;
            aboveToolStripMenuItem.Checked = false;
            bottomToolStripMenuItem.Checked = false;
        }

        /// <summary>
        /// Changes only the alignment; a hidden legend stays hidden, and the menu checks catch up
        /// when the submenu opens.
        /// </summary>
        public LegendAlignments LegendAlignment
        {
            get
            {
                return m_tChart.Legend.Alignment;
            }
            set
            {
                m_tChart.Legend.Alignment = value;
            }
        }

        /// <summary>
        /// Resets the four checks from the legend's state, which repairs a check that CheckOnClick
        /// cleared when a user clicked an item that was already checked.
        /// </summary>
        private void showLegendsToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            if (m_tChart.Legend.Visible)
            {
                this.noneToolStripMenuItem.Checked = false;
                this.rightToolStripMenuItem.Checked = m_tChart.Legend.Alignment == LegendAlignments.Right;
                this.aboveToolStripMenuItem.Checked = m_tChart.Legend.Alignment == LegendAlignments.Top;
                this.bottomToolStripMenuItem.Checked = m_tChart.Legend.Alignment == LegendAlignments.Bottom;
            }
            else
            {
                this.noneToolStripMenuItem.Checked = true;
                this.rightToolStripMenuItem.Checked = false;
                this.aboveToolStripMenuItem.Checked = false;
                this.bottomToolStripMenuItem.Checked = false;
            }
        }

    }
}
