// Stand-in for the chart library: the chart editor and image export dialogs.
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Steema.TeeChart
{
    /// <summary>
    /// ShowModal edits the chart in a property grid; the tab and option settings are only kept.
    /// </summary>
    public class Editor : Component
    {
        public Editor(IContainer container)
        {
            container.Add(this);
        }

        public TChart Chart { get; set; }
        public bool HighLightTabs { get; set; }
        public Editors.ChartEditorTabs[] HideTabs { get; set; }
        public Editors.ChartEditorOptions[] Options { get; set; }
        public Editors.ChartEditorTabs DefaultTab { get; set; }
        public string Title { get; set; }

        public void ShowModal()
        {
            using (Form form = new Form { Text = Title, ClientSize = new Size(400, 500), StartPosition = FormStartPosition.CenterParent })
            {
                form.Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = Chart });
                form.ShowDialog();
            }
            Chart.Invalidate();
        }
    }
}

namespace Steema.TeeChart.Editors
{
    public enum ChartEditorTabs { Annotation, Axis, Export, Functions, General, MarksCallout, Panel, Peers, Series, SeriesColor, SeriesMarks, SeriesPointer, SeriesStairs, Steps, Tools }

    public enum ChartEditorOptions { All }
}

namespace Steema.TeeChart.Editors.Export
{
    /// <summary>
    /// A dialog whose button saves an image of the chart to a file the user names; the file type
    /// follows the chosen filter.
    /// </summary>
    public class ExportEditor : Form
    {
        public ExportEditor(TChart chart)
        {
            Button save = new Button { Text = "Save image...", Dock = DockStyle.Fill };
            save.Click += delegate
            {
                using (SaveFileDialog dialog = new SaveFileDialog { Filter = "PNG|*.png|JPEG|*.jpg|Bitmap|*.bmp" })
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        using (Bitmap image = chart.ToBitmap())
                            image.Save(dialog.FileName, new[] { ImageFormat.Png, ImageFormat.Jpeg, ImageFormat.Bmp }[dialog.FilterIndex - 1]);
                        Close();
                    }
            };
            Controls.Add(save);
            ClientSize = new Size(240, 40);
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
