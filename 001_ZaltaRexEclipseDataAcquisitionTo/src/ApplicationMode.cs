/*
 * Declares the enum ApplicationMode, with two values: DeviceMode and FileMode.
 */
using System.Windows.Forms;
using ZaltaRex.Devices;

namespace ZaltaRex.EclipseDataAcquisitionTool
{
    internal enum ApplicationMode
    {
        DeviceMode,
        FileMode
    }
}
