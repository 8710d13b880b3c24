// Stand-in for the host program's modal-dialog call, which can't be had here: it shows the form
// modally over the given parent, as the host does for the dialogs of its add-ons.
using System.Windows.Forms;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static class Application
    {
        public static DialogResult ShowModalDialog(IWin32Window parent, Form form)
        {
            return form.ShowDialog(parent);
        }
    }
}
