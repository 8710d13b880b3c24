/*
 * Tests that drive the dialogs through real modal loops. ShowDialog and ShowModalDialog block
 * until the dialog closes. So each test first arms WhenShown, whose timer clicks controls or
 * presses keys from inside the loop. The values it records are asserted after the call returns.
 * Press and Find help the timer action reach the keyboard handling and the named controls.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.ProcessPower.PnPCommonUIMgdCs;
using Xunit;

public class DialogTests
{
    // Acts on the first open form that matches, once the modal loop that shows it runs; a form
    // that the action leaves open is aborted, so that a broken job fails instead of hanging.
    static void WhenShown(Func<Form, bool> match, Action<Form> act)
    {
        // Ticks fire on the UI thread every 100 ms, so they also run inside the modal loop that
        // ShowDialog starts.
        Timer timer = new Timer { Interval = 100 };
        bool acted = false;
        timer.Tick += (s, e) =>
        {
            // Only visible forms match, so a dialog that is built but not yet shown is left alone
            // until a later tick.
            Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
            if (form == null)
            {
                // Before acting, the timer keeps polling; after acting, it stops once no matching
                // form is left open.
                if (acted)
                    timer.Stop();
            }
            else if (acted)
                form.DialogResult = DialogResult.Abort;
            else
            {
                // The flag is set before the action runs, so a later tick that still finds the
                // form aborts it instead of acting a second time.
                acted = true;
                act(form);
            }
        };
        timer.Start();
    }

    // Delivers a key press to the focused control as the window system does.
    static void Press(Form form, Keys key)
    {
        Control target = form.ActiveControl ?? form;
        // The key code travels in wParam, and lParam stays zero.
        Message msg = Message.Create(target.Handle, 0x100 /* WM_KEYDOWN */, (IntPtr)key, IntPtr.Zero);
        // WndProc is protected, so it is invoked through reflection.
        typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { msg });
    }

    static T Find<T>(Form form, string name) where T : Control
    {
        // Looks only at the form's direct children. A name that isn't found gives null rather than
        // an exception.
        return (T)form.Controls[name];
    }

    [Fact]
    public void TagChoiceFollowsTheRadioChosenAndClosesWithOK()
    {
        TagUniqueness dlg = new TagUniqueness(false);
        RadioButton radio1 = Find<RadioButton>(dlg, "m_radioButton1");
        RadioButton radio2 = Find<RadioButton>(dlg, "m_radioButton2");
        Assert.Equal("Tag Uniqueness", dlg.Text);
        Assert.StartsWith("The drawing holds duplicate tags.", Find<Label>(dlg, "m_descText").Text);
        Assert.Equal("Delete duplicate tags automatically", radio1.Text);
        Assert.Equal("Merge duplicate tags", radio2.Text);
        Assert.True(radio1.Checked);
        Assert.False(dlg.m_bMergeTag);

        // afterFirst starts true, so the later false check proves that the action really wrote it.
        bool afterSecond = false, afterFirst = true;
        WhenShown(f => f == dlg, f =>
        {
            // Switching from radio2 to radio1 and back checks that the flag follows each change,
            // not just the first one.
            radio2.PerformClick();
            afterSecond = dlg.m_bMergeTag;
            radio1.PerformClick();
            afterFirst = dlg.m_bMergeTag;
            radio2.PerformClick();
            Find<Button>(dlg, "m_button_OK").PerformClick();
        });
        Assert.Equal(DialogResult.OK, dlg.ShowDialog());
        Assert.True(afterSecond);
        Assert.False(afterFirst);
        Assert.True(dlg.m_bMergeTag);
    }

    [Fact]
    public void EnterConfirmsAndEscapeCancelsKeepingTheChoice()
    {
        TagUniqueness dlg = new TagUniqueness(false);
        WhenShown(f => f == dlg, f => Press(f, Keys.Enter));
        Assert.Equal(DialogResult.OK, dlg.ShowDialog());
        // Enter with the default first radio closes with OK and leaves the flag false.
        Assert.False(dlg.m_bMergeTag);

        TagUniqueness cancelled = new TagUniqueness(false);
        WhenShown(f => f == cancelled, f =>
        {
            Find<RadioButton>(f, "m_radioButton2").PerformClick();
            Press(f, Keys.Escape);
        });
        Assert.Equal(DialogResult.Cancel, cancelled.ShowDialog());
        // The flag stays true after Cancel, so it follows the radio at once rather than being set
        // only on OK.
        Assert.True(cancelled.m_bMergeTag);
    }

    [Fact]
    public void LineVariantShowsItsTextsWholeInALockedSize()
    {
        TagUniqueness dlg = new TagUniqueness(true);
        Label label = Find<Label>(dlg, "m_descText");
        RadioButton radio1 = Find<RadioButton>(dlg, "m_radioButton1");
        RadioButton radio2 = Find<RadioButton>(dlg, "m_radioButton2");
        Assert.Equal("Line Number Uniqueness", dlg.Text);
        Assert.StartsWith("The drawing holds duplicate line numbers.", label.Text);
        Assert.Equal("Delete duplicate line numbers automatically", radio1.Text);
        Assert.Equal("Merge duplicate line numbers", radio2.Text);

        // Equal minimum, maximum and current sizes mean the user can't resize the dialog.
        Assert.Equal(dlg.Size, dlg.MinimumSize);
        Assert.Equal(dlg.Size, dlg.MaximumSize);
        // The width is the wider radio's right edge plus 12, but at least 340. For example, radios
        // ending at 360 and 400 give 412.
        Assert.Equal(Math.Max(340, Math.Max(radio1.Right, radio2.Right) + 12), dlg.Width);
        Assert.True(label.Right <= dlg.ClientSize.Width, "label cut at the right");
        // The text is measured wrapped at the label's width, and the height it needs must fit the
        // label.
        using (Graphics g = label.CreateGraphics())
            Assert.True(g.MeasureString(label.Text, label.Font, label.Width).Height <= label.Height, "label cut at the bottom");

        WhenShown(f => f == dlg, f => Find<Button>(dlg, "m_button_OK").PerformClick());
        Assert.Equal(DialogResult.OK, dlg.ShowDialog());
    }

    // Shows the own form as a caller does, reads the title and font that the user sees, clicks OK.
    static (WarningMsgDlg dlg, string title, Font font) ShowOwnForm(string title, Font font)
    {
        // The owner form is never shown; it only serves as the parent argument.
        WarningMsgDlg dlg = new WarningMsgDlg(new Form(), "Tags were renumbered.", title, font);
        string shownTitle = null;
        Font shownFont = null;
        WhenShown(f => f == dlg, f =>
        {
            shownTitle = f.Text;
            shownFont = f.Font;
            // Single also asserts that the form has exactly one button.
            f.Controls.OfType<Button>().Single().PerformClick();
        });
        dlg.ShowModalDialog(false);
        return (dlg, shownTitle, shownFont);
    }

    [Fact]
    public void OwnFormShowsTitleAndFontAndClosesWithOK()
    {
        Font font = new Font(FontFamily.GenericSerif, 12f);
        var shown = ShowOwnForm("Renumber", font);
        Assert.Equal("Renumber", shown.title);
        Assert.Equal(font, shown.font);
        Assert.Equal(DialogResult.OK, shown.dlg.DialogResult);
        // Closing the dialog through ShowModalDialog leaves it disposed.
        Assert.True(shown.dlg.IsDisposed);
    }

    [Fact]
    public void NullTitleAndFontLeaveEmptyTitleAndDefaultFont()
    {
        var shown = ShowOwnForm(null, null);
        Assert.Equal(string.Empty, shown.title);
        Assert.Equal(Control.DefaultFont, shown.font);
    }

    [Fact]
    public void SystemBoxShowsMessageTitleAndButtons()
    {
        WarningMsgDlg dlg = new WarningMsgDlg(new Form(), "Merge the tags?", "Merge", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
        string text = null;
        string[] buttons = null;
        // The box is matched by its title, because the test holds no reference to the form that
        // shows it.
        WhenShown(f => f.Text == "Merge", f =>
        {
            // Mono's message box paints its text from this field.
            text = (string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
            // The button texts are sorted, so their on-screen order doesn't matter.
            buttons = f.Controls.OfType<Button>().Select(b => b.Text).OrderBy(t => t).ToArray();
            f.Controls.OfType<Button>().Single(b => b.Text == "Cancel").PerformClick();
        });
        dlg.ShowModalDialog(true);
        Assert.Equal("Merge the tags?", text);
        Assert.Equal(new[] { "Cancel", "OK" }, buttons);
        Assert.True(dlg.IsDisposed);
    }
}
