/*
 * Puts the control board into debug mode over the serial port and turns on its power.
 * UploadControlBoardFirmware starts a background thread that waits for each board prompt in turn
 * and answers it with a fixed string or command character; WaitForPrompt does the reading.
 */
namespace ZaltaRex.Devices
{
    using System;
    using System.IO.Ports;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;

    public class DebugMode : CommunicationsMode
    {
        protected const string CopyrightPrompt = "Copyright";
        protected const string PasswordPrompt = " 1306" + "\r";
        protected const string ServiceModePrompt = "]:";
        protected const string DebugModePrompt = ">";
        protected const string ResumePrompt = "resume";

        protected const string DebugModeCommand = "d";
        protected const string TogglePowerEnableCommand = "x";
        protected const string EnableMainPowerBusCommand = "V";

        public DebugMode(SerialPort port)
            : base(port)
        {
        }

        protected Thread UploadControlBoardFirmwareThread { get; set; }

        public virtual void UploadControlBoardFirmware()
        {
            // A background thread, so the blocking reads don't hold the caller and don't keep the
            // process alive at exit.
            this.UploadControlBoardFirmwareThread = new Thread(ResetControlBoard);
            this.UploadControlBoardFirmwareThread.IsBackground = true;
            this.UploadControlBoardFirmwareThread.Start();
        }

        public virtual void StopDebug()
        {
            // Does nothing if no upload was started.
            this.UploadControlBoardFirmwareThread?.Abort();
        }

        public void TogglePowerEnable()
        {
            this.SendCommand(TogglePowerEnableCommand);
        }

        public void EnableMainPowerBus()
        {
            this.SendCommand(EnableMainPowerBusCommand);
        }

        protected virtual void ResetControlBoard()
        {
            this.WaitForPrompt(CopyrightPrompt);
            // A 50 ms pause after the banner, then the reply goes out with a 10 ms pause after
            // each char.
            Thread.Sleep(5 * 10);
            SendCommand(PasswordPrompt, 10);
            // Each command goes out only after the previous prompt was seen or 200 bytes were
            // read: banner, reply, service prompt, 'd', '>', toggle, '>', then the power bus.
            this.WaitForPrompt(ServiceModePrompt);
            this.SendCommand(DebugModeCommand);
            this.WaitForPrompt(DebugModePrompt);
            this.TogglePowerEnable();
            this.WaitForPrompt(DebugModePrompt);
            this.EnableMainPowerBus();
        }

        protected virtual void WaitForPrompt(string prompt)
        {
            int BufferIndex = 0;
            byte[] buffer = new byte[200];
            // Reads at most 200 bytes; if the prompt never arrives it returns anyway. A silent board,
            // such as one being power cycled, only makes ReadByte time out, and the wait goes on.
            while ((!Regex.Match(Encoding.ASCII.GetString(buffer), prompt, RegexOptions.Multiline).Success) && BufferIndex < 200)
            {
                try
                {
                    // After each byte the whole buffer is decoded as ASCII and the prompt tried as
                    // a regex pattern; the unread zero bytes decode as NUL characters, which none
                    // of these prompts match.
                    buffer[BufferIndex] = (byte)this.SerialPort.ReadByte();
                    BufferIndex++;
                }
                catch (TimeoutException)
                {
                }
            }
        }
    }
}
