// Example host: does the desktop host's part for the comparator editor and no more.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LANNOLOR.SetupEditorEx.Data;
using LANNOLOR.TimeSeriesComparator.Gui;

namespace Comparator
{
    public class MainForm : Form, ILannolorSeEditorHost, IMessageFilter
    {
        private const int WM_COMMAND = 0x111;
        private const int ID_FILE_SAVE = 0xE103;
        private const string Filter = "Comparator setup (*.tsc)|*.tsc|All files (*.*)|*.*";

        private readonly string startPath;

        public CompareCtrl Editor { get; private set; }
        public string FilePath { get; private set; }

        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm(args.Length > 0 ? Path.GetFullPath(args[0]) : null));
        }

        public MainForm(string filePath)
        {
            this.Size = new Size(1040, 860);
            this.KeyPreview = true;
            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem file = new ToolStripMenuItem("&File");
            file.DropDownItems.Add("&Open...", null, (s, e) => this.OpenFile());
            file.DropDownItems.Add("&Save", null, (s, e) => this.SaveFile(this.FilePath));
            file.DropDownItems.Add("Save &As...", null, (s, e) => this.SaveFile(null));
            menu.Items.Add(file);
            this.MainMenuStrip = menu;
            this.Controls.Add(menu);
            this.startPath = filePath;
        }

        /// <summary>
        /// The editor comes once the window exists, as a host puts a view in its frame: a grid
        /// filled before its window exists loses the values of its unbound cells.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.LoadEditor(this.startPath);
        }

        /// <summary>
        /// Puts a fresh editor on the file, or on a new document when the path is null.
        /// </summary>
        public void LoadEditor(string filePath)
        {
            if (this.Editor != null)
            {
                this.Controls.Remove(this.Editor);
                this.Editor.Dispose();
            }
            this.Editor = new CompareCtrl();
            this.Editor.Dock = DockStyle.Fill;
            this.Editor.Host = this;
            this.Controls.Add(this.Editor);
            this.Editor.BringToFront();
            this.Editor.OnInitialUpdate();
            this.FilePath = filePath;
            if (filePath != null)
                this.Editor.OnOpenDocument(filePath);
            else
                this.Editor.OnNewDocument();
            this.OnDataChanged(false);
        }

        private void OpenFile()
        {
            using (OpenFileDialog dlg = new OpenFileDialog { Filter = Filter })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    this.LoadEditor(dlg.FileName);
            }
        }

        /// <summary>
        /// Saves to the path, asking for one first when it is null.
        /// </summary>
        public void SaveFile(string filePath)
        {
            if (filePath == null)
            {
                using (SaveFileDialog dlg = new SaveFileDialog { Filter = Filter })
                {
                    if (dlg.ShowDialog(this) != DialogResult.OK)
                        return;
                    filePath = dlg.FileName;
                }
            }
            this.FilePath = filePath;
            this.Editor.OnSaveDocument(filePath);
        }

        public void OnDataChanged(bool modified)
        {
            this.Text = "Comparator - " + (this.FilePath == null ? "Untitled" : Path.GetFileName(this.FilePath)) + (modified ? " *" : string.Empty);
        }

        /// <summary>
        /// The editor's own save request (File Save as a WM_COMMAND) arrives here.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg != WM_COMMAND || (int)m.WParam != ID_FILE_SAVE)
                return false;
            this.SaveFile(this.FilePath);
            return true;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            int helpID = 0;
            if (e.KeyCode == Keys.F1 && this.Editor.GetHelpID(this.ActiveControl, ref helpID))
                MessageBox.Show(this, "Help topic " + helpID, this.Text);
            base.OnKeyDown(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            e.Cancel = !this.Editor.OnCloseDocument();
            base.OnFormClosing(e);
        }
    }
}
