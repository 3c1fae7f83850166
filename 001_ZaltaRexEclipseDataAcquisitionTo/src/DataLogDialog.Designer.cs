namespace ZaltaRex.EclipseDataAcquisitionTool
{
    partial class DataLogDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tmDataLog = new System.Windows.Forms.Timer(this.components);
            this.btEnableLog = new System.Windows.Forms.Button();
            this.lvDataLog = new System.Windows.Forms.ListView();
            this.SerialNumber = new System.Windows.Forms.ColumnHeader();
            this.Date = new System.Windows.Forms.ColumnHeader();
            this.Time = new System.Windows.Forms.ColumnHeader();
            this.Mode = new System.Windows.Forms.ColumnHeader();
            this.TargetFlow = new System.Windows.Forms.ColumnHeader();
            this.MeassuredFlow = new System.Windows.Forms.ColumnHeader();
            this.TargetPressure = new System.Windows.Forms.ColumnHeader();
            this.MeassuredPressure = new System.Windows.Forms.ColumnHeader();
            this.AmbientPressure = new System.Windows.Forms.ColumnHeader();
            this.O2 = new System.Windows.Forms.ColumnHeader();
            this.ATF = new System.Windows.Forms.ColumnHeader();
            this.Power = new System.Windows.Forms.ColumnHeader();
            this.BatteryCurrent1 = new System.Windows.Forms.ColumnHeader();
            this.BatteryCurrent2 = new System.Windows.Forms.ColumnHeader();
            this.AlarmCode = new System.Windows.Forms.ColumnHeader();
            this.PWM = new System.Windows.Forms.ColumnHeader();
            this.CompressorSpeed = new System.Windows.Forms.ColumnHeader();
            this.MeasuredSpeed = new System.Windows.Forms.ColumnHeader();
            this.btSelectFile = new System.Windows.Forms.Button();
            this.btSelectInterval = new System.Windows.Forms.Button();
            this.pnInterval = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.btIntervalCancel = new System.Windows.Forms.Button();
            this.btIntervalOK = new System.Windows.Forms.Button();
            this.nbInterval = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.pnAddMore = new System.Windows.Forms.Panel();
            this.cbAddMore = new System.Windows.Forms.ComboBox();
            this.btAddMoreClose = new System.Windows.Forms.Button();
            this.btAddMoreConfirm = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.btAddMore = new System.Windows.Forms.Button();
            this.cbAutoSwitchFlow = new System.Windows.Forms.CheckBox();
            this.OneSecoundTimer = new System.Windows.Forms.Timer(this.components);
            this.nudAutoSwitchFlowSeconds = new System.Windows.Forms.NumericUpDown();
            this.lbFlowSeconds = new System.Windows.Forms.Label();
            this.pnInterval.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nbInterval)).BeginInit();
            this.pnAddMore.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAutoSwitchFlowSeconds)).BeginInit();
            this.SuspendLayout();
            // 
            // tmDataLog
            // 
            this.tmDataLog.Interval = 5000;
            this.tmDataLog.Tick += new System.EventHandler(this.tmDataLog_Tick);
            // 
            // btEnableLog
            // 
            this.btEnableLog.Location = new System.Drawing.Point(938, 109);
            this.btEnableLog.Name = "btEnableLog";
            this.btEnableLog.Size = new System.Drawing.Size(75, 23);
            this.btEnableLog.TabIndex = 1;
            this.btEnableLog.Text = "Enable Log";
            this.btEnableLog.UseVisualStyleBackColor = true;
            this.btEnableLog.Click += new System.EventHandler(this.btEnableLog_Click);
            // 
            // lvDataLog
            // 
            this.lvDataLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.SerialNumber,
            this.Date,
            this.Time,
            this.Mode,
            this.TargetFlow,
            this.MeassuredFlow,
            this.TargetPressure,
            this.MeassuredPressure,
            this.AmbientPressure,
            this.O2,
            this.ATF,
            this.Power,
            this.BatteryCurrent1,
            this.BatteryCurrent2,
            this.AlarmCode,
            this.PWM,
            this.CompressorSpeed,
            this.MeasuredSpeed});
            this.lvDataLog.GridLines = true;
            this.lvDataLog.Location = new System.Drawing.Point(13, 23);
            this.lvDataLog.Name = "lvDataLog";
            this.lvDataLog.Size = new System.Drawing.Size(919, 674);
            this.lvDataLog.TabIndex = 2;
            this.lvDataLog.UseCompatibleStateImageBehavior = false;
            this.lvDataLog.View = System.Windows.Forms.View.Details;
            // 
            // SerialNumber
            // 
            this.SerialNumber.Text = "S#";
            this.SerialNumber.Width = 50;
            // 
            // Date
            // 
            this.Date.Text = "Date";
            this.Date.Width = 70;
            // 
            // Time
            // 
            this.Time.Text = "Time";
            this.Time.Width = 80;
            // 
            // Mode
            // 
            this.Mode.Text = "Mode";
            this.Mode.Width = 42;
            // 
            // TargetFlow
            // 
            this.TargetFlow.Text = "TFlow";
            this.TargetFlow.Width = 50;
            // 
            // MeassuredFlow
            // 
            this.MeassuredFlow.Text = "MFlow";
            this.MeassuredFlow.Width = 50;
            // 
            // TargetPressure
            // 
            this.TargetPressure.Text = "TPress";
            this.TargetPressure.Width = 50;
            // 
            // MeassuredPressure
            // 
            this.MeassuredPressure.Text = "MPress";
            this.MeassuredPressure.Width = 50;
            // 
            // AmbientPressure
            // 
            this.AmbientPressure.Text = "APress";
            this.AmbientPressure.Width = 50;
            // 
            // O2
            // 
            this.O2.Text = "O2";
            this.O2.Width = 38;
            // 
            // ATF
            // 
            this.ATF.Text = "ATF";
            this.ATF.Width = 36;
            // 
            // Power
            // 
            this.Power.Text = "Power";
            this.Power.Width = 45;
            // 
            // BatteryCurrent1
            // 
            this.BatteryCurrent1.Text = "BCur1";
            this.BatteryCurrent1.Width = 52;
            // 
            // BatteryCurrent2
            // 
            this.BatteryCurrent2.Text = "BCur2";
            this.BatteryCurrent2.Width = 52;
            // 
            // AlarmCode
            // 
            this.AlarmCode.Text = "Alarm";
            this.AlarmCode.Width = 45;
            // 
            // PWM
            // 
            this.PWM.Text = "PWM";
            this.PWM.Width = 45;
            // 
            // CompressorSpeed
            // 
            this.CompressorSpeed.Text = "TSpeed";
            this.CompressorSpeed.Width = 54;
            // 
            // MeasuredSpeed
            // 
            this.MeasuredSpeed.Text = "MSpeed";
            this.MeasuredSpeed.Width = 55;
            // 
            // btSelectFile
            // 
            this.btSelectFile.Location = new System.Drawing.Point(938, 51);
            this.btSelectFile.Name = "btSelectFile";
            this.btSelectFile.Size = new System.Drawing.Size(75, 23);
            this.btSelectFile.TabIndex = 3;
            this.btSelectFile.Text = "Select File";
            this.btSelectFile.UseVisualStyleBackColor = true;
            this.btSelectFile.Click += new System.EventHandler(this.btSelectFile_Click);
            // 
            // btSelectInterval
            // 
            this.btSelectInterval.Location = new System.Drawing.Point(938, 80);
            this.btSelectInterval.Name = "btSelectInterval";
            this.btSelectInterval.Size = new System.Drawing.Size(75, 23);
            this.btSelectInterval.TabIndex = 5;
            this.btSelectInterval.Text = "Interval";
            this.btSelectInterval.UseVisualStyleBackColor = true;
            this.btSelectInterval.Click += new System.EventHandler(this.btSelectInterval_Click);
            // 
            // pnInterval
            // 
            this.pnInterval.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.pnInterval.Controls.Add(this.label2);
            this.pnInterval.Controls.Add(this.btIntervalCancel);
            this.pnInterval.Controls.Add(this.btIntervalOK);
            this.pnInterval.Controls.Add(this.nbInterval);
            this.pnInterval.Controls.Add(this.label1);
            this.pnInterval.Location = new System.Drawing.Point(861, 5);
            this.pnInterval.Name = "pnInterval";
            this.pnInterval.Size = new System.Drawing.Size(151, 99);
            this.pnInterval.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(91, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Seconds";
            // 
            // btIntervalCancel
            // 
            this.btIntervalCancel.Location = new System.Drawing.Point(78, 63);
            this.btIntervalCancel.Name = "btIntervalCancel";
            this.btIntervalCancel.Size = new System.Drawing.Size(67, 23);
            this.btIntervalCancel.TabIndex = 3;
            this.btIntervalCancel.Text = "Cancel";
            this.btIntervalCancel.UseVisualStyleBackColor = true;
            this.btIntervalCancel.Click += new System.EventHandler(this.btIntervalCancel_Click);
            // 
            // btIntervalOK
            // 
            this.btIntervalOK.Location = new System.Drawing.Point(6, 63);
            this.btIntervalOK.Name = "btIntervalOK";
            this.btIntervalOK.Size = new System.Drawing.Size(67, 23);
            this.btIntervalOK.TabIndex = 2;
            this.btIntervalOK.Text = "OK";
            this.btIntervalOK.UseVisualStyleBackColor = true;
            this.btIntervalOK.Click += new System.EventHandler(this.btIntervalOK_Click);
            // 
            // nbInterval
            // 
            this.nbInterval.Location = new System.Drawing.Point(8, 31);
            this.nbInterval.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.nbInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nbInterval.Name = "nbInterval";
            this.nbInterval.Size = new System.Drawing.Size(67, 20);
            this.nbInterval.TabIndex = 1;
            this.nbInterval.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(8, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(135, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Select Sample Interval";
            // 
            // pnAddMore
            // 
            this.pnAddMore.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.pnAddMore.Controls.Add(this.cbAddMore);
            this.pnAddMore.Controls.Add(this.btAddMoreClose);
            this.pnAddMore.Controls.Add(this.btAddMoreConfirm);
            this.pnAddMore.Controls.Add(this.label4);
            this.pnAddMore.Location = new System.Drawing.Point(683, 4);
            this.pnAddMore.Name = "pnAddMore";
            this.pnAddMore.Size = new System.Drawing.Size(173, 100);
            this.pnAddMore.TabIndex = 7;
            // 
            // cbAddMore
            // 
            this.cbAddMore.Location = new System.Drawing.Point(19, 32);
            this.cbAddMore.Name = "cbAddMore";
            this.cbAddMore.Size = new System.Drawing.Size(132, 21);
            this.cbAddMore.TabIndex = 9;
            this.cbAddMore.SelectedIndexChanged += new System.EventHandler(this.cbAddMore_SelectedIndexChanged);
            // 
            // btAddMoreClose
            // 
            this.btAddMoreClose.Location = new System.Drawing.Point(94, 64);
            this.btAddMoreClose.Name = "btAddMoreClose";
            this.btAddMoreClose.Size = new System.Drawing.Size(67, 23);
            this.btAddMoreClose.TabIndex = 3;
            this.btAddMoreClose.Text = "Close";
            this.btAddMoreClose.UseVisualStyleBackColor = true;
            this.btAddMoreClose.Click += new System.EventHandler(this.btAddMoreClose_Click);
            // 
            // btAddMoreConfirm
            // 
            this.btAddMoreConfirm.Location = new System.Drawing.Point(11, 64);
            this.btAddMoreConfirm.Name = "btAddMoreConfirm";
            this.btAddMoreConfirm.Size = new System.Drawing.Size(67, 23);
            this.btAddMoreConfirm.TabIndex = 2;
            this.btAddMoreConfirm.Text = "Add";
            this.btAddMoreConfirm.UseVisualStyleBackColor = true;
            this.btAddMoreConfirm.Click += new System.EventHandler(this.btAddMoreConfirm_Click);
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(16, 5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(135, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Add More Variables";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btAddMore
            // 
            this.btAddMore.Location = new System.Drawing.Point(937, 22);
            this.btAddMore.Name = "btAddMore";
            this.btAddMore.Size = new System.Drawing.Size(75, 23);
            this.btAddMore.TabIndex = 8;
            this.btAddMore.Text = "Add More";
            this.btAddMore.UseVisualStyleBackColor = true;
            this.btAddMore.Click += new System.EventHandler(this.btAddMore_Click);
            // 
            // cbAutoSwitchFlow
            // 
            this.cbAutoSwitchFlow.AutoSize = true;
            this.cbAutoSwitchFlow.Location = new System.Drawing.Point(726, 705);
            this.cbAutoSwitchFlow.Name = "cbAutoSwitchFlow";
            this.cbAutoSwitchFlow.Size = new System.Drawing.Size(108, 17);
            this.cbAutoSwitchFlow.TabIndex = 9;
            this.cbAutoSwitchFlow.Text = "Auto Switch Flow";
            this.cbAutoSwitchFlow.UseVisualStyleBackColor = true;
            // 
            // OneSecoundTimer
            // 
            this.OneSecoundTimer.Enabled = true;
            this.OneSecoundTimer.Interval = 1000;
            this.OneSecoundTimer.Tick += new System.EventHandler(this.OneSecoundTimer_Tick);
            // 
            // nudAutoSwitchFlowSeconds
            // 
            this.nudAutoSwitchFlowSeconds.Location = new System.Drawing.Point(840, 703);
            this.nudAutoSwitchFlowSeconds.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
            this.nudAutoSwitchFlowSeconds.Name = "nudAutoSwitchFlowSeconds";
            this.nudAutoSwitchFlowSeconds.Size = new System.Drawing.Size(67, 20);
            this.nudAutoSwitchFlowSeconds.TabIndex = 10;
            this.nudAutoSwitchFlowSeconds.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            // 
            // lbFlowSeconds
            // 
            this.lbFlowSeconds.AutoSize = true;
            this.lbFlowSeconds.Location = new System.Drawing.Point(913, 705);
            this.lbFlowSeconds.Name = "lbFlowSeconds";
            this.lbFlowSeconds.Size = new System.Drawing.Size(13, 13);
            this.lbFlowSeconds.TabIndex = 12;
            this.lbFlowSeconds.Text = "0";
            // 
            // DataLogDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 734);
            this.Controls.Add(this.lbFlowSeconds);
            this.Controls.Add(this.nudAutoSwitchFlowSeconds);
            this.Controls.Add(this.cbAutoSwitchFlow);
            this.Controls.Add(this.pnInterval);
            this.Controls.Add(this.btAddMore);
            this.Controls.Add(this.pnAddMore);
            this.Controls.Add(this.btSelectInterval);
            this.Controls.Add(this.btSelectFile);
            this.Controls.Add(this.lvDataLog);
            this.Controls.Add(this.btEnableLog);
            this.Name = "DataLogDialog";
            this.Text = "Data Log";
            this.Load += new System.EventHandler(this.DataLogDialog_Load);
            this.pnInterval.ResumeLayout(false);
            this.pnInterval.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nbInterval)).EndInit();
            this.pnAddMore.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudAutoSwitchFlowSeconds)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Timer tmDataLog;
        private System.Windows.Forms.Button btEnableLog;
        private System.Windows.Forms.ListView lvDataLog;
        private System.Windows.Forms.ColumnHeader SerialNumber;
        private System.Windows.Forms.ColumnHeader Date;
        private System.Windows.Forms.ColumnHeader Time;
        private System.Windows.Forms.ColumnHeader Mode;
        private System.Windows.Forms.ColumnHeader TargetFlow;
        private System.Windows.Forms.ColumnHeader MeassuredFlow;
        private System.Windows.Forms.ColumnHeader TargetPressure;
        private System.Windows.Forms.ColumnHeader MeassuredPressure;
        private System.Windows.Forms.ColumnHeader AmbientPressure;
        private System.Windows.Forms.ColumnHeader O2;
        private System.Windows.Forms.ColumnHeader ATF;
        private System.Windows.Forms.ColumnHeader Power;
        private System.Windows.Forms.ColumnHeader BatteryCurrent1;
        private System.Windows.Forms.ColumnHeader BatteryCurrent2;
        private System.Windows.Forms.ColumnHeader AlarmCode;
        private System.Windows.Forms.Button btSelectFile;
        private System.Windows.Forms.ColumnHeader PWM;
        private System.Windows.Forms.Button btSelectInterval;
        private System.Windows.Forms.Panel pnInterval;
        private System.Windows.Forms.NumericUpDown nbInterval;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btIntervalCancel;
        private System.Windows.Forms.Button btIntervalOK;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ColumnHeader CompressorSpeed;
        private System.Windows.Forms.ColumnHeader MeasuredSpeed;
        private System.Windows.Forms.Panel pnAddMore;
        private System.Windows.Forms.Button btAddMoreClose;
        private System.Windows.Forms.Button btAddMoreConfirm;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btAddMore;
        private System.Windows.Forms.ComboBox cbAddMore;
        private System.Windows.Forms.CheckBox cbAutoSwitchFlow;
        private System.Windows.Forms.Timer OneSecoundTimer;
        private System.Windows.Forms.NumericUpDown nudAutoSwitchFlowSeconds;
        private System.Windows.Forms.Label lbFlowSeconds;
    }
}
