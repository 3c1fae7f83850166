/*
 * Draws a fill-level gauge shaped as an upright cylinder: an outline with elliptical ends, the
 * empty part in a gas color and the filled part in a fluid color, with the level given as a whole
 * percent. The picture is kept in a cached bitmap that OnPaint copies onto the control. The first
 * paint or a resize makes a new bitmap, and a color change sets bRedrawNeeded; both repaint the
 * bitmap fully through DrawTankImage. A fill change alone either repaints fully or, when the old
 * and new levels both lie in the straight middle band, lets IncDrawTankImage repaint only the band
 * between them. The old level comes from prevFillPercent, which is saved after every paint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZaltaRex.EclipseDataAcquisitionTool
{
	public class BatteryGraphics : Control
	{
		// Non-UI variables
		private System.ComponentModel.Container components;
		/// <summary>
		/// Level the cached bitmap showed at the last paint. It starts at -1, which never matches a
		/// real percent, but the first paint takes the rebuild path anyway because bitmap is still
		/// null.
		/// </summary>
		private int prevFillPercent = -1;
		/// <summary>
		/// Percent band at each end of the cylinder that is curved. A level below 5 or above 95 on
		/// either side of a change forces a full repaint instead of an incremental one.
		/// </summary>
		private int curvePortionPercent = 5;
		/// <summary>
		/// Pixel inset of the interior fills from the outline. The curved-end routines multiply it
		/// to make bars narrower toward the ends.
		/// </summary>
		private int diff = 2;

		// State variables
		private Bitmap bitmap;
		/// <summary>
		/// Set by OnResize so that the next paint allocates a bitmap of the new client size.
		/// </summary>
		private bool bResized;
		/// <summary>
		/// Set by the color setters so that the next paint repaints the whole bitmap at its current
		/// size.
		/// </summary>
		private bool bRedrawNeeded;		

		// Default property values
		private Color defaultGasColor = Color.Gray;
		/// <summary>
		/// Fallbacks used when a color name does not resolve, that is when the lookup returns
		/// Color.Empty.
		/// </summary>
		private Color defaultVesselColor = Color.Blue;
		private Color defaultFluidColor = Color.Red;

		// Property related private variables
		private int lineWidth = 1;		
		/// <summary>
		/// Current level, kept within 0..100 by the FillPercent setter.
		/// </summary>
		private int fillPercent = 50;
		/// <summary>
		/// Color names are stored as text and resolved to colors at each paint, not when they are
		/// set.
		/// </summary>
		private string vesselColor = "Blue";
		private string gasColor = "Gray";
		private string fluidColor = "Red";

		// Constructor
		public BatteryGraphics()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();
		}

		// Clean up any resources being used
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
				// The cached bitmap belongs to the control and is freed with it.
				if (bitmap != null)
					bitmap.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		// Draw the content for the control
		protected override void OnPaint(PaintEventArgs pe) 
		{
			Graphics grfx = pe.Graphics;  
			Rectangle rect = this.ClientRectangle;

			// Resolve colors from given color names
			Color currVesselColor = GraphicsUtility.GetSystemColorSafeFromName(vesselColor);
			// A name the lookup cannot resolve comes back as Color.Empty and is replaced by the
			// matching default.
			if (currVesselColor == Color.Empty)
				currVesselColor = defaultVesselColor;
			Color currGasColor = GraphicsUtility.GetSystemColorSafeFromName(gasColor);
			if (currGasColor == Color.Empty)
				currGasColor = defaultGasColor;
			Color currFluidColor = GraphicsUtility.GetSystemColorSafeFromName(fluidColor);
			if (currFluidColor == Color.Empty)
				currFluidColor = defaultFluidColor;

			// Convert data variable into local const
			int currFillPercent = fillPercent;

			// There are three paths: rebuild the bitmap (first paint or resize), repaint it fully
			// (color change), or update it for a fill change. Each path ends by copying the bitmap
			// to the screen.
			if ( (bitmap == null) || (bResized) )
			{
				// Create a new graphics image, freeing the one it replaces
				if (bitmap != null)
					bitmap.Dispose();
				// The bitmap matches the client size, so copying it at rect.X, rect.Y covers the
				// whole control.
				bitmap = new Bitmap(rect.Width, rect.Height);
				Graphics new_grfx = Graphics.FromImage(bitmap);
				
				// Draw new image
				DrawTankImage(new_grfx, rect, currFillPercent, this.BackColor, 
					currVesselColor, currGasColor, currFluidColor);
				new_grfx.Dispose();

				// Draw the image onto the control			
				grfx.DrawImage(bitmap, rect.X, rect.Y); 

				bResized = false;
			}
			else if (bRedrawNeeded)
			{
				Graphics new_grfx = Graphics.FromImage(bitmap);
				DrawTankImage(new_grfx, rect, currFillPercent, this.BackColor, 
					currVesselColor, currGasColor, currFluidColor);
				new_grfx.Dispose();
				grfx.DrawImage(bitmap, rect.X, rect.Y);
				bRedrawNeeded = false;
			}
			else
			{
				// When the level is unchanged, the bitmap is already current and is only copied to
				// the screen.
				if (prevFillPercent != currFillPercent)
				{
					Graphics new_grfx = Graphics.FromImage(bitmap);
					// The incremental update handles only straight bands. If either level lies in
					// a curved end, the whole tank is redrawn. For example, 50 to 3 or 96 to 60
					// gives a full redraw, while 50 to 60 goes to IncDrawTankImage.
					if ( (prevFillPercent < curvePortionPercent) ||
						(prevFillPercent > (100 - curvePortionPercent)) ||
						(currFillPercent < curvePortionPercent) ||
						(currFillPercent > (100 - curvePortionPercent)) )
					{
						DrawTankImage(new_grfx, rect, currFillPercent, this.BackColor, 
							currVesselColor, currGasColor, currFluidColor);
					}
					else
					{
						IncDrawTankImage(new_grfx, rect, prevFillPercent, currFillPercent,
							currGasColor, currFluidColor);
					}
					new_grfx.Dispose();
				}
				// Draw the image onto the graphics image
				grfx.DrawImage(bitmap, rect.X, rect.Y); 
			}
			// Records what the bitmap now shows so the next paint can find the band that changed.
			// This runs on every path, including the full ones.
			prevFillPercent = currFillPercent;

			base.OnPaint(pe);
		}

		// Method to draw the tank image
		private void DrawTankImage(Graphics grfx, Rectangle rect, int fillPercent, 
			Color currBkColor, Color currVesselColor, Color currGasColor, Color currFluidColor)
		{
			// Using brush and pen for all graphics
			Brush brush = new SolidBrush(currBkColor);
			// Clears the whole area with the control's back color first, because the same bitmap
			// is reused by full repaints.
			grfx.FillRectangle(brush, rect);
			Pen pen = new Pen(currVesselColor);

			// Calculate gas and fluid fill percentages
			float fillFactor = (float)(0.01 * fillPercent);

			// Draw the battery frame
			float topBotEllipseHeight = (float)0.1;
			// The frame geometry uses topBotEllipseHeight = 0.1. Each end ellipse is 10% of the
			// height, with the bottom one starting at 90%, and the side lines run between the
			// ellipse centres at 5% and 95%. With a height of 200, the sides span y 10 to 190.
			Rectangle newRect = new Rectangle(
				rect.X, 
				(int)(rect.Y + (1.0 - topBotEllipseHeight) * rect.Height), 
				rect.Width, 
				(int)(topBotEllipseHeight * rect.Height)); 
			grfx.DrawEllipse(pen, newRect);
			newRect = new Rectangle(
				rect.X, 
				rect.Y, 
				rect.Width, 
				(int)(topBotEllipseHeight * rect.Height)); 
			grfx.DrawEllipse(pen, newRect);
			grfx.DrawLine(pen, rect.X, 
				rect.Y + (int)(topBotEllipseHeight * rect.Height / 2), 
				rect.X, 
				rect.Y + (int)((1 - topBotEllipseHeight / 2) * rect.Height));
			// The right side is placed at Width - 1 so the line falls inside the client area.
			grfx.DrawLine(pen, rect.X + rect.Width - 1, 
				rect.Y + (int)(topBotEllipseHeight * rect.Height / 2), 
				rect.X + rect.Width - 1, 
				rect.Y + (int)((1 - topBotEllipseHeight / 2) * rect.Height));

			// Draw battery tank with all gas
			Brush gasBrush = new SolidBrush(currGasColor);
			// Paints the whole interior in the gas color first, inset by diff from the outline.
			// The fluid is then drawn over it.
			newRect = new Rectangle(
				rect.X + diff, 
				rect.Y + (int)(rect.Y + (1.0 - topBotEllipseHeight) * rect.Height), 
				rect.Width - 2 * diff, 
				(int)(topBotEllipseHeight * rect.Height)); 
			grfx.FillEllipse(gasBrush, newRect);
			newRect = new Rectangle(
				rect.X + diff, 
				rect.Y, 
				rect.Width - 2 * diff, 
				(int)(topBotEllipseHeight * rect.Height)); 
			grfx.FillEllipse(gasBrush, newRect);
			newRect = new Rectangle(
				rect.X + diff, 
				(int)(rect.Y + topBotEllipseHeight / 2 * rect.Height), 
				rect.Width - 2 * diff, 
				(int)((1 - topBotEllipseHeight) * rect.Height));
			grfx.FillRectangle(gasBrush, newRect);

			// Draw battery tank with both gas and fluid
			brush.Dispose();
			// From here on, brush holds the gas color and is used to put gas back over parts
			// already painted with fluid.
			brush = new SolidBrush(currGasColor);
			Brush fluidBrush = new SolidBrush(currFluidColor);
			newRect = new Rectangle(
				rect.X + diff, 
				rect.Y + (int)(rect.Y + (1.0 - topBotEllipseHeight) * rect.Height), 
				rect.Width - 2 * diff, 
				(int)(topBotEllipseHeight * rect.Height)); 
			// The bottom end is filled with fluid first. The branches below either trim it back or
			// extend the fluid upward.
			grfx.FillEllipse(fluidBrush, newRect);

			int y;
			int height;
			// Levels above 5% and up to 95% fill a straight rectangle. Lower levels only cut back
			// the bottom ellipse, and higher ones extend into the top curve.
			if ( (fillFactor > (topBotEllipseHeight / 2))  && 
				 (fillFactor <= (1 - (topBotEllipseHeight / 2))) )
			{
				// Fill gas
				y = rect.Y + (int)((1 - topBotEllipseHeight) * rect.Height);
				height = (int)(topBotEllipseHeight * rect.Height / 2);
				// Puts gas over the upper half of the bottom ellipse, from the 90% line to the 95%
				// line. The fluid rectangle drawn next covers whatever part of it lies at or below
				// the level.
				grfx.FillRectangle(brush, rect.X + diff, y, rect.Width - 2 * diff, height);

				// Fill liquid
				y = rect.Y + rect.Height - (int)(fillFactor * rect.Height);
				// Fluid runs from the level down to the 95% line. With a height of 200 and a fill
				// of 50%: y = 200 - 100 = 100 and height = (0.5 - 0.05) * 200 = 90, reaching 190.
				grfx.FillRectangle(fluidBrush, rect.X + diff, y, 
					rect.Width - 2 * diff,
					(int)((fillFactor - topBotEllipseHeight / 2) * rect.Height));
			}
			else
			{
				int ypos;
				int rectHeight;
				// At or below 5%, the gas rectangle starts at the 90% line and leaves only the
				// lowest part of the ellipse as fluid. A fill of 2% at a height of 200 gives y =
				// 180 and height 16, so fluid shows only below 196.
				if (fillFactor <= (topBotEllipseHeight / 2))
				{
					// Fill partially or empty
					ypos = rect.Y + (int)((1 - topBotEllipseHeight) * rect.Height);
					rectHeight = (int)((topBotEllipseHeight - fillFactor) * rect.Height);
					grfx.FillRectangle(brush, rect.X + diff, ypos, rect.Width - 2 * diff, rectHeight);
				}
				else if (fillFactor > 0.995)
				{
					// Fill full
					newRect = new Rectangle(
						rect.X + diff, 
						rect.Y, 
						rect.Width - 2 * diff, 
						(int)(topBotEllipseHeight * rect.Height)); 
					grfx.FillEllipse(fluidBrush, newRect);
					ypos = rect.Y + (int)(topBotEllipseHeight * rect.Height / 2);
					rectHeight = (int)((1 - topBotEllipseHeight) * rect.Height);
					grfx.FillRectangle(fluidBrush, rect.X + diff, ypos, rect.Width - 2 * diff, rectHeight);
				}
				else
				{
					// Fill into the upper curved portion
					ypos = rect.Y + (int)(topBotEllipseHeight * rect.Height / 2);
					rectHeight = (int)((1 - topBotEllipseHeight) * rect.Height);
					grfx.FillRectangle(fluidBrush, rect.X + diff, ypos, 
											rect.Width - 2 * diff, rectHeight);
					float fillHeightFactor = (float)0.0001;
					float smallUnit = (float)0.01;
					int barNo = 3;
					float currPoint = 1 - (topBotEllipseHeight/2);

					// The small fillHeightFactor added to the bound lets currPoint, which collects
					// floating-point rounding, still reach the final bar. A fill of 97% gives unit
					// bars for about 95-96% and 96-97%, inset by 6 and 8 pixels.
					while (currPoint < (fillFactor + fillHeightFactor))
					{
						// The last bar is cut to the distance left between currPoint and the
						// level.
						if (fillFactor < (currPoint + smallUnit))
						{
							// Handle partial height fill
							ypos = rect.Y + (int)((1 - fillFactor) * rect.Height);
							rectHeight = (int)((fillFactor - currPoint) * rect.Height);
						}
						else
						{
							// Handle unit height fill
							ypos = rect.Y + (int)((1 - (currPoint + smallUnit)) * rect.Height);
							rectHeight = (int)(smallUnit * rect.Height);
						}
						grfx.FillRectangle(fluidBrush, rect.X + barNo * diff, ypos, 
							rect.Width - 2 * barNo * diff, rectHeight);
						barNo++;
						currPoint += smallUnit;
					}
				}
			}
			brush.Dispose();
			pen.Dispose();
			gasBrush.Dispose();
			fluidBrush.Dispose();
		}

		// Method to update the tank image incrementally
		private void IncDrawTankImage(Graphics grfx, Rectangle rect, int prevFillPercent,
			int currFillPercent, Color gasColor, Color fluidColor)
		{
			// A rising level paints the changed band in the fluid color, and a falling level
			// paints it back in the gas color. fromPercent and toPercent are put in order so the
			// loops always run upward.
			Brush brush = null;
			int fromPercent = prevFillPercent;
			int toPercent = currFillPercent;
			if (prevFillPercent < currFillPercent)
			{
				brush = new SolidBrush(fluidColor);
			}
			else
			{
				fromPercent = currFillPercent;
				toPercent = prevFillPercent;
				brush = new SolidBrush(gasColor);
			}

			int y = 0;
			int height = 0;
			int stepInPercent = 1;
			int halfWidthInPercent = 1;
			// threshold plays the same role as curvePortionPercent: it splits the range into the
			// lower curve, the middle and the upper curve.
			int threshold = 5;
			if (fromPercent < threshold)
			{
				if (toPercent < threshold)
				{
					// Both in the lower curved portion
					for (int currPercent = fromPercent; 
						currPercent < toPercent; currPercent += stepInPercent)
					{
						// Lower-curve steps draw one bar for each 1%, narrowed by (threshold -
						// percent) * diff. With a height of 200 and percent 3: y = 98 * 2 = 196,
						// and the inset is 4 pixels on each side. The +1 on each height overlaps
						// neighbouring bands so that integer rounding leaves no gap.
						y = rect.Y + (100 - currPercent + stepInPercent) 
							* rect.Height / 100;
						height = stepInPercent * rect.Height / 100 + 1;
						halfWidthInPercent = threshold - currPercent;
						grfx.FillRectangle(brush, rect.X + halfWidthInPercent * diff, y, 
							rect.Width - 2 * halfWidthInPercent * diff, height);
					}
				}
				else if (toPercent <= (100 - threshold))
				{
					// Lower area to middle area
					// Handle lower area first
					for (int currPercent = fromPercent; currPercent < threshold; 
						currPercent += stepInPercent)
					{
						y = rect.Y + (100 - currPercent + stepInPercent) 
							* rect.Height / 100;
						height = stepInPercent * rect.Height / 100 + 1;
						halfWidthInPercent = threshold - currPercent;
						grfx.FillRectangle(brush, rect.X + halfWidthInPercent * diff, y, 
							rect.Width - 2 * halfWidthInPercent * diff, height);
					}
					
					// Handle middle area next
					y = rect.Y + rect.Height - toPercent * rect.Height / 100;
					// The middle band runs from the 5% line up to toPercent.
					height = (toPercent - threshold) * rect.Height / 100 + 1;
					grfx.FillRectangle(brush, rect.X + diff, y, rect.Width - 2 * diff, height);
				}
				else
				{
					// Lower area through middle area to upper area
					// Handle lower area first
					for (int currPercent = fromPercent; currPercent < threshold; 
						currPercent += stepInPercent)
					{
						y = rect.Y + (100 - currPercent + stepInPercent) 
							* rect.Height / 100;
						height = stepInPercent * rect.Height / 100 + 1;
						halfWidthInPercent = threshold - currPercent;
						grfx.FillRectangle(brush, rect.X + halfWidthInPercent * diff, y, 
							rect.Width - 2 * halfWidthInPercent * diff, height);
					}
					
					// Handle middle area next
					y = rect.Y + threshold * rect.Height / 100;
					// The whole middle band, from the 5% line to the 95% line.
					height = (100 - 2 * threshold) * rect.Height / 100 + 1;
					grfx.FillRectangle(brush, rect.X + diff, y, 
						rect.Width - 2 * diff, height);

					// Handle upper area last
					for (int currPercent = (100 - threshold); 
						currPercent < toPercent; currPercent += stepInPercent)
					{
						// Upper-curve steps mirror the lower ones, with the inset growing by diff
						// for each percent above 95. With a height of 200 and percent 97: y = 2 *
						// 2 = 4, and the inset is 4 pixels.
						y = rect.Y + (100 - currPercent - stepInPercent) 
							* rect.Height / 100;
						height = stepInPercent * rect.Height / 100 + 1;
						halfWidthInPercent = threshold - 100 + currPercent;
						grfx.FillRectangle(brush, rect.X + halfWidthInPercent * diff, y, 
							rect.Width - 2 * halfWidthInPercent * diff, height);
					}
				}
			}
			else if ( (fromPercent >= threshold) && (fromPercent <= 100 - threshold) )
			{
				// On or after middle area
				if (toPercent <= 100 - threshold)
				{
					// Both in the middle area
					y = rect.Y + rect.Height - toPercent * rect.Height / 100;
					// A single rectangle covers the band between the two levels. With a height of
					// 200 and levels 50 to 60: y = 200 - 120 = 80 and height = 10 * 2 + 1 = 21.
					height = (toPercent - fromPercent) * rect.Height / 100 + 1;
					grfx.FillRectangle(brush, rect.X + diff, y, rect.Width - 2 * diff, height);
				}
				else
				{
					// Middle area to upper area
					// Handle middle area first
					y = rect.Y + threshold * rect.Height / 100;
					// Covers from the 95% level down to fromPercent, so y sits 5% below the top.
					height = (100 - threshold - fromPercent) * rect.Height / 100 + 1;
					grfx.FillRectangle(brush, rect.X + diff, y, 
						rect.Width - 2 * diff, height);

					// Handle upper area last
					for (int currPercent = (100 - threshold); 
						currPercent < toPercent; currPercent += stepInPercent)
					{
						y = rect.Y + (100 - currPercent - stepInPercent) 
							* rect.Height / 100;
						height = stepInPercent * rect.Height / 100 + 1;
						halfWidthInPercent = threshold - 100 + currPercent;
						grfx.FillRectangle(brush, rect.X + halfWidthInPercent * diff, y, 
							rect.Width - 2 * halfWidthInPercent * diff, height);
					}
				}
			}
			else
			{
				// Both in upper curved portion
				for (int currPercent = fromPercent; 
					currPercent < toPercent; currPercent += stepInPercent)
				{
					y = rect.Y + (100 - currPercent - stepInPercent) 
						* rect.Height / 100;
					height = stepInPercent * rect.Height / 100 + 1;
					halfWidthInPercent = threshold - 100 + currPercent;
					grfx.FillRectangle(brush, rect.X + halfWidthInPercent * diff, y, 
						rect.Width - 2 * halfWidthInPercent * diff, height);
				}
			}
			brush.Dispose();
		}

		// Suppress default background painting
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
		}

		// Redraw the image when control resized
		protected override void OnResize(EventArgs e) 
		{	
			// The next paint then allocates a bitmap of the new size and repaints it fully.
			bResized = true; 
			Invalidate();
			base.OnResize(e);
		}

		#region Public Properties
		/// <summary>
		/// Changing this only invalidates the control; it does not set bRedrawNeeded.
		/// </summary>
		public int LineWidth
		{
			get
			{
				return lineWidth;
			}
			set
			{
				int prevLineWidth = lineWidth;
				lineWidth = value;
				if (prevLineWidth != lineWidth)
				{
					Invalidate();
				}
			}
		}
		public int FillPercent
		{
			get
			{
				return fillPercent;
			}
			set
			{
				// Values outside 0..100 and repeated values are ignored. Only Invalidate is
				// called, so OnPaint takes the fill-change path rather than a full repaint.
				if ( (value >= 0) && (value <= 100) && (fillPercent != value) )
				{
					fillPercent = value;
					Invalidate();
				}
			}
		}
		public string VesselColor
		{
			get {return vesselColor;}
			// A color change needs the whole image repainted, so the flag is set before
			// invalidating. The same pattern is used by the two setters below.
			set {if (value != vesselColor)
				{vesselColor = value;
				bRedrawNeeded = true;
				Invalidate();}}			
		}
		public string GasColor
		{
			get {return gasColor;}
			set {if (value != gasColor)
				{gasColor = value;
				bRedrawNeeded = true;
				Invalidate();}}		
		}
		public string FluidColor
		{
			get {return fluidColor;}
			set {if (value != fluidColor)
				{fluidColor = value;
				bRedrawNeeded = true;
				Invalidate();}}			
		}
		#endregion
	}
}
