/*
 * Two-valued power state: Off is 0 and On is 1.
 */
namespace ZaltaRex.Devices
{
    public enum PowerState
    {
        Off,
        On
    }
}
