/*
 * Samples real-time readings from an Eclipse device's control board and power manager on a timer,
 * shows each sample as the top row of a list view, and appends it as a text line to a file the
 * user picks. A file must be chosen before logging can be enabled; the sample period comes from
 * the interval panel and extra columns come from the add-more panel. The file header is written
 * only when the serial counter is 1, so choosing a file or changing the column set resets the
 * counter to force a fresh header. A separate one-second timer can step the flow setting up and
 * down while its checkbox is ticked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZaltaRex.Devices;
using System.IO;

namespace ZaltaRex.EclipseDataAcquisitionTool
{
    public partial class DataLogDialog : Form
    {
        // Devices
        private Eclipse eclipseDevice = null;  // The Eclipse
        /// <summary>
        /// Its real-time data feeds most basic columns and the automatic flow stepping, which also
        /// sends it flow commands.
        /// </summary>
        private ControlBoardDataLogMode controlBoard;  // The control board
        /// <summary>
        /// Supplies power, battery, PWM and measured compressor speed columns and all extra columns
        /// except product temperature.
        /// </summary>
        private PowerManagerDataLogMode powerManager;  // The power manager
    
        /// <summary>
        /// Entries are matched by position to AddMoreItems and each becomes both a combo entry and
        /// a column header; the tick handler finds a column's value by comparing its header with
        /// these strings, so order and spelling must stay aligned with the enum.
        /// </summary>
        readonly string[] AddMoreItemsText = new string[] {
            "PTemp",
            "CTem",
            "PMTemp",
            "B1Temp",
            "B2Temp",
            "B1Volt",
            "B1ICA",
            "B2Volt",
            "B2ICA",
            "ExCur",
            "ExVolt"
            };

        // Enumerations

        enum LogItem
        {
            /// <summary>
            /// Each value is the column index of that field in the list view and the subitem index
            /// in each row.
            /// </summary>
            SerialNumber=0,
            Date,
            Time,
            Mode,
            TargetFlow,
            MeasuredFlow,
            TargetPressure,
            MeasuredPressure,
            AmbientPressure,
            O2,
            ATF,
            ExternalPower,
            BatteryCurrent1,
            BatteryCurrent2,
            AlarmCode,
            PWM ,
            TargeSpeed,
            MeasuredSpeed,
            /// <summary>
            /// Count of basic columns (18), which is also the column index of the first added
            /// variable.
            /// </summary>
            MaxBasicLogItem
            }
        /// <summary>
        /// Order must match AddMoreItemsText, since GetAddMoreValue receives a position in that
        /// array.
        /// </summary>
        enum AddMoreItems {
            ProductTemperature,       // add more item 1
            CompressorTemperature,    //               2
            PMPCBTemperature,         //               3
            Battery1Temperature,      //               4
            Battery2Temperature,      //               5
            Battery1Voltage,          //               6
            Battery1ICA,              //               7
            Battery2Voltage,          //               8
            Battery2ICA,              //               9
            ExternalCurrent,          //               10
            ExternalVoltage,          //               11
            MaxAddMoreItem            
            };
        // Data members

        private static string  strDataFileNameDirct = null;
        /// <summary>
        /// Incremented before each sample, so the first row written is 1, and the value 1 triggers
        /// the file header; reset to 0 when a file is chosen or the columns change.
        /// </summary>
        private int DatalogSerialNumber;
        /// <summary>
        /// Text of the last picked combo entry, null when nothing is selected.
        /// </summary>
        private string CurrentAddMoreItemText;
        /// <summary>
        /// Number of extra columns added so far; at most 11, because each entry leaves the combo
        /// once added.
        /// </summary>
        private int ItemAddedNumber;
        /// <summary>
        /// Snapshot of ItemAddedNumber taken when the add-more panel opens, compared on close to
        /// detect new columns.
        /// </summary>
        private int PreItemAddedNumber;
        /// <summary>
        /// Seconds since the last flow step; not cleared when the checkbox is unticked, so counting
        /// resumes where it stopped.
        /// </summary>
        private int SecondsCount; // only for swtich auto flow mode code;
        /// <summary>
        /// True while flow is being stepped down, which keeps the decrease branch running after the
        /// setting drops below the upper threshold.
        /// </summary>
        private bool adjustMode; // code for auto flow adjust to specifed set point 

        #region Constructors

        /// REQUIRES: eclipse != null
        /// EFFECTS:  Constructs a data log dialog.
        public DataLogDialog(Eclipse eclipse)
        {
            // Must run first so the panels, button and combo box configured below exist.
            InitializeComponent();

            // Dereferences eclipse, so a null argument throws here.
            controlBoard = eclipse.ControlBoard.DataLogMode;
            powerManager = eclipse.PowerManager.DataLogMode;
            eclipseDevice = eclipse;


            pnInterval.Visible = false;
            pnAddMore.Visible = false;
            // Logging stays unavailable until btSelectFile_Click enables this button.
            btEnableLog.Enabled = false;

            //Create the variables that's added to the combo box.
            for (int i = 0; i < (int)AddMoreItems.MaxAddMoreItem; i++)
            {
                // The loop bound comes from the enum, so the text array must hold at least that
                // many entries.
                cbAddMore.Items.Add(AddMoreItemsText[i]);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Runs once per tmDataLog interval while logging is on: builds a row of 18 basic fields
        /// plus any added variables, puts it on top of the list, then appends the same values to
        /// the file.
        /// </summary>
        private void tmDataLog_Tick(object sender, EventArgs e)
        {
            DatalogSerialNumber++; // update serial number

            // D5 pads to five digits, so the seventh sample shows as 00007.
            ListViewItem item = new ListViewItem(DatalogSerialNumber.ToString("D5"));

            item.SubItems.Add(DateTime.Now.ToShortDateString());
            item.SubItems.Add(DateTime.Now.ToLongTimeString());
            // C marks continuous mode, P anything else.
            if (controlBoard.RealTimeData.InContinuousMode)
                item.SubItems.Add("C");
            else
                item.SubItems.Add("P");
           
            item.SubItems.Add(controlBoard.RealTimeData.StatusFlowSetting.ToString("F1"));
            item.SubItems.Add(controlBoard.RealTimeData.MeasuredFlowRate.ToString("F1"));
            item.SubItems.Add(controlBoard.RealTimeData.TargetProductPressure.ToString("F1"));
            item.SubItems.Add(controlBoard.RealTimeData.ProductPressure.ToString("F1"));
            item.SubItems.Add(controlBoard.RealTimeData.AmbientPressure.ToString("F1"));
            item.SubItems.Add(controlBoard.RealTimeData.Purity.ToString("F1"));
            // The reading is multiplied by ten before display, so 3 shows as 30.
            item.SubItems.Add((controlBoard.RealTimeData.AtfValveSpeed * 10).ToString());
            item.SubItems.Add(powerManager.RealTimeData.ExternalPower.ToString());
            item.SubItems.Add(powerManager.RealTimeData.Battery1Current.ToString("F1"));
            item.SubItems.Add(powerManager.RealTimeData.Battery2Current.ToString("F1"));
            // Read from a static member of the event log class rather than from either board's
            // real-time data.
            item.SubItems.Add(ControlBoardEventLog.AlarmCode.ToString());
            // Scaled by 320/100, so a reading of 50 shows as 160.
            item.SubItems.Add((powerManager.RealTimeData.PWM * 320 / 100).ToString());
            item.SubItems.Add(controlBoard.RealTimeData.TargetCompressorSpeed.ToString());
            item.SubItems.Add(powerManager.RealTimeData.MeasuredCompressorSpeed.ToString());

            //Add the add more item in to the data log text
            if (ItemAddedNumber > 0 && ItemAddedNumber <= (int)AddMoreItems.MaxAddMoreItem)
            {
                // j walks the added columns in the order they were added.
                for (int j = 0; j < ItemAddedNumber; j++)
                {
                    // comare the added name on list view with predifine the name on combo box selection to make sure get the correct
                    // add more items to the data log text
                    for (int i = 0; i < (int)AddMoreItems.MaxAddMoreItem; i++)
                    {
                        if(lvDataLog.Columns[(int)LogItem.MaxBasicLogItem+j].Text==AddMoreItemsText[i])
                        {
                            // i is the AddMoreItems position of the matching text; extra values
                            // use two decimals, unlike the one-decimal basic columns.
                            item.SubItems.Add(GetAddMoreValue(i).ToString("F2"));
                            break;
                        }
                    }
                }
            }

            // Inserting at index 0 keeps the newest sample on top and is what makes Items[0] below
            // refer to this row.
            lvDataLog.Items.Insert(0, item);

            // Stays null until the file opens, so finally closes only a writer that was created.
            StreamWriter sw = null;

              try
              {
                  // The true flag appends, so an existing file is extended rather than replaced;
                  // the file is reopened and closed on every tick.
                  sw = new StreamWriter(strDataFileNameDirct, true);

                  // Header is written only on the first sample after the counter reset, so it
                  // always lists the columns in use at that moment.
                  if (DatalogSerialNumber == 1)
                  {
                      string strAddItemsHeader = "";
                      for (int j = 0; j < ItemAddedNumber; j++)
                      {
                          // Added column names follow the fixed basic header, each followed by
                          // four spaces.
                          strAddItemsHeader = strAddItemsHeader + lvDataLog.Columns[(int)LogItem.MaxBasicLogItem + j].Text + "    ";
                      }
                      
                      sw.WriteLine("S#        Date         Time           Mode  T. Flow M. Flow TPress  MPress   APress   O2       ATF   Power BatI1   BatI2   Alarm PWM   TSpeed   MSpeed " + strAddItemsHeader);
                  }
                  string strAddItems = "";
                  for (int j = 0; j < ItemAddedNumber; j++)
                  {
                      // Added values are read back from the new row starting at subitem 18.
                      strAddItems = strAddItems + lvDataLog.Items[0].SubItems[(int)LogItem.MaxBasicLogItem + j].Text + "    ";
                  }

                  // Joins the 18 basic subitems with five spaces between them, then appends the
                  // added values.
                  sw.WriteLine(lvDataLog.Items[0].SubItems[0].Text + "     " + lvDataLog.Items[0].SubItems[1].Text + "     " +
                             lvDataLog.Items[0].SubItems[2].Text + "     " + lvDataLog.Items[0].SubItems[3].Text + "     " + lvDataLog.Items[0].SubItems[4].Text + "     " +
                             lvDataLog.Items[0].SubItems[5].Text + "     " + lvDataLog.Items[0].SubItems[6].Text + "     " + lvDataLog.Items[0].SubItems[7].Text + "     " +
                             lvDataLog.Items[0].SubItems[8].Text + "     " + lvDataLog.Items[0].SubItems[9].Text + "     " + lvDataLog.Items[0].SubItems[10].Text + "     " +
                             lvDataLog.Items[0].SubItems[11].Text + "     " + lvDataLog.Items[0].SubItems[12].Text + "     " + lvDataLog.Items[0].SubItems[13].Text + "     " +
                             lvDataLog.Items[0].SubItems[14].Text + "     " + lvDataLog.Items[0].SubItems[15].Text + "     " + lvDataLog.Items[0].SubItems[16].Text + "     " +
                             lvDataLog.Items[0].SubItems[17].Text + "     " + strAddItems + " ");
              }
              catch(Exception ie)
              {
                  // A failed open or write stops sampling; the row already inserted above stays in
                  // the list.
                  tmDataLog.Enabled = false;
                  MessageBox.Show(ie.Message);
              }
              finally
              {
                  if (sw != null)
                      sw.Close();
              }
        }
        /// <summary>
        /// Maps an AddMoreItems position to its live reading, taking product temperature from the
        /// control board and the rest from the power manager cast to float; a position with no
        /// matching case returns 0.
        /// </summary>
        private float GetAddMoreValue(int index)
        {
            float value=0;

            if (index>0 || index<(int)AddMoreItems.MaxAddMoreItem)
            {
               switch (index)
                {
                    case (int)AddMoreItems.ProductTemperature:
                        value = controlBoard.RealTimeData.ProductTemperature;
                        break;
                    case (int)AddMoreItems.CompressorTemperature:
                        value =(float) powerManager.RealTimeData.CompressorMotorTemperature;
                        break;
                    case (int)AddMoreItems.PMPCBTemperature:
                        value = (float)powerManager.RealTimeData.PCBTemperature;
                       break;
                    case (int)AddMoreItems.Battery1Temperature:
                        value = (float)powerManager.RealTimeData.Battery1Temperature;
                        break;
                    case (int)AddMoreItems.Battery2Temperature:
                        value = (float)powerManager.RealTimeData.Battery2Temperature;
                        break;
                    case (int)AddMoreItems.Battery1Voltage:
                        value = (float)powerManager.RealTimeData.Battery1Voltage;
                        break;
                    case (int)AddMoreItems.Battery1ICA:
                        value = (float)powerManager.RealTimeData.Battery1ICA;
                        break;
                    case (int)AddMoreItems.Battery2Voltage:
                        value = (float)powerManager.RealTimeData.Battery2Voltage;
                        break;
                    case (int)AddMoreItems.Battery2ICA:
                        value = (float)powerManager.RealTimeData.Battery2ICA;
                        break;
                    case (int)AddMoreItems.ExternalCurrent :
                        value = (float)powerManager.RealTimeData.ExternalCurrent;
                        break;
                    case (int)AddMoreItems.ExternalVoltage:
                        value = (float)powerManager.RealTimeData.ExternalVoltage;
                        break;

               };

            }
           
            return value;
        }

        /// <summary>
        /// Uses a save dialog only to choose a path, with no overwrite prompt because the log
        /// appends; on OK it enables the Enable Log button and zeroes the counter so the next
        /// sample writes a header.
        /// </summary>
        private void btSelectFile_Click(object sender, EventArgs e)
        {
            
            SaveFileDialog theDialog = new SaveFileDialog();
            theDialog.Filter = "txt files (*.txt)|*.txt";
            theDialog.FilterIndex = 2;
            theDialog.RestoreDirectory = true;
            theDialog.OverwritePrompt = false;
            theDialog.Title = "Select data log file name";

            if(theDialog.ShowDialog() == DialogResult.OK)
            {
                // Static, so the path is shared by every instance of this dialog.
                strDataFileNameDirct = theDialog.FileName;
                btEnableLog.Enabled = true;
                DatalogSerialNumber = 0; 
            }
        }

        #endregion

        /// <summary>
        /// Toggles the sampling timer and swaps the button caption; refuses to start while no file
        /// path is set.
        /// </summary>
        private void btEnableLog_Click(object sender, EventArgs e)
        {
            if (tmDataLog.Enabled == true)
            {
                tmDataLog.Enabled = false;
                btEnableLog.Text = "Enable Log";
            }
            else 
                if (strDataFileNameDirct != null)
                {
                    tmDataLog.Enabled = true;
                    btEnableLog.Text = "Disable Log";
                }
                else
                    MessageBox.Show("Please select file before enable Log");
        }

        /// <summary>
        /// Hides the panel without reading nbInterval, so the timer keeps its previous interval.
        /// </summary>
        private void btIntervalCancel_Click(object sender, EventArgs e)
        {

            pnInterval.Visible = false;
        }

        /// <summary>
        /// Only shows the panel; the new interval is applied by btIntervalOK_Click.
        /// </summary>
        private void btSelectInterval_Click(object sender, EventArgs e)
        {
            pnInterval.Visible = true;
        }

        private void btIntervalOK_Click(object sender, EventArgs e)
        {
            // nbInterval ranges from 1 to 300 seconds, so the timer gets 1000 to 300000 ms; 5
            // gives 5000, the designer default.
            tmDataLog.Interval = (int)nbInterval.Value * 1000;
            pnInterval.Visible = false;
        }

        /// <summary>
        /// Shows the add-more panel and records the current column count so btAddMoreClose_Click
        /// can tell whether a column was added.
        /// </summary>
        private void btAddMore_Click(object sender, EventArgs e)
        {
            pnAddMore.Visible = true;
            PreItemAddedNumber = ItemAddedNumber;

            if (cbAddMore.Items.Count > 0)
                cbAddMore.Text = "Select Variables";
            else
                cbAddMore.Text = "No More Variables";
        }

        /// <summary>
        /// Adds the picked variable as a new list column and removes it from the combo so it cannot
        /// be added twice.
        /// </summary>
        private void btAddMoreConfirm_Click(object sender, EventArgs e)
        {
            ListViewItem item = new ListViewItem();

            // Requires the combo text to equal the last picked entry, so placeholder or typed text
            // adds nothing.
            if (cbAddMore.Items.Count > 0 && CurrentAddMoreItemText == cbAddMore.Text)
            {
                // Width -2 makes the list view size the column to its header text.
                lvDataLog.Columns.Add(CurrentAddMoreItemText, -2, HorizontalAlignment.Left);

                lvDataLog.Items.AddRange(new ListViewItem[] { item });
                cbAddMore.Items.Remove(cbAddMore.SelectedItem);

                cbAddMore.Text = "Select Variables";
                // Keeps the count in step with the added columns that the tick handler reads by
                // position.
                ItemAddedNumber++;
            }

            if (cbAddMore.Items.Count <= 0)
                cbAddMore.Text = "No More Variables";
           

        }

        private void cbAddMore_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Records the picked text for btAddMoreConfirm_Click to compare against. Mono raises
            // this with nothing selected when the picked item is removed.
            CurrentAddMoreItemText = cbAddMore.SelectedItem?.ToString();
        }

        /// <summary>
        /// Hides the panel; if columns were added, resetting the counter makes the next sample
        /// write a header listing the new columns.
        /// </summary>
        private void btAddMoreClose_Click(object sender, EventArgs e)
        {
            pnAddMore.Visible = false;
            if (PreItemAddedNumber != ItemAddedNumber)
                DatalogSerialNumber = 0;
        }

        /// <summary>
        /// Runs every second from startup, since the designer enables this timer; it acts only
        /// while the checkbox is ticked. With the default 60, each 60 seconds the flow steps up and
        /// the counter restarts, until the upper threshold is reached; then, because the decrease
        /// path does not reset the counter, the flow steps down every second until the bottom
        /// value, where flow mode toggles and counting starts over.
        /// </summary>
        private void OneSecoundTimer_Tick(object sender, EventArgs e)   // control combustor in switch auto flow setting mode for NO working mode
        {
            if(cbAutoSwitchFlow.Checked )
            {
                SecondsCount ++;
                lbFlowSeconds.Text = SecondsCount.ToString();

                // Threshold comes from nudAutoSwitchFlowSeconds, 60 by default and up to 60000.
                if(SecondsCount>=nudAutoSwitchFlowSeconds.Value ) // decide how many second between switch flow value
                {
                    if (controlBoard.RealTimeData.InContinuousMode == true)// adjust for combustor in continue mode, 0.5lpm interval
                    {
                        // Continuous mode uses an upper threshold of 3 and stops stepping down
                        // when the setting reads 0.5.
                        if (controlBoard.RealTimeData.StatusFlowSetting >= 3 || adjustMode == true)
                        {
                            this.controlBoard.DecreaseFlowRate();  // more than 3 lpt decrease the value
                            adjustMode = true;
                            if (controlBoard.RealTimeData.StatusFlowSetting == 0.5)
                            {    // adjust to no more flow , stop adjustment mode
                                controlBoard.ToggleFlowMode();
                                adjustMode = false;
                                 SecondsCount = 0;
                            }
                        }
                        else
                            if (adjustMode == false)
                            {
                                this.controlBoard.IncreaseFlowRate();
                                SecondsCount = 0;
                            }
                    }
                    else // for combustor in pluse mode
                    { 
                       // Pulse mode follows the same pattern with an upper threshold of 7.5 and a
                       // bottom of 1.
                       if (controlBoard.RealTimeData.StatusFlowSetting >= 7.5 || adjustMode == true)
                       {
                           this.controlBoard.DecreaseFlowRate();
                           adjustMode = true;
                           if (controlBoard.RealTimeData.StatusFlowSetting == 1)
                           {    // adjust to no more flow , stop adjustment mode
                               controlBoard.ToggleFlowMode();
                               adjustMode = false;
                               SecondsCount = 0;
                           }
                       }
                       else
                           if (adjustMode == false)
                           {
                               this.controlBoard.IncreaseFlowRate();
                               SecondsCount = 0;
                           }
                    }
                }
            }            
        }

        /// <summary>
        /// Subscribed to the form's Load event; all setup happens in the constructor instead.
        /// </summary>
        private void DataLogDialog_Load(object sender, EventArgs e)
        {

        }

    }
}
