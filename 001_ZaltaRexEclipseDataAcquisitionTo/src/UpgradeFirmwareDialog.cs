/*
 * Runs a two-stage firmware upgrade of an Eclipse from hex files on a USB upgrade drive: first the
 * power manager, then the control board. Construction starts both boards' bootloaders and waits
 * for the power manager's BootloaderStarted event. That handler checks part numbers and versions
 * and erases; the erase handler uploads the matching hex file; progress and completion events then
 * drive the bar and the switch to the control board. The bootloader, uploadStage, uploadCount and
 * PmUpdating fields carry state between these handlers, and StartUpgradeProcess resets them. A
 * one-second timer shows elapsed time and offers Abort after 90 ticks, while the static flags
 * outlive a single dialog instance.
 */
using ZaltaRex.Devices;
using ZaltaRex.Core;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZaltaRex.EclipseDataAcquisitionTool {
    /// <summary>
    /// Upgrades firmware to produce a new version
    /// </summary>
    internal partial class UpgradeFirmwareDialog : Form {
        /// <summary>
        /// Windows message sent on hardware changes; WndProc watches it for drive removal.
        /// </summary>
        private const int WM_DEVICECHANGE = 0x0219;
        /// <summary>
        /// WParam value of WM_DEVICECHANGE meaning a device has been fully removed.
        /// </summary>
        private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;

        private Eclipse eclipse;
        /// <summary>
        /// Bootloader of the board now being upgraded: the power manager's at start, replaced by
        /// the control board's once the power manager upload passes.
        /// </summary>
        private BootloaderMode bootloader;
        /// <summary>
        /// Picks which hex file Bootloader_FirmwareErased uploads, by matching HexFile.Board
        /// against it.
        /// </summary>
        private BoardType uploadStage = BoardType.PowerManager;
        /// <summary>
        /// Step number shown in the progress text, 1 for the power manager and 2 for the control
        /// board.
        /// </summary>
        private int uploadCount = 1;
        private UpgradeDongle upgradeDongle;

        /// <summary>
        /// Constructs a new UpgradeFirmwareDialog object
        /// </summary>
        public UpgradeFirmwareDialog() {
            // Only the designer setup runs here; this constructor starts no upgrade.
            InitializeComponent();
        }

        /// <summary>
        /// Constructs a new UpgradeFirmwareDialog
        /// </summary>
        /// <param name="eclipseDevice"></param>
        public UpgradeFirmwareDialog(Eclipse eclipseDevice)
            : this() {
            // On close both bootloaders are stopped, so every path that calls Close also ends
            // bootloader mode.
            Closed += new EventHandler(BootloaderDialog_Closed);
            this.eclipse = eclipseDevice;
            this.upgradeDongle = new UpgradeDongle();
            // The upgrade starts during construction; a drive whose counter is 0 makes
            // StartUpgradeProcess throw, and here nothing catches it, so the exception leaves the
            // constructor.
            this.StartUpgradeProcess();
        }

        /// <summary>
        /// Intercepts window messages so removal of the upgrade drive mid-process stops the
        /// bootloader and closes the dialog.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message message) {
            if (message.Msg == WM_DEVICECHANGE) {
				// RemoveDrive?                    
				if (message.WParam.ToInt32() == DBT_DEVICEREMOVECOMPLETE) {
					// The removal message arrives for any device, so the dongle is checked
					// directly and only its absence aborts.
					if (!upgradeDongle.IsInserted()) {
						bootloader.Stop();
						MessageBox.Show("The upgrade process has been stopped because the thumb drive was removed.  Please insert the thumb drive to restart the upgrade.", "Drive removed", MessageBoxButtons.OK, MessageBoxIcon.Error);
						this.Close();
					}
				}
			}

            // Every message, handled or not, still goes to the base form processing.
            base.WndProc(ref message);
        }

        private void BootloaderDialog_Closed(object sender, EventArgs e) {
            // Both bootloaders are stopped whichever stage was reached, since either may have been
            // started.
            this.eclipse.ControlBoard.BootloaderMode.Stop();
            this.eclipse.PowerManager.BootloaderMode.Stop();
            if (this.bootloader != null) {
                // Detaches the start handler in case the dialog closes before the event fired,
                // when the handler is still attached.
                this.bootloader.BootloaderStarted -= new EventHandler(Bootloader_BootloaderStarted);
            }
        }

        private void StartUpgradeProcess() {
            // The drive's remaining upgrade count; 0 is signalled by throwing, which
            // RestartUpgradeProcess catches to report an empty drive.
            int currentUpgradeCounter = this.upgradeDongle.GetUpgradeCounter();
            if (currentUpgradeCounter == 0) {
                throw new ArgumentNullException();
            }

            // Reset for every unit so the progress text starts at "Step 1 of 2" with the power
            // manager, and the unit gets its own 90 seconds.
            this.uploadCount = 1;
            this.uploadStage = BoardType.PowerManager;
            PmUpdating = 0;

            // Returns the panel to its waiting look: marquee bar, power-cycle instructions, and a
            // close box so the user can leave while waiting.
            this.progressBar.Style = ProgressBarStyle.Marquee;
            this.progressLabel.Text = "Turn off the device, and remove the power cartridge and power cord from the unit.  Wait at least three (3) seconds and reconnect the power cord to the device.";
            this.progressPanel.BringToFront();
            this.ControlBox = true;

			// The control board's bootloader is started before the power manager's, whose start
			// event drives the rest of the process.
			this.eclipse.ControlBoard.BootloaderMode.Start();
			this.bootloader = this.eclipse.PowerManager.BootloaderMode;
			// The handler is attached before Start so the event is not missed if it is raised
			// during the call.
			this.bootloader.BootloaderStarted += new EventHandler(Bootloader_BootloaderStarted);
			this.bootloader.Start();
        }

        /// <summary>
        /// Returns -1 when the drive's power manager file has another part number or an older
        /// version (after showing why), 1 when it is newer, and 0 when versions match. The hex file
        /// is always the PowerManager one, whatever board is passed.
        /// </summary>
        private int IsUpgradeablePM(EclipseBoard board) {
            FirmwareInformation fw = board.BootloaderMode.GetFirmwareInformation();
            HexFile hex = this.upgradeDongle.HexFileCollection.GetHexFile(DeviceType.Eclipse, BoardType.PowerManager);
            // Part number mismatch.
            if (hex.PartNumber != fw.PartNumber) {
                MessageBox.Show("The " + hex.Name + " part # (" + fw.PartNumber + ") doesn't match thumb drive part # (" + hex.PartNumber + ").  The upgrade was aborted.  Please check serial port or thumb drive.", "Upgrade Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }
            // Revision conflict.
            if (hex.IsUpgradeFrom(fw) < 0) {
                MessageBox.Show("The " + hex.Name + ", v" + hex.Version + " firmware on the thumb drive is earlier than the one on the Eclipse (v" + fw.Version + ").  The upgrade was aborted.  Please use another unit.", "Upgrade Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }
            // Upgradable
            if (hex.IsUpgradeFrom(fw) > 0) {
                return 1;
            }
            // Upgrade is not required.
            return 0;
        }

        /// <summary>
        /// Same decision as IsUpgradeablePM, but compares against the drive's ControlBoard hex
        /// file; -1 shows a message, 0 means equal versions, 1 means upgrade.
        /// </summary>
        private int IsUpgradeableCB(EclipseBoard board) {
            FirmwareInformation fw = board.BootloaderMode.GetFirmwareInformation();
            HexFile hex = this.upgradeDongle.HexFileCollection.GetHexFile(DeviceType.Eclipse, BoardType.ControlBoard);
            // Part number mismatch.
            if (hex.PartNumber != fw.PartNumber) {
                MessageBox.Show("The " + hex.Name + " part # (" + fw.PartNumber + ") doesn't match thumb drive part # (" + hex.PartNumber + ").  The upgrade was aborted.  Please check serial port or thumb drive.", "Upgrade Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }
            // Revision conflict.
            if (hex.IsUpgradeFrom(fw) < 0) {
                MessageBox.Show("The " + hex.Name + ", v" + hex.Version + " firmware on the thumb drive is earlier than the one on the Eclipse (v" + fw.Version + ").  The upgrade was aborted.  Please use another unit.", "Upgrade Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }
            // Upgradable
            if (hex.IsUpgradeFrom(fw) > 0) {
                return 1;
            }
            // Upgrade is not required.
            return 0;
        }

        private void Bootloader_BootloaderStarted(object sender, EventArgs e) {
            // Detaches itself first so a later start event does not run this again unless
            // reattached, as happens for the control board stage at 539.
            this.bootloader.BootloaderStarted -= new EventHandler(Bootloader_BootloaderStarted);
            // BeginInvoke queues the work onto the form's thread, so the control updates run there
            // whichever thread raised the event.
            BeginInvoke(new MethodInvoker(
                delegate() {
                    // Both default to 1, so when the device is not an Eclipse or a force flag is
                    // set, the checks are skipped and the erase branch runs.
                    int isUpgradeablePM = 1;
                    int isUpgradeableCB = 1;

                    // The close box is hidden once flashing begins; the power-cycle wait is the
                    // only time the user can close it.
                    this.ControlBox = false;
                    this.progressBar.Style = ProgressBarStyle.Blocks;
                    if (this.bootloader.Device == DeviceType.Eclipse) {
                        if (!manufacturerForceBit && !TempUpgradeForce)
                        {
                            isUpgradeablePM = IsUpgradeablePM(this.eclipse.PowerManager);
                            // A power manager result of -1 skips the control board check, leaving
                            // it 1, which lands in the final else branch.
                            if (isUpgradeablePM >= 0)
                                isUpgradeableCB = IsUpgradeableCB(this.eclipse.ControlBoard);
                        }
                    }

                    // Both upgrades report no need for upgrade
                    if (isUpgradeablePM == 0 && isUpgradeableCB == 0) {
                        MessageBox.Show("Both versions on the thumb drive and the Eclipse are the same. The upgrade was aborted.  Please use another unit.", "Upgrade Aborted", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.eclipse.ControlBoard.BootloaderMode.Stop();
                        this.eclipse.PowerManager.BootloaderMode.Stop();
                        // Stops both boards and waits for the next unit's power cycle, or closes
                        // if the drive has no upgrades left.
                        this.RestartUpgradeProcess();

                    }
                    // Both upgradable, erase first.
                    else if (isUpgradeablePM >= 0 && isUpgradeableCB >=0) {
                        this.bootloader.FirmwareErased += new EventHandler(Bootloader_FirmwareErased);
                        this.bootloader.EraseFirmware();
                        // Starts the one-second elapsed-time timer, which keeps running across
                        // both stages until success, failure or timeout disables it.
                        tmPmFirmwareupdate.Enabled = true;
                        // The status value is set and then persisted by SaveSystemStatus before
                        // the erase completes.
                        Eclipse.SystemStatus = "COM15";
                        this.eclipse.SaveSystemStatus();
                    }
                    // One or more not upgradable.
                    else {
                        this.eclipse.ControlBoard.BootloaderMode.Stop();
                        this.eclipse.PowerManager.BootloaderMode.Stop();
                        this.RestartUpgradeProcess();
                    }
                }
            ));
        }

        private void Bootloader_FirmwareErased(object sender, EventArgs e) {
            this.bootloader.FirmwareErased -= new EventHandler(Bootloader_FirmwareErased);
            BeginInvoke(new MethodInvoker(
                delegate() {
                    // Progress and completion handlers are attached per stage and removed in
                    // Bootloader_FirmwareUploadCompleted.
                    this.bootloader.FirmwareUploadProgressChanged += new EventHandler<ProgressChangedEventArgs>(Bootloader_FirmwareUploadProgressChanged);
                    this.bootloader.FirmwareUploadCompleted += new EventHandler<RunWorkerCompletedEventArgs>(Bootloader_FirmwareUploadCompleted);

                    bool upgradeFilefound = false;
                    int ii = 0;
                    foreach (HexFile hexFile in this.upgradeDongle.HexFileCollection) {
                        ii++;
                        // A file matches only on both device type and the current stage's board.
                        if (this.bootloader.Device == hexFile.Device && this.uploadStage == hexFile.Board) {
                            this.progressLabel.Text = "Please wait as the " + hexFile.Name + " is updated with v" + hexFile.Version + " software (Step " + this.uploadCount + " of 2).";
                            this.bootloader.UploadFirmware(hexFile.Decrypt());
                            upgradeFilefound = true;
                            break;
                        }
                        // ii is counted before the test, so at most 41 files are examined; for
                        // example, a match at position 42 is never reached.
                        if (ii > 40) break;
                    }

                    if (!upgradeFilefound)
                    {
                        // Setting this static flag makes the next attempt skip the part number and
                        // version checks at 457.
                        TempUpgradeForce = true;
                        MessageBox.Show("Firmware is not found. Try Upgrade Firmware again.");
                    }

                }
            ));
        }

        private void Bootloader_FirmwareUploadProgressChanged(object sender, ProgressChangedEventArgs e) {
            // The percentage goes straight to the bar, which is in Blocks style since the start
            // handler.
            this.progressBar.Value = e.ProgressPercentage;
        }

        private void Bootloader_FirmwareUploadCompleted(object sender, RunWorkerCompletedEventArgs e) {
            this.bootloader.FirmwareUploadProgressChanged -= new EventHandler<ProgressChangedEventArgs>(Bootloader_FirmwareUploadProgressChanged);
            this.bootloader.FirmwareUploadCompleted -= new EventHandler<RunWorkerCompletedEventArgs>(Bootloader_FirmwareUploadCompleted);

            if (e.Cancelled) {
                // A cancelled upload closes the dialog, and the Closed handler stops both
                // bootloaders.
                this.Close();
            } else {
                if (this.uploadStage == BoardType.PowerManager) {
                    // Passed upgrade
                    if (this.bootloader.UpgradePass) {
                        // Next stage -  CIO board
                        this.bootloader = this.eclipse.ControlBoard.BootloaderMode;

                        // When the power manager reports a Java device, the control board upload
                        // is started through the power manager's debug mode and the flow waits for
                        // the control board's BootloaderStarted. Otherwise it erases directly.
                        if (this.eclipse.PowerManager.BootloaderMode.Device == DeviceType.Java) {
                            this.bootloader.BootloaderStarted += new EventHandler(Bootloader_BootloaderStarted);
                            this.eclipse.PowerManager.DebugMode.UploadControlBoardFirmware();
                        } else {
                            this.bootloader.FirmwareErased += new EventHandler(Bootloader_FirmwareErased);
                            this.bootloader.EraseFirmware();
                        }

                        // Resetting the counter gives the control board stage its own 90 ticks
                        // before the timeout message.
                        PmUpdating = 0;
                        this.uploadStage = BoardType.ControlBoard;
                        this.uploadCount++;
                    }
                    // Failed upgrade
                    else {
                        // On a failed power manager upload, the timer stops and the Abort button
                        // replaces the instructions.
                        tmPmFirmwareupdate.Enabled = false;
                            lbUpdating.Text = "System detects upgrade error. Press 'Abort' and upgrade again.";
                            progressLabel.Visible = false;
                            btAbortRequest.Visible = true;
                btAbortRequest.BringToFront();

                        this.bootloader.FirmwareErased -= new EventHandler(Bootloader_FirmwareErased);
                        this.eclipse.ControlBoard.BootloaderMode.Stop();
                        this.eclipse.PowerManager.BootloaderMode.Stop();
                    }
                    
                } else if (this.uploadStage == BoardType.ControlBoard) {
                    // Passed upgrade
                    if (this.bootloader.UpgradePass) {
                        // One upgrade on the drive is used only after both boards pass; once the
                        // counter reaches 0, the next StartUpgradeProcess throws and the
                        // empty-drive message appears.
                        this.upgradeDongle.DecrementUpgradeCounter();

                        Eclipse.SystemStatus = "COM10";
                        this.eclipse.SaveSystemStatus();
                        tmPmFirmwareupdate.Enabled = false;
                        // Brings up the question panel; Yes restarts for another unit, while No
                        // has DialogResult Cancel and so closes the dialog.
                        yesButton.Enabled = true;
                        informationPanel.BringToFront();
                        // The force flag is cleared after a full success, so the next unit's
                        // versions are checked again.
                        TempUpgradeForce = false;
                    }
                        // Failed upgrade
                    else {
                        // Failure handling matches the power manager stage: timer stopped, Abort
                        // offered, both bootloaders stopped.
                        tmPmFirmwareupdate.Enabled = false;
                        lbUpdating.Text = "System detects upgrade error. Press 'Abort' and upgrade again.";
                        progressLabel.Visible = false;
                        btAbortRequest.Visible = true;
                        btAbortRequest.BringToFront();
                        this.bootloader.FirmwareErased -= new EventHandler(Bootloader_FirmwareErased);
                        this.eclipse.ControlBoard.BootloaderMode.Stop();
                        this.eclipse.PowerManager.BootloaderMode.Stop();
                    }
                }
            }
        }

        private void YesButton_Click(object sender, EventArgs e) {
            // The timer, elapsed text and Abort button are cleared before waiting for the next
            // unit.
            tmPmFirmwareupdate.Enabled = false;
            lbUpdating.Text = "";
            btAbortRequest.Visible = false;
            this.RestartUpgradeProcess();
        }

        /// <summary>
        /// Waits for the next power cycle; a drive with no upgrades left is reported and the dialog
        /// closed.
        /// </summary>
        private void RestartUpgradeProcess() {
            try {
                // ArgumentNullException here only means a zero upgrade counter, from
                // StartUpgradeProcess.
                this.StartUpgradeProcess();
            }
            catch (ArgumentNullException) {
                MessageBox.Show("There are no upgrades left on the upgrade drive.", "Upgrade Firmware", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }
        }


        private void btAbortRequest_Click(object sender, EventArgs e) {
            // Shows the recovery instructions with their Retry button over the progress panel.
            pnAbortConfirm.Visible = true;
            pnAbortConfirm.BringToFront();
            btAbortConfirm.Visible = true;
            btAbortConfirm.BringToFront();
            // After terminating the control board upgrade, the force flag makes the next attempt
            // skip version checks. The status value is assigned here but not saved, unlike at 478
            // and 568.
            this.eclipse.ControlBoard.BootloaderMode.TerminateUpgrade();
            TempUpgradeForce = true;
            Eclipse.SystemStatus = "COM22";
            this.eclipse.ControlBoard.BootloaderMode.Stop();
            this.eclipse.PowerManager.BootloaderMode.Stop();
        }

        /// <summary>
        /// Closes both boards' serial ports and the dialog, then sets the public static restart
        /// flag.
        /// </summary>
        private void btAbortConfirm_Click(object sender, EventArgs e) {
            // Command board close
            this.eclipse.ControlBoard.SerialPort.Close();

            // PM close
            this.eclipse.PowerManager.SerialPort.Close();

            // EDAT close
            Close();

            // Auto restart EDAT
            RestartAppilcation = true;
        }

        /// <summary>
        /// Timer ticks since the current stage began; with the 1000 ms interval each tick is about
        /// a second.
        /// </summary>
        int PmUpdating = 0;
        private void tmPmFirmwareupdate_Tick(object sender, EventArgs e) {
            PmUpdating++;
            lbUpdating.Text = "Updating: " + PmUpdating.ToString() + " seconds. It may take more than one minute. Do NOT disconnect cables or stop EDAT.";
            // For example, the 90th tick replaces the count text with the error message and stops
            // the timer, so the message stays.
            if (PmUpdating >= 90) {
                lbUpdating.Text = "System detects upgrade error. Press 'Abort' and upgrade again.";
                progressLabel.Visible = false;
                btAbortRequest.Visible = true;
                btAbortRequest.BringToFront();
                tmPmFirmwareupdate.Enabled = false;
            }
        }
    }
}
