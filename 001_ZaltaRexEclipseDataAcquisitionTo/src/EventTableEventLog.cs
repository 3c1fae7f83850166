namespace ZaltaRex.EclipseDataAcquisitionTool
{
    using System;
    using ZaltaRex.Devices;
   
    /// <summary>
    /// Provides the data for the event table.
    /// </summary>
    [Serializable]
    public class EventTableEventLog : IEventLog
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EventTableEventLog"/> class.
        /// </summary>
        public EventTableEventLog()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EventTableEventLog"/> class.
        /// </summary>
        /// <param name="eventLog">The event log.</param>
        public EventTableEventLog(EventLog eventLog)
        {
            // Number and Bit4Event are not copied from the log and keep their defaults until set
            // elsewhere.
            this.Timestamp = eventLog.Timestamp;
            this.Event = eventLog.Event;
            this.Status = eventLog.Status;
        }

        /// <summary>
        /// Gets or sets the number.
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// Gets or sets the time stamp.
        /// </summary>
        public string Timestamp { get; set; }

        /// <summary>
        /// Gets or sets the event.
        /// </summary>
        public string Event { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the Bit4 of the Emergency Alert/Error Status Register is set
        /// </summary>
        public bool Bit4Event { get; set; }
    }
}
