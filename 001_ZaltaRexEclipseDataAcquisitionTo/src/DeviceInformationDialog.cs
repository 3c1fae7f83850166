/*
 * Shows a read-only summary of a control board's device information. The constructor subscribes to
 * the shared data log mode's DataInterpreted event and then requests the data. The handler moves
 * the interpreted values onto the UI thread and fills the labels. The subscription is removed when
 * OK is clicked and again on disposal, so the data log mode, which outlives the dialog, stops
 * calling into it.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using ZaltaRex.Devices;

namespace ZaltaRex.EclipseDataAcquisitionTool
{
    internal class DeviceInformationDialog : Form
    {
        /// <summary>
        /// Shared with the caller. The dialog only subscribes to its DeviceInformation event and
        /// asks for a read; it never disposes it.
        /// </summary>
        private ControlBoardDataLogMode controlBoardDataLogMode;

        private IContainer components;

        private System.Windows.Forms.Label label1;

        private System.Windows.Forms.Label label2;

        private System.Windows.Forms.Label cbRevisionValueLabel;

        private System.Windows.Forms.Label pmRevisionValueLabel;

        private System.Windows.Forms.Button button;

        private System.Windows.Forms.Label totalNumberOfHoursTextLabel;

        private System.Windows.Forms.Label totalNumberOfHoursValueLabel;

        private System.Windows.Forms.Label serialNumberTextLabel;

        private System.Windows.Forms.Label serialNumberValueLabel;

        private System.Windows.Forms.Label label3;

        private System.Windows.Forms.Label label4;

        private System.Windows.Forms.Label cbPartNumber;

        private System.Windows.Forms.Label pmPartNumber;

        public DeviceInformationDialog(ControlBoardDataLogMode dataLogMode)
        {
            InitializeComponent();

            controlBoardDataLogMode = dataLogMode;
            // The handler is attached before RetrieveDeviceInformation so that a reply interpreted
            // straight away still reaches it.
            controlBoardDataLogMode.DeviceInformation.DataInterpreted +=
                new EventHandler(DeviceInformation_DataInterpreted);
            controlBoardDataLogMode.RetrieveDeviceInformation();
        }

        private void DeviceInformation_DataInterpreted(object sender, EventArgs e)
        {
            // The event can fire on a non-UI thread before the window handle exists; BeginInvoke
            // needs a created handle, so this thread waits until the form is shown, unless it has
            // already been closed.
            while(!this.Created)
            {
                if (this.IsDisposed)
                {
                    return;
                }
                Thread.Sleep(1);
            }
            // BeginInvoke returns at once, so the event source's thread is not held while the
            // labels are set on the UI thread.
            this.BeginInvoke((MethodInvoker)delegate()
                {
                    DeviceInformation deviceInformation = (DeviceInformation) sender;
                    cbPartNumber.Text = deviceInformation.ControlBoardPartNumber;
                    // An empty part number shows as N/A. The hours choice below tests this label
                    // text, so N/A matches neither part number.
                    if (cbPartNumber.Text == "")
                    {
                        cbPartNumber.Text = "N/A";
                    }
                    pmPartNumber.Text = deviceInformation.PowerManagerPartNumber;
                    if (pmPartNumber.Text == "")
                    {
                        pmPartNumber.Text = "N/A";
                    }
                    // Each revision label ends up as "v" + revision + ", crc=" + CRC, built in two
                    // steps per board.
                    cbRevisionValueLabel.Text = "v" + deviceInformation.ControlBoardSoftwareRevision;
                    pmRevisionValueLabel.Text = "v" + deviceInformation.PowerManagerSoftwareRevision;
                    cbRevisionValueLabel.Text += ", crc=" + deviceInformation.ControlBoardSoftwareRevisionCRC;
                    pmRevisionValueLabel.Text += ", crc=" + deviceInformation.PowerManagerSoftwareRevisionCRC;
                    // A part number containing 4813 or 7960 reads NewTotalNumberOfHours. Any other
                    // text, including N/A, reads TotalNumberOfHours.
                    if (cbPartNumber.Text.Contains("4813") || cbPartNumber.Text.Contains("7960"))
                    {
                        totalNumberOfHoursValueLabel.Text = deviceInformation.NewTotalNumberOfHours + " hours";
                    }
                    else
                    {
                        totalNumberOfHoursValueLabel.Text = deviceInformation.TotalNumberOfHours + " hours";
                    }
                    // The serial number is filled in even though its two labels start hidden in
                    // InitializeComponent.
                    serialNumberValueLabel.Text = deviceInformation.PCBASerialNumber;
                });
        }

        private void Button_Click(object sender, EventArgs e)
        {
            // A new delegate for the same method and instance compares equal, so this removes the
            // one added in the constructor. The second removal in Dispose then finds nothing and
            // does nothing.
            controlBoardDataLogMode.DeviceInformation.DataInterpreted -=
                new EventHandler(DeviceInformation_DataInterpreted);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            // However the dialog was closed, the shared data log mode no longer calls it.
            if (disposing)
            {
                controlBoardDataLogMode.DeviceInformation.DataInterpreted -=
                    new EventHandler(DeviceInformation_DataInterpreted);
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbRevisionValueLabel = new System.Windows.Forms.Label();
            this.pmRevisionValueLabel = new System.Windows.Forms.Label();
            this.button = new System.Windows.Forms.Button();
            this.totalNumberOfHoursTextLabel = new System.Windows.Forms.Label();
            this.totalNumberOfHoursValueLabel = new System.Windows.Forms.Label();
            this.serialNumberTextLabel = new System.Windows.Forms.Label();
            this.serialNumberValueLabel = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbPartNumber = new System.Windows.Forms.Label();
            this.pmPartNumber = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular,
                                                       System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.label1.Location = new System.Drawing.Point(27, 72);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(183, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Control Board SW Revision:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular,
                                                       System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.label2.Location = new System.Drawing.Point(27, 98);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(195, 17);
            this.label2.TabIndex = 1;
            this.label2.Text = "Power Manager SW Revision:";
            // 
            // cbRevisionValueLabel
            // 
            this.cbRevisionValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F,
                                                                    System.Drawing.FontStyle.Regular,
                                                                    System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.cbRevisionValueLabel.Location = new System.Drawing.Point(224, 72);
            this.cbRevisionValueLabel.Name = "cbRevisionValueLabel";
            this.cbRevisionValueLabel.Size = new System.Drawing.Size(99, 17);
            this.cbRevisionValueLabel.TabIndex = 2;
            this.cbRevisionValueLabel.Text = "N/A";
            this.cbRevisionValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pmRevisionValueLabel
            // 
            this.pmRevisionValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F,
                                                                    System.Drawing.FontStyle.Regular,
                                                                    System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.pmRevisionValueLabel.Location = new System.Drawing.Point(220, 98);
            this.pmRevisionValueLabel.Name = "pmRevisionValueLabel";
            this.pmRevisionValueLabel.Size = new System.Drawing.Size(103, 17);
            this.pmRevisionValueLabel.TabIndex = 3;
            this.pmRevisionValueLabel.Text = "N/A";
            this.pmRevisionValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // button
            // 
            this.button.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button.Location = new System.Drawing.Point(138, 176);
            this.button.Name = "button";
            this.button.Size = new System.Drawing.Size(75, 23);
            this.button.TabIndex = 4;
            this.button.Text = "OK";
            this.button.UseVisualStyleBackColor = true;
            this.button.Click += new System.EventHandler(this.Button_Click);
            // 
            // totalNumberOfHoursTextLabel
            // 
            this.totalNumberOfHoursTextLabel.AutoSize = true;
            this.totalNumberOfHoursTextLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F,
                                                                           System.Drawing.FontStyle.Regular,
                                                                           System.Drawing.GraphicsUnit.Point,
                                                                           ((byte) (0)));
            this.totalNumberOfHoursTextLabel.Location = new System.Drawing.Point(27, 124);
            this.totalNumberOfHoursTextLabel.Name = "totalNumberOfHoursTextLabel";
            this.totalNumberOfHoursTextLabel.Size = new System.Drawing.Size(208, 16);
            this.totalNumberOfHoursTextLabel.TabIndex = 5;
            this.totalNumberOfHoursTextLabel.Text = "Total Number of Operating Hours:";
            // 
            // totalNumberOfHoursValueLabel
            // 
            this.totalNumberOfHoursValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F,
                                                                            System.Drawing.FontStyle.Regular,
                                                                            System.Drawing.GraphicsUnit.Point,
                                                                            ((byte) (0)));
            this.totalNumberOfHoursValueLabel.Location = new System.Drawing.Point(241, 124);
            this.totalNumberOfHoursValueLabel.Name = "totalNumberOfHoursValueLabel";
            this.totalNumberOfHoursValueLabel.Size = new System.Drawing.Size(82, 23);
            this.totalNumberOfHoursValueLabel.TabIndex = 6;
            this.totalNumberOfHoursValueLabel.Text = "0";
            this.totalNumberOfHoursValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // serialNumberTextLabel
            // 
            this.serialNumberTextLabel.AutoSize = true;
            this.serialNumberTextLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.serialNumberTextLabel.Location = new System.Drawing.Point(27, 149);
            this.serialNumberTextLabel.Name = "serialNumberTextLabel";
            this.serialNumberTextLabel.Size = new System.Drawing.Size(136, 16);
            this.serialNumberTextLabel.TabIndex = 7;
            this.serialNumberTextLabel.Text = "PCBA Serial Number:";
            this.serialNumberTextLabel.Visible = false;
            // 
            // serialNumberValueLabel
            // 
            this.serialNumberValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.serialNumberValueLabel.Location = new System.Drawing.Point(239, 149);
            this.serialNumberValueLabel.Name = "serialNumberValueLabel";
            this.serialNumberValueLabel.Size = new System.Drawing.Size(84, 23);
            this.serialNumberValueLabel.TabIndex = 8;
            this.serialNumberValueLabel.Text = "N/A";
            this.serialNumberValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.serialNumberValueLabel.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular,
                                                       System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.label3.Location = new System.Drawing.Point(27, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(183, 17);
            this.label3.TabIndex = 9;
            this.label3.Text = "Control Board Part Number:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular,
                                                       System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.label4.Location = new System.Drawing.Point(27, 46);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(195, 17);
            this.label4.TabIndex = 10;
            this.label4.Text = "Power Manager Part Number:";
            // 
            // cbPartNumber
            // 
            this.cbPartNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular,
                                                      System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.cbPartNumber.Location = new System.Drawing.Point(224, 20);
            this.cbPartNumber.Name = "cbPartNumber";
            this.cbPartNumber.Size = new System.Drawing.Size(99, 17);
            this.cbPartNumber.TabIndex = 11;
            this.cbPartNumber.Text = "N/A";
            this.cbPartNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pmPartNumber
            // 
            this.pmPartNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular,
                                                      System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.pmPartNumber.Location = new System.Drawing.Point(224, 46);
            this.pmPartNumber.Name = "pmPartNumber";
            this.pmPartNumber.Size = new System.Drawing.Size(99, 17);
            this.pmPartNumber.TabIndex = 12;
            this.pmPartNumber.Text = "N/A";
            this.pmPartNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DeviceInformationDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(350, 214);
            this.ControlBox = false;
            this.Controls.Add(this.pmPartNumber);
            this.Controls.Add(this.cbPartNumber);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.serialNumberValueLabel);
            this.Controls.Add(this.serialNumberTextLabel);
            this.Controls.Add(this.totalNumberOfHoursValueLabel);
            this.Controls.Add(this.totalNumberOfHoursTextLabel);
            this.Controls.Add(this.button);
            this.Controls.Add(this.pmRevisionValueLabel);
            this.Controls.Add(this.cbRevisionValueLabel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeviceInformationDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Device Information";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
