using System.Drawing;

namespace ZaltaRex.EclipseDataAcquisitionTool
{
	/// <summary>
	/// Colour helpers for the drawn controls.
	/// </summary>
	public static class GraphicsUtility
	{
		/// <summary>
		/// The colour with this name, or Color.Empty for an empty or unknown name.
		/// </summary>
		public static Color GetSystemColorSafeFromName(string name)
		{
			if (string.IsNullOrEmpty(name))
				return Color.Empty;

			Color color = Color.FromName(name);
			return color.IsKnownColor ? color : Color.Empty;
		}
	}
}
