// Stand-in of the Dexterity Shell (Microsoft.Dexterity.Shell), written from this project's callers:
// the Windows Forms form the Shell shows for a Dexterity window, and how it is asked to show it.
using System;

namespace Microsoft.Dexterity.Shell
{
    [Flags]
    public enum FormFlags { None = 0 }

    public enum WindowState { Normal, Minimized, Maximized }

    /// <summary>A Dexterity window shown as a Windows Forms form.</summary>
    public class DexForm : System.Windows.Forms.Form
    {
        public DexForm(DexWindowType windowType, short productId, short formId, short windowId)
        {
            WindowType = windowType;
            ProductId = productId;
            FormId = formId;
            WindowId = windowId;
        }

        public DexWindowType WindowType { get; private set; }
        public short ProductId { get; private set; }
        public short FormId { get; private set; }
        public short WindowId { get; private set; }
    }
}
