/*
 * An event table for the control board in which each row's Event text lists only the status lines
 * that are new since the previous row.
 */
using ZaltaRex.Devices;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZaltaRex.EclipseDataAcquisitionTool
{
    internal class ControlBoardEventTableControl : EventTableControl
    {
        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
        }

        public ControlBoardEventTableControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Status is split on CRLF, and empty entries and "N/A" are dropped. Example: if the
        /// previous row's Status is "A\r\nB" and the new Status is "B\r\nC", only "C" is added to
        /// Event, with CRLF in front when Event already has text. For the first row nothing is
        /// added, and AddEventToEventTable turns an empty Event into "Status OK".
        /// </summary>
        protected override void DataLogMode_EventLogReceived(object sender, EventLogReceivedEventArgs e)
        {
            this.BeginInvoke((Delegate) new MethodInvoker(() =>
            {
                EventTableEventLog eventTableEventLog = new EventTableEventLog(e.EventLog);
                if (this.EventTable.Count != 0)
                {
                    foreach (string str in eventTableEventLog.Status.Split(new string[1]
                    {
                        "\r\n"
                    }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        if (!(str == "N/A") && !this.EventTable[this.EventTable.Count - 1].Status.Contains(str))
                        {
                            if (eventTableEventLog.Event != string.Empty)
                                eventTableEventLog.Event += "\r\n";
                            eventTableEventLog.Event += str;
                        }
                    }
                }
                this.AddEventToEventTable(eventTableEventLog);
            }));
        }
    }
}
