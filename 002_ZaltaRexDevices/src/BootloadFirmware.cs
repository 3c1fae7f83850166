namespace ZaltaRex.Devices
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.IO.Ports;
    using System.Text;
    using System.Threading;

    /// <summary>
    /// Handles firmware upgrades through the bootloader.
    /// </summary>
    public class BootloadFirmware : CommunicationsMode
    {
        #region Fields

        /// <summary>
        /// The prompt character sent by the bootloader when the validation period expires.
        /// </summary>
        private const string BootloaderPrompt = "%";

        /// <summary>
        /// Response string received from the bootloader after initial activation
        /// in Eclipse I model.
        /// </summary>
        private const string BootloaderEclipseIResponse = "Begin download";

        /// <summary>
        /// Response string received from the bootloader after initial activation
        /// in Eclipse II model.
        /// </summary>
        private const string BootloaderEclipseIIResponse = ">";

        /// <summary>
        /// Command to be sent to the system to start the bootloader.
        /// </summary>
        private const string StartBootloaderCommand = "cxz";

        /// <summary>
        /// Command to be sent to the system to erase the flash space
        /// prior to loading an upgrade.
        /// </summary>
        private const string EraseCodeSpaceCommand = "erase\r";

        /// <summary>
        /// Command to be sent to the system to upload the memory.
        /// </summary>
        /// <remarks>
        /// For future development.
        /// </remarks>
        private const string UploadCodeSpaceCommand = "upload\r";

        /// <summary>
        /// Command to be sent to a system to download a firmware load.
        /// </summary>
        private const string DownloadCodeSpaceCommand = "download\r";

        /// <summary>
        /// Command to get the firmware revision information from the Eclipse system.
        /// </summary>
        private const string GetFirmwareRevisionCommand = "info\r";

        /// <summary>
        /// The <see cref="BackgroundWorker"/> object that validates the bootloader prompt
        /// and sends the command to the Eclipse system to start the bootloader.
        /// </summary>
        private BackgroundWorker startBootloaderBackgroundWorker;

        /// <summary>
        /// The <see cref="BackgroundWorker"/> object that uploads the firmware
        /// file to the Eclipse system.
        /// </summary>
        private BackgroundWorker uploadBackgroundWorker;

        /// <summary>
        /// Occurs when the bootloader has started.
        /// </summary>
        public event EventHandler BootloaderStarted;

        /// <summary>
        /// Occurs when <see cref="EraseFirmware"/> has completed.
        /// </summary>
        public event EventHandler FirmwareErased;

        /// <summary>
        /// Occurs when <see cref="UploadFirmware"/> has made progress.
        /// </summary>
        public event EventHandler<ProgressChangedEventArgs> FirmwareUploadProgressChanged;

        /// <summary>
        /// Occurs when <see cref="UploadFirmware"/> has completed.
        /// </summary>
        public event EventHandler<RunWorkerCompletedEventArgs> FirmwareUploadCompleted;

        /// <summary>
        /// Gets a value that indicates if the upgrade was successful.
        /// </summary>
        /// <value>
        /// <c>true</c> if a firmware upgrade is successful; otherwise <c>false</c>.
        /// </value>
        public bool UpgradePass { get; protected set; }

        /// <summary>
        /// Gets or sets the filename and path of the firmware.
        /// </summary>
        /// <value>
        /// A <see cref="String"/> object.
        /// </value>
        public String UpgradeFileName { get; set; }

        public DeviceType Device { get; protected set; }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BootloadFirmware"/> class.
        /// </summary>
        /// <param name="port">
        /// A <see cref="SerialPort"/> object.
        /// </param>
        public BootloadFirmware(SerialPort port) : base(port)
        {
            this.InitializeComponent();
        }

        #endregion Constructors

        #region Methods

        public virtual void Start()
        {
            this.Initialize();

            this.InitializeComponent();

            this.startBootloaderBackgroundWorker = new BackgroundWorker();
            this.startBootloaderBackgroundWorker.WorkerSupportsCancellation = true;
            this.startBootloaderBackgroundWorker.DoWork += new DoWorkEventHandler(this.StartBootloaderBackgroundWorker_DoWork);
            this.startBootloaderBackgroundWorker.RunWorkerAsync();
        }

        public virtual String StartUpgrade()
        {
            this.Initialize();

            this.SerialPort.DiscardInBuffer();
            this.SerialPort.ReadTimeout = 10000;
            try
            {
                this.SerialPort.ReadTo(BootloaderPrompt);

                this.SendCommand(StartBootloaderCommand);
                return BootloaderPrompt;
            }
            catch(TimeoutException)
            {
                return "Timeout";
            }
        }

        /// <summary>
        /// Stops the <see cref="BootloadFirmware"/> instance.
        /// </summary>
        public virtual void Stop()
        {
            if (this.startBootloaderBackgroundWorker != null)
            {
                if (this.startBootloaderBackgroundWorker.IsBusy)
                {
                    this.startBootloaderBackgroundWorker.CancelAsync();
                }
                this.BootloaderStarted -= this.BootloaderStarted;
                this.FirmwareErased -= this.FirmwareErased;
                this.OnFirmwareErased(new EventArgs());
            }

            if ((this.uploadBackgroundWorker != null) && this.uploadBackgroundWorker.IsBusy)
            {
                this.uploadBackgroundWorker.CancelAsync();
            }
        }

        public virtual FirmwareInformation GetFirmwareInformation()
        {
            this.SendCommand(GetFirmwareRevisionCommand);

            var firmwareInformation = new FirmwareInformation(this.SerialPort.ReadLine());
            this.SerialPort.ReadTo(">");

            return firmwareInformation;
        }

        public virtual void EraseFirmware()
        {
            var thread = new Thread(() =>
            {
                this.SerialPort.DiscardInBuffer();
                this.SendCommand(EraseCodeSpaceCommand);
                this.SerialPort.ReadTo(">");
                
                this.OnFirmwareErased(new EventArgs());
            });
            thread.IsBackground = true;
            thread.Start();
        }

        public virtual void UploadFirmware()
        {
            this.uploadBackgroundWorker.DoWork += new DoWorkEventHandler(this.UploadBackgroundWorker_DoWork);
            this.uploadBackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(this.UploadBackgroundWorker_ProgressChanged);
            this.uploadBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.UploadBackgroundWorker_RunWorkerCompleted);
            this.uploadBackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Initializes the serial port settings.
        /// </summary>
        protected virtual void Initialize()
        {
            this.SerialPort.NewLine = "\r";
            this.SerialPort.ReadTimeout = SerialPort.InfiniteTimeout;
        }

        /// <summary>
        /// Validates the bootloader prompt has appeared and sends a command
        /// to the Eclipse system to start the bootloader.
        /// </summary>
        /// <remarks>
        /// Upon completion, sends the <see cref="BootloaderStarted"/> event.
        /// </remarks>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// A <see cref="DoWorkEventArgs"/> object that contains the event data.
        /// </param>
        protected void StartBootloaderBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            this.SerialPort.DiscardInBuffer();
            this.SerialPort.ReadTimeout = 500;

            while (true)
            {
                try
                {
                    this.SerialPort.ReadTo(BootloaderPrompt);
                }
                catch (TimeoutException)
                {
                    if (this.startBootloaderBackgroundWorker.CancellationPending)
                    {
                        return;
                    }

                    continue;
                }

                break;
            }

            this.SendCommand(StartBootloaderCommand);

            this.SerialPort.ReadTimeout = SerialPort.InfiniteTimeout;

            // Found the bootloader prompt. Determine the Eclipse model.
            if (Encoding.ASCII.GetString(new[] { (Byte)this.SerialPort.ReadByte() }) == BootloaderEclipseIIResponse)
            {
                this.Device = DeviceType.EclipseII;
            }
            else
            {
                this.SerialPort.ReadTo(BootloaderEclipseIResponse);

                this.Device = DeviceType.EclipseI;
            }

            this.OnBootloaderStarted(new EventArgs());
        }

        protected virtual void UploadBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)

        {
            this.uploadBackgroundWorker.DoWork -= new DoWorkEventHandler(this.UploadBackgroundWorker_DoWork);

            this.SerialPort.NewLine = "\r";

            this.SerialPort.DiscardInBuffer();
            this.SendCommand(DownloadCodeSpaceCommand);

            StreamReader sr = null;
            sr = new StreamReader(this.UpgradeFileName);

            String s;
            int sLine = 0;
            var lines = new List<string>();

            while ((s = sr.ReadLine()) != null)
            {
                lines.Add(s);
                sLine++;
            }
            sr.Close();

            for (int i = 0; i < sLine; i++)
            {
                if (this.uploadBackgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                if (lines[i].StartsWith(":"))
                {
                    this.uploadBackgroundWorker.ReportProgress((i * 101) / sLine);
                    try
                    {
                        this.SerialPort.WriteLine(lines[i]);
                    }
                    catch (TimeoutException)
                    {
                        // Still transmitting data to the Eclipse system when a/another timeout occurred.
                    }
                }
                }

            // An Eclipse II acknowledges the end-of-file record with its prompt.
            if (this.Device == DeviceType.EclipseII)
            {
                this.SerialPort.ReadTo(BootloaderEclipseIIResponse);
            }
        }

        protected virtual void UploadBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.OnFirmwareUploadProgressChanged(e);
        }

        protected virtual void UploadBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.uploadBackgroundWorker.ProgressChanged -= new ProgressChangedEventHandler(this.UploadBackgroundWorker_ProgressChanged);
            this.uploadBackgroundWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this.UploadBackgroundWorker_RunWorkerCompleted);

            this.OnFirmwareUploadCompleted(e);
        }

        protected virtual void OnBootloaderStarted(EventArgs e)
        {
            if (this.BootloaderStarted != null)
            {
                this.BootloaderStarted(this, e);
            }
        }

        protected virtual void OnFirmwareErased(EventArgs e)
        {
            if (this.FirmwareErased != null)
            {
                this.FirmwareErased(this, e);
            }
        }

        protected virtual void OnFirmwareUploadProgressChanged(ProgressChangedEventArgs e)
        {
            if (this.FirmwareUploadProgressChanged != null)
            {
                this.FirmwareUploadProgressChanged(this, e);
            }
        }

        protected virtual void OnFirmwareUploadCompleted(RunWorkerCompletedEventArgs e)
        {
            if (this.FirmwareUploadCompleted != null)
            {
                this.FirmwareUploadCompleted(this, e);
            }
        }

        /// <summary>
        /// Initializes the <see cref="BackgroundWorker"/> components.
        /// </summary>
        private void InitializeComponent()
        {
            this.uploadBackgroundWorker = new BackgroundWorker();
            this.uploadBackgroundWorker.WorkerReportsProgress = true;
            this.uploadBackgroundWorker.WorkerSupportsCancellation = true;
        }
        #endregion Methods
    }
}
