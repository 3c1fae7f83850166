/*
 * Gates firmware flashing behind a password, then flashes a device's power board and control board
 * in turn from .hex files in the FW folder under the working directory. Start picks both files by
 * substring match for the selected device, puts the control board into bootloader mode and starts
 * the power manager's bootloader. From there each step is driven by a bootloader event whose
 * handler detaches itself and attaches the next: started, erased, upload progress, upload
 * completed. The bootloader, file and board-name fields carry that run's state between handlers,
 * and closing the form restarts data logging.
 */
using System;
using System.Windows.Forms;
using System.IO;
using ZaltaRex.Devices;
using System.Text;
using System.Security.Cryptography;

namespace ZaltaRex.EclipseDataAcquisitionTool
{
    public partial class FirmwareUpgrade : Form
    {
        /// <summary>
        /// Shown from Start until the power board's bootloader reports that it has started, when
        /// the per-board progress text replaces it.
        /// </summary>
        private const string UPGRADE_PROMPT = "Turn off the device, and remove the power cartridge and power cord from the device.  Wait at least 5 seconds and reconnect the power cord to the device.";

        /// <summary>
        /// Static, so every instance of the form in the process compares the entered text against
        /// these same values; either one reveals the upgrade panel.
        /// </summary>
        public static string Password = "PASSWORD_PLACEHOLDER";
        public static string AdvancedPassword = "ADVANCED_PASSWORD_PLACEHOLDER";

        /// <summary>
        /// Static and set on the first correct password, so every later instance opens straight to
        /// the upgrade panel for the rest of the process.
        /// </summary>
        public static bool SystemLoggedIn = false;

        /// <summary>
        /// Set only by the second password; it makes SelectFile show the chosen file paths in
        /// label1.
        /// </summary>
        public static bool AdvancedSystemLoggedIn = false;

        private Eclipse eclipse;

        /// <summary>
        /// The bootloader currently being driven: the power manager's first, then replaced by the
        /// control board's once the power board upload succeeds. Every event handler below works on
        /// this field, so it must point at the board whose events are attached.
        /// </summary>
        private BootloadFirmware bootloader;
        /// <summary>
        /// Filled by SelectFile on each Start; an empty string means no matching file was found.
        /// </summary>
        private string PmFileName;
        private string CbFileName;
        /// <summary>
        /// The board being flashed and its file. The handlers compare the name, trailing space
        /// included, against "Power Board " and "Control Board " to decide the next step, so those
        /// literals must match the assignments exactly.
        /// </summary>
        private string UpgradingFileName;
        private string UpgradingDeviceName;
        private string FileDir;
        /// <summary>
        /// Set at the start of each run; only when it is true does a completed power-board upload
        /// chain into the control board.
        /// </summary>
        private bool UpgradBoth;

        #region Initialize
        /// <summary>
        /// When already logged in, the window is sized to the upgrade panel; otherwise it shrinks
        /// to show only the password panel, moved to the top-left corner.
        /// </summary>
        public FirmwareUpgrade(Eclipse eclipseDevice)
        {
            InitializeComponent();

            eclipse = eclipseDevice;

            if (SystemLoggedIn)
            {
                pnPassword.Visible = false;
                this.Size = new System.Drawing.Size(484, 269);
                pnFirmwareUpgrade.Visible = true;
            }
            else
            {
                this.Size = new System.Drawing.Size(286, 180);
                pnPassword.Location = new System.Drawing.Point(0, 0);
                tbPassword.Focus();
            }
        }

