/*
 * A terminal-style view of a DataLogMode. Received lines are shown in a read-only RichTextBox, and
 * each key typed in the box is sent to the mode as raw data. Lines arrive through NewLineReceived
 * and are applied on the UI thread. bufferData keeps the shown lines so the box can be rebuilt
 * after a trim. SetDataLogMode has to be called before any key is pressed, because the key handler
 * uses the mode directly.
 */
using ZaltaRex.Devices;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZaltaRex.EclipseDataAcquisitionTool
{
    public class TerminalFormControl : UserControl
    {
        /// <summary>
        /// Holds the received lines in order, matching the box, so a trim can rewrite the text from
        /// it.
        /// </summary>
        private List<string> bufferData = new List<string>();
        private DataLogMode dataLogMode;
        private IContainer components;
        private GroupBox groupBox;
        private RichTextBox richTextBox;

        public TerminalFormControl()
        {
            this.InitializeComponent();
            this.richTextBox.KeyPress += new KeyPressEventHandler(RichTextBox_KeyPress);
        }

        public string GroupBoxText
        {
            get
            {
                return this.groupBox.Text;
            }
            set
            {
                this.groupBox.Text = value;
            }
        }

        /// <summary>
        /// The handler moves from the earlier mode to this one, and is removed when the control is
        /// disposed.
        /// </summary>
        public void SetDataLogMode(DataLogMode mode)
        {
            if (this.dataLogMode != null)
                this.dataLogMode.NewLineReceived -= new EventHandler<NewLineReceivedEventArgs>(DataLogMode_NewLineReceived);
            this.dataLogMode = mode;
            // mode must not be null, since the subscription is made on it here.
            this.dataLogMode.NewLineReceived += new EventHandler<NewLineReceivedEventArgs>(DataLogMode_NewLineReceived);
        }

        private void RichTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Each keystroke is sent at once as a one-character string. The box is ReadOnly, so
            // nothing is echoed there.
            this.dataLogMode.SendRawData(e.KeyChar.ToString());
        }

        /// <summary>
        /// New lines are appended to the box. Laying out the whole text takes Mono's RichTextBox
        /// about a second at 500 lines, so only once the list passes 1000 lines is it cut back to
        /// the last 500 and the whole text rewritten.
        /// </summary>
        private void DataLogMode_NewLineReceived(object sender, NewLineReceivedEventArgs e)
        {
            // BeginInvoke needs a window handle; lines that come before it, or after it is gone,
            // are dropped.
            if (!this.IsHandleCreated)
                return;
            this.BeginInvoke((Delegate) new MethodInvoker(() =>
            {
                // Checked again because the control may be destroyed between queuing the call and
                // running it.
                if (!this.Created)
                    return;
                // e.Text can hold several lines. All of them are added before the length check.
                this.bufferData.AddRange((IEnumerable<string>) e.Text);
                this.richTextBox.SuspendLayout();
                if (this.bufferData.Count > 1000)
                {
                    // Example: with 1003 lines, 503 are removed, and the remaining newest 500
                    // replace the box's whole text.
                    this.bufferData.RemoveRange(0, this.bufferData.Count - 500);
                    this.richTextBox.Lines = this.bufferData.ToArray();
                }
                else
                    this.richTextBox.AppendText((this.richTextBox.TextLength == 0 ? string.Empty : Environment.NewLine) + string.Join(Environment.NewLine, e.Text));
                // Putting the caret at the end and scrolling to it keeps the latest line visible.
                this.richTextBox.Select(this.richTextBox.TextLength, 0);
                this.richTextBox.ScrollToCaret();
                this.richTextBox.ResumeLayout();
            }));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            if (disposing && this.dataLogMode != null)
                this.dataLogMode.NewLineReceived -= new EventHandler<NewLineReceivedEventArgs>(DataLogMode_NewLineReceived);
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox = new GroupBox();
            this.richTextBox = new RichTextBox();
            this.groupBox.SuspendLayout();
            this.SuspendLayout();
            this.groupBox.Controls.Add((Control) this.richTextBox);
            this.groupBox.Dock = DockStyle.Fill;
            this.groupBox.Location = new Point(0, 0);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new Size(857, 288);
            this.groupBox.TabIndex = 0;
            this.groupBox.TabStop = false;
            this.richTextBox.Dock = DockStyle.Fill;
            this.richTextBox.Location = new Point(3, 16);
            this.richTextBox.Name = "richTextBox";
            this.richTextBox.ReadOnly = true;
            this.richTextBox.ScrollBars = RichTextBoxScrollBars.ForcedVertical;
            this.richTextBox.Size = new Size(851, 269);
            this.richTextBox.TabIndex = 0;
            this.richTextBox.Text = "";
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add((Control) this.groupBox);
            this.Name = "TerminalFormControl";
            this.Size = new Size(857, 288);
            this.groupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
