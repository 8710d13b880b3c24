/*
 * Presents a small fixed-size modal dialog with a description label, two radio buttons and an OK
 * button, and records the checked radio button in m_bMergeTag for the caller to read after it
 * closes. The layout comes from resources in InitializeComponent. When the constructor gets true,
 * it swaps in a second set of texts and widens the dialog and label so the body text fits. OK or
 * Enter closes with DialogResult.OK, and Escape closes with DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Autodesk.ProcessPower.PnPCommonUIMgdCs.Properties;

namespace Autodesk.ProcessPower.PnPCommonUIMgdCs
{
    public class TagUniqueness : Form
    {
        /// <summary>
        /// Public so the caller can read the choice after closing; false matches the designer
        /// default, where m_radioButton1 starts checked.
        /// </summary>
        public bool m_bMergeTag = false;

        private System.ComponentModel.IContainer components;
        private Label m_descText;
        private RadioButton m_radioButton1;
        private RadioButton m_radioButton2;
        private Button m_button_OK;

        public TagUniqueness(bool bLineUniqueness)
        {
            InitializeComponent();

            if (bLineUniqueness)
            {
                Graphics g = this.CreateGraphics();
                int dlgWidth = this.Width; // a fixed width

                //the width has a gap with the border, so that the font can display well,and need to adjust
                //because the width and the height has relation, if the height bigger than the area ,but the width has vacancy,the font will not display well
                int tagTipWidth = m_descText.Width;
                // Widens the trial width one pixel per pass until the wrapped body text fits the
                // label's fixed height; e.g. text that wraps to three lines when the label only
                // holds two keeps growing until it wraps to two.
                while (g.MeasureString(Resources.IDS_TAGUNIQUENESS_DIALOG_BODY, m_descText.Font, tagTipWidth).ToSize().Height > m_descText.Height)
                {
                    ++tagTipWidth;
                }
                g.Dispose();

                this.Text = Resources.IDS_TAGUNIQUENESS_DIALOG_NAME;
                m_descText.Text = Resources.IDS_TAGUNIQUENESS_DIALOG_BODY;
                m_radioButton1.Text = Resources.IDS_TAGUNIQUENESS_RADIO1_TEXT;
                m_radioButton2.Text = Resources.IDS_TAGUNIQUENESS_RADIO2_TEXT;

                //adjust dialog size and TagTip size
                int tipWidth = tagTipWidth + 2 * m_descText.Location.X;
                int Radio1Width = m_radioButton1.Width + 2 * m_radioButton1.Location.X;
                int Radio2Width = m_radioButton2.Width + 2 * m_radioButton2.Location.X;
                // The dialog takes the widest of its designer width, the label and each radio
                // button, each padded by its left offset on both sides.
                int dialogWidth = Math.Max(Math.Max(dlgWidth, tipWidth), Math.Max(Radio1Width, Radio2Width));

                Size dialogSize = new Size();
                dialogSize.Height = this.MinimumSize.Height;
                dialogSize.Width = dialogWidth;
                this.Size = dialogSize;
                // Equal minimum and maximum sizes stop the user from resizing the dialog.
                this.MinimumSize = dialogSize;
                this.MaximumSize = dialogSize;

                dialogSize.Height = m_descText.Size.Height;
                // The label grows by exactly what the dialog grew: designer width 400 and new
                // width 450 add 50 pixels; otherwise it keeps its width.
                dialogSize.Width = dialogWidth > dlgWidth ? m_descText.Size.Width + (dialogWidth - dlgWidth) : m_descText.Size.Width;
                m_descText.Size = dialogSize;
            }
        }
    
        private void m_radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            if (m_radioButton1.Checked)
            {//Enable autodeletion mode
                m_bMergeTag = false;
            }
            else
            {//Enable merge mode
                m_bMergeTag = true;
            }
        }

        private void m_radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            if (m_radioButton2.Checked)
            {//Enable merge mode
                m_bMergeTag = true;
            }
            else
            {//Enable autodeletion mode
                m_bMergeTag = false;
            }
        }

        private void m_button_OK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so keys reach this handler before the focused
        /// control; Escape returns early and never reaches the Enter check.
        /// </summary>
        private void TagUniqueness_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }

            if (e.KeyCode == Keys.Enter)
            {
                m_button_OK_Click(sender, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TagUniqueness));
            this.m_descText = new System.Windows.Forms.Label();
            this.m_radioButton1 = new System.Windows.Forms.RadioButton();
            this.m_radioButton2 = new System.Windows.Forms.RadioButton();
            this.m_button_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_descText
            // 
            resources.ApplyResources(this.m_descText, "m_descText");
            this.m_descText.Name = "m_descText";
            // 
            // m_radioButton1
            // 
            resources.ApplyResources(this.m_radioButton1, "m_radioButton1");
            this.m_radioButton1.Checked = true;
            this.m_radioButton1.Name = "m_radioButton1";
            this.m_radioButton1.TabStop = true;
            this.m_radioButton1.Text = Autodesk.ProcessPower.PnPCommonUIMgdCs.Properties.Resources.IDS_TAGUNIQUENESS_RADIO1;
            this.m_radioButton1.UseVisualStyleBackColor = true;
            this.m_radioButton1.CheckedChanged += new System.EventHandler(this.m_radioButton1_CheckedChanged);
            // 
            // m_radioButton2
            // 
            resources.ApplyResources(this.m_radioButton2, "m_radioButton2");
            this.m_radioButton2.Name = "m_radioButton2";
            this.m_radioButton2.Text = Autodesk.ProcessPower.PnPCommonUIMgdCs.Properties.Resources.IDS_TAGUNIQUENESS_RADIO2;
            this.m_radioButton2.UseVisualStyleBackColor = true;
            this.m_radioButton2.CheckedChanged += new System.EventHandler(this.m_radioButton2_CheckedChanged);
            // 
            // m_button_OK
            // 
            resources.ApplyResources(this.m_button_OK, "m_button_OK");
            this.m_button_OK.Name = "m_button_OK";
            this.m_button_OK.Text = Autodesk.ProcessPower.PnPCommonUIMgdCs.Properties.Resources.IDS_BTNOK;
            this.m_button_OK.UseVisualStyleBackColor = true;
            this.m_button_OK.Click += new System.EventHandler(this.m_button_OK_Click);
            // 
            // TagUniqueness
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.m_button_OK);
            this.Controls.Add(this.m_radioButton2);
            this.Controls.Add(this.m_radioButton1);
            this.Controls.Add(this.m_descText);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TagUniqueness";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TagUniqueness_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