        /// <summary>
        /// The control board is put into bootloader mode here, before the power board is flashed,
        /// which is why its later erase starts without waiting for a BootloaderStarted event. The
        /// handler is attached before Start so the event cannot be missed.
        /// </summary>
        private void UpdataBothFirmware()
        {
            UpgradBoth = true;
            UpgradingFileName = PmFileName;
            UpgradingDeviceName = "Power Board ";
            progressLabel.Text = FirmwareUpgrade.UPGRADE_PROMPT;
            try
            {
                bootloader = ((EclipseBoard)eclipse.PowerManager).BootloadFirmware;
                ((EclipseBoard)eclipse.ControlBoard).BootloaderMode.Start();
                bootloader.BootloaderStarted += new EventHandler(Bootloader_BootloaderStarted);
                bootloader.Start();
            }
            catch
            {
                // On failure the handler is detached and the bootloader stopped, so a later Start
                // does not attach a second copy; the Start handler then reports the failure.
                bootloader.BootloaderStarted -= new EventHandler(Bootloader_BootloaderStarted);
                bootloader.Stop();
                throw;
            }
        }

        /// <summary>
        /// One-shot: detaching first keeps a later run from handling the event twice. The work is
        /// posted with BeginInvoke so the controls are touched on the form's UI thread; erasing
        /// then begins, and the erase completion drives the upload.
        /// </summary>
        void Bootloader_BootloaderStarted(object sender, EventArgs e)
        {
            bootloader.BootloaderStarted -= new EventHandler(Bootloader_BootloaderStarted);
            this.BeginInvoke(new MethodInvoker(() =>
            {
                progressBar.Style = ProgressBarStyle.Blocks;

                progressLabel.Text = UpgradingDeviceName + "is being upgraded, please wait. Do not turn off the power or disconnect the device cables.";

                bootloader.FirmwareErased += new EventHandler(Bootloader_FirmwareErased);
                bootloader.EraseFirmware();
            }));
        }

        private void Bootloader_FirmwareErased(object sender, EventArgs e)
        {
            bootloader.FirmwareErased -= new EventHandler(Bootloader_FirmwareErased);
            // Raised on the erase thread. Marshalled to the UI thread, where the upload then
            // reports its progress, because the progress bar and label are updated from it.
            this.BeginInvoke(new MethodInvoker(() =>
            {
                // Must be set before UploadFirmware; on the control-board pass it already holds
                // CbFileName.
                bootloader.UpgradeFileName = UpgradingFileName;
                bootloader.FirmwareUploadProgressChanged += new EventHandler<System.ComponentModel.ProgressChangedEventArgs>(Bootloader_FirmwareUploadProgressChanged);
                bootloader.FirmwareUploadCompleted += new EventHandler<System.ComponentModel.RunWorkerCompletedEventArgs>(Bootloader_FirmwareUploadCompleted);
                bootloader.UploadFirmware();

                progressLabel.Text = UpgradingDeviceName + "is being upgraded, please wait. Do not turn off the power or disconnect the device cables.";
            }));
        }

        /// <summary>
        /// Value accepts only the bar's Minimum to Maximum range, 0 to 100 by default, and throws
        /// outside it. At 100 the message depends on the current board: in a two-board run the
        /// power board reaching 100 shows only its own success, while the control board reaching
        /// 100 shows the combined message and re-enables Start.
        /// </summary>
        void Bootloader_FirmwareUploadProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            progressBar.Value = e.ProgressPercentage;

            if (progressBar.Value >= 100)
            {
                if (UpgradBoth && UpgradingDeviceName == "Control Board ")
                {
                    progressLabel.Text = "Both Power Board and Control Board have been upgraded sucessfully.";
                    btStart.Enabled = true;
                }
                else
                {
                    progressLabel.Text = UpgradingDeviceName + "has been upgraded sucessfully.";
                }
            }
        }

        /// <summary>
        /// Both upload handlers are detached so the next board's upload, which attaches them again,
        /// gets each event once. Cancellation closes the form, which restarts data logging. After a
        /// successful power-board upload the current bootloader becomes the control board's and is
        /// erased; the erase handler then uploads CbFileName. A completed control-board upload ends
        /// the chain here, its message already set by the progress handler.
        /// </summary>
        void Bootloader_FirmwareUploadCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            bootloader.FirmwareUploadProgressChanged -= new EventHandler<System.ComponentModel.ProgressChangedEventArgs>(Bootloader_FirmwareUploadProgressChanged);
            bootloader.FirmwareUploadCompleted -= new EventHandler<System.ComponentModel.RunWorkerCompletedEventArgs>(Bootloader_FirmwareUploadCompleted);

