/*
 * Drives a handheld light meter over a serial port with a bracketed ASCII command protocol: a
 * command such as "[v]" is written one character at a time by SendString, and the reply is
 * gathered either until a ']' arrives (ReceveBytesEnd) or until a byte count is reached
 * (ReceiveResponse). Every exchange reports failure through clsGobal.strErrMessage, which each
 * helper clears on entry and each caller checks straight after the call; parsed values land in
 * other clsGobal fields. Connect scans COM1 to COM255, probes each port that opens, reads the
 * meter's settings, then stays inside a polling loop that refreshes readings about once a second
 * until an error, a lost connection or the exit flag ends it. Download pulls every stored value
 * and each group's header, rebuilds a timestamp for each record into lstAllRecord, and that list
 * box is then the only source for saving to .txt/.csv and for printing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace LEDTest
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Created by InitializeComponent; the timer and serial port are added to it, so the
        /// Designer's Dispose releases them with the form.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// GetAllRecord stores the raw reply for record m at index m-1, so this array holds replies
        /// for records 1 to 100.
        /// </summary>
        public string[] strRecordInfo = new string[100];
        public string[] strRecUnitArray = new string[100];
        public string[] strRecLSNumberArray = new string[100];
        public string[] strLSValueArray = new string[100];
        public string[] strRecDistanceArray = new string[100];
        public string[] strRecValueArray = new string[100];
        public string[] strrectypearray = new string[100];
        public string[] strRecDUnitArray = new string[100];
        public string[] strRecNumberArray = new string[100];

        /// <summary>
        /// One group's header, filled in cmdDownload_Click from the comma-split "[b,nnn]" reply.
        /// startNumber and endNumber are 1-based, inclusive record numbers that index
        /// sinRecordArray after subtracting one; a group with start 11 and end 20 holds 10 records.
        /// </summary>
        public struct groupInfo
        {
            public int groupNumber; 
	        public int startNumber;       
	        public int endNumber; 
	        public int Interval;
	        /// <summary>
	        /// Parsed from the header's last field after its final two characters are dropped.
	        /// </summary>
	        public int zone;      
            /// <summary>
            /// Twelve digits read by fixed offsets as two-digit year (added to 2000), month, day,
            /// hour, minute and second.
            /// </summary>
            public string datetime; 
        }

        /// <summary>
        /// Raw group header replies, indexed by group number minus one; 255 slots cover group
        /// numbers 1 to 255.
        /// </summary>
        string[] strGroupInfoArray = new string[255];

        /// <summary>
        /// Downloaded values in the order the meter sends them, so index = record number - 1; the
        /// group start/end numbers select slices of it.
        /// </summary>
        private float[] sinRecordArray = new float[32767];

        /// <summary>
        /// Timestamp of each group's first record, indexed by group number minus one, shown by
        /// UpdateGroupInformation.
        /// </summary>
        private DateTime[] dateStartTimeArray = new DateTime[255];
        /// <summary>
        /// Timestamp of each group's last record (not one interval past it); equals the start time
        /// when the group's record loop never runs.
        /// </summary>
        private DateTime[] dateEndTimeArray = new DateTime[255];

        /// <summary>
        /// Parsed headers, same indexing as strGroupInfoArray; UpdateGroupInformation and the row
        /// builder in cmdDownload_Click read from it.
        /// </summary>
        groupInfo[] groupInfoTypeArray = new groupInfo[255];

        /// <summary>
        /// Set by cmdPrint_Click just before printing and read forward by printDoc1_PrintPage
        /// across successive pages; each print needs a fresh reader because an exhausted one yields
        /// nothing.
        /// </summary>
        private System.IO.StringReader myReader;


        public frmMain()
        {          
            // Must run before any control, the serial port or the print document is touched,
            // because it creates them and wires every event handler.
            InitializeComponent();
        }


        //Print doc event
        protected void printDoc1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
        {

            // Called once per page by PrintDocument; it keeps no page counter of its own, since
            // myReader's position carries over between calls.
            Single linesPerPage = 0;
            Single yPosition = 0;
            Int32 count = 0;
            Single leftMargin = ev.MarginBounds.Left;
            Single topMargin = ev.MarginBounds.Top;
            String line = null;

            // Calculate the number of lines per page.
            System.Drawing.Font printFont = lstAllRecord.Font;
            System.Drawing.SolidBrush myBrush = new SolidBrush(Color.Black);
            System.Drawing.StringFormat tabStops = new StringFormat();
            // Tab stop widths, used with an initial offset of 15, that line up the tab-separated
            // fields of each record row (time, group, interval, zone, value, scaled value) in
            // columns.
            float[] TA = {50, 40, 50, 70, 70, 70, 80 };

            
            // Page capacity in lines, as a float: a margin height of 900 units with a 15-unit line
            // height gives 60, so rows 0 through 59 print on this page.
            linesPerPage = ev.MarginBounds.Height/ printFont.GetHeight(ev.Graphics);
            // Print each line of the file.
            while (count < linesPerPage && ((line = myReader.ReadLine()) != null))
            {
                // Each row sits one font height below the previous one, measured from the top
                // margin.
                yPosition = topMargin + (count * printFont.GetHeight(ev.Graphics));
                
                tabStops.SetTabStops(15, TA);                
                
                ev.Graphics.DrawString(line, printFont, myBrush, leftMargin, yPosition, tabStops);
                count++;
            }

            // When the page fills first, the short-circuit skips ReadLine and line still holds the
            // last printed row, so another page is requested; line is null only once the reader
            // has run out.
            if (line != null)
                ev.HasMorePages = true;
            else
                ev.HasMorePages = false;
            
            // Only the brush is created here; the font belongs to lstAllRecord and stays alive.
            myBrush.Dispose();
        }

        /// <summary>
        /// Up to three battery reads serve as a liveness probe, and the first one that leaves no
        /// error returns true. After three failures the device buttons are disabled and the user is
        /// told; strErrMessage keeps the last failure, and cmdSaveToLogger_Click relies on that
        /// instead of on the return value.
        /// </summary>
        public bool CheckConnection()
      {

          for (int i = 0; i < 3; i++)
          {
              clsGobal.strErrMessage = "";
              GetBatteryVoltage();
              if (clsGobal.strErrMessage == "")
              {
                  return true;
              }
          }
          DisableAll();
          
          System.Windows.Forms.MessageBox.Show("Cannot communicate to the meter, Please check the connection and the battery");
          return false;
      }


        /// <summary>
        /// Covers only the buttons that send commands to the meter; cmdConnect, cmdSave and
        /// cmdPrint are left as they are.
        /// </summary>
        public void DisableAll()
        {
            cmdDownload.Enabled = false;            
            cmdSaveToLogger.Enabled = false;
            cmdErase.Enabled = false;
            cmdFC.Enabled = false;
            cmdLux.Enabled = false;
            cmdUpdateTime.Enabled = false;
        }

        /// <summary>
        /// Sends the erase command and waits up to 1000 ms, longer than any other command here, for
        /// the closing ']'. Any failure stays in strErrMessage for cmdErase_Click to act on.
        /// </summary>
        public void EraseAllRecords()
        {
            clsGobal.strErrMessage = "";

            // Drops stale bytes so the ']' search that follows only sees this command's reply.
            serialPort1.DiscardInBuffer();
            string strIDstring; 

            strIDstring = "[Era]";
            SendString(strIDstring);
            if (clsGobal.strErrMessage != "")
                return;

            if (!ReceveBytesEnd("]", 1000))
            {

                return;
            }
        }

        /// <summary>
        /// Counterpart of DisableAll over the same six buttons; save and print are enabled
        /// separately once a download succeeds.
        /// </summary>
        public void EnableAll()
        {
            cmdDownload.Enabled = true;
            cmdSaveToLogger.Enabled = true;
            cmdErase.Enabled = true;
            cmdFC.Enabled = true;
            cmdLux.Enabled = true;
            cmdUpdateTime.Enabled = true;
        }


        /// <summary>
        /// Sends "[v]" and turns the text between the last comma and the last ']' into volts by
        /// dividing by 1000; a reply ending in ",7460]" gives 7.46. Port faults become "COM Error",
        /// any other failure "Fail GetBatteryVoltage", and a timeout leaves "Time out" from
        /// ReceveBytesEnd.
        /// </summary>
        public void GetBatteryVoltage()
        {
            clsGobal.strErrMessage = "";


            try
            {
                serialPort1.DiscardInBuffer();
                string strIDstring;

                strIDstring = "[v]";
                SendString(strIDstring);
                // Only a port fault stops here; any other SendString failure still goes on to wait
                // for a reply.
                if (clsGobal.strErrMessage == "COM Error")
                    return;
                // On timeout ReceveBytesEnd has already set "Time out", so returning is enough to
                // report the failure.
                if (!ReceveBytesEnd("]", 500))
                {
                    return;
                }

                string strR;
                int strPoint;
                int strLen;

                // With no comma in the reply, LastIndexOf gives -1 and the start becomes 0, so the
                // slice includes '['; float.Parse then throws and the generic catch reports the
                // failure.
                strPoint = clsGobal.strReceive.LastIndexOf(",") + 1;
                strLen = clsGobal.strReceive.LastIndexOf("]") - strPoint;
                strR = clsGobal.strReceive.Substring(strPoint, strLen);
                clsGobal.sBatteryVoltage = float.Parse(strR) / 1000.0f;
            }
            catch (System.IO.IOException)
            {
                // The three port exception types map to "COM Error", which the polling loop in
                // cmdConnect_Click treats as fatal; any other exception is counted there only as a
                // bad read.
                clsGobal.strErrMessage = "COM Error";
            }
            catch (System.UnauthorizedAccessException)
            {
                clsGobal.strErrMessage = "COM Error";
            }
            catch (System.InvalidOperationException)
            {
                clsGobal.strErrMessage = "COM Error";
            }
            catch
            {
                clsGobal.strErrMessage = "Fail GetBatteryVoltage";
            }

        }



        /// <summary>
        /// Sends "[j]" and keeps the text after the last comma unparsed; cmdConnect_Click later
        /// reads it by fixed offsets as year, month, day, hour, minute and second, two digits each.
        /// </summary>
        public void GetPresentTime()
        {
            clsGobal.strErrMessage = "";
            try
            {
                serialPort1.DiscardInBuffer();
                string strCommand;

                strCommand = "[j]";
                SendString(strCommand);
                if (clsGobal.strErrMessage == "COM Error")
                    return;
                if (!ReceveBytesEnd("]", 500))
                {
                    return;
                }

                string strR;
                int strPoint;
                int strLen;

                strPoint = clsGobal.strReceive.LastIndexOf(",") + 1;
                strLen = clsGobal.strReceive.LastIndexOf("]") - strPoint;
                strR = clsGobal.strReceive.Substring(strPoint, strLen);
                clsGobal.strPresentTime = strR;
            }
            catch (System.IO.IOException)
            {
                clsGobal.strErrMessage = "COM Error";
            }
            catch (System.UnauthorizedAccessException)
            {
                clsGobal.strErrMessage = "COM Error";
            }
            catch (System.InvalidOperationException)
            {
                clsGobal.strErrMessage = "COM Error";
            }
            catch
            {
                clsGobal.strErrMessage = "Fail Get Present Time";
            }
        }
        /// <summary>
        /// Sends "[g]" and divides the last field by 100, so ",250]" gives 2.5; the distance
        /// buttons display or rescale the result.
        /// </summary>
        public void GetDistance()
        {
            clsGobal.strErrMessage = "";
            try
            {
                serialPort1.DiscardInBuffer();
                string strCommand;

                strCommand = "[g]";
                SendString(strCommand);
                if (clsGobal.strErrMessage == "COM Error")
                    return;
                if (!ReceveBytesEnd("]", 500))
                {
                    return;
                }

                string strR;
                int strPoint;
                int strLen;

                strPoint = clsGobal.strReceive.LastIndexOf(",") + 1;
                strLen = clsGobal.strReceive.LastIndexOf("]") - strPoint;
                strR = clsGobal.strReceive.Substring(strPoint, strLen);
                clsGobal.sDistance = float.Parse(strR) / 100.0f;
            }
            catch (System.IO.IOException)
            {
                clsGobal.strErrMessage = "COM Error";
            }
            catch (System.UnauthorizedAccessException)
            {
                clsGobal.strErrMessage = "COM Error";
            }
            catch (System.InvalidOperationException)
            {
                clsGobal.strErrMessage = "COM Error";
            }
            catch
            {
                clsGobal.strErrMessage = "Fail GetDistance";
            }
        }


        /// <summary>
        /// Sends "[R]" with the shortest timeout of all the reads (200 ms) and stores the last
        /// field unscaled in clsGobal.sLux; the polling loop calls it about once per second.
        /// </summary>
        public void GetRealTimeData()
        {
            clsGobal.strErrMessage = "";
            try
            {
                serialPort1.DiscardInBuffer();
                string strIDstring;

                strIDstring = "[R]";
                SendString(strIDstring);
                if (clsGobal.strErrMessage == "COM Error")
                    return;
                if (!ReceveBytesEnd("]", 200))
                {
                    return;
                }

                string strR;
                int strPoint;
                int strLen;

                strPoint = clsGobal.strReceive.LastIndexOf(",") + 1;
                strLen = clsGobal.strReceive.LastIndexOf("]") - strPoint;
                strR = clsGobal.strReceive.Substring(strPoint, strLen);
                clsGobal.sLux = float.Parse(strR);
            }
            catch (System.IO.IOException)
            {
                clsGobal.strErrMessage = "COM Error";
            }
            catch (System.UnauthorizedAccessException)
            {
                clsGobal.strErrMessage = "COM Error";
            }
            catch (System.InvalidOperationException)
            {
                clsGobal.strErrMessage = "COM Error";
            }
            catch
            {
                clsGobal.strErrMessage = "Fail GetRealTimeData";
            }
        }

        //Get number of group
        public void GetGroupNumber()
        {
            // Reads the group count with "[a]". The number is taken between the first comma and
            // the first ']', so "[a,3]" gives start 2 and end 4 and the one-character slice "3".
            // cmdDownload_Click uses this count for its group loops.
            try
            {
                clsGobal.strErrMessage = "";

                serialPort1.DiscardInBuffer();
                string strCommand;
                strCommand = "[a]";
                SendString(strCommand);
                // Unlike the battery, time and distance reads, any send failure stops here, not
                // only a port fault.
                if (clsGobal.strErrMessage != "")
                    return;

                if (!ReceveBytesEnd("]", 500))
                    return;

                string strR = clsGobal.strReceive;
                int strPoint = strR.IndexOf(",");
                int strEnd = strR.IndexOf("]");

                strCommand = strR.Substring(strPoint + 1, strEnd - strPoint - 1);
                clsGobal.iGroupNumber = System.Int32.Parse(strCommand);
            }
            catch (System.IO.IOException)
            {
                clsGobal.strErrMessage = "COM Error";
            }
            catch (System.UnauthorizedAccessException)
            {
                clsGobal.strErrMessage = "COM Error";
            }
            catch (System.InvalidOperationException)
            {
                clsGobal.strErrMessage = "COM Error";
            }
            catch
            {
                clsGobal.strErrMessage = "Fail Get Group Number";
            }
        }
        //Get Interval Second
        public void GetIntervalSecond()
        {
            // Sends "[i]" and stores the recording interval in seconds in iOldInterval;
            // cmdConnect_Click splits it into hours, minutes and seconds for the text boxes.
            try
            {
                clsGobal.strErrMessage = "";

                serialPort1.DiscardInBuffer();
                string strCommand;
                strCommand = "[i]";
                SendString(strCommand);
                if (clsGobal.strErrMessage != "")
                    return;

                if (!ReceveBytesEnd("]", 500))
                    return;

                string strR = clsGobal.strReceive;
                int strPoint = strR.IndexOf(",");
                int strEnd = strR.IndexOf("]");

                strCommand = strR.Substring(strPoint + 1, strEnd - strPoint - 1);
                clsGobal.iOldInterval = System.Int32.Parse(strCommand);
            }
            catch (System.IO.IOException)
            {
                clsGobal.strErrMessage = "COM Error";
            }
            catch (System.UnauthorizedAccessException)
            {
                clsGobal.strErrMessage = "COM Error";
            }
            catch (System.InvalidOperationException)
            {
                clsGobal.strErrMessage = "COM Error";
            }
            catch
            {
                clsGobal.strErrMessage = "Fail Get Interval Second";
            }
        }
        //Get zone Number
        public void GetZoneNumber()
        {
            // Sends "[z]" and stores the zone in iOldZoneNumber, parsed by the same
            // first-comma/first-bracket slice as the group count.
            try
            {
                clsGobal.strErrMessage = "";

                serialPort1.DiscardInBuffer();
                string strCommand;
                strCommand = "[z]";
                SendString(strCommand);
                if (clsGobal.strErrMessage != "")
                    return;

                if (!ReceveBytesEnd("]", 500))
                    return;

                string strR = clsGobal.strReceive;
                int strPoint = strR.IndexOf(",");
                int strEnd = strR.IndexOf("]");

                strCommand = strR.Substring(strPoint + 1, strEnd - strPoint - 1);
                clsGobal.iOldZoneNumber = System.Int32.Parse(strCommand);
            }
            catch (System.IO.IOException)
            {
                clsGobal.strErrMessage = "COM Error";
            }
            catch (System.UnauthorizedAccessException)
            {
                clsGobal.strErrMessage = "COM Error";
            }
            catch (System.InvalidOperationException)
            {
                clsGobal.strErrMessage = "COM Error";
            }
            catch
            {
                clsGobal.strErrMessage = "Fail Get Zone Number";
            }
        }

        /// <summary>
        /// Fills the group panel for a 1-based group number; igroup must be from 1 to the number of
        /// downloaded groups, since it indexes the arrays at igroup-1. The record count is
        /// inclusive: start 11 and end 20 give 10.
        /// </summary>
        public void UpdateGroupInformation(int igroup)
        {

           
            lblGrpGroupNumber.Text = igroup.ToString();
            
            lblGrpStartTime.Text = dateStartTimeArray[igroup-1].ToString();
            lblGrpEndTime.Text = dateEndTimeArray[igroup-1].ToString();
            lblGrpIntervalSecond.Text = groupInfoTypeArray[igroup-1].Interval.ToString();
            lblGrpZoneNumber.Text = groupInfoTypeArray[igroup - 1].zone.ToString();

            int irecordnumber=groupInfoTypeArray[igroup-1].endNumber - groupInfoTypeArray[igroup-1].startNumber+1;
            lblGrpRecordNumber.Text = irecordnumber.ToString();
 
        }


        //get LS setting number
        public void GetLSNumber()
        {

            // Sends "[1]" and parses the field with Byte.Parse, so a value outside 0 to 255 or any
            // non-digit ends in the generic catch with "Fail GetLSNumber".
            try
            {
                clsGobal.strErrMessage = "";


                serialPort1.DiscardInBuffer();
                string strCommand;
                strCommand = "[1]";
                SendString(strCommand);
                if (clsGobal.strErrMessage != "")
                    return;

                if (!ReceveBytesEnd("]", 500))
                    return;

                string strR = clsGobal.strReceive;
                int strPoint = strR.IndexOf(",");
                int strEnd = strR.IndexOf("]");

                strCommand = strR.Substring(strPoint + 1, strEnd - strPoint - 1);
                clsGobal.bytLSNumber = System.Byte.Parse(strCommand);
            }
            catch (System.IO.IOException)
            {
                clsGobal.strErrMessage = "COM Error";
            }
            catch (System.UnauthorizedAccessException)
            {
                clsGobal.strErrMessage = "COM Error";
            }
            catch (System.InvalidOperationException)
            {
                clsGobal.strErrMessage = "COM Error";
            }
            catch
            {
                clsGobal.strErrMessage = "Fail GetLSNumber";
            }
        }


        //get LS setting value
        public void GetLSValue()
        {

            // Sends "[2]" and stores the raw integer; cmdSetLSNumber_Click shows it divided by
            // 1000.
            try
            {
                clsGobal.strErrMessage = "";

                serialPort1.DiscardInBuffer();
                string strCommand;
                strCommand = "[2]";
                SendString(strCommand);
                if (clsGobal.strErrMessage != "")
                    return;

                if (!ReceveBytesEnd("]", 500))
                    return;

                string strR = clsGobal.strReceive;
                int strPoint = strR.IndexOf(",");
                int strEnd = strR.IndexOf("]");

                strCommand = strR.Substring(strPoint + 1, strEnd - strPoint - 1);
                clsGobal.iLSValue = System.Int32.Parse(strCommand);

            }
            catch (System.IO.IOException)
            {
                clsGobal.strErrMessage = "COM Error";
            }
            catch (System.UnauthorizedAccessException)
            {
                clsGobal.strErrMessage = "COM Error";
            }
            catch (System.InvalidOperationException)
            {
                clsGobal.strErrMessage = "COM Error";
            }
            catch
            {
                clsGobal.strErrMessage = "Fail GetLSValue";
            }

        }
        /// <summary>
        /// Sends "[s]" and parses the count as a 64-bit integer. cmdConnect_Click uses it to enable
        /// download and erase, and the download and save loops use it as their record count.
        /// </summary>
        public void GetRecordNumber()
        {
            try
            {
                clsGobal.strErrMessage = "";
                
                string strCommand;

               
               
                strCommand = "[s]";
                SendString(strCommand);
               
                if (clsGobal.strErrMessage != "")
                    return;

                if (!ReceveBytesEnd("]", 500))
                    return;

                


                string strR = clsGobal.strReceive;
                // The +1 is applied here, so the slice length needs no -1: "[s,42]" gives start 3,
                // end 5 and "42".
                int strPoint = strR.IndexOf(",")+1;
                int strEnd = strR.IndexOf("]");

                strCommand = strR.Substring(strPoint, strEnd - strPoint);
                clsGobal.lRecordNumber = System.Int64.Parse(strCommand);
                                                                   
            }
            catch (System.IO.IOException)
            {
                clsGobal.strErrMessage = "COM Error";
            }
            catch (System.UnauthorizedAccessException)
            {
                clsGobal.strErrMessage = "COM Error";
            }
            catch (System.InvalidOperationException)
            {
                clsGobal.strErrMessage = "COM Error";
            }
            catch
            {
                clsGobal.strErrMessage = "Fail RecordNumber";
            }
        }
        /// <summary>
        /// Asks for each record in turn with "[3,nnn]" and keeps each raw reply. It stops at the
        /// first send or receive failure and leaves that error in strErrMessage, while the progress
        /// bar is hidden either way.
        /// </summary>
        public void GetAllRecord()
        {

            lblDownload.Visible = true;
            // The progress maximum equals the record count, so pBarDownload.Value = m stays in
            // range for m from 1 to that count.
            pBarDownload.Maximum = (int)clsGobal.lRecordNumber;
            pBarDownload.Minimum = 0;
            pBarDownload.Visible = true;

            clsGobal.strErrMessage = "";
            System.Threading.Thread.Sleep(200);

            serialPort1.DiscardInBuffer();

            string strCommand;
            for (int m = 1; m <= clsGobal.lRecordNumber; m++)
            {
                System.Threading.Thread.Sleep(10);

                serialPort1.DiscardInBuffer();
                
                //Convert Record number to string
                strCommand = m.ToString();

                string si1 = strCommand;


                // Pads the record number to three digits: 7 becomes "007" and 42 becomes "042";
                // numbers of 1000 and above are sent as they are.
                if (strCommand.Length == 2)
                {
                    si1 = strCommand.Insert(0, "0");
                }
                else if (strCommand.Length == 1)
                {
                    si1 = strCommand.Insert(0, "00");
                }

                
                strCommand = "[3," + (si1) + "]";

                
                SendString(strCommand);

                if (clsGobal.strErrMessage != "")
                {
                    break;
                }

                if (!ReceveBytesEnd("]", 500))
                {
                    break;
                }

                 strRecordInfo[m-1]=clsGobal.strReceive;

                pBarDownload.Value = m;

            }

            pBarDownload.Visible = false;
            lblDownload.Visible = false ;

        }

        /// <summary>
        /// Sends "[f]" and reads the three characters after the "[f," prefix as the status byte, so
        /// "[f,041]" gives 41. Bits of this byte drive the REC, unit, hold and mode labels in
        /// cmdConnect_Click, and the unit buttons change it and write it back.
        /// </summary>
        public void GetMeterStatus()
        {
            try
            {
                clsGobal.strErrMessage = "";

                serialPort1.DiscardInBuffer();
                string strCommand;
                strCommand = "[f]";
                SendString(strCommand);
                if (clsGobal.strErrMessage != "")
                    return;

                if (!ReceveBytesEnd("]", 500))
                    return;

                string strR = clsGobal.strReceive;
               
                string strData = strR.Substring(3, 3);
                byte ucData = System.Byte.Parse(strData);
                clsGobal.bytStatus = ucData;
            }          
            catch (System.IO.IOException)
            {
                clsGobal.strErrMessage = "COM Error";
            }
            catch (System.UnauthorizedAccessException)
            {
                clsGobal.strErrMessage = "COM Error";
            }
            catch (System.InvalidOperationException)
            {
                clsGobal.strErrMessage = "COM Error";
            }
            catch
            {
                clsGobal.strErrMessage = "Fail MeterStatus";
            }
        }


        //Search all comport
        public void SearchAllComPort()
        {
            // COM port i+1 is recorded at index i, so the loop covers COM1 to COM255, each opened
            // and closed once to see whether it exists and is free.
            for (byte i = 0; i < 255; i++)
            {
                byte icom = (byte)(i + 1);
                if (SearchComNumber(icom))
                {
                    clsGobal.bValidCOMPort[i] = true;
                }
                else
                    clsGobal.bValidCOMPort[i] = false;
            }
        }

        /// <summary>
        /// Any exception while closing, renaming or opening counts as "not usable". The port is
        /// always left closed, since it is closed before the rename and again right after a
        /// successful open.
        /// </summary>
        public bool SearchComNumber(byte bdata)
        {
            bool bresult = false;



            try
            {
                if (serialPort1.IsOpen)
                {
                    serialPort1.Close();
                }

                serialPort1.PortName = "COM" + bdata.ToString();


                // The port was closed just above, so this normally takes the else branch and does
                // the actual open test.
                if (serialPort1.IsOpen)
                    serialPort1.Close();
                else
                {
                    serialPort1.Open();
                    serialPort1.Close();
                }

                bresult = true;
            }
            catch
            {
            }

            return bresult;

        }
        //Search the DUT device 
        public bool SearchDUT()
        {
            // Tries each port marked usable by SearchAllComPort, so that method must run first.
            // Each candidate is opened at 115200 baud with DTR and RTS set and probed up to four
            // times. The first port that answers stays open for the rest of the session; one that
            // doesn't is closed when the next is tried.
            bool bresult = false;


            for (byte i = 0; i < 255; i++)
            {
                byte icom = (byte)(i + 1);

                if (clsGobal.bValidCOMPort[i])
                {
                    lblMessage.Text = "Search COM Port " + icom.ToString() + " ...";


                    if (serialPort1.IsOpen)
                        serialPort1.Close();
                    serialPort1.PortName = "COM" + icom.ToString();
                    serialPort1.DtrEnable = true;
                    serialPort1.RtsEnable = true;

                    System.Threading.Thread.Sleep(200);
                    serialPort1.BaudRate = 115200;
                    try
                    {
                        serialPort1.Open();//Opens With 115200 baud

                        for (int sc = 0; sc < 4; sc++)
                        {
                            if (ConnectMeter())
                            {
                                bresult = true;
                                break;
                            }
                        }

                        if (bresult)
                        {
                            break;
                        }


                    }
                    catch
                    {
                        clsGobal.strErrMessage = "Fail SearchDUT";
                    }
                }

            }

            return bresult;

        }



        //for combo serial
        public void SendString(string strdata)
        {
            // Writes one character at a time with DoEvents and a 2 ms pause after each, so "[v]"
            // takes at least 6 ms. DoEvents also lets other queued UI events, button clicks
            // included, run in the middle of a command. A closed port raises
            // InvalidOperationException, which falls to the generic catch as "Fail SendString"
            // rather than "COM Error".
            clsGobal.strErrMessage = "";
            int ivar1, ivar2;
            ivar2 = strdata.Length;
            { 

                try
                {
                    for (ivar1 = 0; ivar1 < ivar2; ivar1++)
                    {
                        serialPort1.Write(strdata.Substring(ivar1, 1));
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(2);
                        
                    }

                }
                catch (System.IO.IOException)
                {
                    clsGobal.strErrMessage = "COM Error";
                }
                catch (System.UnauthorizedAccessException)
                {
                    clsGobal.strErrMessage = "COM Error";
                }
                catch
                {
                    clsGobal.strErrMessage = "Fail SendString";
                }
            }


        }



        public void Test1()
        {
            System.Timers.Timer tTimer = new System.Timers.Timer();
        }

        /// <summary>
        /// Sends the status byte as "[F,nnn]" padded to three digits: 8 becomes "[F,008]" and 41
        /// becomes "[F,041]". The padding tests look at si1, so only one of them applies.
        /// </summary>
        public void WriteMeterStatus()
        {
            clsGobal.strErrMessage = "";
            serialPort1.DiscardInBuffer();
            string strCommand;
            string si1;
            
            si1 = clsGobal.bytStatus.ToString();

            strCommand = si1;

            if (si1.Length == 1)
            {
                strCommand = si1.Insert(0, "00");
            }
            if (si1.Length == 2)
            {
                strCommand = si1.Insert(0, "0");
            }

            strCommand = "[F," + (strCommand) + "]";
            SendString(strCommand);
            if (clsGobal.strErrMessage != "")
                return;

            if (!ReceveBytesEnd("]", 500))
            {
                return;
            }

           }

        /// <summary>
        /// Writes the rows of lstAllRecord to a .txt or .csv file chosen by the user. It relies on
        /// the list holding at least lRecordNumber rows in the tab-separated layout built by
        /// cmdDownload_Click.
        /// </summary>
        private void cmdSave_Click(object sender, System.EventArgs e)
        {
            clsGobal.strErrMessage = "";
                      
            saveFD1.Title = "Save as";
            DateTime d = DateTime.Now;
            // Date parts are not zero-padded, so month 3 appears as "-3-" in the suggested name.
            saveFD1.FileName = "Light Record-" + d.Year + "-" 
                + d.Month +"-"+ d.Day + "-" + d.Hour 
                + "-" + d.Minute + "-" + d.Second ;
            saveFD1.Filter= "txt files (*.txt)|*.txt|Excel files (*.csv)|*.csv";
            saveFD1.OverwritePrompt = true;


            if (saveFD1.ShowDialog() != DialogResult.OK)
                return;

            pBarDownload.Visible = true;
            pBarDownload.Maximum = (int)clsGobal.lRecordNumber;
            pBarDownload.Minimum = 0;


            System.IO.StreamWriter swRecordFile;
            string si, si2;
            string spath = saveFD1.FileName;
            // The format is chosen from the last three characters of the path; a path ending in
            // anything other than "txt" or "csv" writes no file.
            string sext = spath.Substring(spath.Length - 3);
            string[] strarray = null;
            lblMessage.Text = "Saving Records to file...";
            Application.DoEvents();

            if (sext == "txt")
            {
                // WriteLine adds its own line break after the two in the string, so the title is
                // followed by two blank lines.
                si = "Lux FC Light Meter" + "\n\n";                
                using (swRecordFile = new System.IO.StreamWriter(saveFD1.FileName,false))
                {
                swRecordFile.WriteLine(si);
               
                si = "Records date and time" + "\t" + "Group" + "\t" + "Interval" + "\t" + "Zone" + "\t" + "Lux" + "\t" + "FC";
                swRecordFile.WriteLine(si);

                for (int i = 0; i < clsGobal.lRecordNumber; i++)
                {
                    Application.DoEvents();
                    // Each row is read by selecting it, which scrolls the list as it saves; an
                    // index past the last row would throw.
                    lstAllRecord.SelectedIndex = i;

                    si = lstAllRecord.SelectedItem.ToString();
                    strarray= si.Split('\t');

                    swRecordFile.WriteLine(si);
                    pBarDownload.Value = i;
                    
                }
                swRecordFile.Close();
                }
            }



            if (sext == "csv")
            {
                si = "Lux FC Light Meter" + "\n\n";
                using (swRecordFile = new System.IO.StreamWriter(saveFD1.FileName, false))
                {
                swRecordFile.WriteLine(si);
                
                si = "Date/Time" + ",Group,Interval,Zone,Lux,FC";
                swRecordFile.WriteLine(si);

                for (int i = 0; i < clsGobal.lRecordNumber; i++)
                {
                    Application.DoEvents();
                    lstAllRecord.SelectedIndex = i;

                    si = lstAllRecord.SelectedItem.ToString();
                    strarray = si.Split('\t');

                    // Turns the first six tab fields (time, group, interval, zone, value, scaled
                    // value) into one comma-separated line.
                    si2 = strarray[0] + "," + strarray[1] + "," + strarray[2] + "," + strarray[3] + "," + strarray[4] + "," + strarray[5];
                    swRecordFile.WriteLine(si2);
                    pBarDownload.Value = i;

                }
                swRecordFile.Close();
                }
            }
         
            lblMessage.Text = "Saving record to file done";
            pBarDownload.Visible = false;
            
        }
        private void label4_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Runs the whole session. It scans ports, finds the meter, reads battery, status, group
        /// count, interval, zone and record count, then stays in this handler inside a DoEvents
        /// polling loop. The other button handlers therefore run nested inside that loop. The loop
        /// ends on a "COM Error", on loss of connection after repeated failures, or when bExit is
        /// set, and then decides whether to close the application.
        /// </summary>
        private void cmdConnect_Click(object sender, EventArgs e)
        {
            lblMessage.Text = "Connecting to the meter...";
            System.Windows.Forms.Application.DoEvents();
            int ir,ir1,ir2,ir3,ir4,ir5;

            byte f;
            int badcount=0;

            // Fills clsGobal.bValidCOMPort, which SearchDUT reads.
            SearchAllComPort();
            //Search all the port inclue USB to SERIAL port
            clsGobal.bConnected = false;
            if (SearchDUT())//Open com port at 115200
            {
                clsGobal.bConnected = true;
            }
            else
            {
                lblMessage.Text = "No DUT is found, please check the connections";
                return;
            }


            lblConnect.Text = "Connected";

            EnableAll();


            lstAllRecord.Items.Clear();    
           


            GetBatteryVoltage();
            if (clsGobal.strErrMessage != "")
            {
                // badcount counts consecutive failed reads: every successful read resets it, and
                // the limit is checked only inside the polling loop.
                badcount++;
            }
            else
            {
                badcount = 0;
                // Volts times ten, truncated, then clamped to the bar's 60 to 90 range: 7.46 V
                // gives 74. A reading below 60 shows "Low Battery" and pins the bar at 60.
                ir = (int)(clsGobal.sBatteryVoltage * 10);

                if (ir > pBarBatteryLevel.Maximum)
                    ir = pBarBatteryLevel.Maximum;

                if (ir < pBarBatteryLevel.Minimum)                 
                {  
                    lblMessage.Text = "Low Battery";
                    ir = pBarBatteryLevel.Minimum;
                }

                pBarBatteryLevel.Value = ir;
            }


            GetMeterStatus();
            if (clsGobal.strErrMessage != "")
            {
                // A status read failure counts only when it is a port fault; a parse failure here
                // is ignored.
                if (clsGobal.strErrMessage == "COM Error")
                    badcount++;
            }
            else
            {
                badcount = 0;
                

                f = clsGobal.bytStatus;
               

                // Bit 0x20 set makes the form show REC, disable the data buttons and ask the user
                // to reconnect once recording stops. For example, f = 0x29 shows REC, unit FC and
                // mode Max.
                if ((f & 0x20) == 0x20)
                {
                    lblRecord.Text = "REC";
                    cmdErase.Enabled = false;
                    cmdDownload.Enabled = false;
                    cmdSave.Enabled = false;
                    cmdConnect.Enabled = true;
                    cmdLux.Enabled = false;
                    cmdFC.Enabled = false;
                    
                    lblMessage.Text = "Meter is recording, after recording stop, click Connect again for next operation.";

                }
                else
                {
                    lblRecord.Text  = "";
                }

                // Bit 0x08 selects the FC unit label and bit 0x10 the Hold label.
                if ((f & 0x08) == 0x08)
                    lblUnit.Text = "FC";
                else
                    lblUnit.Text = "Lux";

               
                
                if ((f & 0x10) == 0x10)
                    lblHold.Text = "Hold";
                else
                    lblHold.Text = "";


                // The low two bits select one of four mode names; all four values of f & 0x03 are
                // covered.
                switch (f & 0x03)
                {
                    case 0://Normal
                        lblStatus.Text = "Normal";
                        break;
                    case 1://Max
                        lblStatus.Text = "Max";
                        break;
                    case 2://Min
                        lblStatus.Text = "Min";
                        break;
                    case 3://Average
                        lblStatus.Text = "Avg";
                        break;
                }
            }


            

            GetGroupNumber();
            if (clsGobal.strErrMessage != "")
                badcount++;
            else
            {
                badcount = 0;
                lblGroupNumber.Text = clsGobal.iGroupNumber.ToString();

            }


            GetIntervalSecond();
            if (clsGobal.strErrMessage != "")
                badcount++;
            else
            {
                badcount = 0;
                lblIntervalSecond.Text = clsGobal.iOldInterval.ToString();
                
                // Splits the interval in seconds: 3725 gives 3725 / 3600 = 1 hour and a remainder
                // of 125, then 125 / 60 = 2 minutes and 125 % 60 = 5 seconds. The values are not
                // zero-padded. Setting each Text raises its TextChanged handler, which copies the
                // value into clsGobal.
                ir = clsGobal.iOldInterval;
                ir2 = 0;
                ir1 = ir / (3600);
                ir2 = ir % (3600);
                
                txtHour.Text = ir1.ToString();
                ir = ir2 / 60;
                txtMinute.Text = ir.ToString();
                ir1 = ir2 % 60;
                txtSecond.Text = ir1.ToString();
                
            }

            GetZoneNumber();
            if (clsGobal.strErrMessage != "")
                badcount++;
            else
            {
                badcount = 0;
                lblZoneNumber.Text = clsGobal.iOldZoneNumber.ToString();
                // Preloads the editable zone with the meter's value, so saving settings without
                // edits writes it back unchanged.
                txtZone.Text = lblZoneNumber.Text;
            }


            GetRecordNumber();
            if (clsGobal.strErrMessage != "")
                badcount++;
            else
                badcount = 0;


            // Download and erase are offered only when the meter reports at least one record.
            if (clsGobal.lRecordNumber > 0)
            {
                cmdDownload.Enabled = true;
                cmdErase.Enabled = true;
            }
            else
            {
                cmdDownload.Enabled = false;
                cmdErase.Enabled = false;
            }
            
            
            lblRecordNumber.Text = clsGobal.lRecordNumber.ToString();


            // Start of the polling window; a new round of reads begins each time more than 1000 ms
            // have passed since the last one.
            DateTime dtimestartconnect = System.DateTime.Now;
            DateTime dtimecurrent,d1;


            do
            {
                // Keeps the form responsive and is where every other handler runs while connected;
                // between rounds the loop spins here without sleeping.
                System.Windows.Forms.Application.DoEvents();
                if (clsGobal.bExit)
                {
                    break;
                }


                dtimecurrent = System.DateTime.Now;
                System.TimeSpan ttimespan = (dtimecurrent-dtimestartconnect);
                if (ttimespan.TotalMilliseconds > 1000)
                {
                    dtimestartconnect = System.DateTime.Now;

                    
                    

                    // A port fault ends the loop at once; any other failure only adds to badcount.
                    GetRealTimeData();
                    if (clsGobal.strErrMessage != "")
                    {
                        if (clsGobal.strErrMessage == "COM Error")
                        {
                            break;
                        }
                        badcount++;
                    }
                    else
                    {
                        badcount = 0;
                        lblRealTimeData.Text = clsGobal.sLux.ToString();
                    }


                    

                    GetBatteryVoltage();
                    if (clsGobal.strErrMessage != "")
                    {
                        badcount++;
                    }
                    else
                    {
                        badcount = 0;
                        ir = (int)(clsGobal.sBatteryVoltage * 10);

                        if (ir > pBarBatteryLevel.Maximum)
                            ir = pBarBatteryLevel.Maximum;

                        if (ir < pBarBatteryLevel.Minimum)   
                        {
                            lblMessage.Text = "Low Battery";                         
                            ir = pBarBatteryLevel.Minimum;
                        }
                        else
                        {
                            // Clears the warning once the voltage recovers, but only if the
                            // message line still shows that warning.
                            if (lblMessage.Text == "Low Battery")
                                lblMessage.Text = "";
                        }
                        
                        
                        pBarBatteryLevel.Value = ir;
                    }



                    GetPresentTime();
                    if (clsGobal.strErrMessage != "")
                    {
                        if (clsGobal.strErrMessage == "COM Error")
                        {
                            break;
                        }
                        badcount++;
                 
                    }
                    else
                    {
                        try
                        {                            
                            // Reads the meter clock by fixed offsets: characters 0-1 are the year
                            // (plus 2000), 2-3 the month, 4-5 the day, then hour, minute and
                            // second. Short text, non-digits or an impossible date throw and count
                            // as a bad read.
                            ir1 =int.Parse( clsGobal.strPresentTime.Substring(2,2));//month
                            ir2 = int.Parse(clsGobal.strPresentTime.Substring(4, 2));//day
                            ir = int.Parse(clsGobal.strPresentTime.Substring(0, 2));//year
                            
                            ir3 = int.Parse(clsGobal.strPresentTime.Substring(6, 2));//hour
                            ir4 = int.Parse(clsGobal.strPresentTime.Substring(8, 2));//minute
                            ir5 = int.Parse(clsGobal.strPresentTime.Substring(10, 2));//second

                            d1 = new System.DateTime(ir+2000,ir1,ir2,ir3,ir4,ir5);
                            
                            badcount = 0;

                            lblRealDateTime.Text = d1.ToString();
                        }
                        catch
                        {
                            badcount++;
                        }
                    }


                    

                    GetMeterStatus();
                    if (clsGobal.strErrMessage != "")
                    {
                        if (clsGobal.strErrMessage == "COM Error")
                        {
                            break;
                        }
                        badcount++;
                    }
                    else
                    {
                        badcount = 0;

                        f = clsGobal.bytStatus;
                    

                        // Same decoding as the first status read, except that while recording it
                        // also disables update time, print and save-to-meter.
                        if ((f & 0x20) == 0x20)
                        {
                            lblRecord.Text = "REC";
                            cmdErase.Enabled = false;
                            cmdDownload.Enabled = false;
                            cmdSave.Enabled = false;
                            cmdConnect.Enabled = true;
                            cmdLux.Enabled = false;
                            cmdFC.Enabled = false;
                            cmdUpdateTime.Enabled = false;
                            cmdPrint.Enabled = false;
                            cmdSaveToLogger.Enabled = false;
                    
                            lblMessage.Text = "Meter is recording, after recording stop, click Connect again for next operation.";

                        }
                        else
                        {
                            lblRecord.Text  = "";
                        }

                        if ((f & 0x08) == 0x08)
                            lblUnit.Text = "FC";
                        else
                            lblUnit.Text = "Lux";

               
                
                        if ((f & 0x10) == 0x10)
                            lblHold.Text = "Hold";
                        else
                            lblHold.Text = "";

                

                        switch (f & 0x03)
                        {
                            case 0://Normal
                                lblStatus.Text = "Normal";
                                break;
                            case 1://Max
                                lblStatus.Text = "Max";
                                break;
                            case 2://Min
                                lblStatus.Text = "Min";
                                break;
                            case 3://Average
                                lblStatus.Text = "Avg";
                                break;
                        }
                    }

                    

                    // With four reads per round, 16 consecutive failures (as few as four fully
                    // failed rounds) mark the connection lost.
                    if (badcount > 15)
                    {
                        
                        lblMessage.Text="Lost connection, please check the connection and battery, restart the program";
                        MessageBox.Show("Lost the connection, you need to restart the program");
                        
                        clsGobal.bConnected = false;
                        lblConnect.Text = "Disconnected";
                        break;
                    }
                }
                //End the Connection and update 
                if (clsGobal.strErrMessage == "COM Error")
                {
                    break;
                }
                
                if (!clsGobal.bConnected)
                {

                    DisableAll();
                    break;
                }


            }while(true);

            if (clsGobal.strErrMessage == "COM Error")
            {
                lblMessage.Text = "Meter is disconnected, please check the connection and re-connect";
                System.Windows.Forms.Application.DoEvents();
                clsGobal.bConnected = false;
            }

            if (!clsGobal.bConnected)
            {
                DisableAll();
            }

           


            // Connect stays available after the loop ends, so the user can start a new session.
            cmdConnect.Enabled = true;
            timStart.Enabled = false;
            System.Windows.Forms.Application.DoEvents();

            // A port fault shuts the application down: the exit flag is set, the port closed after
            // a 500 ms pause, and Application.Exit requested.
            if (clsGobal.strErrMessage == "COM Error")
            {
                clsGobal.bExit = true;
                
                try
                {
                    if (serialPort1.IsOpen)
                    {
                        System.Threading.Thread.Sleep(500);
                        System.Windows.Forms.Application.DoEvents();
                        serialPort1.Close();
                    }
                }
                catch
                {                    
                }
                MessageBox.Show("Meter is disconnected, please check the connection or battery");
                Application.Exit();
                Application.Exit();
            }

            // The exit menu and FormClosing only set bExit; the process actually ends here, after
            // the polling loop has returned.
            if (clsGobal.bExit)
                Environment.Exit(0);

        }

        private void timStart_Tick(object sender, EventArgs e)
        {

        }

        private void fileToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }



        /// <summary>
        /// Sets the flag that the polling loop checks, then closes the port after a pause so that a
        /// read already under way can finish first.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            clsGobal.bExit = true;
            
            try
            {
            if (serialPort1.IsOpen)
            {
                System.Threading.Thread.Sleep(500);
                System.Windows.Forms.Application.DoEvents();
                serialPort1.Close();
            }
            }
            catch
            {
                
            }
            Application.Exit();

        }

        /// <summary>
        /// Sends "[?]" and counts the port as the meter only if at least 8 bytes arrive within 900
        /// ms and the reply contains the expected identifier. Any exception becomes "COM Error" and
        /// returns false.
        /// </summary>
        public bool ConnectMeter()
        {

            bool bresult = false;

            string scmd;
            try
            {
               serialPort1.DiscardInBuffer();

                clsGobal.strErrMessage = "";

                scmd = "[?]";

                SendString(scmd);

                if (ReceiveResponse(8, 900)) 
                {
                    if (!(clsGobal.strReceive.IndexOf("TM203") == -1))//search the strreturn return index
                    {
                        bresult = true;
                        lblMessage.Text="Found the Lux FC Light Meter";
                    }

                }


            }
            catch
            {
                clsGobal.strErrMessage = "COM Error";
            }

            return bresult;

        }



        //Receive fixed number of response in the specify time
        public bool ReceiveResponse(int iReceiveNumber, int iMiniseconds)
        {
            // Spins without sleeping until at least iReceiveNumber bytes are buffered, then takes
            // everything available, which may be more than asked for. For limits under one second
            // it gives up just after iMiniseconds, setting "Time out" and returning false.
            System.DateTime timest = System.DateTime.Now;

            bool bresult = false;

              
            


            try
            {
                while (true)
                {
                    if (serialPort1.BytesToRead >= iReceiveNumber)
                    {
                        clsGobal.strReceive = serialPort1.ReadExisting();

                        bresult = true;
                        break;
                    }
                    else if ((System.DateTime.Now - timest).Milliseconds > iMiniseconds)
                    {
                        clsGobal.strErrMessage = "Time out";
                        break;
                    }
                }
            }
            catch (System.IO.IOException)
            {
                clsGobal.strErrMessage = "COM Error";
            }//IO Exception

            catch
            {
                clsGobal.strErrMessage = "Fail ReceiveRepsonse";
            }

            return bresult;
        }
        //Receive until the end of the receive string
        public bool ReceveBytesEnd(string endString, double dMiniseconds)
        {
            // Collects everything that arrives until endString appears anywhere in it, then stores
            // the whole text, opening '[' included, in clsGobal.strReceive. The timeout runs over
            // the total elapsed time, so a reply that trickles in must still end within
            // dMiniseconds; on timeout strReceive keeps its previous value.
            bool bresult = false;
            string strreceive;
            string mystring;
            
            System.DateTime timest = System.DateTime.Now;


            mystring = "";
            try
            {
                while (true)
                {
                    if (serialPort1.BytesToRead > 0)
                    {
                        strreceive = serialPort1.ReadExisting();
                        mystring += strreceive;
                        if (mystring.IndexOf(endString) != -1)
                        {
                            bresult = true;
                            clsGobal.strReceive = mystring;
                            break;
                        }
                    }
                    if ((System.DateTime.Now - timest).TotalMilliseconds > dMiniseconds)
                    {
                        clsGobal.strErrMessage = "Time out";
                        break;
                    }
                }
            }
            catch (System.IO.IOException)
            {
                clsGobal.strErrMessage = "COM Error";
            }//IO Exception
            catch
            {
                clsGobal.strErrMessage = "Fail SendString";
            }
            return bresult;
        }

        /// <summary>
        /// After the write, the LS number and value are read back from the meter and shown instead
        /// of the entered value; the number goes into lblGroupNumber and the value into
        /// lblIntervalSecond.
        /// </summary>
        private void cmdSetLSNumber_Click(object sender, EventArgs e)
        {
            clsGobal.strErrMessage = "";

            serialPort1.DiscardInBuffer();
            string strCommand;
            
                strCommand = "aaa";
                byte ibyte = System.Byte.Parse(strCommand);
                strCommand = "[5," + strCommand + "]";
                SendString(strCommand);
                if (clsGobal.strErrMessage != "")
                    return;

                if (!ReceveBytesEnd("]", 500))
                    return;

                GetLSNumber();
                if (clsGobal.strErrMessage != "")
                    return;

                GetLSValue();
                if (clsGobal.strErrMessage != "")
                    return;

                lblGroupNumber.Text = clsGobal.bytLSNumber.ToString();

                // The stored value is in thousandths: 1250 is shown as 1.25.
                float fcal = clsGobal.iLSValue / 1000.0f;
                lblIntervalSecond.Text = fcal.ToString();
        }

        /// <summary>
        /// A value of 2.0 or more is refused with a message and nothing is sent; otherwise the text
        /// goes out as "[6,...]" and the LS settings are read back.
        /// </summary>
        private void cmdSetLSValue_Click(object sender, EventArgs e)
        {
            clsGobal.strErrMessage = "";

            System.Threading.Thread.Sleep(500);

            serialPort1.DiscardInBuffer();
            string strCommand;
            
            
            
            
            strCommand = "abc";
            float f1 = float.Parse(strCommand);
            if (f1 >= 2.0f)
            {
                MessageBox.Show("Invalid LS Value");
            }
            else
            {
                strCommand = "[6," + strCommand + "]";
                SendString(strCommand);
                if (clsGobal.strErrMessage != "")
                    return;

                if (!ReceveBytesEnd("]", 500))
                {
                    return;
                }

                GetLSNumber();
                if (clsGobal.strErrMessage != "")
                    return;

                GetLSValue();
                if (clsGobal.strErrMessage != "")
                    return;


                lblGroupNumber.Text = clsGobal.bytLSNumber.ToString();
            }
        }

        private void label6_Click(object sender, EventArgs e)
        {

        }

        private void frmMain_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Setting bExit lets the polling loop, if it is running, leave on its next DoEvents; the
        /// sleep and DoEvents give it that chance before the form closes.
        /// </summary>
        private void frmMain_FormClosing(object sender, EventArgs e)
        {             
                clsGobal.bExit = true;
                System.Threading.Thread.Sleep(200);               
                
                Application.DoEvents();        
        }

        /// <summary>
        /// 0x77 clears bits 0x08 (FC unit) and 0x80 and keeps the rest: 0x29 becomes 0x21. The
        /// write is retried once if the first attempt reports an error.
        /// </summary>
        private void cmdLux_Click(object sender, EventArgs e)
        {

            clsGobal.bUnitLux = true;
            lblUnit.Text = "Lux";
            clsGobal.bytStatus &= 0x77;
            lblRealTimeData.Text = "";
            

            WriteMeterStatus();
            if (clsGobal.strErrMessage != "")
                WriteMeterStatus();

        }

        /// <summary>
        /// Sets the FC bit and clears bit 0x80: 0x21 becomes 0x29. The write is retried once on
        /// error.
        /// </summary>
        private void cmdFC_Click(object sender, EventArgs e)
        {

            clsGobal.bUnitLux = false;
            lblUnit.Text = "FC";
            clsGobal.bytStatus |= 0x08;                 //FC unit
            clsGobal.bytStatus &=0x7f;                  //Not CD

            lblRealTimeData.Text = "";
            WriteMeterStatus();

            if (clsGobal.strErrMessage != "")
                WriteMeterStatus();

        }

        /// <summary>
        /// Checks the link, asks for confirmation, and offers to save first when a download exists
        /// that bSaveToFileDone doesn't mark as saved. Only after a successful erase does it clear
        /// the list and turn off the data buttons.
        /// </summary>
        private void cmdErase_Click(object sender, EventArgs e)
        {

            if (!CheckConnection())
                return;


            DialogResult dResult;
            dResult = MessageBox.Show("Please confirm to erase all records", "Erase all records", MessageBoxButtons.YesNo);
            if (dResult == DialogResult.No)
                return;

            if (clsGobal.bDownloadDone)
            {
                
                if (!clsGobal.bSaveToFileDone)
                {
                    dResult = MessageBox.Show("Do you want to save the download records", "Save to file",MessageBoxButtons.YesNo);
                    if(dResult == DialogResult.Yes)
                    {
                        // PerformClick runs cmdSave_Click to completion before the erase command
                        // is sent.
                        cmdSave.PerformClick();

                    }
                
                }
            
            }


            EraseAllRecords();
            if (clsGobal.strErrMessage != "")
                return;
            cmdSave.Enabled = false;
            cmdErase.Enabled = false;
            cmdPrint.Enabled = false;
            cmdDownload.Enabled = false;
            lstAllRecord.Items.Clear();
            cmdConnect.Enabled = true;
        }

        /// <summary>
        /// Makes up to four attempts. Each sends "[P,000001]", then one "!" per record, parsing
        /// each reply of at least 8 bytes as one value, then "[b,nnn]" for each group header. A
        /// fully successful attempt ends the retries. The headers are then parsed, the rows and
        /// group list rebuilt, and the last group shown.
        /// </summary>
        private void cmdDownload_Click(object sender, EventArgs e)
        {
            float sFC;

            int ir, ir1, index, ir2, ir3, ir4, ir5;
            string si2;

            string[] strarray = null;

            
            string strSetup;
            string strRecord, strDate;


            // Relies on the record count read during Connect; nothing is refreshed here.
            if (clsGobal.lRecordNumber == 0)
            {
                MessageBox.Show("No Records are stored in the Memory");
                return;
            }

            if (!CheckConnection())
                return;

            DisableAll();


            lblMessage.Text="Downloading records...";
           

            int kbadcount=0;
            for (kbadcount = 0; kbadcount < 4; kbadcount++)
            {
                
                clsGobal.strErrMessage = "";

                System.Threading.Thread.Sleep(200);

                serialPort1.DiscardInBuffer();
                strSetup = "[P,000001]";
                SendString(strSetup);
                if (clsGobal.strErrMessage != "")
                    break;

                if (!ReceveBytesEnd("]", 500))
                {
                    break;
                }

                 lblDownload.Visible = true;
                 pBarDownload.Maximum = (int)clsGobal.lRecordNumber;
                 pBarDownload.Minimum = 0;
                 pBarDownload.Visible = true;
               
                 for (index = 1; index <= clsGobal.lRecordNumber; index++)
                {                                                          
                    
                    System.Threading.Thread.Sleep(1);

                    serialPort1.DiscardInBuffer();
                    strSetup = "!";

                    SendString(strSetup);

                    if (clsGobal.strErrMessage != "")
                    {
                        break;
                    }

                    // Each value reply must reach 8 bytes within 500 ms; the whole received text
                    // is what gets parsed.
                    if (!ReceiveResponse(8,500))
                    {
                        break;
                    }                    

                    sinRecordArray[index - 1] = float.Parse(clsGobal.strReceive);

                    //Display the progress                                                                                               
                    pBarDownload.Value = index;

                }//for

                if (clsGobal.strErrMessage == "")
                {
             
                     pBarDownload.Visible = false;
                     lblDownload.Visible = false;
                    for (index = 1; index <= clsGobal.iGroupNumber; index++)
                    {

                        serialPort1.DiscardInBuffer();

                        si2 = index.ToString();
                        // Group numbers are padded to three digits exactly as record numbers are
                        // in GetAllRecord.
                        if (si2.Length == 2)
                        {
                            si2 = si2.Insert(0, "0");
                        }
                        else if (si2.Length == 1)
                        {
                            si2 = si2.Insert(0, "00");
                        }

                        strSetup = "[b," + si2 + "]";


                        SendString(strSetup);
                        if (!ReceveBytesEnd("]", 500))
                        {
                            break;
                        }

                        strGroupInfoArray[index - 1] = clsGobal.strReceive;

                    }//for

                    // Only an attempt that ends with no error stops the retries; otherwise the
                    // outer loop starts again from "[P,000001]".
                    if (clsGobal.strErrMessage == "")
                    {
                        break;
                    }

                }//if

                //Download failed, download again
                
           }//for


            // After four failed attempts the lists are emptied and the buttons restored, so no
            // partial data is shown.
            if (clsGobal.strErrMessage != "")
            {
                lblMessage.Text = "Downloading records failed";
                pBarDownload.Visible = false;
                lblDownload.Visible = false;
                lstAllRecord.Items.Clear();
                combRece.Items.Clear();
                EnableAll();
                return;
            }

            //Split group information


            for (index = 1; index <= clsGobal.iGroupNumber; index++)
            {
               // Field 0 is the command prefix, 1 to 5 are the group number, start, end, interval
               // and date/time text, and field 6 is the zone with two trailing characters that are
               // dropped before parsing.
               strarray= strGroupInfoArray[index-1].Split(',');


               groupInfoTypeArray[index - 1].groupNumber = int.Parse(strarray[1]);
               groupInfoTypeArray[index - 1].startNumber = int.Parse(strarray[2]);
               groupInfoTypeArray[index - 1].endNumber = int.Parse(strarray[3]);
               groupInfoTypeArray[index - 1].Interval = int.Parse(strarray[4]);
               groupInfoTypeArray[index - 1].datetime = strarray[5];

               strRecord=strarray[6];
               strDate = strRecord.Substring(0, strRecord.Length - 2);
               groupInfoTypeArray[index - 1].zone = int.Parse(strDate);
            }

            lstAllRecord.Items.Clear();
            combRece.Items.Clear();




            for (index = 0; index < clsGobal.iGroupNumber; index++)
            {
                strRecord = groupInfoTypeArray[index].datetime;
                

                ir1 = Int32.Parse(strRecord.Substring(2, 2));
                ir2 = Int32.Parse(strRecord.Substring(4, 2));
                ir=Int32.Parse(strRecord.Substring(0, 2));

                ir3 = Int32.Parse(strRecord.Substring(6, 2));
                ir4 = Int32.Parse(strRecord.Substring(8, 2));
                ir5 = Int32.Parse(strRecord.Substring(10, 2));

               
              

               DateTime dRecordTime = new DateTime(ir + 2000, ir1, ir2, ir3,ir4,ir5);
               DateTime dEndTime = dRecordTime;
               
               dateStartTimeArray[index] = dRecordTime;
               // combRece gets one entry per group in group order, so its index plus one is the
               // group number that combRece_SelectedIndexChanged passes on.
               combRece.Items.Add(dRecordTime);
              

                // Record times are not stored by the meter; they are rebuilt from the group start
                // plus Interval seconds per record. A start of 11:00:00 with interval 5 and three
                // records gives 11:00:00, 11:00:05 and 11:00:10, and 11:00:10 becomes the group
                // end time.
                for (ir = groupInfoTypeArray[index].startNumber - 1; ir < groupInfoTypeArray[index].endNumber; ir++)
                {
                    Application.DoEvents();
                    dEndTime = dRecordTime;
                    // The stored value times 0.0929 fills the last column, headed FC in the save
                    // files: 100 gives 9.29.
                    sFC = sinRecordArray[ir] * 0.0929F;
                  
                    // Tab-separated row layout: time, group, interval, zone, value, scaled value.
                    // cmdSave_Click and the print tab stops depend on this order.
                    strDate = dRecordTime + "\t"
                           + groupInfoTypeArray[index].groupNumber.ToString() + "\t"
                           + groupInfoTypeArray[index].Interval.ToString() + "\t"
                           + groupInfoTypeArray[index].zone.ToString()+ "\t"

                       + sinRecordArray[ir].ToString() + "\t" + sFC.ToString();                  

                    
                    dRecordTime = dRecordTime.AddSeconds(groupInfoTypeArray[index].Interval);
                    
                    lstAllRecord.Items.Add(strDate);
                }
                dateEndTimeArray[index] = dEndTime;
            }
            // Selecting the last group raises combRece_SelectedIndexChanged, which already fills
            // the panel; the call below repeats it with the same group.
            combRece.SelectedIndex = clsGobal.iGroupNumber-1;
            UpdateGroupInformation(clsGobal.iGroupNumber);

            EnableAll();
            cmdSave.Enabled = true;
            cmdPrint.Enabled = true;
            
            // Tells cmdErase_Click that records are on the PC and may need saving before the
            // erase.
            clsGobal.bDownloadDone = true;
            
            lblMessage.Text = "Download All Records Passed";
        }

        /// <summary>
        /// Copies every list row, one per line, into a fresh StringReader so printing always starts
        /// from the first row, then prints only if the dialog is confirmed.
        /// </summary>
        private void cmdPrint_Click(object sender, EventArgs e)
      {

          //Put the data in the list box into the string reader
          string strPrintText;
          string strLine;

          //Printer dialog box and printer document variable
          printDlg1.Document = printDoc1;          
          strPrintText = "";

          foreach (Object objlist in lstAllRecord.Items)
          {
              strLine = objlist.ToString() + "\n";
              strPrintText = strPrintText + strLine;
          }

          myReader = new System.IO.StringReader(strPrintText);

          // Check if the diaglog button is pressed
          if (printDlg1.ShowDialog() == DialogResult.OK)
              //Print!
              printDoc1.Print();
        
        }

        /// <summary>
        /// Sends "[8,]". On acknowledgement it disables the device buttons, clears the list and
        /// marks recording as started in clsGobal.
        /// </summary>
        private void cmdStartRec_Click(object sender, EventArgs e)
        {

            clsGobal.strErrMessage = "";

            string strCommand;
          

            

            strCommand = "[8,]";
            SendString(strCommand);
            if (clsGobal.strErrMessage != "")
                return;

            if (!ReceveBytesEnd("]", 500))
            {
                return;
            }


            
            DisableAll();
            
             lstAllRecord.Items.Clear();
            
            clsGobal.bStartRec = true;
	        clsGobal.bGetCurrentSetting = false;

            lblMessage.Text = "Start storing records...";
        }

        /// <summary>
        /// Sends "[9,]" and, once acknowledged, re-enables the buttons and writes lPCStoreNumber
        /// rows from lstAllRecord to a .txt or .csv file. The csv branch expects at least eight tab
        /// fields per row. Afterwards it marks the data as saved and clears the list.
        /// </summary>
        private void cmdStopRec_Click(object sender, EventArgs e)
        {

            string strSetup;
            string spath;
            string sext;
            int ir;
            System.IO.StreamWriter swRecordFile;
            string si;
            string[] strarray=null;

            System.Threading.Thread.Sleep(500);       

            clsGobal.strErrMessage = "";

            serialPort1.DiscardInBuffer();

            strSetup = "[9,]";
            SendString(strSetup);
            if (clsGobal.strErrMessage != "")
                return;

            if (!ReceveBytesEnd("]", 500))
            {
                return;
            }

            clsGobal.bStartRec = false;

            EnableAll();


            saveFD1.Title = "Save as";
            DateTime d = DateTime.Now;
            saveFD1.FileName = "Light Record-" + d.Year + "-" 
                + d.Month +"-"+ d.Day + "-" + d.Hour 
                + "-" + d.Minute + "-" + d.Second ;
            saveFD1.Filter= "txt files (*.txt)|*.txt|Excel files (*.csv)|*.csv";
            saveFD1.OverwritePrompt = true;


            saveFD1.ShowDialog();
            pBarDownload.Visible = true;
            // One more than the rows written, so the largest value set, lPCStoreNumber - 1, stays
            // in range.
            pBarDownload.Maximum = (int)(clsGobal.lPCStoreNumber+1);
            pBarDownload.Minimum = 0;


            spath = saveFD1.FileName;
            sext = spath.Substring(spath.Length - 3);

            lblMessage.Text = "Saving Records to file...";

            if (sext == "txt")
            {
                strSetup = "Lux FC Light Meter" + "\n\n";
                 swRecordFile = new System.IO.StreamWriter(saveFD1.FileName,false);
                swRecordFile.WriteLine(strSetup);
              
                for (ir = 0; ir < clsGobal.lPCStoreNumber; ir++)
                {
                    Application.DoEvents();
                    lstAllRecord.SelectedIndex = ir;

                    strSetup = lstAllRecord.SelectedItem.ToString();
                    strarray= strSetup.Split('\t');


                    swRecordFile.WriteLine(strSetup);
                    pBarDownload.Value = ir;

                }
                swRecordFile.Close();
            }

            if (sext == "csv")
            {
                strSetup = "Lux FC Light Meter" + "\n\n";
                swRecordFile = new System.IO.StreamWriter(saveFD1.FileName, false);
                swRecordFile.WriteLine(strSetup);
                
                for (ir = 0; ir < clsGobal.lPCStoreNumber; ir++)
                {
                    Application.DoEvents();
                    lstAllRecord.SelectedIndex = ir;

                    strSetup = lstAllRecord.SelectedItem.ToString();
                    strarray = strSetup.Split('\t');

                    si = strarray[0] + "," + strarray[1] ;
                    si += "," + strarray[2] + "," + strarray[3];
                    si += "," + strarray[4] + "," + strarray[5]+ "," + strarray[6] + "," + strarray[7];


                    swRecordFile.WriteLine(si);
                    pBarDownload.Value = ir;

                }
                swRecordFile.Close();

            }
            
            lblMessage.Text="Saving record file done";
            pBarDownload.Visible = false;

            clsGobal.bSaveToFileDone = true;
            
            lstAllRecord.Items.Clear();
            cmdConnect.Enabled = true;
       

        }

        /// <summary>
        /// Keeps clsGobal.iHour in step with the box: values above 23 are clamped and written back.
        /// Empty or non-numeric text shows a message and resets to "00"; that reset raises this
        /// handler again, but "00" parses, so it stops there.
        /// </summary>
        private void txtHour_TextChanged(object sender, EventArgs e)
        {
            try
            {
                clsGobal.iHour = Int32.Parse(txtHour.Text);
                if (clsGobal.iHour >23)
                {
                    clsGobal.iHour = 23;
                    txtHour.Text = clsGobal.iHour.ToString();
                }
            }
            catch
            {
                MessageBox.Show("Invalid hour setting");
                clsGobal.iHour = 0;                
                txtHour.Text = "00";
            }
        }

        /// <summary>
        /// Same rule for minutes, clamped to 59, with "00" as the reset value.
        /// </summary>
        private void txtMinute_TextChanged(object sender, EventArgs e)
        {

            try
            {
                clsGobal.iMin = Int32.Parse(txtMinute.Text);
                if (clsGobal.iMin >59)
                {
                    clsGobal.iMin = 59;
                    txtMinute.Text = "59";
                }
            }
            catch
            {
                MessageBox.Show("Invalid minutes setting");
                clsGobal.iMin = 0;
                txtMinute.Text = "00";
               
            }

        }

        /// <summary>
        /// Same rule for seconds, clamped to 59, but the reset value is 2 ("02") rather than zero.
        /// </summary>
        private void txtSecond_TextChanged(object sender, EventArgs e)
        {

            try
            {
                clsGobal.iSec = Int32.Parse(txtSecond.Text);
                if (clsGobal.iSec > 59)
                {
                    clsGobal.iSec = 59;
                    txtSecond.Text = "59";
                }
            }
            catch
            {
                MessageBox.Show("Invalid seconds setting");
                clsGobal.iSec =2;
                txtSecond.Text = "02";
                
            }

        }

        /// <summary>
        /// Sets bit 0x80 and writes the status, retrying once. If the write succeeds it reads the
        /// distance and formats it into si2: unchanged when bDisUnit is set, otherwise times 3.2810
        /// and cut to five characters, so 2.5 gives 8.2025 and then "8.202".
        /// </summary>
        private void cmdCD_Click(object sender, EventArgs e)
        {
            clsGobal.bUnitLux = true;
            lblUnit.Text = "CD";
            clsGobal.bytStatus |= 0x80;     //CD


            lblRealTimeData.Text = "";
            WriteMeterStatus();

            if (clsGobal.strErrMessage != "")
                WriteMeterStatus();
            if (clsGobal.strErrMessage == "")
            {
                GetDistance();

                if (clsGobal.strErrMessage == "")
                {
                    float dstance;
                    string si2;
                    if (clsGobal.bDisUnit)
                    {
                        si2 = clsGobal.sDistance.ToString();


                    }
                    else//Feet
                    {

                        dstance = clsGobal.sDistance * 3.2810f;

                        si2 = dstance.ToString();
                        if (si2.Length >= 5)
                            si2 = si2.Substring(0, 5);

                    }
                }
            }
        }

        /// <summary>
        /// 0xBF clears only bit 0x40. After a successful write it marks distance as feet and shows
        /// the distance times 3.2810, cut to five characters, in lblZoneNumber.
        /// </summary>
        private void cmdFeet_Click(object sender, EventArgs e)
        {

            clsGobal.bytStatus &= 0xBF;
            lblRealTimeData.Text = "";


            WriteMeterStatus();

            if (clsGobal.strErrMessage != "")
                WriteMeterStatus();

            if (clsGobal.strErrMessage == "")
            {
                clsGobal.bDisUnit = false;
                lblRealDateTime.Text= "Feet";
 

                GetDistance();

                if (clsGobal.strErrMessage=="")
            {
                if (clsGobal.bDisUnit)
                {
                      lblZoneNumber.Text = clsGobal.sDistance.ToString();
                }
                else
                {
                    float   tmpf = clsGobal.sDistance * 3.2810f;
                   string  strresult = tmpf.ToString();
                    if (strresult.Length >= 5)
                        strresult = strresult.Substring(0,5);
                    
                    lblZoneNumber.Text = strresult;
                }
            }
            }
        }

        /// <summary>
        /// Sets bit 0x40. After a successful write it marks distance as meters and shows the
        /// distance as read in lblZoneNumber.
        /// </summary>
        private void cmdMeter_Click(object sender, EventArgs e)
        {

           
                clsGobal.bytStatus |= 0x40;//meter bits
                lblRealTimeData.Text = "";


                WriteMeterStatus();

                if (clsGobal.strErrMessage != "")
                    WriteMeterStatus();

                if (clsGobal.strErrMessage == "")
                {
                    clsGobal.bDisUnit = true;
                    lblRealDateTime.Text="Meter";
                    GetDistance();

                    if (clsGobal.strErrMessage=="")
                {
                    if (clsGobal.bDisUnit)
                    {
                       
                            lblZoneNumber.Text = clsGobal.sDistance.ToString();
                      
                    }
                    else
                    {
                        float   tmpf = clsGobal.sDistance * 3.2810f;
                       string  strresult = tmpf.ToString();
                        if (strresult.Length >= 5)
                            strresult = strresult.Substring(0,5);
                        
                        lblZoneNumber.Text = strresult;
                    }
                }
                }
        }

        private void cmdSetDistance_Click(object sender, EventArgs e)
        {

        }

        private void txtDistance_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The combo's items follow group order, so index 0 is group 1; the selection must be
        /// valid, since -1 would ask for group 0.
        /// </summary>
        private void combRece_SelectedIndexChanged(object sender, EventArgs e)
        {
            int igroup;
           igroup= combRece.SelectedIndex+1;
           UpdateGroupInformation(igroup);
        }

        /// <summary>
        /// Sends the PC clock as "[J,YYMMDDhhmmss]". Month, day, hour, minute and second get a
        /// leading zero when they have one digit, so March gives "03". The year field is year -
        /// 2000 unpadded.
        /// </summary>
        private void cmdUpdateTime_Click(object sender, EventArgs e)
        {
            string strCommand, si;
            int ir, ir1, i1, ir2, ir3, ir4;
            
            

            DateTime d = DateTime.Now;

            ir = d.Year - 2000;
            ir1 = d.Month;
            ir2 = d.Day;
            ir3 = d.Hour;
            ir4 = d.Minute;
            i1 = d.Second;

            si = ir.ToString();
            strCommand = si;
            
            si = ir1.ToString();
            if (si.Length == 1)
                strCommand += "0";
            strCommand += si;

            si = ir2.ToString();
            if (si.Length == 1)
                strCommand += "0";
            strCommand += si;

            si = ir3.ToString();
            if (si.Length == 1)
                strCommand += "0";
            strCommand += si;

            si = ir4.ToString();
            if (si.Length == 1)
                strCommand += "0";
            strCommand += si;


            si = i1.ToString();
            if (si.Length == 1)
                strCommand += "0";
            strCommand += si;

            strCommand = "[J," + strCommand + "]";

            clsGobal.strErrMessage = "";
            try
            {
                serialPort1.DiscardInBuffer();

                SendString(strCommand);
                if (clsGobal.strErrMessage == "COM Error")//IO Exception
                    return;

                if (!ReceveBytesEnd("]", 500))
                {
                    return;
                }

            }
            catch (System.IO.IOException)
            {
                clsGobal.strErrMessage = "COM Error";
            }//IO Exception

            catch (System.UnauthorizedAccessException)
            {
                clsGobal.strErrMessage = "COM Error";
            }

            catch (System.InvalidOperationException)
            {
                clsGobal.strErrMessage = "COM Error";
            }

            
            catch
            {
                clsGobal.strErrMessage = "Fail Update time";
                
            }

        }

        /// <summary>
        /// Checks the link (three battery probes), then writes the zone and, only if that
        /// succeeded, the interval; each write updates its label on success.
        /// </summary>
        private void cmdSaveToLogger_Click(object sender, EventArgs e)
        {

            lblMessage.Text = "Saving setings to the meter";
            

            CheckConnection();

            if (clsGobal.strErrMessage != "")
                return;

            
            WriteZone();
            if (clsGobal.strErrMessage != "")
                return;

            WriteIntervalSecond();
 
        }

        /// <summary>
        /// Pads a one-digit zone to two digits, so "5" is sent as "[Z,05]"; the box allows at most
        /// two characters.
        /// </summary>
        public void WriteZone()
        {
            string strcommand;

            strcommand = txtZone.Text;
            if (strcommand.Length == 1)
                strcommand = "0" + strcommand;

            strcommand = "[Z," + strcommand + "]";

            clsGobal.strErrMessage = "";
            try
            {
                serialPort1.DiscardInBuffer();

                SendString(strcommand);
                if (clsGobal.strErrMessage == "COM Error")//IO Exception
                    return;

                if (!ReceveBytesEnd("]", 500))
                {
                    return;
                }

            }
            catch (System.IO.IOException)
            {
                clsGobal.strErrMessage = "COM Error";
            }

            catch (System.UnauthorizedAccessException)
            {
                clsGobal.strErrMessage = "COM Error";
            }

            catch (System.InvalidOperationException)
            {
                clsGobal.strErrMessage = "COM Error";
            }
                
            catch
            {
                clsGobal.strErrMessage = "Fail Write Zone";                

            }
            if (clsGobal.strErrMessage == "")
                lblZoneNumber.Text = txtZone.Text;

        }

        /// <summary>
        /// Total seconds = hours*3600 + minutes*60 + seconds, left-padded to six digits: 0 h 1 min
        /// 30 s gives 90 and "[I,000090]", and the clamped maximum of 23:59:59 gives 86399 and
        /// "[I,086399]". The boxes' TextChanged handlers reset bad text to digits, which keeps
        /// these parses from failing.
        /// </summary>
        public void WriteIntervalSecond()
        {
            string strcommand, strresult,sic;
            int itotal;
            

                itotal = int.Parse(txtHour.Text) * 3600;
                
                itotal += int.Parse (txtMinute.Text )* 60;
                itotal += int.Parse(txtSecond.Text); 

                strcommand = itotal.ToString();
                strresult = "" ;

                    if (strcommand.Length == 1)
                        strresult = "00000";
                    if (strcommand.Length == 2)
                        strresult = "0000";
                    if (strcommand.Length == 3)
                        strresult = "000";
                    if (strcommand.Length == 4)
                        strresult = "00";
                    if (strcommand.Length == 5)
                        strresult = "0";


                    sic = strresult + strcommand;

                    strcommand = "[I," + sic + "]";

                    clsGobal.strErrMessage = "";
                    try
                    {
                        serialPort1.DiscardInBuffer();

                        SendString(strcommand);
                        if (clsGobal.strErrMessage == "COM Error")
                            return;

                        if (!ReceveBytesEnd("]", 500))
                        {                            
                            return;
                        }

                    }
                    catch (System.IO.IOException)
                    {
                        clsGobal.strErrMessage = "COM Error";
                    }

                   catch (System.UnauthorizedAccessException)
                    {
                        clsGobal.strErrMessage = "COM Error";
                    }

                   catch (System.InvalidOperationException)
                   {
                       clsGobal.strErrMessage = "COM Error";
                   }

                    
                    catch
                    {
                        clsGobal.strErrMessage = "Fail write interval second";

                    }

                    // The label shows the interval as total seconds, the same form Connect reads
                    // back from the meter.
                    if (clsGobal.strErrMessage == "")
                        lblIntervalSecond.Text = itotal.ToString();
        }

        private void txtMinute_TextChanged_1(object sender, EventArgs e)
        {

        }
    }
}
