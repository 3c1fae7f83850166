namespace ZaltaRex.Devices
{
    /// <summary>
    /// One row of an event table: when it happened, what happened and the status at that time.
    /// </summary>
    public interface IEventLog
    {
        string Timestamp { get; }

        string Event { get; }

        string Status { get; }
    }
}
