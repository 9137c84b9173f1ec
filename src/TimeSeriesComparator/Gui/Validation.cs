/*
 * A user control that shows one read-only, borderless text box as a status line; UpdateStatus
 * replaces the box's whole text.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LANNOLOR.TimeSeriesComparator.Gui
{
    public class Validation : UserControl
    {
        private IContainer components;
        private TextBox tbErrorMsg;

        public Validation()
        {
            InitializeComponent();
            // Set after InitializeComponent so this default overrides any text the resource file
            // applied to the box.
            tbErrorMsg.Text = "No Settings error found";
        }

        public void UpdateStatus(string msg)
        {
            tbErrorMsg.Text = msg;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Validation));
            tbErrorMsg = new TextBox();
            SuspendLayout();
            // 
            // tbErrorMsg
            // 
            tbErrorMsg.BackColor = SystemColors.Window;
            tbErrorMsg.BorderStyle = BorderStyle.None;
            resources.ApplyResources(tbErrorMsg, "tbErrorMsg");
            tbErrorMsg.Name = "tbErrorMsg";
            tbErrorMsg.ReadOnly = true;
            tbErrorMsg.TabStop = false;
            // 
            // Validation
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tbErrorMsg);
            Name = "Validation";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
