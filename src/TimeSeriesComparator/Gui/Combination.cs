/*
 * A WinForms user control that pairs observed items with simulated items in a grid, one pair per
 * row, with a check box and a "View" link in each row. Each grid row is backed by a row of a
 * column-less DataTable through a BindingSource, while the chosen items live in the grid cells.
 * The host passes item lists through UpdateControl, which re-points every row's combo cells and
 * tries to keep earlier choices; two navigator buttons add and delete rows. GetCombData reads the
 * grid back into CombData objects, SetCombination rebuilds the rows from such a list, and four
 * events report row changes, selection, deletion and requests to view a result.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using LANNOLOR.TimeSeriesComparator.Data;

namespace LANNOLOR.TimeSeriesComparator.Gui
{
    public class Combination : System.Windows.Forms.UserControl
    {
        #region Class Members

        /// <summary>
        /// Observed item strings shown in the ObsItem combo cells, each parsed as a number, a
        /// colon, one separating character, then the name.
        /// </summary>
        public List<String> ObsFileList { get; set; }
        public List<String> SimFileList { get; set; }
        /// <summary>
        /// The tables this control creates have no columns; their rows only give the bound grid one
        /// row each.
        /// </summary>
        public DataTable CombTable { get; set; }

        #endregion

        #region Designer members
        private IContainer components;
        private DataGridView gvCombination;
        private BindingNavigator bindingNavigator1;
        private ToolStripButton bindingNavigatorAddNewItem;
        private ToolStripButton bindingNavigatorDeleteItem;
        private BindingSource bsDataSource;
        private DataGridViewTextBoxColumn ID;
        private DataGridViewComboBoxColumn ObsItem;
        private DataGridViewComboBoxColumn SimItem;
        private DataGridViewCheckBoxColumn check;
        private DataGridViewLinkColumn link;
        #endregion

        #region File & Item Managent members
        /// <summary>
        /// Raised from the link column for a checked row; its args carry the 1-based row number.
        /// </summary>
        public event EventHandler ViewResult;
        public event EventHandler RowNumberChanged;
        /// <summary>
        /// Carries the CombData of the entered row, or of the first row after SetCombination.
        /// </summary>
        public event EventHandler RowSelected;
        /// <summary>
        /// Carries the 0-based table index of the removed row.
        /// </summary>
        public event EventHandler RowDeleted;
        #endregion

        #region constructor
        public Combination()
        {
            InitializeComponent();
            if (CombTable == null)
            {
                CombTable = new DataTable();
            }
            bsDataSource.DataSource = CombTable;
            // Add stays off until UpdateControl has both item lists non-empty, and Delete until a
            // row exists.
            bindingNavigatorAddNewItem.Enabled = false;
            bindingNavigatorDeleteItem.Enabled = false;
            // Opens the combo editor as soon as a cell is entered, so one click shows the
            // drop-down.
            gvCombination.EditMode = DataGridViewEditMode.EditOnEnter;
        }

        #endregion

        #region UpdateControl
        public void UpdateControl(List<string> obsFile, List<string> simFile)
        {
            if (obsFile != null)
            {
                // Lists are compared by reference, so only a new list instance refreshes the grid;
                // changing the same instance in place leaves the cells as they were.
                if (ObsFileList == null || ObsFileList != obsFile)
                {
                    UpdateGrid(obsFile, this.ObsItem.Index);
                    ObsFileList = obsFile;
                }
            }            

            if (simFile != null)
            {
                if (SimFileList == null || SimFileList != simFile)
                {
                    UpdateGrid(simFile, this.SimItem.Index);
                    SimFileList = simFile;
                }
            }

            // A row needs an item on both sides, so adding requires both lists to hold at least
            // one entry.
            bindingNavigatorAddNewItem.Enabled = (ObsFileList != null && SimFileList != null
                && ObsFileList.Count > 0 && SimFileList.Count > 0);
        }

        private void UpdateGrid(List<String> itemList, int index)
        {
            // Without rows there is nothing to remap; the caller still stores the new list
            // afterwards.
            if (CombTable == null || CombTable.Rows.Count <= 0)
            {
                return;
            }

            for (int i = 0; i < gvCombination.Rows.Count; i++)
            {
                DataGridViewRow row = gvCombination.Rows[i];
                DataGridViewComboBoxCell cell = row.Cells[index] as DataGridViewComboBoxCell;
                DataGridViewCheckBoxCell ck = row.Cells[check.Index] as DataGridViewCheckBoxCell;
                // The old choice is saved and the cell cleared before the data source is swapped,
                // so the cell never holds a value absent from the new list.
                string oldValue = cell.Value as String;
                cell.Value = null;
                cell.DataSource = itemList;
                DataGridViewLinkCell viewLink = this.gvCombination.Rows[i].Cells[link.Index] as DataGridViewLinkCell;
                if (viewLink != null)
                {
                    // The old view link no longer matches the new items, so it is blanked.
                    viewLink.Value = string.Empty;
                }

                // With no items the row is left without one. An empty row takes the first item and
                // is unchecked.
                if (itemList.Count == 0)
                {
                    continue;
                }
                if (String.IsNullOrEmpty(oldValue))
                {
                    cell.Value = itemList[0];
                    ck.Value = false;
                }
                else
                {
                    // For "3: Flow", the colon is at position 1, giving item number 3 and name
                    // "Flow".
                    int oldItemNo;
                    int oldIndex = oldValue.IndexOf(':');
                    oldItemNo = int.Parse(oldValue.Substring(0, oldIndex));
                    string oldItemName = oldValue.Substring(oldIndex + 2);


                    // A case-insensitive name match takes the entry and stops if the number
                    // matches too; a number match with another name takes the entry and unchecks
                    // the row, and a later match overrides an earlier one. For old "2: Flow" and
                    // new list "1: Flow", "2: Level", the cell ends on "2: Level", unchecked.
                    for (int j = 0; j < itemList.Count; j++)
                    {
                        string newValue = itemList[j];
                        int newIndex = newValue.IndexOf(':');
                        int newItemNo = int.Parse(newValue.Substring(0, newIndex));
                        string newItemName = newValue.Substring(newIndex + 2);

                        if (newItemName.ToLower() == oldItemName.ToLower())
                        {
                            cell.Value = itemList[j];
                            if (newItemNo == oldItemNo)
                            {
                                break;
                            }
                        }
                        else
                        {
                            if (newItemNo == oldItemNo)
                            {
                                cell.Value = itemList[j];
                                ck.Value = false;
                            }
                        }
                    }
                    // Neither name nor number was found, so the row falls back to the first entry
                    // and is unchecked.
                    if (cell.Value == null)
                    {
                        cell.Value = itemList[0];
                        ck.Value = false;
                    }
                }
            }
        }



        #endregion  // end of region UpdateControl

        #region BindingNavigator actions

        private void bindingNavigatorAddNewItem_Click(object sender, EventArgs e)
        {
            if (CombTable == null)
            {
                CombTable = new DataTable();
            }
            // Adding a table row makes the bound grid add a row, which RowsAdded fills with the
            // first items and a set check box.
            DataRow row = CombTable.NewRow();
            CombTable.Rows.Add(row);
            bsDataSource.DataSource = CombTable;
            // Mono adds the bound row without raising RowsAdded, so the row is filled here then.
            int last = gvCombination.Rows.Count - 1;
            if (gvCombination.Rows[last].Cells[ID.Index].Value == null)
                gvCombination_RowsAdded(gvCombination, new DataGridViewRowsAddedEventArgs(last, 1));

            // Tells the host that the set of rows has changed.
            if (RowNumberChanged != null)
                RowNumberChanged(this, EventArgs.Empty);

            bindingNavigatorDeleteItem.Enabled = CombTable.Rows.Count > 0;
            
        }


        private void bindingNavigatorDeleteItem_Click(object sender, EventArgs e)
        {
            DataRowView drv = bsDataSource.Current as DataRowView;
            if (drv == null)
            {
                return;
            }

            // The position is taken from the table so it matches the index passed to RowDeleted.
            int index = drv.Row.Table.Rows.IndexOf(drv.Row);
            if (index >= 0)
            {
                CombTable.Rows.RemoveAt(index);
                if (RowDeleted != null)
                {
                    RowDeleted(this, new ViewResultEventArgs(index));
                }
            }            
            // Rebuilding from the remaining rows renumbers the ID cells 1 to n; GetCombData must
            // run before SetCombination replaces the table. When the last row was removed the list
            // is empty and SetCombination leaves the table as is.
            SetCombination(GetCombData());
            bindingNavigatorDeleteItem.Enabled = CombTable.Rows.Count > 0;
        }

        #endregion

        #region Grid rows added & Get Comb data
        /// <summary>
        /// New rows get their 1-based position as ID, the first entry of each item list, a set
        /// check box and an empty link.
        /// </summary>
        private void gvCombination_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            for (int i = e.RowIndex; i < e.RowIndex + e.RowCount; i++)
            {
                gvCombination.Rows[i].Cells[ID.Index].Value = (i + 1);

                DataGridViewComboBoxCell obsCell = this.gvCombination.Rows[i].Cells[ObsItem.Index] as DataGridViewComboBoxCell;
                if (ObsFileList != null && ObsFileList.Count > 0)
                {
                    obsCell.DataSource = ObsFileList;
                    obsCell.Value = ObsFileList[0];
                }
                

                DataGridViewComboBoxCell simCell = this.gvCombination.Rows[i].Cells[SimItem.Index] as DataGridViewComboBoxCell;
                if (SimFileList != null && SimFileList.Count > 0)
                {
                    simCell.DataSource = SimFileList;
                    simCell.Value = SimFileList[0];
                }
                DataGridViewCheckBoxCell ck = this.gvCombination.Rows[i].Cells[check.Index] as DataGridViewCheckBoxCell;
                ck.Value = true;
                
                DataGridViewLinkCell viewLink = this.gvCombination.Rows[i].Cells[link.Index] as DataGridViewLinkCell;
                viewLink.Value = string.Empty;
                bindingNavigatorDeleteItem.Enabled = CombTable.Rows.Count > 0;
            }
        }

        /// <summary>
        /// Rows that are unchecked are included too, since skipUnchecked stays false; rows with no
        /// check value or an empty item are left out.
        /// </summary>
        public List<CombData> GetCombData()
        {
            List<CombData> cds = new List<CombData>();
            for (int i = 0; i < gvCombination.Rows.Count; i++)
            {
                CombData cd = GetOneCombData(i);
                if (cd != null)
                {
                    cds.Add(cd);
                }
            }
            return cds;
        }

        /// <summary>
        /// Returns null when the check cell has no value, either item is empty, or skipUnchecked is
        /// set and the row is unchecked.
        /// </summary>
        private CombData GetOneCombData(int index, bool skipUnchecked = false)
        {
            DataGridViewRow row = this.gvCombination.Rows[index];
            DataGridViewCheckBoxCell ck = row.Cells[check.Index] as DataGridViewCheckBoxCell;
            if (ck == null || ck.Value == null)
            {
                return null;
            }
            
            if (!skipUnchecked || (bool)ck.Value)
            {
                // Both item strings are parsed the same way as in UpdateGrid, into number and
                // name.
                string obsValue = row.Cells[this.ObsItem.Index].Value as String;
                if (String.IsNullOrEmpty(obsValue))
                {
                    return null;
                }
                int obsColon = obsValue.IndexOf(':');                
                int obsItemNo = int.Parse(obsValue.Substring(0, obsColon));
                string obsItemName = obsValue.Substring(obsColon + 2);

                string simValue = row.Cells[this.SimItem.Index].Value as String;
                if (String.IsNullOrEmpty(simValue))
                {
                    return null;
                }
                int simColon = simValue.IndexOf(':');
                int simItemNo = int.Parse(simValue.Substring(0, simColon));
                string simItemName = simValue.Substring(simColon + 2);

                // index + 1 is used to identify combination
                CombData cd = new CombData(obsItemName, simItemName, obsItemNo, simItemNo, index + 1, (bool)ck.Value);
                DataGridViewLinkCell viewLink = this.gvCombination.Rows[index].Cells[link.Index] as DataGridViewLinkCell;
                // Only the text "View", as written by UpdateCombViewColumn, is copied to the
                // result; otherwise ViewResult is left unset.
                if (viewLink != null && viewLink.Value != null && ((String)viewLink.Value == "View"))
                {
                    cd.ViewResult = (String)viewLink.Value;
                }

                return cd;
            }

            return null;
        }

        #endregion
        #region Set Combinatioin
        // set combination information and update grid view.
        // true : items were correctly set
        public bool SetCombination(List<CombData> list)
        {
            // return if no data no item to set
            if(list == null || list.Count < 1) { return false; }
            // 2016/12/04. should set table first.
            CombTable = new DataTable();
            // One empty table row per entry, so the grid has exactly as many rows as the list once
            // rebound.
            for (int i = 0; i < list.Count; i++)
            {
                DataRow row = CombTable.NewRow();
                CombTable.Rows.Add(row);
            }
            bsDataSource.DataSource = CombTable;
            // Mono binds these rows without raising RowsAdded, so Delete is enabled here.
            bindingNavigatorDeleteItem.Enabled = CombTable.Rows.Count > 0;

            // With either list empty the rows exist but keep their defaults, and false is
            // returned.
            if (ObsFileList == null || ObsFileList.Count < 1
                || SimFileList == null || SimFileList.Count < 1) { return false; }

            for (int i = 0; i < gvCombination.Rows.Count; i++)
            {
                DataGridViewRow row = this.gvCombination.Rows[i];
                row.Cells[ID.Index].Value = (i + 1);

                DataGridViewComboBoxCell obsCell = row.Cells[ObsItem.Index] as DataGridViewComboBoxCell;
                // Item numbers are 1-based positions in the current lists: ObsItemNo 3 selects
                // ObsFileList[2].
                obsCell.Value = ObsFileList[list[i].ObsItemNo - 1];                

                DataGridViewComboBoxCell simCell = row.Cells[SimItem.Index] as DataGridViewComboBoxCell;
                simCell.Value = SimFileList[list[i].SimItemNo - 1];

                DataGridViewCheckBoxCell ck = row.Cells[check.Index] as DataGridViewCheckBoxCell;
                ck.Value = list[i].isUsed;

                DataGridViewLinkCell viewLink = row.Cells[link.Index] as DataGridViewLinkCell;
                viewLink.Value = list[i].ViewResult;
            }

            // The list is non-empty here, so row 0 exists and the host is shown the first
            // combination.
            CombData firstDs = GetOneCombData(0);
            if (firstDs != null && RowSelected != null)
            {
                RowSelected(this, new RowEnterEventArgs(firstDs));
            }
            return true;
        }
        #endregion
        #region gridview events

        // view result or switch check button
        private void gvCombination_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            // The link only fires for a checked row; cd.Index is the row position plus one, so the
            // second row sends 2.
            if (e.ColumnIndex == this.link.Index)
            {
                if (this.ViewResult != null)
                {
                    CombData cd = GetOneCombData(e.RowIndex);
                    if (cd != null && cd.isUsed)
                    {
                        int dsIndex = cd.Index;
                        if (dsIndex >= 0)
                        {
                            this.ViewResult(this, new ViewResultEventArgs(dsIndex));
                        }
                    }
                }                
            }
            else if(e.ColumnIndex == this.check.Index)
            {
                // The check column is read-only in the designer, so the toggle is done here by
                // hand and then reported.
                DataGridViewCheckBoxCell cell = gvCombination.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;  
                bool value = (bool)cell.Value;
                cell.Value = !value;
                if (RowNumberChanged != null)
                    RowNumberChanged(this, EventArgs.Empty);
            }            
        }

        /// <summary>
        /// Moving to a row sends that row's current pair to the host.
        /// </summary>
        private void gvCombination_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            CombData cd = GetOneCombData(e.RowIndex);
            if (cd != null && RowSelected != null)
            {
                RowSelected(this, new RowEnterEventArgs(cd));
            }
        }
        /// <summary>
        /// Commits a pending cell edit so GetCombData sees the value the user just chose.
        /// </summary>
        public void EndEdit()
        {
            gvCombination.EndEdit();
        }

        //https://support.microsoft.com/en-us/kb/831711
        private void gvCombination_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {            
            // Committing on every dirty change puts a combo or check choice into the cell value at
            // once, not only when the cell is left.
            gvCombination.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Checked rows get the "View" text that GetOneCombData copies into ViewResult; unchecked
        /// rows get an empty link.
        /// </summary>
        public void UpdateCombViewColumn()
        {
            for (int i = 0; i < gvCombination.Rows.Count; i++)
            {
                DataGridViewRow row = gvCombination.Rows[i];
                DataGridViewCheckBoxCell ck = row.Cells[check.Index] as DataGridViewCheckBoxCell;
                DataGridViewLinkCell viewLink = row.Cells[link.Index] as DataGridViewLinkCell;

                if ((bool)ck.Value)
                {                    
                    viewLink.Value = "View";
                }
                else
                {
                    viewLink.Value = string.Empty;
                }
                
            }
           
        }



        /// <summary>
        /// The grid reuses its combo editor, so the handler is removed before it is added to keep
        /// exactly one subscription.
        /// </summary>
        private void gvCombination_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            ComboBox combo = e.Control as ComboBox;
            if (combo != null) 
            {
                combo.SelectionChangeCommitted -= new EventHandler(cb_SelectionChangeCommitted);
                combo.SelectionChangeCommitted += new EventHandler(cb_SelectionChangeCommitted);
            }
        }

        /// <summary>
        /// Choosing an item in a combo counts as a row change for the host.
        /// </summary>
        private void cb_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (RowNumberChanged != null)
            {
                RowNumberChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Designer code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid may not add or delete rows itself, and the navigator's built-in add and delete
        /// actions are set to null, so rows change only through the two Click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Combination));
            this.gvCombination = new DataGridView();
            this.ID = new DataGridViewTextBoxColumn();
            this.ObsItem = new DataGridViewComboBoxColumn();
            this.SimItem = new DataGridViewComboBoxColumn();
            this.check = new DataGridViewCheckBoxColumn();
            this.link = new DataGridViewLinkColumn();
            this.bsDataSource = new BindingSource(this.components);
            this.bindingNavigator1 = new BindingNavigator(this.components);
            this.bindingNavigatorDeleteItem = new ToolStripButton();
            this.bindingNavigatorAddNewItem = new ToolStripButton();
            ((ISupportInitialize)(this.gvCombination)).BeginInit();
            ((ISupportInitialize)(this.bsDataSource)).BeginInit();
            ((ISupportInitialize)(this.bindingNavigator1)).BeginInit();
            this.bindingNavigator1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gvCombination
            // 
            this.gvCombination.AllowUserToAddRows = false;
            this.gvCombination.AllowUserToDeleteRows = false;
            this.gvCombination.AutoGenerateColumns = false;
            this.gvCombination.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvCombination.Columns.AddRange(new DataGridViewColumn[] {
            this.ID,
            this.ObsItem,
            this.SimItem,
            this.check,
            this.link});
            this.gvCombination.DataSource = this.bsDataSource;
            resources.ApplyResources(this.gvCombination, "gvCombination");
            this.gvCombination.Name = "gvCombination";
            this.gvCombination.CellContentClick += new DataGridViewCellEventHandler(this.gvCombination_CellContentClick);
            this.gvCombination.CurrentCellDirtyStateChanged += new EventHandler(this.gvCombination_CurrentCellDirtyStateChanged);
            this.gvCombination.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.gvCombination_EditingControlShowing);
            this.gvCombination.RowEnter += new DataGridViewCellEventHandler(this.gvCombination_RowEnter);
            this.gvCombination.RowsAdded += new DataGridViewRowsAddedEventHandler(this.gvCombination_RowsAdded);
            // 
            // ID
            // 
            resources.ApplyResources(this.ID, "ID");
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            // 
            // ObsItem
            // 
            this.ObsItem.DataPropertyName = "ObsItem";
            resources.ApplyResources(this.ObsItem, "ObsItem");
            this.ObsItem.Name = "ObsItem";
            // 
            // SimItem
            // 
            this.SimItem.DataPropertyName = "SimItem";
            resources.ApplyResources(this.SimItem, "SimItem");
            this.SimItem.Name = "SimItem";
            // 
            // check
            // 
            resources.ApplyResources(this.check, "check");
            this.check.Name = "check";
            this.check.ReadOnly = true;
            // 
            // link
            // 
            resources.ApplyResources(this.link, "link");
            this.link.Name = "link";
            // 
            // bsDataSource
            // 
            this.bsDataSource.AllowNew = true;
            // 
            // bindingNavigator1
            // 
            this.bindingNavigator1.AddNewItem = null;
            this.bindingNavigator1.BindingSource = this.bsDataSource;
            this.bindingNavigator1.CountItem = null;
            this.bindingNavigator1.DeleteItem = null;
            resources.ApplyResources(this.bindingNavigator1, "bindingNavigator1");
            this.bindingNavigator1.Items.AddRange(new ToolStripItem[] {
            this.bindingNavigatorAddNewItem,
            this.bindingNavigatorDeleteItem});
            this.bindingNavigator1.MoveFirstItem = null;
            this.bindingNavigator1.MoveLastItem = null;
            this.bindingNavigator1.MoveNextItem = null;
            this.bindingNavigator1.MovePreviousItem = null;
            this.bindingNavigator1.Name = "bindingNavigator1";
            this.bindingNavigator1.PositionItem = null;
            // 
            // bindingNavigatorDeleteItem
            // 
            this.bindingNavigatorDeleteItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.bindingNavigatorDeleteItem, "bindingNavigatorDeleteItem");
            this.bindingNavigatorDeleteItem.Name = "bindingNavigatorDeleteItem";
            this.bindingNavigatorDeleteItem.Click += new EventHandler(this.bindingNavigatorDeleteItem_Click);
            // 
            // bindingNavigatorAddNewItem
            // 
            this.bindingNavigatorAddNewItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.bindingNavigatorAddNewItem, "bindingNavigatorAddNewItem");
            this.bindingNavigatorAddNewItem.Name = "bindingNavigatorAddNewItem";
            this.bindingNavigatorAddNewItem.Click += new EventHandler(this.bindingNavigatorAddNewItem_Click);
            // 
            // Combination
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.bindingNavigator1);
            this.Controls.Add(this.gvCombination);
            this.Name = "Combination";
            ((ISupportInitialize)(this.gvCombination)).EndInit();
            ((ISupportInitialize)(this.bsDataSource)).EndInit();
            ((ISupportInitialize)(this.bindingNavigator1)).EndInit();
            this.bindingNavigator1.ResumeLayout(false);
            this.bindingNavigator1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }


    #region EventArg
    /// <summary>
    /// Holds a 1-based row number when raised by ViewResult and a 0-based table index when raised
    /// by RowDeleted.
    /// </summary>
    public class ViewResultEventArgs : EventArgs
    {
        public int index;
        public ViewResultEventArgs(int i)
        {
            index = i;
        }
    }

    /// <summary>
    /// Holds the pair read from the grid row that raised RowSelected.
    /// </summary>
    public class RowEnterEventArgs : EventArgs
    {
        public CombData cd;
        public RowEnterEventArgs(CombData inCd)
        {
            cd = inCd;
        }
    }
    #endregion
}
