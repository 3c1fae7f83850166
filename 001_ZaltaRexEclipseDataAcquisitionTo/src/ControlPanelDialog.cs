/*
 * Drives an on-screen copy of a device front panel from live control-board and power-manager
 * readings, with one panel layout for Equinox units and one for Eclipse units. The constructor
 * takes the data-log handles from the device it is given, subscribes to the device-information
 * event and requests that information. The event handler stores part numbers and sets the static
 * ControlBoardRealTimeData.CBVersion, and that value decides the layout. A 250 ms timer calls
 * UpdateDisplay, which blinks some lights on every tick and refreshes the rest on every second
 * tick. It then hands the LCD text to one of three renderers. Button clicks forward commands to
 * the device, and the increase buttons also step the alarm text through the set bits of the alarm
 * code.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

using ZaltaRex.Devices;
using ZaltaRex.EclipseDataAcquisitionTool;

namespace ZaltaRex.EclipseDataAcquisitionTool
{
    /// <summary>
    /// Dialog for Eclipse Control Panel
    /// </summary>
    /// 
    class ControlPanelDialog : Form
    {
        /// <summary>
        /// Values from NoBreath down to NoAlarm are indexes into LCDAlarmText (0 to 10);
        /// MaximumAlarm (11) is only the bound that GetAlarmText uses to stop its bit walk and to
        /// wrap its index.
        /// </summary>
        private enum LCDAlarmEnum
        {
            NoAlarm = 0,
            Charger,
            WarmBattery,
            O2Less70,
            O2Less85,
            LowBattery,
            FlowRate,
            LossPower,
            Malfunction,
            OneWire,
            NoBreath,
            MaximumAlarm
        }

        /// <summary>
        /// Yellow-light masks tested against ControlBoardEventLog.AlarmCode; the flash mask is
        /// tested first, and both masks contain 0x008, so a code with that bit blinks rather than
        /// staying steady.
        /// </summary>
        const int    YELLOWLIGHTALARMON    =  0x00d;
        const int    YELLOWLIGHTALARMFLASH =  0x13a;
        const int    REDLIGHTALARMON       =  0x080;
        const int    REDLIGHTALARMFLASH    =  0x044;
        const int    GREENLIGHTOFF         =  0x0EC;

        /// <summary>
        /// Every entry is exactly eight characters, to fit the LCD label; entry n+1 is shown for
        /// alarm bit n, so 0x001 gives "CHARGER " and 0x200 gives "P &lt;--&gt; C".
        /// </summary>
        string[]     LCDAlarmText = {"NO ALARM", "CHARGER ", "WARM BAT", "O2 < 70%", "O2 < 85%",
                                     "LOW BAT ", "FLOWRATE", "LOSS PWR", "MALFUNCT", 
                                      "ONE WIRE", "P <--> C"};

        /// <summary>
        /// Set once in the constructor from the device passed in; it supplies RealTimeData and
        /// takes the flow, mode and hidden-key commands.
        /// </summary>
        ControlBoardDataLogMode controlBoard = null;
        /// <summary>
        /// Set once in the constructor; it supplies battery and PWM readings and takes the power
        /// toggle.
        /// </summary>
        PowerManagerDataLogMode powerManager = null;

        /// <summary>
        /// Single-bit mask that GetAlarmText shifts left across calls; it is reset to 1 when the
        /// index wraps or when a renderer draws screen 0.
        /// </summary>
        int        AlarmPointer = 1;           // Alarm code pointer for LCD display
        /// <summary>
        /// Moves in step with AlarmPointer so that it always points one entry past the bit being
        /// tested; it is reset to 0 together with AlarmPointer.
        /// </summary>
        int        AlarmLCDIndex = 0;          // Alarm LCD Message Index; for LCD display alarm
        /// <summary>
        /// Set when GetAlarmText writes alarm text; while it is true the E3 and Equinox renderers
        /// leave their labels unchanged so the text stays up. It is cleared by screen 0 or the
        /// hidden key.
        /// </summary>
        bool       AlarmDisplayMood = false;   // Record display mood
 
        /// <summary>
        /// Counts half-rate passes in which the green light is steadily on (E3 and EQ only) and is
        /// capped at 15; bolusing and the flow-mode buttons set it back to 0. At 500 ms per pass,
        /// 15 counts take at least 7.5 s.
        /// </summary>
        int        NoBreathCounter = 0;

        /// <summary>
        /// These fields stay null until DeviceInformation_DataInterpreted runs, so part-number
        /// tests are false and string concatenations show nothing for them until then.
        /// </summary>
        string     CBPartNumber;
        string     CBVersion;
        string     PMPartNumber;
        string     PMVersion;
        string     TotalHours;

        // Parameter for timer update
        int        intFillindex  = 0;                       // For battery animate
        /// <summary>
        /// Divides timer ticks by two so that most of UpdateDisplay runs every 500 ms.
        /// </summary>
        int        intUpdateCount=0;
        /// <summary>
        /// Last pulse setting read from the control board; it feeds the pulse volume text.
        /// </summary>
        int        FlowRateInPulseMode;
        /// <summary>
        /// Phase flag for the asterisk blink under alarm bit 0x40; both LCD renderers share it.
        /// </summary>
        bool       bTest = false;

        /// <summary>
        /// Owns the timer, so disposing the container in Dispose also stops the updates.
        /// </summary>
        System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button flowModeButton;
        private System.Windows.Forms.Button increaseFlowButton;
        private System.Windows.Forms.Button decreaseFlowButton;
        /// <summary>
        /// The tenths-digit images sit at the same point, so E1E2LCDDisplay picks a digit by
        /// bringing one image to the front.
        /// </summary>
        private System.Windows.Forms.PictureBox zeroPictureBox;
        private System.Windows.Forms.PictureBox fivePictureBox;
        /// <summary>
        /// The whole-number digit images 0 to 6 also share one point and are chosen by z-order.
        /// </summary>
        private System.Windows.Forms.PictureBox zeroDotPictureBox;
        private System.Windows.Forms.PictureBox oneDotPictureBox;
        private System.Windows.Forms.PictureBox twoDotPictureBox;
        private System.Windows.Forms.PictureBox threeDotPictureBox;
        private System.Windows.Forms.PictureBox fourDotPictureBox;
        private System.Windows.Forms.PictureBox fiveDotPictureBox;
        private System.Windows.Forms.PictureBox sixDotPictureBox;
        private System.Windows.Forms.PictureBox greenFlowModePictureBox;
        /// <summary>
        /// Covers the digit area; it is sent behind the digits whenever PWM is non-zero.
        /// </summary>
        private System.Windows.Forms.PictureBox blackoutPictureBox;
        private System.Windows.Forms.Button powerButton;
        private System.Windows.Forms.PictureBox pbYellowLight;
        private System.Windows.Forms.PictureBox pbRedLight;
        private System.Windows.Forms.PictureBox pbExternalPower;
        private System.Windows.Forms.PictureBox pbRunningLight;
        /// <summary>
        /// Enabled in InitializeComponent with a 250 ms interval; each tick calls UpdateDisplay.
        /// </summary>
        private System.Windows.Forms.Timer tmUpdate;
        private System.Windows.Forms.Button btHiddenKey;
        private System.Windows.Forms.Label lbLcdDisplay;
        private BatteryGraphics batteryGraphics1;
        /// <summary>
        /// Small rectangle drawn as the battery terminal; the renderers move and show it together
        /// with batteryGraphics1.
        /// </summary>
        private global::ZaltaRex.Utilities.Win32.Rectangle rtBatteryTop;
        private System.Diagnostics.Process process1;
        /// <summary>
        /// Holds the Eclipse layout; UpdateDisplay shows only one of the two panels at a time.
        /// </summary>
        private System.Windows.Forms.Panel pnEclipse;
        /// <summary>
        /// Holds the Equinox layout, whose controls mirror the Eclipse ones with an Eq suffix.
        /// </summary>
        private System.Windows.Forms.Panel pnEquinox;
        private global::ZaltaRex.Utilities.Win32.Rectangle rtBatteryTopEq;
        private System.Windows.Forms.Label lbLcdDisplayEq;
        private System.Windows.Forms.PictureBox pbRunningLightEq;
        private System.Windows.Forms.PictureBox greenFlowModePictureBoxEq;
        private System.Windows.Forms.Button powerButtonEq;
        private System.Windows.Forms.PictureBox pbYellowLightEq;
        private System.Windows.Forms.Button flowModeButtonEq;
        private System.Windows.Forms.PictureBox pbExternalPowerEq;
        private System.Windows.Forms.Button increaseFlowButtonEq;
        private System.Windows.Forms.PictureBox pbRedLightEq;
        private System.Windows.Forms.Button decreaseFlowButtonEq;
        private System.Windows.Forms.Button btHiddenKeyEq;
        private BatteryGraphics batteryGraphics1Eq;

        /// <summary>
        /// InitializeComponent has to run first because every later step touches controls. The
        /// handler is attached before RetrieveDeviceInformation, so the reply to that request
        /// reaches DeviceInformation_DataInterpreted.
        /// </summary>
        public ControlPanelDialog(Eclipse eclipse)
        {
            InitializeComponent();
            // Both handles are kept for the life of the form; every reading and command goes
            // through them.
            controlBoard = eclipse.ControlBoard.DataLogMode;
            powerManager = eclipse.PowerManager.DataLogMode;
            // hook up window manager events
            this.Disposed += new System.EventHandler(ControlPanel_Disposed);

            ((DataLogData) controlBoard.DeviceInformation).DataInterpreted += new System.EventHandler(DeviceInformation_DataInterpreted);
            // The answer arrives later through DataInterpreted; until then the part-number fields
            // are null.
            controlBoard.RetrieveDeviceInformation();
            // This first call only sets the layout: it raises intUpdateCount to 1 and returns at
            // the half-rate gate.
            UpdateDisplay();
        }

        // Update Alarm display
        void UpdateDisplay()
        {
            // The layout is chosen again on every call from the static CBVersion, so when the
            // device-information handler changes it the panels switch on the next tick. The
            // designer puts the Equinox panel at y=217 below the Eclipse panel, so here it is
            // moved to the origin and the form is resized to fit.
            if (ControlBoardRealTimeData.CBVersion == "EQ")
            {
                //Equinox Control Panel
                pnEclipse.Visible = false;
                Size = new System.Drawing.Size(447, 320);
                pnEquinox.Location = new System.Drawing.Point(0, 0);
                pnEquinox.Size = new System.Drawing.Size(437, 296);
                pnEquinox.Visible = true;

            }
            //Eclipse Control Panel
            else
            {
                pnEquinox.Visible = false;
                Size = new System.Drawing.Size(431, 237);
                pnEclipse.Size = new System.Drawing.Size(425, 210);
                pnEclipse.Visible = true;
                // Only E3 uses the text label; E1 and E2 show the flow with digit pictures.
                if (ControlBoardRealTimeData.CBVersion == "E3")
                {
                    lbLcdDisplay.Visible = true;
                }
                else
                {
                    lbLcdDisplay.Visible = false;
                }
            }

            // Screen 0 is the normal flow screen; leaving alarm mode here lets the renderers
            // redraw the label.
            if (controlBoard.RealTimeData.DisplayScreen == 0)
            {
                AlarmDisplayMood = false;    // Not in alarm display mood
            }

            // This runs on every 250 ms tick, ahead of the half-rate gate. The code further down
            // sets a fixed green state only on every second tick, so the light still alternates on
            // the ticks in between.
            if (controlBoard.RealTimeData.InContinuousMode)
            {
                if ((NoBreathCounter >= 15) || ((ControlBoardEventLog.AlarmCode & 0x0200) == 0x0200)) 
                {
                    if (greenFlowModePictureBox.Visible)
                        greenFlowModePictureBox.Visible =false;
                    else
                        greenFlowModePictureBox.Visible =true;
                    if (greenFlowModePictureBoxEq.Visible)
                        greenFlowModePictureBoxEq.Visible = false;
                    else
                        greenFlowModePictureBoxEq.Visible = true;
                }
            }


            // Worked trace: the constructor call makes the count 1 and returns; the first timer
            // tick makes it 2, resets it to 0 and carries on. Everything below therefore runs
            // every 500 ms.
            intUpdateCount++;
            if (intUpdateCount >=2 )
            {
                intUpdateCount =0;      // Update when timer count to 2
            }
            else
            {
                return;                 // Return to wate next timer
            }

            // Alarm light 
            if (CBPartNumber=="7960")
            {
                // For part 7960, any non-zero alarm code turns the yellow light on steadily, and
                // only the Eclipse copy is updated.
                if (Convert.ToInt16(ControlBoardEventLog.AlarmCode) == 0)
                    pbYellowLight.Visible = false;
                else
                    pbYellowLight.Visible = true;
            }
            else
            {
                // The blink is driven by the Eclipse picture's current state and copied to the
                // Equinox picture, which keeps the two in step.
                if ((ControlBoardEventLog.AlarmCode & YELLOWLIGHTALARMFLASH)!= 0)
                {
                    if (pbYellowLight.Visible == false)
                    {
                        pbYellowLight.Visible = true;
                        pbYellowLightEq.Visible = true;
                    }
                    else
                    {
                        pbYellowLight.Visible = false;
                        pbYellowLightEq.Visible = false;
                    }
                }
                else if ((ControlBoardEventLog.AlarmCode & YELLOWLIGHTALARMON) != 0)
                {
                    pbYellowLight.Visible = true;
                    pbYellowLightEq.Visible = true;
                }
                else
                {
                    pbYellowLight.Visible = false;
                    pbYellowLightEq.Visible = false;
                }
            }

            // Red is steady on bit 0x004. That bit is also in YELLOWLIGHTALARMON, so a code of
            // 0x004 lights red and steady yellow together.
            if ((ControlBoardEventLog.AlarmCode & 0x0004) == 0x0004)
            {
                pbRedLight.Visible = true;
                pbRedLightEq.Visible = true;
            }
            else
            {
                pbRedLight.Visible = false;
                pbRedLightEq.Visible = false;
            }

            // A negative Battery1Current hides the external-power icon; zero or a positive current
            // shows it.
            if (powerManager.RealTimeData.Battery1Current < 0)      // Pack battery 
            {
                 pbExternalPower.Visible = false;
                 pbExternalPowerEq.Visible = false;
            }
            else
            {
                pbExternalPower.Visible = true;
                pbExternalPowerEq.Visible = true;
            }
            // Clearing the counter before the green-light chain means a bolus pass never takes the
            // counter-at-15 branch.
            if (controlBoard.RealTimeData.Bolusing)
            {
                NoBreathCounter =0;
            }
            // The first match wins. A counter at 15 with PWM running forces the light on even in
            // continuous mode. Otherwise continuous mode, zero PWM or status "05" turn it off,
            // bolusing turns it off, and any other case turns it on and counts.
            if ((NoBreathCounter>= 15) && (powerManager.RealTimeData.PWM != 0) )
            {
                greenFlowModePictureBox.Visible =true;        // Eclipse green light on
                greenFlowModePictureBoxEq.Visible=true;
            }
            else if (controlBoard.RealTimeData.InContinuousMode || (powerManager.RealTimeData.PWM ==0) || (FailureCode.statusCode =="05"))
            {
                greenFlowModePictureBox.Visible = false;
                greenFlowModePictureBoxEq.Visible = false;
            }
            else if (controlBoard.RealTimeData.Bolusing)
            {
                greenFlowModePictureBox.Visible = false;
                greenFlowModePictureBoxEq.Visible = false;
            }
            else
            {
                greenFlowModePictureBox.Visible = true;        // Eclipse green light on
                greenFlowModePictureBoxEq.Visible = true;
                // Counting is done only for E3 and Equinox; the cap keeps the counter at 15 so
                // that resetting it always restarts the full 15-pass delay.
                if((ControlBoardRealTimeData.CBVersion== "E3") || (ControlBoardRealTimeData.CBVersion== "EQ"))
                    NoBreathCounter++;
                if (NoBreathCounter >= 15)
                    NoBreathCounter =15;
                    
            }

            // With PWM at zero the running lights go off, and the Eclipse label is blanked unless
            // it is holding alarm text.
            if (powerManager.RealTimeData.PWM == 0)
            {
                pbRunningLight.Visible = false;
                pbRunningLightEq.Visible = false;
                if (!AlarmDisplayMood)
                {
                    lbLcdDisplay.Text = "" ;
                }
            }
            else
            {
                pbRunningLight.Visible = true;
                pbRunningLightEq.Visible = true;
                // Sending the blackout picture behind the digit images makes the flow digits
                // visible.
                blackoutPictureBox.SendToBack();
            }

            // Display Flow Setting               
            if (ControlBoardRealTimeData.CBVersion== "E3")
            {
                // The E3 and Equinox renderers write the text label; any other CBVersion value,
                // including E1 and an unset value, uses the digit pictures.
                E3LCDDisplay();
            }
            else if (ControlBoardRealTimeData.CBVersion== "EQ")
            {
                EqLCDDisplay();
            }
            else            // E2
            {
                E1E2LCDDisplay();
            }
        }
        //************E1E2LCDDisplay*******************************************
        private void E1E2LCDDisplay()
        {
            // The battery icon and label are hidden because this layout shows the flow only
            // through digit pictures. The setting is parsed with en-US number format so "." is the
            // decimal point on any machine. It is then scaled by 10 and truncated: "2.5" gives 25,
            // so the whole digit is 2 and the tenths digit is 5.
            rtBatteryTop.Visible = batteryGraphics1.Visible = false;
            lbLcdDisplay.Visible = false;

            int intflow = (int)(Convert.ToDouble(controlBoard.RealTimeData.StatusFlowSetting,
                                            new CultureInfo("en-US", false).NumberFormat) * 10);
            // Whole digits outside 0 to 6 match no case and leave the previously chosen image in
            // front.
            switch (intflow/10)
            {
                case 0:
                    zeroDotPictureBox.BringToFront();
                    break;

                case 1:
                    oneDotPictureBox.BringToFront();
                    break;

                case 2:
                    twoDotPictureBox.BringToFront();
                    break;

                case 3:
                    threeDotPictureBox.BringToFront();
                    break;

                case 4:
                    fourDotPictureBox.BringToFront();
                    break;


                case 5:
                    fiveDotPictureBox.BringToFront();
                    break;
                case 6:
                    sixDotPictureBox.BringToFront();
                    break;
            }

            // Only tenths of 0 or 5 have images; any other remainder leaves the previous tenths
            // image showing.
            switch (intflow % 10)
            {
                case 0:
                   zeroPictureBox.BringToFront();
                   break;
                case 5:
                   fivePictureBox.BringToFront();
                   break;
           }
       }

        //***************************E3 LCD Display************************************
        private void E3LCDDisplay()
        {
            // The font is set back to 18 pt on each call, so the 31 pt asterisk font from an
            // earlier pass does not carry over to other text.
            float fBatteryICA;

            lbLcdDisplay.BringToFront();
            lbLcdDisplay.Font = new System.Drawing.Font("Arial", 18);

            // Any screen other than the flow screen hides the battery icon, which makes room for
            // that screen's text.
            if ( controlBoard.RealTimeData.DisplayScreen != 0)
            {
                rtBatteryTop.Visible = batteryGraphics1.Visible = false;    // Hidden battery icon while alarm displayed
            }

            // In alarm mode nothing below runs, so the text written by GetAlarmText stays until
            // screen 0 or the hidden key clears the mode.
            if (!AlarmDisplayMood)                               // In normal mood                                       
            {
                switch (controlBoard.RealTimeData.DisplayScreen)
                {
                    case 0:                                     // Display Flow value
                        // Resetting the walk here makes the next alarm screen start again from bit
                        // 0.
                        AlarmPointer = 1;                       // Record alarm indicator for next alarm display
                        AlarmLCDIndex = 0;
                        AlarmDisplayMood = false;               // Record this time no in display alarm mood

                        // Fill percentage is the sum of the two ICA readings times 7.587, capped
                        // at 100. For example, 6 + 5 = 11 gives 83.457, shown as 83, while 14
                        // gives 106.2, which is capped to 100.
                        fBatteryICA = (float) (powerManager.RealTimeData.Battery1ICA + powerManager.RealTimeData.Battery2ICA ) * 7.587f;
                        if (fBatteryICA > 100)                                      // Saturation when greater than 100
                        {
                            fBatteryICA =100;
                        }
                        // While charging, the fill steps up by 5 per pass and restarts after
                        // passing the capacity. With a capacity of 83 it shows 0, 5 … 80; then the
                        // index becomes 85 and returns to 0. The index is shared with the Equinox
                        // renderer.
                        if (controlBoard.RealTimeData.BatteryCharging)              // Battery Charging.
                        {
                            batteryGraphics1.FillPercent = intFillindex;
                            intFillindex += 5;
                            if (intFillindex > (int) fBatteryICA)
                                intFillindex = 0;
                        }
                        else
                        {
                            batteryGraphics1.FillPercent = (int) fBatteryICA;       // Fill capacity value to battery icon
                        }                     

                        // Is there battery installed?
                        if (powerManager.RealTimeData.Battery1Voltage == 0)
                        {
                            // A zero Battery1Voltage counts as no battery and hides the icon.
                            // Otherwise the body is raised first and the terminal after it, so the
                            // terminal is drawn on top.
                            rtBatteryTop.Visible = batteryGraphics1.Visible = false;
                        }
                        else
                        {
                            batteryGraphics1.BringToFront();
                            rtBatteryTop.BringToFront();
                            rtBatteryTop.Visible = batteryGraphics1.Visible = true;
                        }
                        
                        // Alarm code:0x40, "No flow detect"
                        if ((ControlBoardEventLog.AlarmCode & 0x40) == 0x40)
                        {
                            // Bit 0x40 takes priority over the other flow texts. bTest alternates
                            // each pass between 31 pt asterisks and a blank label; for part 7960
                            // the blank phase also shows asterisks, so the symbol stays steady.
                            if (bTest)
                            {
                                lbLcdDisplay.Font = new System.Drawing.Font("Arial", 31);
                                lbLcdDisplay.Text = "********";
                                bTest = false;
                            }
                            else
                            {
                                if (CBPartNumber=="7960")
                                {
                                    lbLcdDisplay.Font = new System.Drawing.Font("Arial", 31);
                                    lbLcdDisplay.Text = "********";
                                }
                                else
                                    lbLcdDisplay.Text = "";
                                bTest = true;
                            }
                        }
                        else if (powerManager.RealTimeData.PWM == 0)
                        {
                            // A zero PWM blanks the label, and the battery is placed at its
                            // flow-screen position only when a battery is present.
                            lbLcdDisplay.Text = "" ;                            // This will be come a blink symbol
                            if (powerManager.RealTimeData.Battery1Voltage != 0)
                            {
                                rtBatteryTop.Location = new System.Drawing.Point(263, 87);
                                batteryGraphics1.Location = new System.Drawing.Point(255, 90);
                            }
                        }
                        else if (!(controlBoard.RealTimeData.InContinuousMode && (NoBreathCounter < 15)) || ((ControlBoardEventLog.AlarmCode & 0x200)==0x200))
                        {
                            // Pulse text is shown outside continuous mode, in continuous mode once
                            // the counter reaches 15, or on bit 0x200. For settings up to 10 it is
                            // 8n+16 mL followed by n×0.5+1, so 4 gives "48mL3.0". Above 10 it is
                            // (n−11)×32+128 mL, so 12 gives "160 mL".
                            FlowRateInPulseMode = controlBoard.RealTimeData.PulseFlow;
                            if (FlowRateInPulseMode <= 10)
                            {
                                lbLcdDisplay.Text = (((FlowRateInPulseMode * 8) + 16).ToString() + "mL" + (((float) FlowRateInPulseMode * 0.5 + 1)).ToString("F1"));
                            }
                            else
                            {
                                lbLcdDisplay.Text = (((FlowRateInPulseMode -11) * 32) + 128).ToString() + " mL";
                            }
                            
                            // The battery icon is moved to the right-hand side of the flow text.
                            rtBatteryTop.Location = new System.Drawing.Point(263, 87);
                            batteryGraphics1.Location = new System.Drawing.Point(255, 90);
                        
                        }
                        else
                        {
                            // Bolus or Continuous
                            lbLcdDisplay.Text = (((float)controlBoard.RealTimeData.ContinuousFlow * 0.5 + 0.5)).ToString("F1") + " LPM" ;
                            // The continuous text above is ContinuousFlow × 0.5 + 0.5 LPM, so 3
                            // gives "2.0 LPM"; the battery then goes to the same spot as for pulse
                            // text.
                            rtBatteryTop.Location = new System.Drawing.Point(263, 87);
                            batteryGraphics1.Location = new System.Drawing.Point(255, 90);
                        }
                        break;
                        
                    // The alarm code is shown as three hex digits, so 0x44 appears as "ALRM=044".
                    case 1:                                     // Display alarm
                        lbLcdDisplay.Text = "ALRM=" + ControlBoardEventLog.AlarmCode.ToString("X3");
                        break;

                    case 2:                                     // Display pulse sensitive
                        lbLcdDisplay.Text = "PS=" + (controlBoard.RealTimeData.PulseSensitive /3 ).ToString();
                        break;

                    case 3:                                     // Display total hours
                        // TotalHours is null until device information arrives, which leaves just
                        // "HRS  ".
                        lbLcdDisplay.Text = "HRS  " + TotalHours ;
                        break;

                    case 4:                                     // Display Battery 9v reading
                        // The 9 V reading is in tenths of a volt: 93 becomes "9V=9.3v".
                        lbLcdDisplay.Text = "9V=" + (controlBoard.RealTimeData.Battery9V /10d).ToString("F1") + "v";
                        break;

                    case 5:                                     // Bolus Speed setting, 0 for slow, 1 for medium and 2 for fast
                        lbLcdDisplay.Font = new System.Drawing.Font("Arial", 18);
                        // A setting other than 0, 1 or 2 leaves the previous label text unchanged.
                        if (controlBoard.RealTimeData.BolusSetting == 0)        //slow
                        {
                            lbLcdDisplay.Text = "BOL=SLOW";
                        }
                        else if (controlBoard.RealTimeData.BolusSetting == 1)   //Medium speed
                        {
                            lbLcdDisplay.Text = "BOL=MED";
                        }
                        else if (controlBoard.RealTimeData.BolusSetting == 2)   //fast
                        {
                            lbLcdDisplay.Text = "BOL=FAST";
                        }
                        break;

                    case 6:                                     // Control P/N
                        // The part number and version are null until device information arrives,
                        // which leaves just "CB".
                        lbLcdDisplay.Text = "CB" + CBPartNumber + CBVersion;
                        break;

                    case 7:                                     // PM P/N
                        lbLcdDisplay.Text = "PM" + PMPartNumber + PMVersion;
                        break;

                    case 8:
                        // Bluetooth power off is checked first; with power on, BtStatus chooses
                        // between connected and not connected.
                        if (!controlBoard.RealTimeData.BtPower)
                        {
                             lbLcdDisplay.Text = "BT OFF";
                        }
                        else if (controlBoard.RealTimeData.BtStatus)
                        {
                             lbLcdDisplay.Text = "BT CNT";
                        }
                        else
                        {
                            lbLcdDisplay.Text = "BT NC";
                        }
                        break;
                             
                    // Unknown screen numbers leave the label as it was.
                    default:
                        break;                        
                }
            }
        }
        //***************************Equinox LCD Display********************************
        private void EqLCDDisplay()
        {
            // Works like E3LCDDisplay but writes the Equinox controls. The differences are: a
            // one-battery fill scale, "P" and "C" prefixes, no part-7960 case and a different
            // screen numbering in which the alarm screen is 11. GetAlarmText writes only
            // lbLcdDisplay, but its alarm mode still freezes this label.
            float fBatteryICA;

            lbLcdDisplayEq.BringToFront();
            lbLcdDisplayEq.Font = new System.Drawing.Font("Arial", 18);

            if (controlBoard.RealTimeData.DisplayScreen != 0)
            {
                rtBatteryTopEq.Visible = batteryGraphics1Eq.Visible = false;    // Hidden battery icon while alarm displayed
            }

            if (!AlarmDisplayMood)                               // In normal mood
            {
                switch (controlBoard.RealTimeData.DisplayScreen)
                {
                    case 0:                                     // Display Flow value
                        AlarmPointer = 1;                       // Record alarm indicator for next alarm display
                        AlarmLCDIndex = 0;
                        AlarmDisplayMood = false;               // Record this time no in display alarm mood

                        if (powerManager.RealTimeData.Battery2ICA == 0)
                        {
                            // With no second battery the single reading is scaled by 15.174 (twice
                            // 7.587), so one battery spans the same 0 to 100 range as two. For
                            // example, 6 gives 91.044, shown as 91.
                            fBatteryICA = (float)powerManager.RealTimeData.Battery1ICA * 15.174f;
                        }
                        else
                        {
                            fBatteryICA = (float)(powerManager.RealTimeData.Battery1ICA + powerManager.RealTimeData.Battery2ICA) * 7.587f;
                        }
                        if (fBatteryICA > 100)                                      // Saturation when greater than 100
                        {
                            fBatteryICA = 100;
                        }
                        if (controlBoard.RealTimeData.BatteryCharging)              // Battery Charging.
                        {
                            batteryGraphics1Eq.FillPercent = intFillindex;
                            intFillindex += 5;
                            if (intFillindex > (int)fBatteryICA)
                                intFillindex = 0;
                        }
                        else
                        {
                            batteryGraphics1Eq.FillPercent = (int)fBatteryICA;       // Fill capacity value to battery icon
                        }

                        // Is there battery installed?
                        if (powerManager.RealTimeData.Battery1Voltage == 0)
                        {
                            rtBatteryTopEq.Visible = batteryGraphics1Eq.Visible = false;
                        }
                        else
                        {
                            batteryGraphics1Eq.BringToFront();
                            rtBatteryTopEq.BringToFront();
                            rtBatteryTopEq.Visible = batteryGraphics1Eq.Visible = true;
                        }

                        // Alarm code:0x40, "No flow detect"
                        if ((ControlBoardEventLog.AlarmCode & 0x40) == 0x40)
                        {
                            // Same asterisk blink as E3 with the shared bTest flag, but the blank
                            // phase stays blank for every part number.
                            if (bTest)
                            {
                                lbLcdDisplayEq.Font = new System.Drawing.Font("Arial", 31);
                                lbLcdDisplayEq.Text = "********";
                                bTest = false;
                            }
                            else
                            {
                                lbLcdDisplayEq.Text = "";
                                bTest = true;
                            }
                        }
                        else if (powerManager.RealTimeData.PWM == 0)
                        {
                            lbLcdDisplayEq.Text = "";                            // This will be come a blink symbol
                            if (powerManager.RealTimeData.Battery1Voltage != 0)
                            {
                                // Equinox layout coordinates for the battery icon; they match the
                                // designer's starting positions.
                                rtBatteryTopEq.Location = new System.Drawing.Point(281, 116);
                                batteryGraphics1Eq.Location = new System.Drawing.Point(273, 120);
                            }
                        }
                        else if (!(controlBoard.RealTimeData.InContinuousMode && (NoBreathCounter < 15)) || ((ControlBoardEventLog.AlarmCode & 0x200) == 0x200))
                        {
                            // FlowRateInPulseMode is an int, so n/2 truncates: 5 gives "P56mL3".
                            // Above 10 the tail is n−4, so 12 gives "P160 mL8".
                            FlowRateInPulseMode = controlBoard.RealTimeData.PulseFlow;
                            if (FlowRateInPulseMode <= 10)
                            {
                                lbLcdDisplayEq.Text = "P" + (((FlowRateInPulseMode * 8) + 16).ToString() + "mL" + ((FlowRateInPulseMode / 2 + 1).ToString()));
                            }
                            else
                            {
                                lbLcdDisplayEq.Text = "P" + (((FlowRateInPulseMode - 11) * 32) + 128).ToString() + " mL" + (FlowRateInPulseMode - 4).ToString() ;
                            }

                            rtBatteryTopEq.Location = new System.Drawing.Point(281, 116);
                            batteryGraphics1Eq.Location = new System.Drawing.Point(273, 120);
                        }
                        else
                        {
                            // Bolus or Continuous
                            lbLcdDisplayEq.Text = "C" +((float)controlBoard.RealTimeData.ContinuousFlow * 0.5 + 0.5).ToString("F1") + " LPM";
                            // The text above is "C" plus ContinuousFlow × 0.5 + 0.5 LPM, so 3
                            // gives "C2.0 LPM".
                            rtBatteryTopEq.Location = new System.Drawing.Point(281, 116);
                            batteryGraphics1Eq.Location = new System.Drawing.Point(273, 120);
                        }
                        break;

                    case 1:                                     // Speaker
                        // Screens 1, 2, 3 and 6 show fixed words only, with no device value.
                        lbLcdDisplayEq.Text = "SPKR";
                        break;

                    case 2:                                     // Volume
                        lbLcdDisplayEq.Text = "VOLUME";
                        break;

                    case 3:                                     // Time
                        lbLcdDisplayEq.Text = "TIME";
                        break;

                    case 4:                                     // Display pulse sensitive
                        lbLcdDisplayEq.Text = "PS=" + (controlBoard.RealTimeData.PulseSensitive / 3).ToString();
                        break;

                    case 5:                                     // Bolus Speed setting, 0 for slow, 1 for medium and 2 for fast
                        lbLcdDisplayEq.Font = new System.Drawing.Font("Arial", 18);
                        if (controlBoard.RealTimeData.BolusSetting == 0)        //slow
                        {
                            lbLcdDisplayEq.Text = "BOL=SLOW";
                        }
                        else if (controlBoard.RealTimeData.BolusSetting == 1)   //Medium speed
                        {
                            lbLcdDisplayEq.Text = "BOL=MED";
                        }
                        else if (controlBoard.RealTimeData.BolusSetting == 2)   //fast
                        {
                            lbLcdDisplayEq.Text = "BOL=FAST";
                        }
                        break;

                    case 6:                                     // Language
                        lbLcdDisplayEq.Text = "LANGUAGE";
                        break;

                    case 7:                                     // Display total hours
                        lbLcdDisplayEq.Text = "HRS  " + TotalHours;
                        break;

                    case 8:                                     // Display Battery 9v reading
                        lbLcdDisplayEq.Text = "9V=" + (controlBoard.RealTimeData.Battery9V / 10d).ToString("F1") + "v";
                        break;

                    case 9:                                     // Control P/N
                        // This layout puts the part number first and "C1" before the version; null
                        // fields are left out.
                        lbLcdDisplayEq.Text = CBPartNumber + "C1" + CBVersion;
                        break;

                    case 10:                                    // PM P/N
                        lbLcdDisplayEq.Text = PMPartNumber + "C1" + PMVersion;
                        break;

                    case 11:                                    // Display alarm
                        // The alarm code appears on screen 11 here, not screen 1 as on E3.
                        lbLcdDisplayEq.Text = "ALRM=" + ControlBoardEventLog.AlarmCode.ToString("X3");
                        break;

                    default:
                        break;
                }
           }
        }

        // User clicked flow mode button
        void FlowModeButton_Click(object sender, EventArgs e)
        {
            // A mode change restarts the no-breath count, so the 15-pass delay starts over.
            controlBoard.ToggleFlowMode();
            NoBreathCounter = 0;
        }

        // User clicked increase flow button
        void IncreaseFlowButton_Click(object sender, EventArgs e)
        {
            // GetAlarmText returns at once unless DisplayScreen is 1; on that screen each press
            // shows the next set alarm bit.
            controlBoard.IncreaseFlowRate();
            GetAlarmText();
        }

        // User clicked decrease flow button
        void DecreaseFlowButton_Click(object sender, EventArgs e)
        {
            // Decrease has no alarm-stepping side effect.
            controlBoard.DecreaseFlowRate();
        }

        // ControlPanel is about to be disposed.
        void ControlPanel_Disposed(object sender, EventArgs e)
        {
            ((DataLogData) controlBoard.DeviceInformation).DataInterpreted -= new System.EventHandler(DeviceInformation_DataInterpreted);
        }


        // User clicked power button
        void PowerButton_Click(object sender, EventArgs e)
        {
            // Both power buttons send the same toggle.
            powerManager.TogglePowerState();
        }

                //*******************Alarm UpdateTick*******************************************************
        private void tmUpdate_Tick(object sender, EventArgs e)
        {
            // Each 250 ms tick refreshes the panel; only the blinking parts change on odd ticks.
            UpdateDisplay();                // Update alarm, battery, and pulse delivery display
        }

        //Hidden key
        private void btHiddenKey_Click(object sender, EventArgs e)
        {
            // Clearing alarm mode before the key press lets the renderer redraw the label on the
            // next pass.
            AlarmDisplayMood = false;           // Ready for next display
            controlBoard.HiddenKey();
        }

        //Update device data information, Part number, version and total hours
        private void DeviceInformation_DataInterpreted( object sender, EventArgs e)
        {
            // Make sure the created event is set *before* we attempt a BeginInvoke.
            while (!Created)
            {
                // BeginInvoke needs the form's window handle, so the handler sleeps in 1 ms steps
                // until Created is true.
                Thread.Sleep(1);
            }

            // The update is posted to the UI thread, so the fields and the static CBVersion are
            // written on the same thread that the timer reads them from.
            BeginInvoke(new MethodInvoker(delegate()
            {
                // The event sender is the device-information object whose values are copied below.
                DeviceInformation deviceInformation = (DeviceInformation) sender;

                CBPartNumber = deviceInformation.ControlBoardPartNumber;
                CBVersion    = deviceInformation.ControlBoardSoftwareRevision;
                PMPartNumber = deviceInformation.PowerManagerPartNumber;
                PMVersion    = deviceInformation.PowerManagerSoftwareRevision;

                // E3 Control Board version
                if (CBPartNumber== "7960")
                {
                    // The red light is hidden at once; UpdateDisplay sets it again from bit 0x004
                    // on its next half-rate pass.
                    pbRedLight.Visible = false;
                }
                
                // Eclipse04 devices map part 4813 to EQ; parts 5960, 7960 and 4260 to E3; and
                // other parts to E2. Other device types map to E1. EQ and E3 read
                // NewTotalNumberOfHours, while E1 and E2 read TotalNumberOfHours.
                if (controlBoard.RealTimeData.DeviceType == DeviceType.Eclipse04)
                {
                    if (CBPartNumber == "4813")         // Equinox
                    {
                        TotalHours = deviceInformation.NewTotalNumberOfHours.ToString();
                        ControlBoardRealTimeData.CBVersion = "EQ";
                    }
                    else if ((CBPartNumber == "5960") || (CBPartNumber == "7960") || (CBPartNumber == "4260"))
                    {
                        TotalHours = deviceInformation.NewTotalNumberOfHours.ToString();
                        ControlBoardRealTimeData.CBVersion = "E3";
                    }
                    else                                // Eclipse or other model 
                    {
                        TotalHours = deviceInformation.TotalNumberOfHours.ToString();
                        ControlBoardRealTimeData.CBVersion = "E2";
                    }
                }
                else                                    // None Eclipse 04 device type
                {
                    TotalHours = deviceInformation.TotalNumberOfHours.ToString();
                    ControlBoardRealTimeData.CBVersion = "E1";
                }
            }
            ));
        }

        /// <summary>
        /// Walks the alarm bits from AlarmPointer onward and shows the text for the next set bit;
        /// the state carries over between calls. Trace with code 0x0A: the first call tests bit 0
        /// (clear) and then bit 1, showing "WARM BAT". The second call shows "O2 &lt; 85%" for bit
        /// 3. The third call finds none up to bit 9, wraps, and shows "WARM BAT" again.
        /// </summary>
        void GetAlarmText()
        {
            
            // On other screens it returns without touching the alarm mode.
            if (controlBoard.RealTimeData.DisplayScreen != 1)       // Only get text when in alarm data
            {
                return;
            }

            // Setting alarm mode stops the E3 and Equinox renderers from overwriting the text
            // written below.
            AlarmDisplayMood = true;

            if (ControlBoardEventLog.AlarmCode != 0)
            {
                // At most 10 bits are checked per call. When the index reaches the last text, the
                // walk restarts at bit 0.
                for (int i =1 ; i <(int) LCDAlarmEnum.MaximumAlarm ; i++)       // E3
                {
                    int TempAlarm = (ControlBoardEventLog.AlarmCode & AlarmPointer );
                    AlarmPointer = AlarmPointer << 1;
                        
                    AlarmLCDIndex++;     // Skip nondisplay bit            

                    if (TempAlarm !=0)               
                    {
                        lbLcdDisplay.Text = LCDAlarmText[AlarmLCDIndex];
                        // After the last entry is shown, the walk is reset so the next call starts
                        // again from bit 0; bits above 0x200 are never reached.
                        if (AlarmLCDIndex >= (int) LCDAlarmEnum.MaximumAlarm - 1)
                        {
                            AlarmLCDIndex =0;
                            AlarmPointer = 1;
                        }
                        break;
                    }
                    else
                    {
                        // The walk also wraps when the last bit is clear, so the loop goes on from
                        // bit 0 in the same call.
                        if (AlarmLCDIndex >= (int) LCDAlarmEnum.MaximumAlarm - 1)
                        {
                            AlarmLCDIndex =0;
                            AlarmPointer = 1;
                        }

                    }
                }
            }
            else
            {
                // A zero alarm code shows "NO ALARM" and leaves the pointer and index where they
                // were.
                lbLcdDisplay.Text = LCDAlarmText[(int)LCDAlarmEnum.NoAlarm];
            }
        }
        /// <summary>
        /// The Equinox buttons repeat the Eclipse handlers, so the two layouts send identical
        /// commands.
        /// </summary>
        private void powerButtonEq_Click(object sender, EventArgs e)
        {
            powerManager.TogglePowerState();
        }

        private void flowModeButtonEq_Click(object sender, EventArgs e)
        {
            // Resets the no-breath count just as the Eclipse flow-mode button does.
            controlBoard.ToggleFlowMode();
            NoBreathCounter = 0;
        }

        private void increaseFlowButtonEq_Click(object sender, EventArgs e)
        {
            controlBoard.IncreaseFlowRate();
            // Steps the alarm text just as the Eclipse increase button does.
            GetAlarmText();
        }

        private void decreaseFlowButtonEq_Click(object sender, EventArgs e)
        {
            controlBoard.DecreaseFlowRate();
        }

        private void btHiddenKeyEq_Click(object sender, EventArgs e)
        {
            // Clears alarm mode before the key, as the Eclipse hidden key does.
            AlarmDisplayMood = false;           // Ready for next display
            controlBoard.HiddenKey();
        }

        /// <summary>
        /// Disposing components also disposes the update timer registered with it.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
                components.Dispose();
            base.Dispose( disposing );
        }

        /// <summary>
        /// Builds both panels: Eclipse at (1,1) and Equinox at (1,217) in a 444x505 client area
        /// until UpdateDisplay resizes the form. Digit images share locations, so z-order decides
        /// which one is seen. The timer starts enabled here, and both labels start with the text
        /// "ONE WIRE".
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlPanelDialog));
            this.decreaseFlowButton = new System.Windows.Forms.Button();
            this.increaseFlowButton = new System.Windows.Forms.Button();
            this.flowModeButton = new System.Windows.Forms.Button();
            this.zeroPictureBox = new System.Windows.Forms.PictureBox();
            this.fivePictureBox = new System.Windows.Forms.PictureBox();
            this.zeroDotPictureBox = new System.Windows.Forms.PictureBox();
            this.oneDotPictureBox = new System.Windows.Forms.PictureBox();
            this.twoDotPictureBox = new System.Windows.Forms.PictureBox();
            this.threeDotPictureBox = new System.Windows.Forms.PictureBox();
            this.fourDotPictureBox = new System.Windows.Forms.PictureBox();
            this.fiveDotPictureBox = new System.Windows.Forms.PictureBox();
            this.sixDotPictureBox = new System.Windows.Forms.PictureBox();
            this.greenFlowModePictureBox = new System.Windows.Forms.PictureBox();
            this.blackoutPictureBox = new System.Windows.Forms.PictureBox();
            this.powerButton = new System.Windows.Forms.Button();
            this.pbYellowLight = new System.Windows.Forms.PictureBox();
            this.pbRedLight = new System.Windows.Forms.PictureBox();
            this.pbExternalPower = new System.Windows.Forms.PictureBox();
            this.pbRunningLight = new System.Windows.Forms.PictureBox();
            this.tmUpdate = new System.Windows.Forms.Timer(this.components);
            this.btHiddenKey = new System.Windows.Forms.Button();
            this.lbLcdDisplay = new System.Windows.Forms.Label();
            this.batteryGraphics1 = new ZaltaRex.EclipseDataAcquisitionTool.BatteryGraphics();
            this.rtBatteryTop = new global::ZaltaRex.Utilities.Win32.Rectangle();
            this.process1 = new System.Diagnostics.Process();
            this.pnEclipse = new System.Windows.Forms.Panel();
            this.pnEquinox = new System.Windows.Forms.Panel();
            this.batteryGraphics1Eq = new ZaltaRex.EclipseDataAcquisitionTool.BatteryGraphics();
            this.rtBatteryTopEq = new global::ZaltaRex.Utilities.Win32.Rectangle();
            this.lbLcdDisplayEq = new System.Windows.Forms.Label();
            this.pbRunningLightEq = new System.Windows.Forms.PictureBox();
            this.greenFlowModePictureBoxEq = new System.Windows.Forms.PictureBox();
            this.powerButtonEq = new System.Windows.Forms.Button();
            this.pbYellowLightEq = new System.Windows.Forms.PictureBox();
            this.flowModeButtonEq = new System.Windows.Forms.Button();
            this.pbExternalPowerEq = new System.Windows.Forms.PictureBox();
            this.increaseFlowButtonEq = new System.Windows.Forms.Button();
            this.pbRedLightEq = new System.Windows.Forms.PictureBox();
            this.decreaseFlowButtonEq = new System.Windows.Forms.Button();
            this.btHiddenKeyEq = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.zeroPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fivePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zeroDotPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oneDotPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.twoDotPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.threeDotPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fourDotPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fiveDotPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sixDotPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.greenFlowModePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.blackoutPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbYellowLight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRedLight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbExternalPower)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRunningLight)).BeginInit();
            this.pnEclipse.SuspendLayout();
            this.pnEquinox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbRunningLightEq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.greenFlowModePictureBoxEq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbYellowLightEq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbExternalPowerEq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRedLightEq)).BeginInit();
            this.SuspendLayout();
            // 
            // decreaseFlowButton
            // 
            this.decreaseFlowButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.decreaseFlowButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("decreaseFlowButton.BackgroundImage")));
            this.decreaseFlowButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.decreaseFlowButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.decreaseFlowButton.FlatAppearance.BorderSize = 0;
            this.decreaseFlowButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.decreaseFlowButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.decreaseFlowButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.decreaseFlowButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.decreaseFlowButton.Location = new System.Drawing.Point(288, 112);
            this.decreaseFlowButton.Margin = new System.Windows.Forms.Padding(0);
            this.decreaseFlowButton.Name = "decreaseFlowButton";
            this.decreaseFlowButton.Size = new System.Drawing.Size(66, 65);
            this.decreaseFlowButton.TabIndex = 2;
            this.decreaseFlowButton.UseVisualStyleBackColor = false;
            this.decreaseFlowButton.Click += new System.EventHandler(this.DecreaseFlowButton_Click);
            // 
            // increaseFlowButton
            // 
            this.increaseFlowButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.increaseFlowButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("increaseFlowButton.BackgroundImage")));
            this.increaseFlowButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.increaseFlowButton.FlatAppearance.BorderSize = 0;
            this.increaseFlowButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.increaseFlowButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.increaseFlowButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.increaseFlowButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.increaseFlowButton.Location = new System.Drawing.Point(288, 34);
            this.increaseFlowButton.Name = "increaseFlowButton";
            this.increaseFlowButton.Size = new System.Drawing.Size(66, 64);
            this.increaseFlowButton.TabIndex = 1;
            this.increaseFlowButton.UseVisualStyleBackColor = false;
            this.increaseFlowButton.Click += new System.EventHandler(this.IncreaseFlowButton_Click);
            // 
            // flowModeButton
            // 
            this.flowModeButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.flowModeButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flowModeButton.BackgroundImage")));
            this.flowModeButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.flowModeButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.flowModeButton.FlatAppearance.BorderSize = 0;
            this.flowModeButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.flowModeButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.flowModeButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.flowModeButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.flowModeButton.Location = new System.Drawing.Point(69, 112);
            this.flowModeButton.Margin = new System.Windows.Forms.Padding(0);
            this.flowModeButton.Name = "flowModeButton";
            this.flowModeButton.Size = new System.Drawing.Size(63, 64);
            this.flowModeButton.TabIndex = 0;
            this.flowModeButton.UseVisualStyleBackColor = false;
            this.flowModeButton.Click += new System.EventHandler(this.FlowModeButton_Click);
            // 
            // zeroPictureBox
            // 
            this.zeroPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("zeroPictureBox.Image")));
            this.zeroPictureBox.Location = new System.Drawing.Point(244, 81);
            this.zeroPictureBox.Name = "zeroPictureBox";
            this.zeroPictureBox.Size = new System.Drawing.Size(36, 45);
            this.zeroPictureBox.TabIndex = 3;
            this.zeroPictureBox.TabStop = false;
            // 
            // fivePictureBox
            // 
            this.fivePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("fivePictureBox.Image")));
            this.fivePictureBox.Location = new System.Drawing.Point(244, 81);
            this.fivePictureBox.Name = "fivePictureBox";
            this.fivePictureBox.Size = new System.Drawing.Size(36, 45);
            this.fivePictureBox.TabIndex = 4;
            this.fivePictureBox.TabStop = false;
            // 
            // zeroDotPictureBox
            // 
            this.zeroDotPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("zeroDotPictureBox.Image")));
            this.zeroDotPictureBox.Location = new System.Drawing.Point(208, 81);
            this.zeroDotPictureBox.Name = "zeroDotPictureBox";
            this.zeroDotPictureBox.Size = new System.Drawing.Size(36, 45);
            this.zeroDotPictureBox.TabIndex = 5;
            this.zeroDotPictureBox.TabStop = false;
            // 
            // oneDotPictureBox
            // 
            this.oneDotPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("oneDotPictureBox.Image")));
            this.oneDotPictureBox.Location = new System.Drawing.Point(208, 81);
            this.oneDotPictureBox.Name = "oneDotPictureBox";
            this.oneDotPictureBox.Size = new System.Drawing.Size(36, 45);
            this.oneDotPictureBox.TabIndex = 6;
            this.oneDotPictureBox.TabStop = false;
            // 
            // twoDotPictureBox
            // 
            this.twoDotPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("twoDotPictureBox.Image")));
            this.twoDotPictureBox.Location = new System.Drawing.Point(208, 81);
            this.twoDotPictureBox.Name = "twoDotPictureBox";
            this.twoDotPictureBox.Size = new System.Drawing.Size(36, 45);
            this.twoDotPictureBox.TabIndex = 7;
            this.twoDotPictureBox.TabStop = false;
            // 
            // threeDotPictureBox
            // 
            this.threeDotPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("threeDotPictureBox.Image")));
            this.threeDotPictureBox.Location = new System.Drawing.Point(208, 81);
            this.threeDotPictureBox.Name = "threeDotPictureBox";
            this.threeDotPictureBox.Size = new System.Drawing.Size(36, 45);
            this.threeDotPictureBox.TabIndex = 8;
            this.threeDotPictureBox.TabStop = false;
            // 
            // fourDotPictureBox
            // 
            this.fourDotPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("fourDotPictureBox.Image")));
            this.fourDotPictureBox.Location = new System.Drawing.Point(208, 81);
            this.fourDotPictureBox.Name = "fourDotPictureBox";
            this.fourDotPictureBox.Size = new System.Drawing.Size(36, 45);
            this.fourDotPictureBox.TabIndex = 9;
            this.fourDotPictureBox.TabStop = false;
            // 
            // fiveDotPictureBox
            // 
            this.fiveDotPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("fiveDotPictureBox.Image")));
            this.fiveDotPictureBox.Location = new System.Drawing.Point(208, 81);
            this.fiveDotPictureBox.Name = "fiveDotPictureBox";
            this.fiveDotPictureBox.Size = new System.Drawing.Size(36, 45);
            this.fiveDotPictureBox.TabIndex = 10;
            this.fiveDotPictureBox.TabStop = false;
            // 
            // sixDotPictureBox
            // 
            this.sixDotPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("sixDotPictureBox.Image")));
            this.sixDotPictureBox.Location = new System.Drawing.Point(208, 81);
            this.sixDotPictureBox.Name = "sixDotPictureBox";
            this.sixDotPictureBox.Size = new System.Drawing.Size(36, 45);
            this.sixDotPictureBox.TabIndex = 11;
            this.sixDotPictureBox.TabStop = false;
            // 
            // greenFlowModePictureBox
            // 
            this.greenFlowModePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("greenFlowModePictureBox.Image")));
            this.greenFlowModePictureBox.Location = new System.Drawing.Point(145, 146);
            this.greenFlowModePictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.greenFlowModePictureBox.Name = "greenFlowModePictureBox";
            this.greenFlowModePictureBox.Size = new System.Drawing.Size(13, 13);
            this.greenFlowModePictureBox.TabIndex = 12;
            this.greenFlowModePictureBox.TabStop = false;
            this.greenFlowModePictureBox.Visible = false;
            // 
            // blackoutPictureBox
            // 
            this.blackoutPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("blackoutPictureBox.Image")));
            this.blackoutPictureBox.InitialImage = ((System.Drawing.Image)(resources.GetObject("blackoutPictureBox.InitialImage")));
            this.blackoutPictureBox.Location = new System.Drawing.Point(139, 81);
            this.blackoutPictureBox.Name = "blackoutPictureBox";
            this.blackoutPictureBox.Size = new System.Drawing.Size(139, 44);
            this.blackoutPictureBox.TabIndex = 16;
            this.blackoutPictureBox.TabStop = false;
            // 
            // powerButton
            // 
            this.powerButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.powerButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("powerButton.BackgroundImage")));
            this.powerButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.powerButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.powerButton.FlatAppearance.BorderSize = 0;
            this.powerButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.powerButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.powerButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.powerButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.powerButton.Location = new System.Drawing.Point(70, 33);
            this.powerButton.Margin = new System.Windows.Forms.Padding(0);
            this.powerButton.Name = "powerButton";
            this.powerButton.Size = new System.Drawing.Size(62, 64);
            this.powerButton.TabIndex = 17;
            this.powerButton.UseVisualStyleBackColor = false;
            this.powerButton.Click += new System.EventHandler(this.PowerButton_Click);
            // 
            // pbYellowLight
            // 
            this.pbYellowLight.Image = ((System.Drawing.Image)(resources.GetObject("pbYellowLight.Image")));
            this.pbYellowLight.Location = new System.Drawing.Point(203, 47);
            this.pbYellowLight.Name = "pbYellowLight";
            this.pbYellowLight.Size = new System.Drawing.Size(16, 16);
            this.pbYellowLight.TabIndex = 18;
            this.pbYellowLight.TabStop = false;
            this.pbYellowLight.Visible = false;
            // 
            // pbRedLight
            // 
            this.pbRedLight.Image = ((System.Drawing.Image)(resources.GetObject("pbRedLight.Image")));
            this.pbRedLight.Location = new System.Drawing.Point(246, 48);
            this.pbRedLight.Name = "pbRedLight";
            this.pbRedLight.Size = new System.Drawing.Size(16, 16);
            this.pbRedLight.TabIndex = 19;
            this.pbRedLight.TabStop = false;
            this.pbRedLight.Visible = false;
            // 
            // pbExternalPower
            // 
            this.pbExternalPower.Image = ((System.Drawing.Image)(resources.GetObject("pbExternalPower.Image")));
            this.pbExternalPower.Location = new System.Drawing.Point(360, 92);
            this.pbExternalPower.Name = "pbExternalPower";
            this.pbExternalPower.Size = new System.Drawing.Size(38, 26);
            this.pbExternalPower.TabIndex = 20;
            this.pbExternalPower.TabStop = false;
            this.pbExternalPower.Visible = false;
            // 
            // pbRunningLight
            // 
            this.pbRunningLight.Image = ((System.Drawing.Image)(resources.GetObject("pbRunningLight.Image")));
            this.pbRunningLight.Location = new System.Drawing.Point(155, 43);
            this.pbRunningLight.Name = "pbRunningLight";
            this.pbRunningLight.Size = new System.Drawing.Size(25, 26);
            this.pbRunningLight.TabIndex = 21;
            this.pbRunningLight.TabStop = false;
            this.pbRunningLight.Visible = false;
            // 
            // tmUpdate
            // 
            this.tmUpdate.Enabled = true;
            this.tmUpdate.Interval = 250;
            this.tmUpdate.Tick += new System.EventHandler(this.tmUpdate_Tick);
            // 
            // btHiddenKey
            // 
            this.btHiddenKey.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.btHiddenKey.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btHiddenKey.BackgroundImage")));
            this.btHiddenKey.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btHiddenKey.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.btHiddenKey.FlatAppearance.BorderSize = 0;
            this.btHiddenKey.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.btHiddenKey.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.btHiddenKey.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btHiddenKey.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.btHiddenKey.Location = new System.Drawing.Point(21, 83);
            this.btHiddenKey.Margin = new System.Windows.Forms.Padding(0);
            this.btHiddenKey.Name = "btHiddenKey";
            this.btHiddenKey.Size = new System.Drawing.Size(44, 41);
            this.btHiddenKey.TabIndex = 24;
            this.btHiddenKey.UseVisualStyleBackColor = false;
            this.btHiddenKey.Click += new System.EventHandler(this.btHiddenKey_Click);
            // 
            // lbLcdDisplay
            // 
            this.lbLcdDisplay.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lbLcdDisplay.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbLcdDisplay.Location = new System.Drawing.Point(135, 81);
            this.lbLcdDisplay.Name = "lbLcdDisplay";
            this.lbLcdDisplay.Size = new System.Drawing.Size(152, 46);
            this.lbLcdDisplay.TabIndex = 27;
            this.lbLcdDisplay.Text = "ONE WIRE";
            this.lbLcdDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // batteryGraphics1
            // 
            this.batteryGraphics1.FillPercent = 50;
            this.batteryGraphics1.FluidColor = "Black";
            this.batteryGraphics1.GasColor = "Yellow";
            this.batteryGraphics1.LineWidth = 1;
            this.batteryGraphics1.Location = new System.Drawing.Point(140, 91);
            this.batteryGraphics1.Name = "batteryGraphics1";
            this.batteryGraphics1.Size = new System.Drawing.Size(26, 30);
            this.batteryGraphics1.TabIndex = 30;
            this.batteryGraphics1.Text = "batteryGraphics1";
            this.batteryGraphics1.VesselColor = "Blue";
            // 
            // rtBatteryTop
            // 
            this.rtBatteryTop.ForeColor = System.Drawing.Color.Purple;
            this.rtBatteryTop.Location = new System.Drawing.Point(148, 88);
            this.rtBatteryTop.Name = "rtBatteryTop";
            this.rtBatteryTop.Size = new System.Drawing.Size(10, 5);
            this.rtBatteryTop.TabIndex = 31;
            // 
            // process1
            // 
            this.process1.StartInfo.Domain = "";
            this.process1.StartInfo.LoadUserProfile = false;
            this.process1.StartInfo.Password = null;
            this.process1.StartInfo.StandardErrorEncoding = null;
            this.process1.StartInfo.StandardOutputEncoding = null;
            this.process1.StartInfo.UserName = "";
            this.process1.SynchronizingObject = this;
            // 
            // pnEclipse
            // 
            this.pnEclipse.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnEclipse.BackgroundImage")));
            this.pnEclipse.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pnEclipse.Controls.Add(this.greenFlowModePictureBox);
            this.pnEclipse.Controls.Add(this.pbExternalPower);           
            this.pnEclipse.Controls.Add(this.rtBatteryTop);
            this.pnEclipse.Controls.Add(this.batteryGraphics1);
            this.pnEclipse.Controls.Add(this.lbLcdDisplay);
            this.pnEclipse.Controls.Add(this.btHiddenKey);            
            this.pnEclipse.Controls.Add(this.pbYellowLight);
            this.pnEclipse.Controls.Add(this.pbRedLight);
            this.pnEclipse.Controls.Add(this.pbRunningLight);
            this.pnEclipse.Controls.Add(this.powerButton);
            this.pnEclipse.Controls.Add(this.decreaseFlowButton);
            this.pnEclipse.Controls.Add(this.increaseFlowButton);
            this.pnEclipse.Controls.Add(this.flowModeButton);
            this.pnEclipse.Controls.Add(this.zeroDotPictureBox);
            this.pnEclipse.Controls.Add(this.sixDotPictureBox);
            this.pnEclipse.Controls.Add(this.fiveDotPictureBox);
            this.pnEclipse.Controls.Add(this.fourDotPictureBox);
            this.pnEclipse.Controls.Add(this.threeDotPictureBox);
            this.pnEclipse.Controls.Add(this.twoDotPictureBox);
            this.pnEclipse.Controls.Add(this.oneDotPictureBox);
            this.pnEclipse.Controls.Add(this.zeroPictureBox);
            this.pnEclipse.Controls.Add(this.fivePictureBox);            
            this.pnEclipse.Controls.Add(this.blackoutPictureBox);
            this.pnEclipse.Location = new System.Drawing.Point(1, 1);
            this.pnEclipse.Name = "pnEclipse";
            this.pnEclipse.Size = new System.Drawing.Size(425, 210);
            this.pnEclipse.TabIndex = 32;
            // 
            // pnEquinox
            // 
            this.pnEquinox.BackColor = System.Drawing.Color.White;
            this.pnEquinox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnEquinox.BackgroundImage")));
            this.pnEquinox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnEquinox.Controls.Add(this.batteryGraphics1Eq);
            this.pnEquinox.Controls.Add(this.rtBatteryTopEq);
            this.pnEquinox.Controls.Add(this.lbLcdDisplayEq);
            this.pnEquinox.Controls.Add(this.pbRunningLightEq);
            this.pnEquinox.Controls.Add(this.greenFlowModePictureBoxEq);
            this.pnEquinox.Controls.Add(this.powerButtonEq);
            this.pnEquinox.Controls.Add(this.pbYellowLightEq);
            this.pnEquinox.Controls.Add(this.flowModeButtonEq);
            this.pnEquinox.Controls.Add(this.pbExternalPowerEq);
            this.pnEquinox.Controls.Add(this.increaseFlowButtonEq);
            this.pnEquinox.Controls.Add(this.pbRedLightEq);
            this.pnEquinox.Controls.Add(this.decreaseFlowButtonEq);
            this.pnEquinox.Controls.Add(this.btHiddenKeyEq);
            this.pnEquinox.Location = new System.Drawing.Point(1, 217);
            this.pnEquinox.Name = "pnEquinox";
            this.pnEquinox.Size = new System.Drawing.Size(437, 296);
            this.pnEquinox.TabIndex = 33;
            // 
            // batteryGraphics1Eq
            // 
            this.batteryGraphics1Eq.FillPercent = 50;
            this.batteryGraphics1Eq.FluidColor = "Black";
            this.batteryGraphics1Eq.GasColor = "Yellow";
            this.batteryGraphics1Eq.LineWidth = 1;
            this.batteryGraphics1Eq.Location = new System.Drawing.Point(273, 120);
            this.batteryGraphics1Eq.Name = "batteryGraphics1Eq";
            this.batteryGraphics1Eq.Size = new System.Drawing.Size(26, 30);
            this.batteryGraphics1Eq.TabIndex = 32;
            this.batteryGraphics1Eq.Text = "batteryGraphics2";
            this.batteryGraphics1Eq.VesselColor = "Blue";
            // 
            // rtBatteryTopEq
            // 
            this.rtBatteryTopEq.ForeColor = System.Drawing.Color.Purple;
            this.rtBatteryTopEq.Location = new System.Drawing.Point(281, 116);
            this.rtBatteryTopEq.Name = "rtBatteryTopEq";
            this.rtBatteryTopEq.Size = new System.Drawing.Size(10, 5);
            this.rtBatteryTopEq.TabIndex = 31;
            // 
            // lbLcdDisplayEq
            // 
            this.lbLcdDisplayEq.BackColor = System.Drawing.Color.LightBlue;
            this.lbLcdDisplayEq.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbLcdDisplayEq.ForeColor = System.Drawing.Color.DarkBlue;
            this.lbLcdDisplayEq.Location = new System.Drawing.Point(139, 104);
            this.lbLcdDisplayEq.Name = "lbLcdDisplayEq";
            this.lbLcdDisplayEq.Size = new System.Drawing.Size(163, 56);
            this.lbLcdDisplayEq.TabIndex = 27;
            this.lbLcdDisplayEq.Text = "ONE WIRE";
            this.lbLcdDisplayEq.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pbRunningLightEq
            // 
            this.pbRunningLightEq.Image = ((System.Drawing.Image)(resources.GetObject("pbRunningLightEq.Image")));
            this.pbRunningLightEq.Location = new System.Drawing.Point(155, 66);
            this.pbRunningLightEq.Name = "pbRunningLightEq";
            this.pbRunningLightEq.Size = new System.Drawing.Size(23, 25);
            this.pbRunningLightEq.TabIndex = 21;
            this.pbRunningLightEq.TabStop = false;
            this.pbRunningLightEq.Visible = false;
            // 
            // greenFlowModePictureBoxEq
            // 
            this.greenFlowModePictureBoxEq.BackColor = System.Drawing.Color.DimGray;
            this.greenFlowModePictureBoxEq.Image = ((System.Drawing.Image)(resources.GetObject("greenFlowModePictureBoxEq.Image")));
            this.greenFlowModePictureBoxEq.Location = new System.Drawing.Point(160, 184);
            this.greenFlowModePictureBoxEq.Margin = new System.Windows.Forms.Padding(0);
            this.greenFlowModePictureBoxEq.Name = "greenFlowModePictureBoxEq";
            this.greenFlowModePictureBoxEq.Size = new System.Drawing.Size(8, 8);
            this.greenFlowModePictureBoxEq.TabIndex = 12;
            this.greenFlowModePictureBoxEq.TabStop = false;
            this.greenFlowModePictureBoxEq.Visible = false;
            // 
            // powerButtonEq
            // 
            this.powerButtonEq.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("powerButtonEq.BackgroundImage")));
            this.powerButtonEq.Cursor = System.Windows.Forms.Cursors.Hand;
            this.powerButtonEq.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.powerButtonEq.FlatAppearance.BorderSize = 0;
            this.powerButtonEq.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.powerButtonEq.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.powerButtonEq.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.powerButtonEq.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.powerButtonEq.Location = new System.Drawing.Point(94, 45);
            this.powerButtonEq.Margin = new System.Windows.Forms.Padding(0);
            this.powerButtonEq.Name = "powerButtonEq";
            this.powerButtonEq.Size = new System.Drawing.Size(58, 63);
            this.powerButtonEq.TabIndex = 17;
            this.powerButtonEq.UseVisualStyleBackColor = false;
            this.powerButtonEq.Click += new System.EventHandler(this.powerButtonEq_Click);
            // 
            // pbYellowLightEq
            // 
            this.pbYellowLightEq.BackColor = System.Drawing.Color.Gray;
            this.pbYellowLightEq.Image = ((System.Drawing.Image)(resources.GetObject("pbYellowLightEq.Image")));
            this.pbYellowLightEq.Location = new System.Drawing.Point(212, 65);
            this.pbYellowLightEq.Name = "pbYellowLightEq";
            this.pbYellowLightEq.Size = new System.Drawing.Size(8, 8);
            this.pbYellowLightEq.TabIndex = 18;
            this.pbYellowLightEq.TabStop = false;
            this.pbYellowLightEq.Visible = false;
            // 
            // flowModeButtonEq
            // 
            this.flowModeButtonEq.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.flowModeButtonEq.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flowModeButtonEq.BackgroundImage")));
            this.flowModeButtonEq.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.flowModeButtonEq.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flowModeButtonEq.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.flowModeButtonEq.FlatAppearance.BorderSize = 0;
            this.flowModeButtonEq.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.flowModeButtonEq.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.flowModeButtonEq.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.flowModeButtonEq.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.flowModeButtonEq.Location = new System.Drawing.Point(94, 158);
            this.flowModeButtonEq.Margin = new System.Windows.Forms.Padding(0);
            this.flowModeButtonEq.Name = "flowModeButtonEq";
            this.flowModeButtonEq.Size = new System.Drawing.Size(63, 60);
            this.flowModeButtonEq.TabIndex = 0;
            this.flowModeButtonEq.UseVisualStyleBackColor = false;
            this.flowModeButtonEq.Click += new System.EventHandler(this.flowModeButtonEq_Click);
            // 
            // pbExternalPowerEq
            // 
            this.pbExternalPowerEq.Image = ((System.Drawing.Image)(resources.GetObject("pbExternalPowerEq.Image")));
            this.pbExternalPowerEq.Location = new System.Drawing.Point(368, 120);
            this.pbExternalPowerEq.Name = "pbExternalPowerEq";
            this.pbExternalPowerEq.Size = new System.Drawing.Size(37, 22);
            this.pbExternalPowerEq.TabIndex = 20;
            this.pbExternalPowerEq.TabStop = false;
            this.pbExternalPowerEq.Visible = false;
            // 
            // increaseFlowButtonEq
            // 
            this.increaseFlowButtonEq.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.increaseFlowButtonEq.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("increaseFlowButtonEq.BackgroundImage")));
            this.increaseFlowButtonEq.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.increaseFlowButtonEq.Cursor = System.Windows.Forms.Cursors.Hand;
            this.increaseFlowButtonEq.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.increaseFlowButtonEq.FlatAppearance.BorderSize = 0;
            this.increaseFlowButtonEq.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.increaseFlowButtonEq.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.increaseFlowButtonEq.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.increaseFlowButtonEq.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.increaseFlowButtonEq.Location = new System.Drawing.Point(305, 70);
            this.increaseFlowButtonEq.Name = "increaseFlowButtonEq";
            this.increaseFlowButtonEq.Size = new System.Drawing.Size(63, 66);
            this.increaseFlowButtonEq.TabIndex = 1;
            this.increaseFlowButtonEq.UseVisualStyleBackColor = false;
            this.increaseFlowButtonEq.Click += new System.EventHandler(this.increaseFlowButtonEq_Click);
            // 
            // pbRedLightEq
            // 
            this.pbRedLightEq.Image = ((System.Drawing.Image)(resources.GetObject("pbRedLightEq.Image")));
            this.pbRedLightEq.Location = new System.Drawing.Point(265, 61);
            this.pbRedLightEq.Name = "pbRedLightEq";
            this.pbRedLightEq.Size = new System.Drawing.Size(16, 19);
            this.pbRedLightEq.TabIndex = 19;
            this.pbRedLightEq.TabStop = false;
            this.pbRedLightEq.Visible = false;
            // 
            // decreaseFlowButtonEq
            // 
            this.decreaseFlowButtonEq.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.decreaseFlowButtonEq.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("decreaseFlowButtonEq.BackgroundImage")));
            this.decreaseFlowButtonEq.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.decreaseFlowButtonEq.Cursor = System.Windows.Forms.Cursors.Hand;
            this.decreaseFlowButtonEq.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.decreaseFlowButtonEq.FlatAppearance.BorderSize = 0;
            this.decreaseFlowButtonEq.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.decreaseFlowButtonEq.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.decreaseFlowButtonEq.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.decreaseFlowButtonEq.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.decreaseFlowButtonEq.Location = new System.Drawing.Point(304, 135);
            this.decreaseFlowButtonEq.Margin = new System.Windows.Forms.Padding(0);
            this.decreaseFlowButtonEq.Name = "decreaseFlowButtonEq";
            this.decreaseFlowButtonEq.Size = new System.Drawing.Size(64, 66);
            this.decreaseFlowButtonEq.TabIndex = 2;
            this.decreaseFlowButtonEq.UseVisualStyleBackColor = false;
            this.decreaseFlowButtonEq.Click += new System.EventHandler(this.decreaseFlowButtonEq_Click);
            // 
            // btHiddenKeyEq
            // 
            this.btHiddenKeyEq.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.btHiddenKeyEq.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btHiddenKeyEq.BackgroundImage")));
            this.btHiddenKeyEq.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btHiddenKeyEq.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btHiddenKeyEq.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.btHiddenKeyEq.FlatAppearance.BorderSize = 0;
            this.btHiddenKeyEq.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.btHiddenKeyEq.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.btHiddenKeyEq.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btHiddenKeyEq.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(55)))), ((int)(((byte)(55)))));
            this.btHiddenKeyEq.Location = new System.Drawing.Point(49, 112);
            this.btHiddenKeyEq.Margin = new System.Windows.Forms.Padding(0);
            this.btHiddenKeyEq.Name = "btHiddenKeyEq";
            this.btHiddenKeyEq.Size = new System.Drawing.Size(40, 40);
            this.btHiddenKeyEq.TabIndex = 24;
            this.btHiddenKeyEq.UseVisualStyleBackColor = false;
            this.btHiddenKeyEq.Click += new System.EventHandler(this.btHiddenKeyEq_Click);
            // 
            // ControlPanelDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(444, 505);
            this.Controls.Add(this.pnEquinox);
            this.Controls.Add(this.pnEclipse);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "ControlPanelDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Control Panel";
            ((System.ComponentModel.ISupportInitialize)(this.zeroPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fivePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zeroDotPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oneDotPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.twoDotPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.threeDotPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fourDotPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fiveDotPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sixDotPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.greenFlowModePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.blackoutPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbYellowLight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRedLight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbExternalPower)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRunningLight)).EndInit();
            this.pnEclipse.ResumeLayout(false);
            this.pnEquinox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbRunningLightEq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.greenFlowModePictureBoxEq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbYellowLightEq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbExternalPowerEq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbRedLightEq)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
