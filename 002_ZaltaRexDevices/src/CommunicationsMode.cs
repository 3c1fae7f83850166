/*
 * Sends command characters one byte at a time over a serial port handed in by the caller, with an
 * optional pause after each byte. Every SendCommand overload ends in the form that takes a sleep
 * time and chars, and that form does all the writing.
 */
namespace ZaltaRex.Devices
{
    using System;
    using System.IO.Ports;
    using System.Threading;

    public abstract class CommunicationsMode
    {
        protected const int BaudRate = 115200;
        protected const int ThreadSleepTime = 90;
        /// <summary>
        /// Lock held per instance: it keeps two commands sent through this object from
        /// interleaving, but another object built on the same port has its own lock.
        /// </summary>
        private object locker = new object(); 
        public CommunicationsMode(SerialPort port)
        {
            this.SerialPort = port;
        }

        protected SerialPort SerialPort { get; set; }

        protected virtual void SendCommand(string command)
        {
            this.SendCommand(0, command.ToCharArray());
        }

        protected virtual void SendCommand(string command, int sleepTime)
        {
            this.SendCommand(sleepTime, command.ToCharArray());
        }

        protected virtual void SendCommand(params char[] commands)
        {
            this.SendCommand(0, commands);
        }

        protected virtual void SendCommand(int sleepTime, params char[] commands)
        {
           
		    lock (locker) {
                foreach (char command in commands)
                {
                    try
                    {
                        // The char is narrowed to one byte, keeping only its low eight bits; a
                        // failed write is dropped and the loop goes on with the next char.
                        this.SerialPort.Write(new byte[] { (byte)command }, 0, 1);
                        Thread.Sleep(sleepTime);
                    }
                    catch(Exception)
                    {
                        
                    }
                }
            }
        }
    }
}