            if (e.Cancelled)
            {
                this.Close();
                return;
            }
            // A failed upload stops the run here, so no further board is erased; Start may be
            // pressed again.
            if (e.Error != null)
            {
                progressLabel.Text = UpgradingDeviceName + "upgrade failed: " + e.Error.Message;
                btStart.Enabled = true;
                return;
            }
            if (UpgradBoth && UpgradingDeviceName == "Power Board ")
            {
                UpgradingFileName = CbFileName;
                UpgradingDeviceName = "Control Board ";
                bootloader = ((EclipseBoard)eclipse.ControlBoard).BootloadFirmware;
                bootloader.FirmwareErased += new EventHandler(Bootloader_FirmwareErased);
                bootloader.EraseFirmware();
            }
        }

        /// <summary>
        /// Runs on every close, including before login and after a cancelled upload.
        /// </summary>
        private void FirmwareUpgrade_FormClosing(object sender, FormClosingEventArgs e)
        {
            eclipse.StartDataLogging();
        }

        private static void DecryptFile(string sInputFilename, string sOutputFilename, string sKey)
        {
            DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
            //A 64 bit key and IV is required for this provider.
            //Set secret key For DES algorithm.
            DES.Key = System.Text.Encoding.ASCII.GetBytes(sKey);
            //Set initialization vector.
            DES.IV = System.Text.Encoding.ASCII.GetBytes(sKey);

            //Create a file stream to read the encrypted file back.
            System.IO.FileStream fsread = new System.IO.FileStream(sInputFilename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            //Create a DES decryptor from the DES instance.
            ICryptoTransform desdecrypt = DES.CreateDecryptor();
            //Create crypto stream set to read and do a 
            //DES decryption transform on incoming bytes.
            CryptoStream cryptostream = new CryptoStream(fsread, desdecrypt, CryptoStreamMode.Read);
            //Write the decrypted contents to the output file.

            StreamWriter fsDecrypted = new StreamWriter(sOutputFilename);
            fsDecrypted.Write(new StreamReader(cryptostream).ReadToEnd());
            fsDecrypted.Flush();
            fsDecrypted.Close();
        }
        #endregion

        /// <summary>
        /// Either password reveals the upgrade panel and sets the static login flag; only the
        /// second also sets the advanced flag. A wrong entry leaves the form as it is.
        /// </summary>
        private void btPasswordSubmit_Click(object sender, EventArgs e)
        {
            if (tbPassword.Text == Password || tbPassword.Text == AdvancedPassword)
            {
                pnPassword.Visible = false;
                this.Size = new System.Drawing.Size(484, 269);
                pnFirmwareUpgrade.Visible = true;
                SystemLoggedIn = true;

                if (tbPassword.Text == AdvancedPassword)
                    AdvancedSystemLoggedIn = true;
            }
            else
                MessageBox.Show("That is not the correct password.");
        }

        #region Automatic Firmware Upgrade

        /// <summary>
        /// Start is disabled only once both files are found. It is enabled again after a failure, a
        /// final success or an exception.
        /// </summary>
        private void btStart_Click(object sender, EventArgs e)
        {
            try
            {
                if (SelectFile())
                {
                    btStart.Enabled = false;
                    UpdataBothFirmware();
                }
            }
            catch (Exception ex)
            {
                // A missing FW folder or a bootloader that cannot start is shown, and Start may be
                // pressed again.
                progressLabel.Text = ex.Message;
                btStart.Enabled = true;
            }
        }

        /// <summary>
        /// Returns true only when both a power-board file and a control-board file were found.
        /// Eclipse.FileLocation is static and is reassigned on each call, so any other code reading
        /// it sees the FW folder under the current working directory.
        /// </summary>
        private bool SelectFile()
        {
            bool IsSelected = false;

            Eclipse.FileLocation = Directory.GetCurrentDirectory() + "\\FW";
            FileDir = Eclipse.FileLocation;

            PmFileName = "";
            CbFileName = "";

            // Only .hex files directly in the folder are considered; a missing folder makes
            // GetFiles throw, which the Start handler reports.
            string[] FileNames = Directory.GetFiles(FileDir, "*.hex", SearchOption.TopDirectoryOnly);

            // Each device branch scans every file, and when several names contain a pattern, the
            // last one in GetFiles order wins. For "Eclipse 5", "X5960-1.hex" matches but
            // "X5960_1.hex" does not; the latter matches "Eclipse 3". Text that matches no branch,
            // which can be typed into the editable combo box, leaves both names empty and reports
            // files not found.
            if (cmDeviceName.Text == "Eclipse 2")
            {
                foreach (string FileName in FileNames)
                {
                    // Only the file's name is checked, so the folder's name matches nothing.
                    if (Path.GetFileName(FileName).Contains("3942"))
                    {
                        CbFileName = FileName;
                    }
                    if (Path.GetFileName(FileName).Contains("3987"))
                    {
                        PmFileName = FileName;
                    }
                }
            }
            else if (cmDeviceName.Text == "Eclipse 3")
            {
                foreach (string FileName in FileNames)
                {
                    if (Path.GetFileName(FileName).Contains("5960_"))
                    {
                        CbFileName = FileName;
                    }
                    if (Path.GetFileName(FileName).Contains("5961_"))
                    {
                        PmFileName = FileName;
                    }
                }
            }

            else if (cmDeviceName.Text == "Eclipse 5")
            {
                foreach (string FileName in FileNames)
                {
                    if (Path.GetFileName(FileName).Contains("5960-1"))
                    {
                        CbFileName = FileName;
                    }
                    if (Path.GetFileName(FileName).Contains("5961-1"))
                    {
                        PmFileName = FileName;
                    }
                }
            }
            else if (cmDeviceName.Text == "Eclipse 5 New")
            {
                foreach (string FileName in FileNames)
                {
                    if (Path.GetFileName(FileName).Contains("7960"))
                    {
                        CbFileName = FileName;
                    }
                    if (Path.GetFileName(FileName).Contains("7961"))
                    {
                        PmFileName = FileName;
                    }
                }
            }

            else if (cmDeviceName.Text == "eQuinox")
            {
                foreach (string FileName in FileNames)
                {
                    if (Path.GetFileName(FileName).Contains("4813C1"))
                    {
                        CbFileName = FileName;
                    }
                    if (Path.GetFileName(FileName).Contains("4814C1"))
                    {
                        PmFileName = FileName;
                    }
                }
            }

            else if (cmDeviceName.Text == "Oxywell")
            {
                foreach (string FileName in FileNames)
                {
                    if (Path.GetFileName(FileName).Contains("4813C3"))
                    {
                        CbFileName = FileName;
                    }
                    if (Path.GetFileName(FileName).Contains("4814C3"))
                    {
                        PmFileName = FileName;
                    }
                }
            }

            // If either name is empty, selection fails; the message uses the device text as it
            // appears in the combo box.
            if (PmFileName == "" || CbFileName == "")
            {
                progressLabel.Text = cmDeviceName.Text + " file(s) not found";
            }
            else
            {
                // When selection succeeds, the Start handler replaces this text at once with the
                // upgrade prompt.
                progressLabel.Text = "Please press 'Start' button.";
                IsSelected = true;
            }


            // Runs after both outcomes, so a file that was not found appears as an empty name.
            if (AdvancedSystemLoggedIn)
            {
                label1.Visible = true;
                label1.Text = PmFileName + "  " + CbFileName;
            }

            return IsSelected;

        }
        #endregion

    }
}
