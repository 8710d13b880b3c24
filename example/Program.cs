/*
 * Runs one dialog from the command line. The first argument picks the mode and defaults to "tag".
 * "tag" and "line" show a TagUniqueness dialog, then print its result and merge flag. "warning"
 * and "message" show a WarningMsgDlg over an owner window, either with its own form and a font or
 * as a message box with OK and Cancel, then print "closed". Any other mode prints the usage.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.ProcessPower.PnPCommonUIMgdCs;

// Shows one dialog as a calling program does: tag | line | warning MSG TITLE | message MSG TITLE
static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        string mode = args.Length > 0 ? args[0] : "tag";
        if (mode == "tag" || mode == "line")
        {
            // Passing true picks the line-number wording instead of the tag wording.
            TagUniqueness dlg = new TagUniqueness(mode == "line");
            DialogResult result = dlg.ShowDialog();
            Console.WriteLine("DialogResult={0} m_bMergeTag={1}", result, dlg.m_bMergeTag);
            return;
        }

        // A missing MSG or TITLE falls back to these defaults.
        string msg = args.Length > 1 ? args[1] : "Message";
        string title = args.Length > 2 ? args[2] : "Title";
        // The owner is shown first, so the dialog has a visible window to open over.
        Form owner = new Form { Text = "Owner", Size = new Size(600, 400) };
        owner.Show();
        if (mode == "warning")
            new WarningMsgDlg(owner, msg, title, new Font(FontFamily.GenericSansSerif, 10f)).ShowModalDialog(false);
        else if (mode == "message")
            new WarningMsgDlg(owner, msg, title, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning).ShowModalDialog(true);
        else
        {
            Console.WriteLine("usage: example tag | line | warning MSG TITLE | message MSG TITLE");
            return;
        }
        Console.WriteLine("closed");
    }
}
