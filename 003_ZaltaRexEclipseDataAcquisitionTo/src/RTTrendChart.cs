/*
 * Plots up to five values against time as a live line chart. A Windows Forms timer, started by
 * Start and halted by Stop, advances the time position currX on each tick and invalidates the
 * control. The next paint reads the latest values set through Y1 to Y5 and extends each active
 * trace by one segment. The frame, grid and labels are drawn into a cached bitmap, which is
 * rebuilt on the first paint or a resize and repainted when an appearance property sets
 * bRedrawNeeded. Other paints add trace segments to that same bitmap before copying it to the
 * screen. A trace is active only while its pen color name is non-empty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZaltaRex.EclipseDataAcquisitionTool
{	
	public class RTTrendChart : Control
	{	
		// Constant values
		private const int numOfParam = 5;

		// Non-UI variables
		private System.ComponentModel.Container components;
		/// <summary>
		/// Drives sampling. It stays disabled until Start is called.
		/// </summary>
		private Timer timerInterval =	new Timer();
		/// <summary>
		/// Current time position, measured as x-axis units times xConversionFactor. Each tick
		/// advances it by samplingInterval.
		/// </summary>
		private int currX;
		/// <summary>
		/// Latest value for each trace, written through Y1..Y5 and read at the next incremental
		/// paint.
		/// </summary>
		private int[] currY	= new int[numOfParam];
		/// <summary>
		/// Last plotted pixel point for each trace, used as the start of the next segment.
		/// </summary>
		private Point[] pt1	= new Point[numOfParam];

		// State variables
		private bool bParamPenCreated;
		private Bitmap bitmap;
		private bool bResized;
		private bool bRedrawNeeded;		

		// Property related private variables
		private double chartAreaRatio = (double)0.8;
		/// <summary>
		/// Appearance settings are color names resolved at draw time. Each has a matching default
		/// below, used when the name does not resolve.
		/// </summary>
		private string borderColor = "LightBlue";
		private string chartColor = "White";
		private string axisColor = "LightBlue";
		private string title = "";
		private string xAxisLabel = "Time (min)";
		private string yAxisLabel = "";
		private int numOfMajorXDiv = 4;
		private int numOfMajorYDiv = 4;
		private int numOfMinorXDiv = 2;
		private int numOfMinorYDiv = 2;
		private string majorDivLineColor = "Black";
		private string minorDivLineColor = "Gray";
		private string labelColor = "Black";
		private int fontSize = 6;
		private int minXValue = 0;
		private int minYValue = 0;
		private int maxXValue = 60;
		private int maxYValue = 100;
		private int samplingInterval = 1;	// in minutes
		/// <summary>
		/// An empty name marks a trace as inactive. Index i corresponds to Y(i+1) and
		/// Pen(i+1)Color.
		/// </summary>
		private string[] penColorName = {"", "", "", "", ""};
		private Color[] defaultPenColor	= {Color.Red, Color.Green, Color.Blue, Color.Yellow, Color.Gray };

		// Default property values
		private Color defaultBorderColor = Color.LightBlue;
		private Color defaultChartColor = Color.White;
		private Color defaultAxisColor = Color.LightBlue;
		private Color defaultMajorDivLineColor = Color.Black;
		private Color defaultMinorDivLineColor = Color.Gray;
		private Color defaultLabelColor = Color.Black;
		/// <summary>
		/// Pens for the traces. They are created on the first incremental paint and recreated by
		/// the PenNColor setters.
		/// </summary>
		private	Pen[] paramPen = new Pen[numOfParam];
		/// <summary>
		/// Points plotted per trace since Start. Zero means the next point is drawn as a start
		/// cross.
		/// </summary>
		private int[] ptsDrawn = new int[numOfParam];
		/// <summary>
		/// With minXValue 0 and maxXValue 60, the x axis spans 3600 of these units.
		/// </summary>
		private int xConversionFactor = 60;		// Convert xValue to seconds being used as time unit in this control
		private Random randomObj = new Random();

		// Constructor
		public RTTrendChart()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();

			// Uses the same formula as the SamplingInterval setter; a samplingInterval of 1 gives
			// 10 ms.
			timerInterval.Interval = 11 * samplingInterval - 1;
			timerInterval.Enabled = false;
			timerInterval.Tick += new System.EventHandler(this.timerInterval_Tick);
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
				// Stops the ticks and frees the cached image.
				timerInterval.Dispose();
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

			// The rebuild and full-repaint paths draw only the frame, grid and labels. Existing
			// traces are not redrawn, so a resize or appearance change clears them from view,
			// while pt1 and ptsDrawn keep their values and plotting continues from the last point.
			if ( (bitmap == null) || (bResized) )
			{
				// Create a new graphics image, freeing the one it replaces
				if (bitmap != null)
					bitmap.Dispose();
				bitmap = new Bitmap(rect.Width, rect.Height);
				Graphics new_grfx = Graphics.FromImage(bitmap);
				
				// Draw new image
				DrawChartImage(new_grfx, rect);
				new_grfx.Dispose();

				// Draw the image onto the control			
				grfx.DrawImage(bitmap, rect.X, rect.Y); 

				bResized = false;
			}
			else if (bRedrawNeeded)
			{
				Graphics new_grfx = Graphics.FromImage(bitmap);
				DrawChartImage(new_grfx, rect);
				new_grfx.Dispose();
				grfx.DrawImage(bitmap, rect.X, rect.Y);
				bRedrawNeeded = false;
			}
			else
			{
				// Draw the image onto the given graphics image
				Graphics new_grfx = Graphics.FromImage(bitmap);
				// Every other paint, whatever caused it, plots the current currX and values. A
				// paint between ticks therefore draws from the last point to a point at the same
				// x.
				IncDrawChartImage(new_grfx, rect);
				new_grfx.Dispose();
				grfx.DrawImage(bitmap, rect.X, rect.Y); 
			}

			base.OnPaint(pe);
		}

		// Method to draw the trend chart image element by element
		private void DrawChartImage(Graphics grfx, Rectangle rect)
		{
			// Background draw
			DrawBackground(grfx, rect);

			// Calcaulte chart rectange and draw chart level axes, labels, division lines, and title
			Rectangle chartRect = GetChartRect(rect);
			DrawAxesNLabels(grfx, chartRect);
		}

		// Get chart rect corresponding to drawing rect
		private Rectangle GetChartRect(Rectangle rect)
		{
			// With no title and no Y-axis label, the chart sits 6 pixels from the top. Otherwise
			// the top margin is (1 - chartAreaRatio) / 2 of the height. For a 500 x 300 client at
			// ratio 0.8: x = -12 + 50 = 38, width = 0.9 * 500 - 2 = 448, height = 240, and y is 6
			// or 30.
			if ( (title.Length == 0) && (yAxisLabel.Length == 0) )
			{
				return new Rectangle(
					(int)(rect.X - 12 + (1.0 - chartAreaRatio) * rect.Width / 2),
					rect.Y + 6,
					(int)((chartAreaRatio + (1.0 - chartAreaRatio)/2) * rect.Width - 2),
					(int)(chartAreaRatio * rect.Height));
			}
			else
			{
				return new Rectangle(
					(int)(rect.X - 12 + (1.0 - chartAreaRatio) * rect.Width / 2),
					(int)(rect.Y + (1.0 - chartAreaRatio) * rect.Height / 2),
					(int)((chartAreaRatio + (1.0 - chartAreaRatio)/2) * rect.Width - 2),
					(int)(chartAreaRatio * rect.Height));
			}
		}

		// Method to update drawn graphics with new data
		private void IncDrawChartImage(Graphics grfx, Rectangle rect)
		{
			// Calculate chart rect
			Rectangle chartRect = GetChartRect(rect);

			// Calculate value ranges
			int xRange = maxXValue - minXValue;
			// Both ranges are divisors in the pixel mapping below, so the minimum and maximum
			// values must differ.
			int yRange = maxYValue - minYValue;

			// Create param pens if not done yet
			if (!bParamPenCreated)
			{
				// Builds all pens on the first incremental paint. Setter calls before or after
				// this build single pens through CreateParamPen(i).
				CreateParamPen();
			}

			// Plot param pnts for all valid parameters
			for (int i = 0; i < numOfParam; i++)
			{
				if (IsValidPen(i))
				{
					// The first point after Start is marked with a cross reaching 2 pixels each
					// way and becomes the start of the first segment.
					if (ptsDrawn[i] == 0)
					{
						// Draw a small cross at the first point as a starting point
						int diff = 2;
						// Maps time to pixels with integer arithmetic. With minXValue 0, maxXValue
						// 60 and width 448, currX 900 gives X + 900 * 448 / 3600 = X + 112. y is
						// flipped so that larger values plot higher: value 25 on a 0..100 scale
						// with height 240 gives Y + 240 - 60.
						int x = chartRect.X + (currX - minXValue * xConversionFactor) *
							chartRect.Width / (xRange * xConversionFactor);
						int y = (int)(chartRect.Y + chartRect.Height - 
							(currY[i] - minYValue) * chartRect.Height / yRange);
						grfx.DrawLine(paramPen[i], x - diff, y, x + diff, y);
						grfx.DrawLine(paramPen[i], x, y - diff, x, y + diff);
						pt1[i] = new Point(x, y);
						ptsDrawn[i]++;
					}
					else
					{
						// Once currX passes the right edge, nothing more is plotted, but ticks
						// keep advancing currX until Stop is called.
						if (currX <= maxXValue * xConversionFactor)
						{
							// Draw a line from the last point to the current one
							Point pt2 = new Point(
								chartRect.X + (currX - minXValue * xConversionFactor) *
								chartRect.Width / (xRange * xConversionFactor),
								chartRect.Y + chartRect.Height - 
								(currY[i] - minYValue) * chartRect.Height / yRange);
							grfx.DrawLine(paramPen[i], pt1[i].X, pt1[i].Y, pt2.X, pt2.Y);
							pt1[i] = pt2;
							ptsDrawn[i]++;
						}
					}
				}
			}
			
		}

		// Method to draw the background
		private void DrawBackground(Graphics grfx, Rectangle rect)
		{
			// The border color fills the full client area, and the chart area is painted over it
			// afterwards.
			Color color = GraphicsUtility.GetSystemColorSafeFromName(borderColor);
			if (color == Color.Empty)
				color = defaultBorderColor;
			Brush brush = new SolidBrush(color);
			grfx.FillRectangle(brush, rect);
			brush.Dispose();
		}

		private void DrawAxesNLabels(Graphics grfx, Rectangle rect)
		{
			// Resolve brushes and pens
			Color color = GraphicsUtility.GetSystemColorSafeFromName(chartColor);
			if (color == Color.Empty)
				color = defaultChartColor;
			Brush brush = new SolidBrush(color);
			grfx.FillRectangle(brush, rect);
			Color majorColor = GraphicsUtility.GetSystemColorSafeFromName(majorDivLineColor);
			if (majorColor == Color.Empty)
				majorColor = defaultMajorDivLineColor;
			Color minorColor = GraphicsUtility.GetSystemColorSafeFromName(minorDivLineColor);
			if (minorColor == Color.Empty)
				minorColor = defaultMinorDivLineColor;
			Color lblColor = GraphicsUtility.GetSystemColorSafeFromName(labelColor);
			if (lblColor == Color.Empty)
				lblColor = defaultLabelColor;
			color = GraphicsUtility.GetSystemColorSafeFromName(axisColor);
			if (color == Color.Empty)
				color = defaultAxisColor;
			Pen pen = new Pen(color);	// Using it for axis pen now

			// Draw the chart rectange
			grfx.DrawRectangle(pen, rect);

			// Calculate value ranges
			int xRange = maxXValue - minXValue;
			int yRange = maxYValue - minYValue;

			// Flexible offset constants
			int xOffset = 7;	// Horizontal space constant for label position adjustment
			int yOffset = 5;	// Vertical space constant for label position adjustment
			int space = 3;		// Small distance label position adjustment

			// Draw axes labels using the axes level vars
			Font font = new Font("Arial", (float)fontSize, FontStyle.Regular);
			Brush labelBrush = new SolidBrush(lblColor);		
			// The axis pen is disposed once the outline is drawn, and the variable is reused for
			// the major division lines.
			pen.Dispose();
			pen = new Pen(majorColor);		// Reusing this pen for major div lines
			Pen minorPen = new Pen(minorColor);
			grfx.DrawString(minXValue.ToString(), font, labelBrush, rect.X-xOffset, 
				rect.Y+rect.Height+space);
			grfx.DrawString(maxXValue.ToString(), font, labelBrush, rect.X-xOffset+rect.Width, 
				rect.Y+rect.Height+space);
			// Each major X step is split into numOfMinorXDiv parts, so numOfMajorXDiv and
			// numOfMinorXDiv are divisors and must be non-zero. A width of 448 with 4 major and 2
			// minor divisions puts minor lines at 56, 168, 280 and 392, and major lines at 112,
			// 224 and 336, counted from the left.
			int hStep = rect.Width/numOfMajorXDiv;
			for (int i=1; i <= numOfMajorXDiv; i++)
			{
				// Draw minor div lines
				for (int j=1; j < numOfMinorXDiv; j++)
				{
					int minorLineXPos = rect.X + (i-1) * hStep + j * hStep / numOfMinorXDiv;
					grfx.DrawLine(minorPen, minorLineXPos, rect.Y, 
						minorLineXPos, rect.Y + rect.Height);
				}

				// Draw major div lines and labels
				if (i < numOfMajorXDiv)
				{
					int majorLineXPos = rect.X + i * rect.Width/numOfMajorXDiv;
					grfx.DrawLine(pen, majorLineXPos, rect.Y, 
						majorLineXPos, rect.Y + rect.Height);
					// Interior labels step evenly through the range: 0..60 with 4 divisions gives
					// 15, 30 and 45. The two ends are labelled separately above.
					int xVal = minXValue + i * xRange / numOfMajorXDiv;
					grfx.DrawString(xVal.ToString(), font, labelBrush, majorLineXPos-xOffset, 
						rect.Y+rect.Height+space);
				}
			}
		
			// Height of a tick label, used to place the X-axis title below the tick labels.
			int labelHeight =(int) grfx.MeasureString("1", font).Height;
			grfx.DrawString(minYValue.ToString(), font, labelBrush, rect.X-20, rect.Y+rect.Height-yOffset);
			grfx.DrawString(maxYValue.ToString(), font, labelBrush, rect.X-20, rect.Y-yOffset);
			// numOfMajorYDiv and numOfMinorYDiv divide the height the same way and must also be
			// non-zero.
			int vStep = rect.Height/numOfMajorYDiv;
			for (int i=1; i <= numOfMajorYDiv; i++)
			{
				// Draw minor div lines
				for (int j=1; j < numOfMinorYDiv; j++)
				{
					grfx.DrawLine(minorPen, rect.X, rect.Y + (i-1) * vStep + j * vStep / numOfMinorYDiv, 
								rect.X + rect.Width, rect.Y + (i-1) * vStep + j * vStep / numOfMinorYDiv);
				}

				// Draw major div lines and labels
				if (i < numOfMajorYDiv)
				{
					int majorLineYPos = rect.Y + i * rect.Height/numOfMajorYDiv;
					grfx.DrawLine(pen, rect.X, majorLineYPos, 
						rect.X + rect.Width, majorLineYPos);
					// Y labels count down from the top: 0..100 with 4 divisions gives 75, 50 and
					// 25.
					int yVal = maxYValue - i * yRange / numOfMajorYDiv;
					grfx.DrawString(yVal.ToString(), font, labelBrush, rect.X-20, 
						majorLineYPos-yOffset);
				}
			}

			// Draw title and axes annotations
			font.Dispose();
			// Axis titles use a font one point larger than the tick labels; the chart title is two
			// points larger and bold.
			font = new Font("Arial", (float)(fontSize + 1), FontStyle.Regular);
			if (xAxisLabel.Length > 0)
			{
				SizeF xAxisLabelSize = grfx.MeasureString(xAxisLabel, font);
				grfx.DrawString(xAxisLabel, font, labelBrush, rect.X + (rect.Width - xAxisLabelSize.Width)/2, 
					rect.Y+rect.Height+space+labelHeight);
			}
			if (yAxisLabel.Length > 0)
			{
				SizeF yAxisLabelSize = grfx.MeasureString(yAxisLabel, font);
				// The Y-axis title is centred on the chart's left edge, just above its top.
				grfx.DrawString(yAxisLabel, font, labelBrush, rect.X - yAxisLabelSize.Width/2, 
					rect.Y-yOffset-yAxisLabelSize.Height);
			}
			if (title.Length > 0)
			{
				font.Dispose();
				font = new Font("Arial", (float)(fontSize + 2), FontStyle.Bold);
				SizeF titleSize = grfx.MeasureString(title, font);
				grfx.DrawString(title, font, labelBrush, rect.X + (rect.Width - titleSize.Width)/2, 
					rect.Y-titleSize.Height-2);
			}
			brush.Dispose();
			pen.Dispose();
			minorPen.Dispose();
			font.Dispose();
			labelBrush.Dispose();
		}


		// Create pens corresponding to paramters
		private void CreateParamPen()
		{
			// Builds one pen per slot, including inactive slots, then marks the set as built so
			// the paint path skips this.
			for (int i = 0; i < numOfParam; i++)
			{
				CreateParamPen(i);
			}
			bParamPenCreated = true;
		}
		private void CreateParamPen(int i)
		{
			// A name that resolves to Color.Empty gets the slot's default color. Any previous pen
			// is disposed before it is replaced.
			if (penColorName.Length > 0)
			{
				Color col = GraphicsUtility.GetSystemColorSafeFromName(penColorName[i]);
				if (col == Color.Empty)
					col = defaultPenColor[i];
				if (paramPen[i] != null)
					paramPen[i].Dispose();
				paramPen[i] = new Pen(col);
			}
		}

		// Check if param pen is valid
		private bool IsValidPen(int i)
		{
			// Only the name decides whether a trace is plotted, not whether its pen exists.
			if (penColorName[i].Length > 0)
				return true;
			else
				return false;
		}

		// Get next parameter values
		private int GetNextParamValue()
		{
			return randomObj.Next(minYValue, maxYValue);
		}

		// Suppress default background painting
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
		}

		// Redraw the chart when control resized
		protected override void OnResize(EventArgs e) 
		{	
			// The next paint then allocates a bitmap of the new size and draws the frame again.
			bResized = true; 
			Invalidate();
			base.OnResize(e);
		}

		#region Public Value Properties
		/// <summary>
		/// Write-only inputs. A value takes effect at the next incremental paint, and only the last
		/// value set before that paint is plotted.
		/// </summary>
		public int Y1
		{
			set {currY[0] = value;}
		}
		public int Y2
		{
			set {currY[1] = value;}
		}
		public int Y3
		{
			set {currY[2] = value;}
		}
		public int Y4
		{
			set {currY[3] = value;}
		}
		public int Y5
		{
			set {currY[4] = value;}
		}
		#endregion

		#region Public Properties
		public double ChartAreaRatio
		{
			get {return chartAreaRatio;}
			// Ratios outside 0..1 are ignored.
			set {if (value != chartAreaRatio && value >=0 && value <=1)
				{chartAreaRatio = value;
				bRedrawNeeded = true;
				Invalidate();}}
		}
		public string BorderColor
		{
			get {return borderColor;}
			set {if (value != borderColor)
				{borderColor = value;
				bRedrawNeeded = true;
				Invalidate();}}		
		}
		public string ChartColor
		{
			get {return chartColor;}
			set {if (value != chartColor)
				{chartColor = value;
				bRedrawNeeded = true;
				Invalidate();}}			
		}
		public string AxisColor
		{
			get {return axisColor;}
			set {if (value != axisColor)
				{axisColor = value;
				bRedrawNeeded = true;
				Invalidate();}}			
		}
		public string Title
		{
			get {return title;}
			set {if (value != title)
				{title = value;
				bRedrawNeeded = true;
				Invalidate();}}			
		}
		public string XAxisLabel
		{
			get {return xAxisLabel;}
			set {if (value != xAxisLabel)
				{xAxisLabel = value;
				bRedrawNeeded = true;
				Invalidate();}}			
		}
		public string YAxisLabel
		{
			get {return yAxisLabel;}
			set {if (value != yAxisLabel)
				{yAxisLabel = value;
				bRedrawNeeded = true;
				Invalidate();}}			
		}
		public int NumOfMajorXDiv
		{
			get {return numOfMajorXDiv;}
			set {if (value != numOfMajorXDiv)
				{numOfMajorXDiv = value;
				bRedrawNeeded = true;
				Invalidate();}}			
		}
		public int NumOfMajorYDiv
		{
			get {return numOfMajorYDiv;}
			set {if (value != numOfMajorYDiv)
				{numOfMajorYDiv = value;
				bRedrawNeeded = true;
				Invalidate();}}			
		}
		public int NumOfMinorXDiv
		{
			get {return numOfMinorXDiv;}
			set {if (value != numOfMinorXDiv)
				{numOfMinorXDiv = value;
				bRedrawNeeded = true;
				Invalidate();}}			
		}
		public int NumOfMinorYDiv
		{
			get {return numOfMinorYDiv;}
			set {if (value != numOfMinorYDiv)
				{numOfMinorYDiv = value;
				bRedrawNeeded = true;
				Invalidate();}}			
		}
		public string MajorDivLineColor
		{
			get {return majorDivLineColor;}
			set {if (value != majorDivLineColor)
				{majorDivLineColor = value;
				bRedrawNeeded = true;
				Invalidate();}}			
		}
		public string MinorDivLineColor
		{
			get {return minorDivLineColor;}
			set {if (value != minorDivLineColor)
				{minorDivLineColor = value;
				bRedrawNeeded = true;
				Invalidate();}}			
		}
		public string LabelColor
		{
			get {return labelColor;}
			set {if (value != labelColor)
				{labelColor = value;
				bRedrawNeeded = true;
				Invalidate();}}			
		}
		public int FontSize
		{
			get {return fontSize;}
			// Sizes of zero or less are ignored.
			set {if (value != fontSize && value > 0)
				{fontSize = value;
				bRedrawNeeded = true;
				Invalidate();}}			
		}
		public int MinXValue
		{
			get {return minXValue;}
			set {if (value != minXValue)
				{minXValue = value;
				bRedrawNeeded = true;
				Invalidate();}}			
		}
		public int MaxXValue
		{
			get {return maxXValue;}
			set {if (value != maxXValue)
				{maxXValue = value;
				bRedrawNeeded = true;
				Invalidate();}}			
		}
		public int MinYValue
		{
			get {return minYValue;}
			set {if (value != minYValue)
				{minYValue = value;
				bRedrawNeeded = true;
				Invalidate();}}			
		}
		public int MaxYValue
		{
			get {return maxYValue;}
			set {if (value != maxYValue)
				{maxYValue = value;
				bRedrawNeeded = true;
				Invalidate();}}			
		}
		public int SamplingInterval
		{
			get {return samplingInterval;}
			// Only positive intervals are accepted. The timer interval changes at once, but currX
			// is not rescaled.
			set {if (value != samplingInterval && value > 0)
				{samplingInterval = value;
				timerInterval.Interval = 11 * samplingInterval - 1;}}
		}
		public string Pen1Color
		{
			get {return penColorName[0];}
			// Setting an empty name always goes through; it recreates the pen and deactivates the
			// trace.
			set {if ( (value != penColorName[0]) || (value == "") )
				{penColorName[0] = value;
				CreateParamPen(0);}}
		}
		public string Pen2Color
		{
			get {return penColorName[1];}
			set {if ( (value != penColorName[1]) || (value == "") )
				{penColorName[1] = value;
				CreateParamPen(1);}}
		}
		public string Pen3Color
		{
			get {return penColorName[2];}
			set {if ( (value != penColorName[2]) || (value == "") )
				{penColorName[2] = value;
				CreateParamPen(2);}}
		}
		public string Pen4Color
		{
			get {return penColorName[3];}
			set {if ( (value != penColorName[3]) || (value == "") )
				{penColorName[3] = value;
				CreateParamPen(3);}}
		}
		public string Pen5Color
		{
			get {return penColorName[4];}
			set {if ( (value != penColorName[4]) || (value == "") )
				{penColorName[4] = value;
				CreateParamPen(4);}}
		}
		#endregion

		#region Timer event handler
		private void timerInterval_Tick(object sender, EventArgs e)
		{
			// Each tick moves the time position forward by samplingInterval, then repaints to plot
			// the new point.
			currX += samplingInterval;
			Invalidate();
		}
		#endregion

		// Method to start drawing the trend graph
		public void Start()
		{
			// Starts one interval before the left edge, so the first tick lands on minXValue *
			// xConversionFactor. For example, minXValue 0 and samplingInterval 1 give -1, then 0.
			currX = minXValue * xConversionFactor - samplingInterval;
			// The full repaint clears earlier traces, and the zeroed counts make the next points
			// start crosses.
			bRedrawNeeded = true;
			ResetDrawnPts();
			Invalidate();
			timerInterval.Enabled = true;
		}

		// Reset the point drawn variable
		private void ResetDrawnPts()
		{
			for (int i = 0; i < numOfParam; i++)
			{
				ptsDrawn[i] = 0;
			}
		}

		// Method to stop drawing 
		public void Stop()
		{
			// Only halts the ticks. The drawn traces and plotting state remain until Start resets
			// them.
			timerInterval.Enabled = false;
		}
	}
}
