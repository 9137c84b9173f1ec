// Stand-in for the desktop host's plug-in interfaces and utilities: the host program is not
// rebuilt, this holds only what the editor calls.
using System;
using System.Windows.Forms;

namespace Microsoft.VisualC.MFC
{
    public interface IView
    {
        void OnActivateView(bool activate);
        void OnInitialUpdate();
        void OnUpdate();
    }
}

namespace LANNOLOR.SetupEditorEx.Data
{
    public interface ILannolorSeEditorHost
    {
        void OnDataChanged(bool modified);
    }

    public static class LannolorSeUtil
    {
        /// <summary>
        /// Hands the message to the control with that handle or, for handle 0, to the
        /// application's first open form, through its IMessageFilter.
        /// </summary>
        public static IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
        {
            Control target = hWnd == IntPtr.Zero ? (Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null) : Control.FromHandle(hWnd);
            Message message = Message.Create(hWnd, (int)msg, wParam, lParam);
            (target as IMessageFilter)?.PreFilterMessage(ref message);
            return message.Result;
        }
    }
}

namespace LANNOLOR.SetupEditorEx.Gui
{
    using LANNOLOR.SetupEditorEx.Data;

    public interface ILannolorSeEditor
    {
        ILannolorSeEditorHost Host { get; set; }
        bool OnNewDocument();
        bool OnOpenDocument(string filePath);
        bool OnSaveDocument(string filePath);
        bool OnCloseDocument();
        void Undo();
        void Redo();
    }

    public interface IHelpProvider
    {
        bool GetHelpID(Control ctrl, ref int helpID);
    }
}

namespace LANNOLOR.DHIfl
{
    public static class LANNOLORRegistry
    {
        /// <summary>
        /// The stand-in host's registry root key; its last segment is the major version.
        /// </summary>
        public static string GetRootKey()
        {
            return @"SOFTWARE\LANNOLOR\Comparator\1";
        }
    }
}
