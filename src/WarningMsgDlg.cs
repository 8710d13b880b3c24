/*
 * Shows a message in one of two ways: as a system MessageBox with the buttons and icon given to
 * the second constructor, or as this form, with the message drawn on it and a single OK button,
 * through AutoCAD's modal dialog call. Both constructors run InitializeComponent first, which
 * builds the OK button and defaults to OK with no icon. ShowModalDialog disposes the form on
 * either path, so each instance is shown once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

using Autodesk.ProcessPower.PnPCommonUIMgdCs.Properties;

namespace Autodesk.ProcessPower.PnPCommonUIMgdCs
{
    public class WarningMsgDlg : Form
    {
        private Form m_owner = null;
        private Font m_font = null;
        private string m_sTitle = null;
        private string m_sMessage = null;

        private MessageBoxButtons m_buttons;
        private MessageBoxIcon m_messageIcon;

        //warning message dialog
        public WarningMsgDlg(Form owner, string msg, string title, Font font)
        {
            InitializeComponent();

            m_owner = owner;

            m_sMessage = msg;
            m_sTitle = title;
            m_font = font;
        }

        //message box dialog
        public WarningMsgDlg(Form owner, string msg, string title, MessageBoxButtons btns, MessageBoxIcon msgIcon)
        {
            InitializeComponent();

            m_owner = owner;

            m_sMessage = msg;
            m_sTitle = title;

            // These assignments must follow InitializeComponent, which resets both fields to OK
            // and no icon.
            m_buttons = btns;
            m_messageIcon = msgIcon;
        }

        private void InitializeComponent()
        {
            this.ShowIcon = true;
            this.ShowInTaskbar = false;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.Size = new Size(410, 160);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
        
            Button btnOk = new Button();
            btnOk.Text = Resources.IDS_BTNOK;
            btnOk.Font = new Font(this.Font, FontStyle.Regular);
            btnOk.Location = new Point(170, 90);
            btnOk.Click += new EventHandler(btnOk_Click);
            this.Controls.Add(btnOk);

            m_buttons = MessageBoxButtons.OK;
            m_messageIcon = MessageBoxIcon.None;
        }


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (string.IsNullOrEmpty(m_sTitle))
            {
                this.Text = string.Empty;
            }
            else
            {
                this.Text = m_sTitle;
            }

            // The given font replaces the form font only when it is present, different and named;
            // it affects the drawn message, not the system message box.
            if (m_font != null && !m_font.Equals(this.Font) &&
                !string.IsNullOrEmpty(m_font.Name))
            {//if the context is NOT UI session, m_font will be null. 
                this.Font = m_font;
            }               
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The message is redrawn at a fixed point on every paint, in black with the form font.
            e.Graphics.DrawString(m_sMessage, this.Font, Brushes.Black, new PointF(50, 30));
        }

        //showModal dialog
        public void ShowModalDialog(bool bUseSystem)
        {
            if (bUseSystem)
            {//run outside and inside UI session
                // The owner becomes the parent window on both paths.
                MessageBox.Show(m_owner, m_sMessage, m_sTitle, m_buttons, m_messageIcon);
            }
            else
            {//run inside UI session to hava a native AutoCAD look and feel dialog
                Application.ShowModalDialog(m_owner, this); 
            }

            this.Dispose();
        }
    
    }
}
