/*
 * Tab page hosting one ResultPanel, with the public Index field recording which result it shows;
 * UpdateTabPage refreshes title, panel and index together, while UpdateTabTitle changes only title
 * and index and leaves the panel content untouched.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LANNOLOR.TimeSeriesComparator.Data;

namespace LANNOLOR.TimeSeriesComparator.Gui
{
    class ResultTab : TabPage
    {
        #region Constructors

        private ResultPanel rpResultPage;

        public int Index;

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ResultTab));
            this.rpResultPage = new LANNOLOR.TimeSeriesComparator.Gui.ResultPanel();
            this.SuspendLayout();
            // 
            // rpResultPage
            // 
            resources.ApplyResources(this.rpResultPage, "rpResultPage");
            this.rpResultPage.Name = "rpResultPage";
            // 
            // ResultTab
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.rpResultPage);
            this.ResumeLayout(false);

        }

        public ResultTab()
        {
            this.InitializeComponent();
        }

        #endregion Constructors

        #region Public methods

        /// <summary>
        /// Update comparing result and set current page
        /// </summary>
        public void UpdateTabPage(string title, CompareResults cr, int idx)
        {
            this.Text = title;
            this.rpResultPage.UpdateControl(cr);
            Index = idx;
        }

        public void UpdateTabTitle(string title, int idx)
        {
            this.Text = title;
            Index = idx;
        }
        #endregion Public methods
    }
}
