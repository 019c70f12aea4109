namespace LEDTest
{
    partial class frmMain
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cmdSave = new System.Windows.Forms.Button();
            this.saveFD1 = new System.Windows.Forms.SaveFileDialog();
            this.lstAllRecord = new System.Windows.Forms.ListBox();
            this.timStart = new System.Windows.Forms.Timer(this.components);
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.cmdConnect = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdDownload = new System.Windows.Forms.Button();
            this.cmdErase = new System.Windows.Forms.Button();
            this.cmdPrint = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.lblRealDateTime = new System.Windows.Forms.Label();
            this.lblZoneNumber = new System.Windows.Forms.Label();
            this.lblZone = new System.Windows.Forms.Label();
            this.lblRecord = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblHold = new System.Windows.Forms.Label();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblRealTimeData = new System.Windows.Forms.Label();
            this.pBarBatteryLevel = new System.Windows.Forms.ProgressBar();
            this.label8 = new System.Windows.Forms.Label();
            this.lblRecordNumber = new System.Windows.Forms.Label();
            this.lblIntervalSecond = new System.Windows.Forms.Label();
            this.lblGroupNumber = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtZone = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtSecond = new System.Windows.Forms.TextBox();
            this.txtMinute = new System.Windows.Forms.TextBox();
            this.txtHour = new System.Windows.Forms.TextBox();
            this.Label21 = new System.Windows.Forms.Label();
            this.Label20 = new System.Windows.Forms.Label();
            this.Label14 = new System.Windows.Forms.Label();
            this.cmdSaveToLogger = new System.Windows.Forms.Button();
            this.cmdFC = new System.Windows.Forms.Button();
            this.cmdLux = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblDownload = new System.Windows.Forms.Label();
            this.pBarDownload = new System.Windows.Forms.ProgressBar();
            this.lblConnect = new System.Windows.Forms.Label();
            this.printDlg1 = new System.Windows.Forms.PrintDialog();
            this.printDoc1 = new System.Drawing.Printing.PrintDocument();
            this.cmdUpdateTime = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            this.combRece = new System.Windows.Forms.ComboBox();
            this.lblGrpRecordNumber = new System.Windows.Forms.Label();
            this.lblGrpIntervalSecond = new System.Windows.Forms.Label();
            this.lblGrpZoneNumber = new System.Windows.Forms.Label();
            this.lblGrpEndTime = new System.Windows.Forms.Label();
            this.lblGrpStartTime = new System.Windows.Forms.Label();
            this.lblGrpGroupNumber = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdSave
            // 
            this.cmdSave.Enabled = false;
            this.cmdSave.Location = new System.Drawing.Point(512, 68);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(129, 31);
            this.cmdSave.TabIndex = 0;
            this.cmdSave.Text = "Save To File";
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // saveFD1
            // 
            this.saveFD1.FileName = "Test one";
            this.saveFD1.Filter = "txt file (*.txt)|*.txt|Excel file(*.csv)|*.csv";
            // 
            // lstAllRecord
            // 
            this.lstAllRecord.FormattingEnabled = true;
            this.lstAllRecord.Location = new System.Drawing.Point(302, 306);
            this.lstAllRecord.Name = "lstAllRecord";
            this.lstAllRecord.Size = new System.Drawing.Size(478, 264);
            this.lstAllRecord.TabIndex = 1;
            // 
            // timStart
            // 
            this.timStart.Interval = 500;
            this.timStart.Tick += new System.EventHandler(this.timStart_Tick);
            // 
            // serialPort1
            // 
            this.serialPort1.BaudRate = 115200;
            this.serialPort1.DtrEnable = true;
            this.serialPort1.RtsEnable = true;
            // 
            // cmdConnect
            // 
            this.cmdConnect.Location = new System.Drawing.Point(-1, 68);
            this.cmdConnect.Name = "cmdConnect";
            this.cmdConnect.Size = new System.Drawing.Size(129, 31);
            this.cmdConnect.TabIndex = 2;
            this.cmdConnect.Text = "Connect";
            this.cmdConnect.UseVisualStyleBackColor = true;
            this.cmdConnect.Click += new System.EventHandler(this.cmdConnect_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(-1, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(781, 41);
            this.label1.TabIndex = 3;
            this.label1.Text = "Lux/FC Light Meter Rev 01";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmdDownload
            // 
            this.cmdDownload.Enabled = false;
            this.cmdDownload.Location = new System.Drawing.Point(123, 68);
            this.cmdDownload.Name = "cmdDownload";
            this.cmdDownload.Size = new System.Drawing.Size(129, 31);
            this.cmdDownload.TabIndex = 4;
            this.cmdDownload.Text = "DownLoad";
            this.cmdDownload.UseVisualStyleBackColor = true;
            this.cmdDownload.Click += new System.EventHandler(this.cmdDownload_Click);
            // 
            // cmdErase
            // 
            this.cmdErase.Enabled = false;
            this.cmdErase.Location = new System.Drawing.Point(249, 68);
            this.cmdErase.Name = "cmdErase";
            this.cmdErase.Size = new System.Drawing.Size(129, 31);
            this.cmdErase.TabIndex = 5;
            this.cmdErase.Text = "Erase";
            this.cmdErase.UseVisualStyleBackColor = true;
            this.cmdErase.Click += new System.EventHandler(this.cmdErase_Click);
            // 
            // cmdPrint
            // 
            this.cmdPrint.Enabled = false;
            this.cmdPrint.Location = new System.Drawing.Point(651, 68);
            this.cmdPrint.Name = "cmdPrint";
            this.cmdPrint.Size = new System.Drawing.Size(129, 31);
            this.cmdPrint.TabIndex = 6;
            this.cmdPrint.Text = "Print";
            this.cmdPrint.UseVisualStyleBackColor = true;
            this.cmdPrint.Click += new System.EventHandler(this.cmdPrint_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.lblRealDateTime);
            this.panel1.Controls.Add(this.lblZoneNumber);
            this.panel1.Controls.Add(this.lblZone);
            this.panel1.Controls.Add(this.lblRecord);
            this.panel1.Controls.Add(this.lblStatus);
            this.panel1.Controls.Add(this.lblHold);
            this.panel1.Controls.Add(this.lblUnit);
            this.panel1.Controls.Add(this.lblRealTimeData);
            this.panel1.Controls.Add(this.pBarBatteryLevel);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.lblRecordNumber);
            this.panel1.Controls.Add(this.lblIntervalSecond);
            this.panel1.Controls.Add(this.lblGroupNumber);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Location = new System.Drawing.Point(-1, 105);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(381, 160);
            this.panel1.TabIndex = 7;
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.label9.Location = new System.Drawing.Point(-2, 129);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(109, 22);
            this.label9.TabIndex = 25;
            this.label9.Text = "Meter Date/Time";
            // 
            // lblRealDateTime
            // 
            this.lblRealDateTime.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.lblRealDateTime.Location = new System.Drawing.Point(106, 129);
            this.lblRealDateTime.Name = "lblRealDateTime";
            this.lblRealDateTime.Size = new System.Drawing.Size(214, 22);
            this.lblRealDateTime.TabIndex = 24;
            this.lblRealDateTime.Text = "Meter";
            // 
            // lblZoneNumber
            // 
            this.lblZoneNumber.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.lblZoneNumber.Location = new System.Drawing.Point(81, 105);
            this.lblZoneNumber.Name = "lblZoneNumber";
            this.lblZoneNumber.Size = new System.Drawing.Size(54, 21);
            this.lblZoneNumber.TabIndex = 23;
            this.lblZoneNumber.Text = "lblZoneNumber";
            // 
            // lblZone
            // 
            this.lblZone.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.lblZone.Location = new System.Drawing.Point(-2, 104);
            this.lblZone.Name = "lblZone";
            this.lblZone.Size = new System.Drawing.Size(81, 23);
            this.lblZone.TabIndex = 22;
            this.lblZone.Text = "Zone:";
            // 
            // lblRecord
            // 
            this.lblRecord.Location = new System.Drawing.Point(279, 67);
            this.lblRecord.Name = "lblRecord";
            this.lblRecord.Size = new System.Drawing.Size(41, 23);
            this.lblRecord.TabIndex = 21;
            this.lblRecord.Text = "REC";
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(210, 67);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(41, 23);
            this.lblStatus.TabIndex = 19;
            this.lblStatus.Text = "MAX";
            // 
            // lblHold
            // 
            this.lblHold.Location = new System.Drawing.Point(152, 67);
            this.lblHold.Name = "lblHold";
            this.lblHold.Size = new System.Drawing.Size(52, 23);
            this.lblHold.TabIndex = 17;
            this.lblHold.Text = "HOLD";
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnit.Location = new System.Drawing.Point(276, 100);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(32, 20);
            this.lblUnit.TabIndex = 16;
            this.lblUnit.Text = "FC";
            // 
            // lblRealTimeData
            // 
            this.lblRealTimeData.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRealTimeData.Location = new System.Drawing.Point(180, 100);
            this.lblRealTimeData.Name = "lblRealTimeData";
            this.lblRealTimeData.Size = new System.Drawing.Size(71, 23);
            this.lblRealTimeData.TabIndex = 15;
            this.lblRealTimeData.Text = "0.000";
            this.lblRealTimeData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pBarBatteryLevel
            // 
            this.pBarBatteryLevel.Location = new System.Drawing.Point(155, 46);
            this.pBarBatteryLevel.Maximum = 90;
            this.pBarBatteryLevel.Minimum = 60;
            this.pBarBatteryLevel.Name = "pBarBatteryLevel";
            this.pBarBatteryLevel.Size = new System.Drawing.Size(165, 16);
            this.pBarBatteryLevel.TabIndex = 14;
            this.pBarBatteryLevel.Value = 65;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Silver;
            this.label8.Location = new System.Drawing.Point(152, 23);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(168, 20);
            this.label8.TabIndex = 13;
            this.label8.Text = "Battery Level";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRecordNumber
            // 
            this.lblRecordNumber.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.lblRecordNumber.Location = new System.Drawing.Point(81, 49);
            this.lblRecordNumber.Name = "lblRecordNumber";
            this.lblRecordNumber.Size = new System.Drawing.Size(65, 23);
            this.lblRecordNumber.TabIndex = 11;
            this.lblRecordNumber.Text = "0";
            // 
            // lblIntervalSecond
            // 
            this.lblIntervalSecond.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.lblIntervalSecond.Location = new System.Drawing.Point(78, 77);
            this.lblIntervalSecond.Name = "lblIntervalSecond";
            this.lblIntervalSecond.Size = new System.Drawing.Size(68, 23);
            this.lblIntervalSecond.TabIndex = 9;
            this.lblIntervalSecond.Text = "1";
            // 
            // lblGroupNumber
            // 
            this.lblGroupNumber.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.lblGroupNumber.Location = new System.Drawing.Point(78, 23);
            this.lblGroupNumber.Name = "lblGroupNumber";
            this.lblGroupNumber.Size = new System.Drawing.Size(68, 23);
            this.lblGroupNumber.TabIndex = 7;
            this.lblGroupNumber.Text = "0";
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.label7.Location = new System.Drawing.Point(-2, 77);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(81, 23);
            this.label7.TabIndex = 5;
            this.label7.Text = "Interval Second";
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.label6.Location = new System.Drawing.Point(-2, 23);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(81, 23);
            this.label6.TabIndex = 3;
            this.label6.Text = "Total Group";
            this.label6.Click += new System.EventHandler(this.label6_Click);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.label5.Location = new System.Drawing.Point(-2, 50);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(81, 23);
            this.label5.TabIndex = 1;
            this.label5.Text = "Total Record";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.label2.Location = new System.Drawing.Point(-2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(379, 20);
            this.label2.TabIndex = 0;
            this.label2.Text = "Real Time Data";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.txtZone);
            this.panel2.Controls.Add(this.label19);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.txtSecond);
            this.panel2.Controls.Add(this.txtMinute);
            this.panel2.Controls.Add(this.txtHour);
            this.panel2.Controls.Add(this.Label21);
            this.panel2.Controls.Add(this.Label20);
            this.panel2.Controls.Add(this.Label14);
            this.panel2.Controls.Add(this.cmdSaveToLogger);
            this.panel2.Controls.Add(this.cmdFC);
            this.panel2.Controls.Add(this.cmdLux);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Location = new System.Drawing.Point(381, 105);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(395, 160);
            this.panel2.TabIndex = 8;
            // 
            // txtZone
            // 
            this.txtZone.AcceptsReturn = true;
            this.txtZone.BackColor = System.Drawing.SystemColors.Window;
            this.txtZone.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtZone.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtZone.Location = new System.Drawing.Point(89, 83);
            this.txtZone.MaxLength = 2;
            this.txtZone.Name = "txtZone";
            this.txtZone.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtZone.Size = new System.Drawing.Size(49, 20);
            this.txtZone.TabIndex = 105;
            this.txtZone.Text = "01";
            // 
            // label19
            // 
            this.label19.BackColor = System.Drawing.SystemColors.Control;
            this.label19.Cursor = System.Windows.Forms.Cursors.Default;
            this.label19.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label19.Location = new System.Drawing.Point(42, 86);
            this.label19.Name = "label19";
            this.label19.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label19.Size = new System.Drawing.Size(41, 17);
            this.label19.TabIndex = 104;
            this.label19.Text = "Zone";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(61, 27);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(256, 15);
            this.label4.TabIndex = 103;
            this.label4.Text = "Interval Time";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtSecond
            // 
            this.txtSecond.AcceptsReturn = true;
            this.txtSecond.BackColor = System.Drawing.SystemColors.Window;
            this.txtSecond.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtSecond.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSecond.Location = new System.Drawing.Point(317, 51);
            this.txtSecond.MaxLength = 2;
            this.txtSecond.Name = "txtSecond";
            this.txtSecond.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtSecond.Size = new System.Drawing.Size(49, 20);
            this.txtSecond.TabIndex = 102;
            this.txtSecond.Text = "05";
            this.txtSecond.TextChanged += new System.EventHandler(this.txtSecond_TextChanged);
            // 
            // txtMinute
            // 
            this.txtMinute.AcceptsReturn = true;
            this.txtMinute.BackColor = System.Drawing.SystemColors.Window;
            this.txtMinute.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtMinute.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtMinute.Location = new System.Drawing.Point(197, 50);
            this.txtMinute.MaxLength = 2;
            this.txtMinute.Name = "txtMinute";
            this.txtMinute.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtMinute.Size = new System.Drawing.Size(49, 20);
            this.txtMinute.TabIndex = 101;
            this.txtMinute.Text = "00";
            this.txtMinute.TextChanged += new System.EventHandler(this.txtMinute_TextChanged);
            // 
            // txtHour
            // 
            this.txtHour.AcceptsReturn = true;
            this.txtHour.BackColor = System.Drawing.SystemColors.Window;
            this.txtHour.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtHour.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtHour.Location = new System.Drawing.Point(89, 49);
            this.txtHour.MaxLength = 2;
            this.txtHour.Name = "txtHour";
            this.txtHour.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtHour.Size = new System.Drawing.Size(49, 20);
            this.txtHour.TabIndex = 100;
            this.txtHour.Text = "00";
            this.txtHour.TextChanged += new System.EventHandler(this.txtHour_TextChanged);
            // 
            // Label21
            // 
            this.Label21.BackColor = System.Drawing.SystemColors.Control;
            this.Label21.Cursor = System.Windows.Forms.Cursors.Default;
            this.Label21.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Label21.Location = new System.Drawing.Point(261, 50);
            this.Label21.Name = "Label21";
            this.Label21.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Label21.Size = new System.Drawing.Size(49, 17);
            this.Label21.TabIndex = 99;
            this.Label21.Text = "Second:";
            // 
            // Label20
            // 
            this.Label20.BackColor = System.Drawing.SystemColors.Control;
            this.Label20.Cursor = System.Windows.Forms.Cursors.Default;
            this.Label20.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Label20.Location = new System.Drawing.Point(149, 50);
            this.Label20.Name = "Label20";
            this.Label20.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Label20.Size = new System.Drawing.Size(41, 17);
            this.Label20.TabIndex = 98;
            this.Label20.Text = "Minute:";
            // 
            // Label14
            // 
            this.Label14.BackColor = System.Drawing.SystemColors.Control;
            this.Label14.Cursor = System.Windows.Forms.Cursors.Default;
            this.Label14.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Label14.Location = new System.Drawing.Point(41, 50);
            this.Label14.Name = "Label14";
            this.Label14.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Label14.Size = new System.Drawing.Size(41, 17);
            this.Label14.TabIndex = 97;
            this.Label14.Text = "Hour:";
            // 
            // cmdSaveToLogger
            // 
            this.cmdSaveToLogger.Enabled = false;
            this.cmdSaveToLogger.Location = new System.Drawing.Point(174, 80);
            this.cmdSaveToLogger.Name = "cmdSaveToLogger";
            this.cmdSaveToLogger.Size = new System.Drawing.Size(143, 23);
            this.cmdSaveToLogger.TabIndex = 9;
            this.cmdSaveToLogger.Text = "Save Settings to Meter";
            this.cmdSaveToLogger.UseVisualStyleBackColor = true;
            this.cmdSaveToLogger.Click += new System.EventHandler(this.cmdSaveToLogger_Click);
            // 
            // cmdFC
            // 
            this.cmdFC.Enabled = false;
            this.cmdFC.Location = new System.Drawing.Point(224, 124);
            this.cmdFC.Name = "cmdFC";
            this.cmdFC.Size = new System.Drawing.Size(64, 23);
            this.cmdFC.TabIndex = 7;
            this.cmdFC.Text = "Set To FC";
            this.cmdFC.UseVisualStyleBackColor = true;
            this.cmdFC.Click += new System.EventHandler(this.cmdFC_Click);
            // 
            // cmdLux
            // 
            this.cmdLux.Enabled = false;
            this.cmdLux.Location = new System.Drawing.Point(89, 124);
            this.cmdLux.Name = "cmdLux";
            this.cmdLux.Size = new System.Drawing.Size(70, 23);
            this.cmdLux.TabIndex = 5;
            this.cmdLux.Text = "Set To Lux";
            this.cmdLux.UseVisualStyleBackColor = true;
            this.cmdLux.Click += new System.EventHandler(this.cmdLux_Click);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.label3.Location = new System.Drawing.Point(3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(390, 20);
            this.label3.TabIndex = 0;
            this.label3.Text = "Settings";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMessage
            // 
            this.lblMessage.BackColor = System.Drawing.Color.FromArgb(255, 255, 245);
            this.lblMessage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.Location = new System.Drawing.Point(2, 574);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(647, 35);
            this.lblMessage.TabIndex = 10;
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(788, 24);
            this.menuStrip1.TabIndex = 12;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(92, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // lblDownload
            // 
            this.lblDownload.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDownload.Location = new System.Drawing.Point(299, 275);
            this.lblDownload.Name = "lblDownload";
            this.lblDownload.Size = new System.Drawing.Size(115, 26);
            this.lblDownload.TabIndex = 13;
            this.lblDownload.Text = "Downloading....";
            this.lblDownload.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDownload.Visible = false;
            // 
            // pBarDownload
            // 
            this.pBarDownload.Location = new System.Drawing.Point(413, 275);
            this.pBarDownload.Name = "pBarDownload";
            this.pBarDownload.Size = new System.Drawing.Size(367, 26);
            this.pBarDownload.TabIndex = 14;
            this.pBarDownload.Visible = false;
            // 
            // lblConnect
            // 
            this.lblConnect.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblConnect.Location = new System.Drawing.Point(655, 574);
            this.lblConnect.Name = "lblConnect";
            this.lblConnect.Size = new System.Drawing.Size(125, 35);
            this.lblConnect.TabIndex = 15;
            this.lblConnect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // printDlg1
            // 
            this.printDlg1.UseEXDialog = true;
            // 
            // printDoc1
            // 
            this.printDoc1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDoc1_PrintPage);
            // 
            // cmdUpdateTime
            // 
            this.cmdUpdateTime.Enabled = false;
            this.cmdUpdateTime.Location = new System.Drawing.Point(381, 68);
            this.cmdUpdateTime.Name = "cmdUpdateTime";
            this.cmdUpdateTime.Size = new System.Drawing.Size(129, 31);
            this.cmdUpdateTime.TabIndex = 16;
            this.cmdUpdateTime.Text = "Update Date/Time";
            this.cmdUpdateTime.UseVisualStyleBackColor = true;
            this.cmdUpdateTime.Click += new System.EventHandler(this.cmdUpdateTime_Click);
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.combRece);
            this.panel4.Controls.Add(this.lblGrpRecordNumber);
            this.panel4.Controls.Add(this.lblGrpIntervalSecond);
            this.panel4.Controls.Add(this.lblGrpZoneNumber);
            this.panel4.Controls.Add(this.lblGrpEndTime);
            this.panel4.Controls.Add(this.lblGrpStartTime);
            this.panel4.Controls.Add(this.lblGrpGroupNumber);
            this.panel4.Controls.Add(this.label18);
            this.panel4.Controls.Add(this.label17);
            this.panel4.Controls.Add(this.label16);
            this.panel4.Controls.Add(this.label15);
            this.panel4.Controls.Add(this.label13);
            this.panel4.Controls.Add(this.label12);
            this.panel4.Controls.Add(this.label11);
            this.panel4.Controls.Add(this.label10);
            this.panel4.Location = new System.Drawing.Point(-1, 271);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(297, 299);
            this.panel4.TabIndex = 17;
            // 
            // combRece
            // 
            this.combRece.FormattingEnabled = true;
            this.combRece.Location = new System.Drawing.Point(142, 31);
            this.combRece.Name = "combRece";
            this.combRece.Size = new System.Drawing.Size(135, 21);
            this.combRece.TabIndex = 14;
            this.combRece.SelectedIndexChanged += new System.EventHandler(this.combRece_SelectedIndexChanged);
            // 
            // lblGrpRecordNumber
            // 
            this.lblGrpRecordNumber.BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            this.lblGrpRecordNumber.Location = new System.Drawing.Point(142, 224);
            this.lblGrpRecordNumber.Name = "lblGrpRecordNumber";
            this.lblGrpRecordNumber.Size = new System.Drawing.Size(135, 19);
            this.lblGrpRecordNumber.TabIndex = 13;
            // 
            // lblGrpIntervalSecond
            // 
            this.lblGrpIntervalSecond.BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            this.lblGrpIntervalSecond.Location = new System.Drawing.Point(142, 187);
            this.lblGrpIntervalSecond.Name = "lblGrpIntervalSecond";
            this.lblGrpIntervalSecond.Size = new System.Drawing.Size(135, 19);
            this.lblGrpIntervalSecond.TabIndex = 12;
            // 
            // lblGrpZoneNumber
            // 
            this.lblGrpZoneNumber.BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            this.lblGrpZoneNumber.Location = new System.Drawing.Point(142, 158);
            this.lblGrpZoneNumber.Name = "lblGrpZoneNumber";
            this.lblGrpZoneNumber.Size = new System.Drawing.Size(135, 19);
            this.lblGrpZoneNumber.TabIndex = 11;
            // 
            // lblGrpEndTime
            // 
            this.lblGrpEndTime.BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            this.lblGrpEndTime.Location = new System.Drawing.Point(142, 128);
            this.lblGrpEndTime.Name = "lblGrpEndTime";
            this.lblGrpEndTime.Size = new System.Drawing.Size(135, 19);
            this.lblGrpEndTime.TabIndex = 10;
            // 
            // lblGrpStartTime
            // 
            this.lblGrpStartTime.BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            this.lblGrpStartTime.Location = new System.Drawing.Point(142, 104);
            this.lblGrpStartTime.Name = "lblGrpStartTime";
            this.lblGrpStartTime.Size = new System.Drawing.Size(135, 19);
            this.lblGrpStartTime.TabIndex = 9;
            // 
            // lblGrpGroupNumber
            // 
            this.lblGrpGroupNumber.BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            this.lblGrpGroupNumber.Location = new System.Drawing.Point(142, 75);
            this.lblGrpGroupNumber.Name = "lblGrpGroupNumber";
            this.lblGrpGroupNumber.Size = new System.Drawing.Size(135, 19);
            this.lblGrpGroupNumber.TabIndex = 8;
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            this.label18.Location = new System.Drawing.Point(12, 224);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(124, 19);
            this.label18.TabIndex = 7;
            this.label18.Text = "Records in This Group:";
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            this.label17.Location = new System.Drawing.Point(12, 75);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(124, 19);
            this.label17.TabIndex = 6;
            this.label17.Text = "Group Number:";
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            this.label16.Location = new System.Drawing.Point(12, 104);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(124, 19);
            this.label16.TabIndex = 5;
            this.label16.Text = "Start Time:";
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            this.label15.Location = new System.Drawing.Point(12, 128);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(124, 19);
            this.label15.TabIndex = 4;
            this.label15.Text = "End Time:";
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            this.label13.Location = new System.Drawing.Point(12, 158);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(124, 19);
            this.label13.TabIndex = 3;
            this.label13.Text = "Zone Number:";
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            this.label12.Location = new System.Drawing.Point(12, 187);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(124, 19);
            this.label12.TabIndex = 2;
            this.label12.Text = "Interval Second:";
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            this.label11.Location = new System.Drawing.Point(12, 34);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(124, 19);
            this.label11.TabIndex = 1;
            this.label11.Text = "Select Group Start Time";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(67, 5);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(117, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Group Information Data";
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(788, 613);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.cmdUpdateTime);
            this.Controls.Add(this.lblConnect);
            this.Controls.Add(this.pBarDownload);
            this.Controls.Add(this.lblDownload);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.cmdPrint);
            this.Controls.Add(this.cmdErase);
            this.Controls.Add(this.cmdDownload);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmdConnect);
            this.Controls.Add(this.lstAllRecord);
            this.Controls.Add(this.cmdSave);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmMain";
            this.Text = "Lux/FC Light Meter Rev 01";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button cmdSave;
        private System.Windows.Forms.SaveFileDialog saveFD1;
        private System.Windows.Forms.ListBox lstAllRecord;
        private System.Windows.Forms.Timer timStart;
        private System.IO.Ports.SerialPort serialPort1;
        private System.Windows.Forms.Button cmdConnect;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmdDownload;
        private System.Windows.Forms.Button cmdErase;
        private System.Windows.Forms.Button cmdPrint;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.Button cmdSaveToLogger;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblRecordNumber;
        private System.Windows.Forms.Label lblIntervalSecond;
        private System.Windows.Forms.Label lblGroupNumber;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ProgressBar pBarBatteryLevel;
        private System.Windows.Forms.Label lblRealTimeData;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Label lblRecord;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblHold;
        private System.Windows.Forms.Label lblDownload;
        private System.Windows.Forms.ProgressBar pBarDownload;
        private System.Windows.Forms.Label lblConnect;
        private System.Windows.Forms.PrintDialog printDlg1;
        private System.Drawing.Printing.PrintDocument printDoc1;
        private System.Windows.Forms.Label lblRealDateTime;
        private System.Windows.Forms.Label lblZoneNumber;
        private System.Windows.Forms.Label lblZone;
        private System.Windows.Forms.Button cmdUpdateTime;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox combRece;
        private System.Windows.Forms.Label lblGrpRecordNumber;
        private System.Windows.Forms.Label lblGrpIntervalSecond;
        private System.Windows.Forms.Label lblGrpZoneNumber;
        private System.Windows.Forms.Label lblGrpEndTime;
        private System.Windows.Forms.Label lblGrpStartTime;
        private System.Windows.Forms.Label lblGrpGroupNumber;
        private System.Windows.Forms.Button cmdFC;
        private System.Windows.Forms.Button cmdLux;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.TextBox txtSecond;
        public System.Windows.Forms.TextBox txtMinute;
        public System.Windows.Forms.TextBox txtHour;
        public System.Windows.Forms.Label Label21;
        public System.Windows.Forms.Label Label20;
        public System.Windows.Forms.Label Label14;
        public System.Windows.Forms.TextBox txtZone;
        public System.Windows.Forms.Label label19;
    }
}
