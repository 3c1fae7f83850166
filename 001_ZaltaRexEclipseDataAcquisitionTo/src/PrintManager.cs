namespace ZaltaRex.EclipseDataAcquisitionTool
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using ZaltaRex.Devices;

    /// <summary>
    /// Provides the operations used to generate a printable report.
    /// </summary>
    internal class PrintManager
    {
        /// <summary>
        /// The print report filename
        /// </summary>
        private const string PrintReportFilename = "PrintReport.txt";

        /// <summary>
        /// The path and file name of the file to print
        /// </summary>
        private string printReportPathName = new Uri(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), PrintReportFilename)).LocalPath;

        /// <summary>
        /// Used to print the report
        /// </summary>
        private PrintDocument printDocument = new PrintDocument();

        /// <summary>
        /// Used to open the Print dialog
        /// </summary>
        private PrintDialog printDialog;

        /// <summary>
        /// Used to write the report
        /// </summary>
        private StreamWriter streamWriter;

        /// <summary>
        /// Used to retrieve the text to print
        /// </summary>
        private StreamReader streamToPrint;

        /// <summary>
        /// The font used to print
        /// </summary>
        private Font printFont;

        /// <summary>
        /// The control board user control with the event table
        /// </summary>
        private EventTableControl controlBoardUserControl;

        /// <summary>
        /// The power manager user control with the event table
        /// </summary>
        private EventTableControl powerManagerUserControl;

        /// <summary>
        /// The Eclipse device
        /// </summary>
        private Eclipse eclipse;

        /// <summary>
        /// Initializes a new instance of the <see cref="PrintManager" /> class.
        /// </summary>
        /// <param name="eventTable">An array containing the user controls to print.</param>
        /// <param name="eclipseDevice">The instance of the Eclipse device.</param>
        public PrintManager(EventTableControl[] eventTable, Eclipse eclipseDevice)
        {
            // The writer is opened once here and closed in Print, so each PrintManager instance
            // can produce only one report; a second Print call would write to a closed writer.
            this.streamWriter = new StreamWriter(this.printReportPathName);

            // The array must hold at least two controls: index 0 is the control board table and
            // index 1 the power manager table.
            this.controlBoardUserControl = eventTable[0];
            this.powerManagerUserControl = eventTable[1];

            this.eclipse = eclipseDevice;
        }

        /// <summary>
        /// Prints the summary.
        /// </summary>
        /// <param name="mode">The mode the application is running.</param>
        public void PrintSummaryReport(ApplicationMode mode)
        {
            // Header first, then real-time data, then Print: Print closes the writer, so
            // everything must be written before it.
            this.WriteHeader(mode);

            // Real-time readings come from the data log mode objects, so they are only written in
            // that mode.
            if (mode == ApplicationMode.DeviceMode)
            {
                this.WriteRealTimeData();
            }

            this.Print();
        }

        /// <summary>
        /// Prints the full report.
        /// </summary>
        /// <param name="mode">The mode the application is running.</param>
        public void PrintFullReport(ApplicationMode mode)
        {
            this.WriteHeader(mode);

            if (mode == ApplicationMode.DeviceMode)
            {
                this.WriteRealTimeData();
            }

            // The control board table is written before the power manager table, matching the
            // order of the constructor's array.
            this.WriteEventTable(this.controlBoardUserControl);
            this.WriteEventTable(this.powerManagerUserControl);

            this.Print();
        }

        /// <summary>
        /// Prints the report.
        /// </summary>
        private void Print()
        {
            // Close the writer
            this.streamWriter.Close();

            // Set up the print options
            this.printFont = new Font(FontFamily.GenericMonospace, 10);
                                    
            // Setup the print document and reader
            this.streamToPrint = new StreamReader(this.printReportPathName);
            // The handler is added on every call, so a second call on the same document would run
            // it twice per page.
            this.printDocument.PrintPage += new PrintPageEventHandler(this.PrintDocument_PrintPage);

            // Open the Print dialog
            this.printDialog = new PrintDialog();
            this.printDialog.UseEXDialog = true;

            // The file is only sent to the printer on OK; the reader is closed in either case, also
            // when printing fails.
            try
            {
                if (this.printDialog.ShowDialog() == DialogResult.OK)
                {
                    this.printDocument.PrinterSettings = this.printDialog.PrinterSettings;
                    // Print raises PrintPage repeatedly, reading onward from the same reader until it
                    // returns null.
                    this.printDocument.Print();
                }
            }
            finally
            {
                // The report file stays on disk after printing and is overwritten by the next
                // PrintManager.
                this.streamToPrint.Close();
            }
        }

        /// <summary>
        /// Writes the header.
        /// </summary>
        /// <param name="mode">The mode.</param>
        private void WriteHeader(ApplicationMode mode)
        {
            this.streamWriter.WriteLine("               Eclipse Data Acquisition Tool Report\r\n");

            this.streamWriter.WriteLine("Name:___________________________________________________");
            this.streamWriter.WriteLine("Company:________________________________________________");
            this.streamWriter.WriteLine("Address:________________________________________________");
            this.streamWriter.WriteLine("        ________________________________________________");
            this.streamWriter.WriteLine("        ________________________________________________");
            this.streamWriter.WriteLine("        ________________________________________________");
            this.streamWriter.WriteLine("Eclipse Serial Number: _________________________________");
            this.streamWriter.WriteLine();
            
            if (mode == ApplicationMode.DeviceMode)
            {
                // The power manager versions are also read from the control board's device
                // information, not from the power manager.
                this.streamWriter.WriteLine("Control Board Software Part Number: {0}   Revision: {1}   CRC:  {2}", this.eclipse.ControlBoard.DataLogMode.DeviceInformation.ControlBoardPartNumber, this.eclipse.ControlBoard.DataLogMode.DeviceInformation.ControlBoardSoftwareRevision, this.eclipse.ControlBoard.DataLogMode.DeviceInformation.ControlBoardSoftwareRevisionCRC);
                this.streamWriter.WriteLine("Power Manager Software Part Number: {0}   Revision: {1}   CRC:  {2}", this.eclipse.ControlBoard.DataLogMode.DeviceInformation.PowerManagerPartNumber, this.eclipse.ControlBoard.DataLogMode.DeviceInformation.PowerManagerSoftwareRevision, this.eclipse.ControlBoard.DataLogMode.DeviceInformation.PowerManagerSoftwareRevisionCRC);
            }

            this.streamWriter.WriteLine();

            // Now is read twice, so the date and time can straddle midnight by one call.
            this.streamWriter.WriteLine("Date: " + DateTime.Now.ToLongDateString() + ", " + DateTime.Now.ToLongTimeString());
            this.streamWriter.WriteLine();
        }

        /// <summary>
        /// Writes the real time data.
        /// </summary>
        private void WriteRealTimeData()
        {
            ControlBoardRealTimeData cbRTD = this.eclipse.ControlBoard.DataLogMode.RealTimeData;
            PowerManagerRealTimeData pmRTD = this.eclipse.PowerManager.DataLogMode.RealTimeData;

            this.streamWriter.WriteLine("--------------------------------------------------------------------------");
            this.streamWriter.WriteLine("                      Compressor & Flow                                   ");
            this.streamWriter.WriteLine("--------------------------------------------------------------------------");
            // The alarm threshold is printed as twice the purity value, e.g. a purity of 45 prints
            // 90.
            this.streamWriter.WriteLine("   Alarm Threshold          {0, 10}      Measured Flow          {1, 8}", cbRTD.Purity * 2, cbRTD.MeasuredFlowRate + " LPM");
            this.streamWriter.WriteLine("   Actual Compressor Speed  {0, 10}      Target Flow            {1, 8}", pmRTD.MeasuredCompressorSpeed + " RPM", cbRTD.TargetFlowRate + " LPM");
            this.streamWriter.WriteLine("   Target Compressor Speed  {0, 10}", cbRTD.TargetCompressorSpeed + " RPM");
            this.streamWriter.WriteLine("--------------------------------------------------------------------------");
            this.streamWriter.WriteLine("                    Pressure & Temperature                                ");
            this.streamWriter.WriteLine("--------------------------------------------------------------------------");
            // Each unit is appended before alignment, so the width covers value and unit together;
            // a longer value pushes the rest of the line right.
            this.streamWriter.WriteLine("   Ambient Pressure         {0, 10}      Product Temperature       {1, 5}", cbRTD.AmbientPressure + " psia", cbRTD.ProductTemperature + " C");
            this.streamWriter.WriteLine("   Product Pressure         {0, 10}      Compressor Temperature    {1, 5}", cbRTD.ProductPressure + " psia", pmRTD.CompressorMotorTemperature + " C");
            this.streamWriter.WriteLine("   Target Product Pressure  {0, 10}      PM PCB Temperature        {1, 5}", cbRTD.TargetProductPressure + " psia", pmRTD.PCBTemperature + " C");
            this.streamWriter.WriteLine("   Battery1 Temperature     {0, 10}      Battery2 Temperature      {1, 5}", pmRTD.Battery1Temperature + " C", pmRTD.Battery2Temperature + " C");
            this.streamWriter.WriteLine("--------------------------------------------------------------------------");
            this.streamWriter.WriteLine("                           Power                                          ");
            this.streamWriter.WriteLine("--------------------------------------------------------------------------");
            this.streamWriter.WriteLine("   Battery1 Voltage         {0, 10}      External Current          {1, 5}", pmRTD.Battery1Voltage + " V", pmRTD.ExternalCurrent + " A");
            // The external voltage column is one wider than its neighbours because its label is
            // one character shorter, so the values still line up.
            this.streamWriter.WriteLine("   Battery1 ICA             {0, 10}      External Voltage         {1, 6}", pmRTD.Battery1ICA + " Ahr", pmRTD.ExternalVoltage + " V");
            this.streamWriter.WriteLine("   Battery2 Voltage         {0, 10}      External Power            {1, 5}", pmRTD.Battery2Voltage + " V", pmRTD.ExternalPower + " W");
            this.streamWriter.WriteLine("   Battery2 ICA             {0, 10}", pmRTD.Battery2ICA + " Ahr");
        }

        /// <summary>
        /// Writes the event table.
        /// </summary>
        /// <param name="userControl">The user control.</param>
        private void WriteEventTable(EventTableControl userControl)
        {
            // WriteLine of "\r\n" gives two blank lines before each table.
            this.streamWriter.WriteLine("\r\n");
            this.streamWriter.WriteLine("--------------------------------------------------------------------------");
            this.streamWriter.WriteLine("                  {0} Event Table", userControl.BoardName);
            this.streamWriter.WriteLine("--------------------------------------------------------------------------");
            this.streamWriter.WriteLine(" #  |       Event               |           Status");
            this.streamWriter.WriteLine("--------------------------------------------------------------------------");

            foreach (EventTableEventLog eventTableEvent in userControl.GetEventTable())
            {
                string[] events = eventTableEvent.Event.Split(
                       new[] { "\r\n", "\n" },
                       StringSplitOptions.None);

                string[] status = eventTableEvent.Status.Split(
                       new[] { "\r\n", "\n" },
                       StringSplitOptions.None);

                // Both arrays are padded to the longer length so each printed row has an event and
                // a status cell; padded cells are null and print as blanks.
                if (events.Length >= status.Length)
                {
                    string[] temp = new string[events.Length];
                    status.CopyTo(temp, 0);
                    status = temp;
                }
                else
                {
                    string[] temp = new string[status.Length];
                    events.CopyTo(temp, 0);
                    events = temp;
                }

                // The number is written without a newline so the first row of the event continues
                // on the same line.
                this.streamWriter.Write(" {0, -3}", eventTableEvent.Number);

                for (int i = 0; i < events.Length; i++)
                {
                    if (i == 0)
                    {
                        this.streamWriter.WriteLine("| {0, -25} | {1, -47}", events[i], status[i]);
                    }
                    else
                    {
                        // Continuation rows replace the number column with four spaces so the
                        // separators line up with the first row.
                        this.streamWriter.WriteLine("    | {0, -25} | {1, -47}", events[i], status[i]);
                    }
                }

                this.streamWriter.WriteLine("--------------------------------------------------------------------------");
            }
        }

        /// <summary>
        /// Handles the <see cref="E:PrintPage" /> event of the Print Document.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PrintPageEventArgs"/> instance containing the event data.</param>
        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            float linesPerPage = 0;
            float yPosition = 0;
            int count = 0;
            float leftMargin = e.MarginBounds.Left;
            float topMargin = e.MarginBounds.Top;
            string line = null;

            // Calculate the number of lines per page
            linesPerPage = e.MarginBounds.Height / this.printFont.GetHeight(e.Graphics);

            // Iterate over the file, printing each line
            while (count < linesPerPage && ((line = this.streamToPrint.ReadLine()) != null))
            {
                // Each line's position is derived from its index, e.g. count 3 with a 10-unit line
                // height puts it 30 units below the top margin.
                yPosition = topMargin + (count * this.printFont.GetHeight(e.Graphics));
                e.Graphics.DrawString(line, this.printFont, Brushes.Black, leftMargin, yPosition, new StringFormat());
                count++;
            }

            // If there are more lines repeat the cycle
            if (line != null)
            {
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }
        }
    }
}
