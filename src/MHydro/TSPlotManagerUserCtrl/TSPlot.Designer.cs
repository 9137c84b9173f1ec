namespace LANNOLOR.MHydro.TSPlotManagerUserCtrl
{
    partial class TSPlot
    {
        private System.ComponentModel.IContainer components;
        private Steema.TeeChart.TChart m_tChart;
        private System.Windows.Forms.ContextMenuStrip m_Menu;
        private System.Windows.Forms.ToolStripMenuItem zoomInToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomToFullExtentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem previousZoomToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nextZoomToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem useSecondaryAxisToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showLegendsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToClipboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToImageFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem noneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rightToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboveToolStripMenuItem;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.ToolStripMenuItem bottomToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem symbologyDialogToolStripMenuItem;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_tChart = new Steema.TeeChart.TChart();
            this.m_Menu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.zoomInToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomToFullExtentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previousZoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nextZoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.useSecondaryAxisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showLegendsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.noneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bottomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToImageFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.symbologyDialogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.m_Menu.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tChart
            // 
            this.m_tChart.Aspect.Height3D = 0;
            this.m_tChart.Aspect.View3D = false;
            this.m_tChart.Aspect.Width3D = 0;
            this.m_tChart.Axes.Bottom.IAxisSize = 245;
            this.m_tChart.Axes.Bottom.IEndPos = 260;
            this.m_tChart.Axes.Bottom.IGapSize = 0;
            this.m_tChart.Axes.Bottom.IsDepthAxis = false;
            this.m_tChart.Axes.Bottom.IStartPos = 15;
            this.m_tChart.Axes.Depth.IAxisSize = 0;
            this.m_tChart.Axes.Depth.IEndPos = 0;
            this.m_tChart.Axes.Depth.IGapSize = 0;
            this.m_tChart.Axes.Depth.IsDepthAxis = true;
            this.m_tChart.Axes.Depth.IStartPos = 0;
            this.m_tChart.Axes.DepthTop.IAxisSize = 0;
            this.m_tChart.Axes.DepthTop.IEndPos = 0;
            this.m_tChart.Axes.DepthTop.IGapSize = 0;
            this.m_tChart.Axes.DepthTop.IsDepthAxis = true;
            this.m_tChart.Axes.DepthTop.IStartPos = 0;
            this.m_tChart.Axes.Left.IAxisSize = 397;
            this.m_tChart.Axes.Left.IEndPos = 437;
            this.m_tChart.Axes.Left.IGapSize = 0;
            this.m_tChart.Axes.Left.IsDepthAxis = false;
            this.m_tChart.Axes.Left.IStartPos = 40;
            this.m_tChart.Axes.NumFixedAxes = 6;
            this.m_tChart.Axes.Right.IAxisSize = 397;
            this.m_tChart.Axes.Right.IEndPos = 437;
            this.m_tChart.Axes.Right.IGapSize = 0;
            this.m_tChart.Axes.Right.IsDepthAxis = false;
            this.m_tChart.Axes.Right.IStartPos = 40;
            this.m_tChart.Axes.Top.IAxisSize = 245;
            this.m_tChart.Axes.Top.IEndPos = 260;
            this.m_tChart.Axes.Top.IGapSize = 0;
            this.m_tChart.Axes.Top.IsDepthAxis = false;
            this.m_tChart.Axes.Top.IStartPos = 15;
            this.m_tChart.ContextMenuStrip = this.m_Menu;
            this.m_tChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tChart.Header.Visible = false;
            this.m_tChart.Legend.Alignment = Steema.TeeChart.LegendAlignments.Bottom;
            this.m_tChart.Legend.LegendStyle = Steema.TeeChart.LegendStyles.Series;
            this.m_tChart.Legend.Shadow.Visible = false;
            this.m_tChart.Location = new System.Drawing.Point(0, 0);
            this.m_tChart.Name = "m_tChart";
            this.m_tChart.Panel.Bevel.Outer = Steema.TeeChart.Drawing.BevelStyles.None;
            this.m_tChart.Size = new System.Drawing.Size(275, 477);
            this.m_tChart.TabIndex = 0;
            this.m_tChart.AfterDraw += new Steema.TeeChart.PaintChartEventHandler(this.m_tChart_AfterDraw);
            // 
            // m_Menu
            // 
            this.m_Menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zoomInToolStripMenuItem,
            this.zoomToFullExtentToolStripMenuItem,
            this.previousZoomToolStripMenuItem,
            this.nextZoomToolStripMenuItem,
            this.toolStripSeparator1,
            this.useSecondaryAxisToolStripMenuItem,
            this.showLegendsToolStripMenuItem,
            this.copyToClipboardToolStripMenuItem,
            this.saveToImageFileToolStripMenuItem,
            this.printToolStripMenuItem,
            this.symbologyDialogToolStripMenuItem});
            this.m_Menu.Name = "m_Menu";
            this.m_Menu.Size = new System.Drawing.Size(177, 230);
            this.m_Menu.Opening += new System.ComponentModel.CancelEventHandler(this.m_Menu_Opening);
            // 
            // zoomInToolStripMenuItem
            // 
            this.zoomInToolStripMenuItem.Name = "zoomInToolStripMenuItem";
            this.zoomInToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.zoomInToolStripMenuItem.Text = "Zoom in";
            this.zoomInToolStripMenuItem.Click += new System.EventHandler(this.zoomInToolStripMenuItem_Click);
            // 
            // zoomToFullExtentToolStripMenuItem
            // 
            this.zoomToFullExtentToolStripMenuItem.Name = "zoomToFullExtentToolStripMenuItem";
            this.zoomToFullExtentToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.zoomToFullExtentToolStripMenuItem.Text = "Zoom to full extent";
            this.zoomToFullExtentToolStripMenuItem.Click += new System.EventHandler(this.zoomToFullExtentToolStripMenuItem_Click);
            // 
            // previousZoomToolStripMenuItem
            // 
            this.previousZoomToolStripMenuItem.Name = "previousZoomToolStripMenuItem";
            this.previousZoomToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.previousZoomToolStripMenuItem.Text = "Previous zoom";
            this.previousZoomToolStripMenuItem.Click += new System.EventHandler(this.previousZoomToolStripMenuItem_Click);
            // 
            // nextZoomToolStripMenuItem
            // 
            this.nextZoomToolStripMenuItem.Name = "nextZoomToolStripMenuItem";
            this.nextZoomToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.nextZoomToolStripMenuItem.Text = "Next zoom";
            this.nextZoomToolStripMenuItem.Click += new System.EventHandler(this.nextZoomToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(173, 6);
            // 
            // useSecondaryAxisToolStripMenuItem
            // 
            this.useSecondaryAxisToolStripMenuItem.Name = "useSecondaryAxisToolStripMenuItem";
            this.useSecondaryAxisToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.useSecondaryAxisToolStripMenuItem.Text = "Use secondary axis";
            this.useSecondaryAxisToolStripMenuItem.Click += new System.EventHandler(this.useSecondaryAxisToolStripMenuItem_Click);
            // 
            // showLegendsToolStripMenuItem
            // 
            this.showLegendsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.noneToolStripMenuItem,
            this.rightToolStripMenuItem,
            this.aboveToolStripMenuItem,
            this.bottomToolStripMenuItem});
            this.showLegendsToolStripMenuItem.Name = "showLegendsToolStripMenuItem";
            this.showLegendsToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.showLegendsToolStripMenuItem.Text = "Show legends";
            this.showLegendsToolStripMenuItem.DropDownOpening += new System.EventHandler(this.showLegendsToolStripMenuItem_DropDownOpening);
            this.showLegendsToolStripMenuItem.Click += new System.EventHandler(this.showLegendsToolStripMenuItem_Click);
            // 
            // noneToolStripMenuItem
            // 
            this.noneToolStripMenuItem.CheckOnClick = true;
            this.noneToolStripMenuItem.Name = "noneToolStripMenuItem";
            this.noneToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.noneToolStripMenuItem.Text = "None";
            this.noneToolStripMenuItem.Click += new System.EventHandler(this.noneToolStripMenuItem_Click);
            // 
            // rightToolStripMenuItem
            // 
            this.rightToolStripMenuItem.Checked = true;
            this.rightToolStripMenuItem.CheckOnClick = true;
            this.rightToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rightToolStripMenuItem.Name = "rightToolStripMenuItem";
            this.rightToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.rightToolStripMenuItem.Text = "Right";
            this.rightToolStripMenuItem.Click += new System.EventHandler(this.rightToolStripMenuItem_Click);
            // 
            // aboveToolStripMenuItem
            // 
            this.aboveToolStripMenuItem.CheckOnClick = true;
            this.aboveToolStripMenuItem.Name = "aboveToolStripMenuItem";
            this.aboveToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.aboveToolStripMenuItem.Text = "Above";
            this.aboveToolStripMenuItem.Click += new System.EventHandler(this.aboveToolStripMenuItem_Click);
            // 
            // bottomToolStripMenuItem
            // 
            this.bottomToolStripMenuItem.CheckOnClick = true;
            this.bottomToolStripMenuItem.Name = "bottomToolStripMenuItem";
            this.bottomToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.bottomToolStripMenuItem.Text = "Bottom";
            this.bottomToolStripMenuItem.Click += new System.EventHandler(this.bottomToolStripMenuItem_Click);
            // 
            // copyToClipboardToolStripMenuItem
            // 
            this.copyToClipboardToolStripMenuItem.Name = "copyToClipboardToolStripMenuItem";
            this.copyToClipboardToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.copyToClipboardToolStripMenuItem.Text = "Copy to clipboard";
            this.copyToClipboardToolStripMenuItem.Click += new System.EventHandler(this.copyToClipboardToolStripMenuItem_Click);
            // 
            // saveToImageFileToolStripMenuItem
            // 
            this.saveToImageFileToolStripMenuItem.Name = "saveToImageFileToolStripMenuItem";
            this.saveToImageFileToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.saveToImageFileToolStripMenuItem.Text = "Save to image file...";
            this.saveToImageFileToolStripMenuItem.Click += new System.EventHandler(this.saveToImageFileToolStripMenuItem_Click);
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.printToolStripMenuItem.Text = "Print...";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // symbologyDialogToolStripMenuItem
            // 
            this.symbologyDialogToolStripMenuItem.Name = "symbologyDialogToolStripMenuItem";
            this.symbologyDialogToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.symbologyDialogToolStripMenuItem.Text = "Symbology dialog";
            this.symbologyDialogToolStripMenuItem.Click += new System.EventHandler(this.symbologyDialogToolStripMenuItem_Click);
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // printDialog1
            // 
            this.printDialog1.AllowPrintToFile = false;
            this.printDialog1.UseEXDialog = true;
            // 
            // TSPlot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tChart);
            this.Name = "TSPlot";
            this.Size = new System.Drawing.Size(275, 477);
            this.m_Menu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
