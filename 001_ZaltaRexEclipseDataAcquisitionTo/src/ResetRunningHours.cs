/*
 * A Windows Forms dialog that puts two serial-connected boards into a service state and then reads
 * and writes a running-hours counter on one of them. The constructor copies port names from the
 * power-manager and control-board members of the passed-in device object. The Proceed button opens
 * both ports, waits for a prompt on the power-manager port and sends a timed command sequence to
 * both boards. It then swaps the warning panel for the meter panel and reads the counter. After
 * that, Read and Write talk only to the control-board port, converting between hours on screen and
 * hexadecimal seconds on the wire.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;

using ZaltaRex.Devices;

#endregion

namespace ZaltaRex.EclipseDataAcquisitionTool {
    public class ResetRunningHours : Form {

        #region Eclipse formatting variables

        /// <summary>
        /// VrM formatting
        /// </summary>
        protected const string CopyrightPrompt = "Copyright";
        protected const string percetagePrompt = "%";
        protected const string spacePrompt = " ";
        protected const string DataPrompt = "DATA:";
        /// <summary>
        /// Sent to the power manager with WriteLine, so the port's NewLine is appended after the
        /// carriage return already in the string.
        /// </summary>
        protected const string PasswordPrompt = " 1306\r";
        protected const string ServiceModePrompt = "]:";
        protected const string DebugModePrompt = ">";
        protected const string ResumePrompt = "resume";
        protected const string DebugModeCommand = "d";
        protected const string TogglePowerEnableCommand = "x";
        protected const string EnableMainPowerBusCommand = "V";
        public static string CbPortName;
        public static string PmPortName;
        #endregion EclipseFormatting

        #region Designer variables

        private IContainer components;
        private Panel pnWarning;
        private Button btCancel;
        private Label label16;
        private Label lbWarning;
        private Button btProceed;
        private Panel pnRunMeter;
        private Panel panel10;
        private Label lbRHReading;
        private Button btRHRead;
        private Label label28;
        private Panel panel8;
        private Label label15;
        private Button btSystemHourChange;
        private TextBox tbSystemHour;
        private Button btRunMeterCancel;
        /// <summary>
        /// Both ports run at 115200 baud with DTR raised; the designer port names are replaced in
        /// the constructor.
        /// </summary>
        private SerialPort CbSerialPort;
        private SerialPort PmSerialPort;
        private Button btOk;
        private Panel pnInformation;
        private Label label1;
        private Label label2;
        private Button btInfoCancel;

        #endregion

        private Eclipse DebugEclipse = new Eclipse();
        /// <summary>
        /// Held by CbSendData so that the characters of one command are not interleaved with those
        /// of another.
        /// </summary>
        private object locker = new object();

        #region Constructor

        /// <summary>
        /// The casts throw InvalidCastException if either board is not an EclipseBoard. Ports are
        /// only configured here; nothing is opened until Proceed is pressed.
        /// </summary>
        public ResetRunningHours(Eclipse eclipse) {

            InitializeComponent();

            Location = new Point(0, 0);
            // The window shows only the top of the 448x526 client area. The warning panel is moved
            // up from y=288 to sit where the hidden meter panel lies, so it is the one seen first.
            Size = new Size(460, 256);
            pnWarning.Location = new Point(1, 1);
            PmSerialPort.PortName = ((EclipseBoard)eclipse.PowerManager).SerialPort.PortName;
            CbSerialPort.PortName = ((EclipseBoard)eclipse.ControlBoard).SerialPort.PortName;
            eclipse = DebugEclipse;
        }
        #endregion

        #region Designer generated code

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            components = new Container();
            pnWarning = new Panel();
            btCancel = new Button();
            label16 = new Label();
            lbWarning = new Label();
            btProceed = new Button();
            pnRunMeter = new Panel();
            pnInformation = new Panel();
            btInfoCancel = new Button();
            btOk = new Button();
            label1 = new Label();
            label2 = new Label();
            panel10 = new Panel();
            lbRHReading = new Label();
            btRHRead = new Button();
            label28 = new Label();
            panel8 = new Panel();
            label15 = new Label();
            btSystemHourChange = new Button();
            tbSystemHour = new TextBox();
            btRunMeterCancel = new Button();
            CbSerialPort = new SerialPort(components);
            PmSerialPort = new SerialPort(components);
            pnWarning.SuspendLayout();
            pnRunMeter.SuspendLayout();
            pnInformation.SuspendLayout();
            panel10.SuspendLayout();
            panel8.SuspendLayout();
            SuspendLayout();
            // 
            // pnWarning
            // 
            pnWarning.AccessibleRole = AccessibleRole.TitleBar;
            pnWarning.BackColor = Color.FromArgb(255, 255, 128);
            pnWarning.BorderStyle = BorderStyle.Fixed3D;
            pnWarning.Controls.Add(btCancel);
            pnWarning.Controls.Add(label16);
            pnWarning.Controls.Add(lbWarning);
            pnWarning.Controls.Add(btProceed);
            pnWarning.ImeMode = ImeMode.NoControl;
            pnWarning.Location = new Point(1, 288);
            pnWarning.Name = "pnWarning";
            pnWarning.Size = new Size(450, 224);
            pnWarning.TabIndex = 91;
            // 
            // btCancel
            // 
            btCancel.DialogResult = DialogResult.Cancel;
            btCancel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            btCancel.Location = new Point(248, 144);
            btCancel.Name = "btCancel";
            btCancel.Size = new Size(90, 33);
            btCancel.TabIndex = 12;
            btCancel.Text = "Cancel";
            btCancel.UseVisualStyleBackColor = true;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            label16.Location = new Point(113, 11);
            label16.Name = "label16";
            label16.Size = new Size(206, 20);
            label16.TabIndex = 11;
            label16.Text = "Reset Hours Procedures";
            label16.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbWarning
            // 
            lbWarning.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lbWarning.Location = new Point(11, 42);
            lbWarning.Name = "lbWarning";
            lbWarning.Size = new Size(432, 75);
            lbWarning.TabIndex = 1;
            lbWarning.Text = "Step 1. Press \"Proceed\" button. \r\nStep 2. Remove the battery and Disconnect the device power.\r\nStep 3. Wait for at least 5 seconds.\r\nStep 4. Connect the device power.";
            lbWarning.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btProceed
            // 
            btProceed.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            btProceed.Location = new Point(90, 144);
            btProceed.Name = "btProceed";
            btProceed.Size = new Size(90, 33);
            btProceed.TabIndex = 2;
            btProceed.Text = "Proceed";
            btProceed.UseVisualStyleBackColor = true;
            btProceed.Click += new EventHandler(btProceed_Click);
            // 
            // pnRunMeter
            // 
            pnRunMeter.BackColor = Color.Silver;
            pnRunMeter.BorderStyle = BorderStyle.Fixed3D;
            pnRunMeter.Controls.Add(pnInformation);
            pnRunMeter.Controls.Add(panel10);
            pnRunMeter.Controls.Add(panel8);
            pnRunMeter.Controls.Add(btRunMeterCancel);
            pnRunMeter.Location = new Point(1, 1);
            pnRunMeter.Name = "pnRunMeter";
            pnRunMeter.Size = new Size(450, 224);
            pnRunMeter.TabIndex = 92;
            pnRunMeter.Visible = false;
            // 
            // pnInformation
            // 
            pnInformation.AccessibleRole = AccessibleRole.TitleBar;
            pnInformation.BackColor = Color.Silver;
            pnInformation.BorderStyle = BorderStyle.Fixed3D;
            pnInformation.Controls.Add(btInfoCancel);
            pnInformation.Controls.Add(btOk);
            pnInformation.Controls.Add(label1);
            pnInformation.Controls.Add(label2);
            pnInformation.ImeMode = ImeMode.NoControl;
            pnInformation.Location = new Point(9, 123);
            pnInformation.Name = "pnInformation";
            pnInformation.Size = new Size(440, 203);
            pnInformation.TabIndex = 92;
            pnInformation.Visible = false;
            // 
            // btInfoCancel
            // 
            btInfoCancel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            btInfoCancel.Location = new Point(273, 132);
            btInfoCancel.Name = "btInfoCancel";
            btInfoCancel.Size = new Size(90, 33);
            btInfoCancel.TabIndex = 29;
            btInfoCancel.Text = "Cancel";
            btInfoCancel.UseVisualStyleBackColor = true;
            btInfoCancel.Click += new EventHandler(btInfoCancel_Click);
            // 
            // btOk
            // 
            btOk.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            btOk.Location = new Point(68, 132);
            btOk.Name = "btOk";
            btOk.Size = new Size(90, 33);
            btOk.TabIndex = 28;
            btOk.Text = "OK";
            btOk.UseVisualStyleBackColor = true;
            btOk.Click += new EventHandler(btOk_Click);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            label1.Location = new Point(166, 10);
            label1.Name = "label1";
            label1.Size = new Size(101, 20);
            label1.TabIndex = 11;
            label1.Text = "Information";
            label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            label2.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label2.Location = new Point(58, 31);
            label2.Name = "label2";
            label2.Size = new Size(321, 91);
            label2.TabIndex = 1;
            label2.Text = "Click \"OK\" button, you will exit EDAT.\r\nYou need to disconnect the device power, \r\nwait for at least 5 seconds, \r\nand then you may connect its power.\r\nYou may restart EDAT.";
            label2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel10
            // 
            panel10.BackColor = Color.FromArgb(128, 255, 255);
            panel10.BorderStyle = BorderStyle.Fixed3D;
            panel10.Controls.Add(lbRHReading);
            panel10.Controls.Add(btRHRead);
            panel10.Controls.Add(label28);
            panel10.Location = new Point(9, 4);
            panel10.Name = "panel10";
            panel10.Size = new Size(213, 113);
            panel10.TabIndex = 27;
            // 
            // lbRHReading
            // 
            lbRHReading.BorderStyle = BorderStyle.Fixed3D;
            lbRHReading.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lbRHReading.Location = new Point(41, 30);
            lbRHReading.Name = "lbRHReading";
            lbRHReading.Size = new Size(128, 36);
            lbRHReading.TabIndex = 26;
            lbRHReading.Text = "0";
            lbRHReading.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btRHRead
            // 
            btRHRead.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            btRHRead.Location = new Point(41, 64);
            btRHRead.Name = "btRHRead";
            btRHRead.Size = new Size(128, 36);
            btRHRead.TabIndex = 25;
            btRHRead.Text = "Read";
            btRHRead.UseVisualStyleBackColor = true;
            btRHRead.Click += new EventHandler(btRHRead_Click);
            // 
            // label28
            // 
            label28.BorderStyle = BorderStyle.Fixed3D;
            label28.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label28.Location = new Point(41, 2);
            label28.Name = "label28";
            label28.Size = new Size(128, 28);
            label28.TabIndex = 18;
            label28.Text = "Hours Reading";
            label28.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel8
            // 
            panel8.BackColor = Color.FromArgb(255, 224, 192);
            panel8.BorderStyle = BorderStyle.Fixed3D;
            panel8.Controls.Add(label15);
            panel8.Controls.Add(btSystemHourChange);
            panel8.Controls.Add(tbSystemHour);
            panel8.Location = new Point(228, 4);
            panel8.Name = "panel8";
            panel8.Size = new Size(213, 113);
            panel8.TabIndex = 24;
            // 
            // label15
            // 
            label15.BorderStyle = BorderStyle.Fixed3D;
            label15.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            label15.Location = new Point(37, 3);
            label15.Name = "label15";
            label15.Size = new Size(128, 28);
            label15.TabIndex = 21;
            label15.Text = "Hours Writing";
            label15.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btSystemHourChange
            // 
            btSystemHourChange.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            btSystemHourChange.Location = new Point(37, 64);
            btSystemHourChange.Name = "btSystemHourChange";
            btSystemHourChange.Size = new Size(128, 36);
            btSystemHourChange.TabIndex = 19;
            btSystemHourChange.Text = "Write";
            btSystemHourChange.UseVisualStyleBackColor = true;
            btSystemHourChange.Click += new EventHandler(btSystemHourChange_Click);
            // 
            // tbSystemHour
            // 
            tbSystemHour.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            tbSystemHour.Location = new Point(37, 34);
            tbSystemHour.Name = "tbSystemHour";
            tbSystemHour.Size = new Size(128, 26);
            tbSystemHour.TabIndex = 20;
            tbSystemHour.Text = "0";
            tbSystemHour.TextAlign = HorizontalAlignment.Center;
            // 
            // btRunMeterCancel
            // 
            btRunMeterCancel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            btRunMeterCancel.Location = new Point(154, 146);
            btRunMeterCancel.Name = "btRunMeterCancel";
            btRunMeterCancel.Size = new Size(128, 36);
            btRunMeterCancel.TabIndex = 14;
            btRunMeterCancel.Text = "Close";
            btRunMeterCancel.UseVisualStyleBackColor = true;
            btRunMeterCancel.Click += new EventHandler(btRunMeterCancel_Click);
            // 
            // CbSerialPort
            // 
            CbSerialPort.BaudRate = 115200;
            CbSerialPort.DtrEnable = true;
            CbSerialPort.PortName = "COM3";
            // 
            // PmSerialPort
            // 
            PmSerialPort.BaudRate = 115200;
            PmSerialPort.DtrEnable = true;
            PmSerialPort.PortName = "COM4";
            // 
            // ResetRunningHours
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(448, 526);
            Controls.Add(pnRunMeter);
            Controls.Add(pnWarning);
            FormBorderStyle = FormBorderStyle.Fixed3D;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ResetRunningHours";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Reset Running Hours";
            pnWarning.ResumeLayout(false);
            pnWarning.PerformLayout();
            pnRunMeter.ResumeLayout(false);
            pnInformation.ResumeLayout(false);
            pnInformation.PerformLayout();
            panel10.ResumeLayout(false);
            panel8.ResumeLayout(false);
            panel8.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        #region methods

        /// <summary>
        /// Both ports are tried even if the first fails, so each error gets its own message before
        /// the form closes.
        /// </summary>
        private void btProceed_Click(object sender, EventArgs e) {

            bool failed = false;

            // Disabled so the sequence cannot be started twice while the blocking reads and sleeps
            // below run.
            btProceed.Enabled = false;
            btCancel.Enabled = false;

            // Open serial port for the PMB firmware
            try {
                if (!PmSerialPort.IsOpen) {
                    PmSerialPort.Open();
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                failed = true;
            }

            // Open serial port for the CBL firmware
            try {
                if (!CbSerialPort.IsOpen) {
                    CbSerialPort.Open();
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                failed = true;
            }

            if (failed == true) {
                MessageBox.Show("Serial port failed");
                Close();
                return;
            }

            // 1) Wait for the prompt "v"
            PmSerialPort.ReadTimeout = 18000;
            try {
                PmSerialPort.ReadTo("v");
            }
            catch (TimeoutException PmSerialPortex) {
                MessageBox.Show(PmSerialPortex.Message, "PM serial read error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }

            // 2) enter password
            Thread.Sleep(1000);
            CbSendData(0, spacePrompt.ToCharArray());
            // From here on, reads on either port give up after one second; UpdataRunMeter relies
            // on this shorter timeout.
            PmSerialPort.ReadTimeout = 1000;
            CbSerialPort.ReadTimeout = 1000;
            
            // PmSerialWriteLine only reports errors, so the password, d, x and V commands are all
            // sent 300 ms apart even if one of them fails.
            PmSerialWriteLine(PasswordPrompt);

            // 3) Request service mode: D
            Thread.Sleep(300);
            PmSerialWriteLine(DebugModeCommand);

            // 4) Disable power enable register: X
            Thread.Sleep(300);
            PmSerialWriteLine(TogglePowerEnableCommand);

            // 5) Turn off main power bus: V
            Thread.Sleep(300);
            PmSerialWriteLine(EnableMainPowerBusCommand);
            CbReadExisting();
            // The control board receives the same digits and a carriage return one character every
            // 500 ms, then "d" after a further second.
            CbSendData(500, "1306\r".ToCharArray());
            Thread.Sleep(1000);

            CbSendData(0, "d".ToCharArray());

            pnWarning.Visible = false;
            pnRunMeter.Visible = true;
            // Stale power-manager output is dropped before the first counter read.
            PmReadExisting();

            // Any processor name other than "PM" routes to the control board, so "b" goes out as a
            // line on that port.
            SendDigitalCommand("b", "CB");
            Thread.Sleep(1000);
            UpdataRunMeter();
        }

        /// <summary>
        /// Each char is written as one byte (its low 8 bits), followed by a pause of sleepTime ms.
        /// A failed byte is skipped and the rest are still sent.
        /// </summary>
        private void CbSendData(int sleepTime, params char[] commands) {

            lock (locker) {

                try {
                    foreach (char c in commands) {
                        try {
                            CbSerialPort.Write(new byte[] { (byte)c }, 0, 1);
                            Thread.Sleep(sleepTime);
                        }
                        catch {
                        }
                    }
                }
                finally {
                }
            }
        }

        /// <summary>
        /// Discards buffered input rather than returning it. On error the form is closed, but the
        /// caller still runs its remaining steps.
        /// </summary>
        private void PmReadExisting() {
            try {
                PmSerialPort.DiscardInBuffer();
            } catch (TimeoutException Tex){
                MessageBox.Show(Tex.Message, "PM Serial ReadExisting timeout", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }catch (Exception ex) {
                MessageBox.Show(ex.Message, "PM Serial ReadExisting error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
        }

        private void CbReadExisting() {
            try {
                CbSerialPort.DiscardInBuffer();
            }
            catch (TimeoutException Tex) {
                MessageBox.Show(Tex.Message, "CB Serial ReadExisting timeout", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, "CB Serial ReadExisting error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
        }

        private void PmSerialWriteLine(string line) {
            try {
                PmSerialPort.WriteLine(line);
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "PM serial write error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        private void SendDigitalCommand(string command, string processor) {
            if (processor == "PM") {
                PmSerialWriteLine(command);
            
            }else {
                CbSerialWriteLine(command);
            }
        }

        /// <summary>
        /// Opens the port on demand; an exception from Open is not caught here.
        /// </summary>
        private void CbSerialWriteLine(string line) {            
            if (!CbSerialPort.IsOpen) {
                CbSerialPort.Open();
            }
            try {
                CbSerialPort.WriteLine(line);
            } catch (TimeoutException Tex) {
                MessageBox.Show(Tex.Message, "CB serial write error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }catch (Exception ex) {
                MessageBox.Show(ex.Message, "CB serial write error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Any failure is shown and turned into the string "Failed", which UpdataRunMeter checks
        /// for. A device line reading exactly "Failed" would look the same.
        /// </summary>
        private string CbReadSerialLine() {
            try {
                return CbSerialPort.ReadLine();
            } catch (TimeoutException Tex) {
                MessageBox.Show(Tex.Message, "CB serial read error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "Failed";
            }catch (Exception ex) {
                MessageBox.Show(ex.Message, "CB serial read error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "Failed";
            }
        }

        /// <summary>
        /// Sends "s" without a terminator, waits 50 ms and reads one line. Splitting on null splits
        /// on whitespace, and the first field is read as hex seconds. For example, "1C1F" is 7199
        /// seconds, which integer division turns into 1 hour. If parsing fails, the label keeps its
        /// old value.
        /// </summary>
        private void UpdataRunMeter() {
            CbSerialPort.DiscardInBuffer();
            CbSerialPort.Write("s");
            Thread.Sleep(50);            
            string reading = CbReadSerialLine();
            if (reading == "Failed") {   
                return;
            }
            string[] fields = reading.Split((char[])null);
            try {
                lbRHReading.Text = ((Int64)(Int64.Parse(fields[0], System.Globalization.NumberStyles.HexNumber) / 3600)).ToString();
            }catch {
            }
        }
        #endregion

        /// <summary>
        /// Shows the information panel over the meter controls instead of closing; its location is
        /// relative to pnRunMeter.
        /// </summary>
        private void btRunMeterCancel_Click(object sender, EventArgs e) {
            pnInformation.Location = new Point(1, 1);
            pnInformation.Visible = true;
        }

        private void btRHRead_Click(object sender, EventArgs e) {
            UpdataRunMeter();
        }

        /// <summary>
        /// Returns true when the input is rejected. Both checks run, so two messages can appear.
        /// TryParse also accepts surrounding whitespace and a sign, and a negative value is then
        /// rejected.
        /// </summary>
        private bool verifyLength(string inputData) {
            bool fail = false;
            if (inputData.Length > 6) {
                MessageBox.Show("The length of the data entered is longer than 6");
                fail = true;
            }
            int counter;
            // A negative count would be written as a huge one.
            if (!int.TryParse(inputData, out counter) || counter < 0){
                MessageBox.Show("The data entered is not number");
                fail = true;
            }
            return fail;
        }

        private void btSystemHourChange_Click(object sender, EventArgs e) {
            string inputData = tbSystemHour.Text;
            if (verifyLength(inputData)) {
                return;
            }
            int addSec;
            addSec = int.Parse(inputData, System.Globalization.NumberStyles.Integer) * 3600;
            inputData = addSec.ToString("X");
            int i;
            // Int32 hex text is at most 8 digits, so eight passes always bring it to exactly 8
            // characters.
            for(i = 0; i<8; i++){
                if (inputData.Length < 8) {
                    inputData = "0" + inputData;
                }
            }

            string[] counterData = new string[4];
            for (i = 0; i < 4; i++) {
                counterData[i] = inputData.Substring((i*2), 2);
                string command = "@" + (11-i).ToString("X") + "=" + counterData[i].ToString() + "\r";
                CbSendData(0, command.ToCharArray());
                // A 20 ms gap between each of the four register writes.
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Ends the whole application, not just this dialog, as the information text warns.
        /// </summary>
        private void btOk_Click(object sender, EventArgs e) {
            Application.Exit();
        }

        private void btInfoCancel_Click(object sender, EventArgs e) {
            pnInformation.Visible = false;
        }
    }
}
