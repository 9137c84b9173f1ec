namespace LANNOLOR.TimeSeriesComparator.Gui
{
    partial class ResultGrid
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultGrid));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpPerformance = new System.Windows.Forms.TabPage();
            this.gvPerformance = new System.Windows.Forms.DataGridView();
            this.tpStatistics = new System.Windows.Forms.TabPage();
            this.gvStatistics = new System.Windows.Forms.DataGridView();
            this.tpLog = new System.Windows.Forms.TabPage();
            this.tbLog = new System.Windows.Forms.TextBox();
            this.tabControl1.SuspendLayout();
            this.tpPerformance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvPerformance)).BeginInit();
            this.tpStatistics.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvStatistics)).BeginInit();
            this.tpLog.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpPerformance);
            this.tabControl1.Controls.Add(this.tpStatistics);
            this.tabControl1.Controls.Add(this.tpLog);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tpPerformance
            // 
            this.tpPerformance.Controls.Add(this.gvPerformance);
            resources.ApplyResources(this.tpPerformance, "tpPerformance");
            this.tpPerformance.Name = "tpPerformance";
            this.tpPerformance.UseVisualStyleBackColor = true;
            // 
            // gvPerformance
            // 
            this.gvPerformance.AllowUserToAddRows = false;
            this.gvPerformance.AllowUserToDeleteRows = false;
            this.gvPerformance.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.gvPerformance, "gvPerformance");
            this.gvPerformance.Name = "gvPerformance";
            this.gvPerformance.ReadOnly = true;
            // 
            // tpStatistics
            // 
            this.tpStatistics.Controls.Add(this.gvStatistics);
            resources.ApplyResources(this.tpStatistics, "tpStatistics");
            this.tpStatistics.Name = "tpStatistics";
            this.tpStatistics.UseVisualStyleBackColor = true;
            // 
            // gvStatistics
            // 
            this.gvStatistics.AllowUserToAddRows = false;
            this.gvStatistics.AllowUserToDeleteRows = false;
            this.gvStatistics.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.gvStatistics, "gvStatistics");
            this.gvStatistics.Name = "gvStatistics";
            this.gvStatistics.ReadOnly = true;
            // 
            // tpLog
            // 
            this.tpLog.Controls.Add(this.tbLog);
            resources.ApplyResources(this.tpLog, "tpLog");
            this.tpLog.Name = "tpLog";
            this.tpLog.UseVisualStyleBackColor = true;
            // 
            // tbLog
            // 
            resources.ApplyResources(this.tbLog, "tbLog");
            this.tbLog.Name = "tbLog";
            // 
            // ResultGrid
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "ResultGrid";
            this.tabControl1.ResumeLayout(false);
            this.tpPerformance.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvPerformance)).EndInit();
            this.tpStatistics.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvStatistics)).EndInit();
            this.tpLog.ResumeLayout(false);
            this.tpLog.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpPerformance;
        private System.Windows.Forms.TabPage tpStatistics;
        private System.Windows.Forms.TabPage tpLog;
        private System.Windows.Forms.DataGridView gvPerformance;
        private System.Windows.Forms.DataGridView gvStatistics;
        private System.Windows.Forms.TextBox tbLog;
    }
}
