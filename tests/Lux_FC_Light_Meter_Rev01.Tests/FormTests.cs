/*
 * Drives frmMain through the real user flows and checks what the form shows, what the meter
 * reports back and which files appear. Each test runs inside MeterForm.Run on its own STA thread
 * and builds a MeterForm. A MeterForm given no argument starts the meter script with
 * MeterForm.Memory; one given null starts no meter. Dialog answers are queued with Answer before
 * the click that opens the dialog. Actions that need a live connection go in the job passed to
 * Connect, which runs inside Connect's polling loop. Later Get… calls read values back from the
 * meter into the static clsGobal fields.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;


namespace LEDTest.Tests
{
    public class FormTests
    {
        /// <summary>
        /// These are the list lines expected after a download of MeterForm.Memory. Group 1 holds
        /// three readings taken 5 s apart in zone 1. Group 2 holds two readings taken 60 s apart in
        /// zone 2. Each time is the group's start plus its interval times the reading's position.
        /// </summary>
        static readonly string[] Records =
        {
            Row(new DateTime(2026, 12, 9, 8, 0, 0), 1, 5, 1, 512.3f),
            Row(new DateTime(2026, 12, 9, 8, 0, 5), 1, 5, 1, 498.0f),
            Row(new DateTime(2026, 12, 9, 8, 0, 10), 1, 5, 1, 501.7f),
            Row(new DateTime(2026, 12, 9, 12, 0, 0), 2, 60, 2, 20.5f),
            Row(new DateTime(2026, 12, 9, 12, 1, 0), 2, 60, 2, 21.0f),
        };

        /// <summary>
        /// Builds a tab-separated row ending with FC = lux × 0.0929, using the current culture's
        /// default text for the time and the numbers. The download test compares the list box's
        /// text to these rows, so both sides must format the same way.
        /// </summary>
        static string Row(DateTime time, int group, int interval, int zone, float lux)
        {
            return time + "\t" + group + "\t" + interval + "\t" + zone + "\t" + lux + "\t" + lux * 0.0929f;
        }

        static void AssertNear(DateTime expected, DateTime actual)
        {
            // A 5 s margin each way absorbs the time between the meter reading its clock and the
            // test reading DateTime.Now.
            Assert.InRange((actual - expected).TotalSeconds, -5, 5);
        }

        [Fact]
        public void StartShowsTheMainWindowReadyToConnect()
        {
            MeterForm.Run(() =>
            {
                // Null memory starts no meter process, so this checks the form as it opens before
                // any connection.
                using (MeterForm m = new MeterForm(null))
                {
                    Assert.Equal("Lux/FC Light Meter Rev 01", m.Form.Text);
                    Assert.True(m.Find<Button>("cmdConnect").Enabled);
                    // Before connecting, only Connect is enabled; the second Assert argument names
                    // the failing button.
                    foreach (string name in new[] { "cmdDownload", "cmdErase", "cmdUpdateTime", "cmdSave", "cmdPrint" })
                        Assert.False(m.Find<Button>(name).Enabled, name);
                }
            });
        }

        [Fact]
        public void ConnectShowsTheMetersStateAndSettings()
        {
            MeterForm.Run(() =>
            {
                using (MeterForm m = new MeterForm())
                {
                    // The meter's clock starts from Memory's clock line and the test expects it to
                    // have run on, so the elapsed time since this moment is added to the expected
                    // time.
                    DateTime connected = DateTime.Now;
                    m.Connect();

                    // The expected values follow from Memory: 2 group lines, 3 + 2 = 5 readings,
                    // interval 5, zone 1 and the reading 512.3.
                    Assert.Equal("2", m.Find<Label>("lblGroupNumber").Text);
                    Assert.Equal("5", m.Find<Label>("lblRecordNumber").Text);
                    Assert.Equal("5", m.Find<Label>("lblIntervalSecond").Text);
                    Assert.Equal("1", m.Find<Label>("lblZoneNumber").Text);
                    Assert.Equal("512.3", m.Find<Label>("lblRealTimeData").Text);
                    Assert.Equal("Lux", m.Find<Label>("lblUnit").Text);
                    Assert.Equal("Normal", m.Find<Label>("lblStatus").Text);
                    Assert.Equal("", m.Find<Label>("lblHold").Text);
                    Assert.Equal("", m.Find<Label>("lblRecord").Text);
                    // Memory's battery 8950 is expected to show as 89 on the bar.
                    Assert.Equal(89, m.Find<ProgressBar>("pBarBatteryLevel").Value);
                    AssertNear(new DateTime(2026, 12, 10, 14, 30, 0) + (DateTime.Now - connected), DateTime.Parse(m.Find<Label>("lblRealDateTime").Text));
                    // An interval of 5 s splits into hour 0, minute 0 and second 5.
                    Assert.Equal(new[] { "0", "0", "5", "1" }, new[] { m.Form.txtHour.Text, m.Form.txtMinute.Text, m.Form.txtSecond.Text, m.Form.txtZone.Text });
                }
            });
        }

        [Fact]
        public void DownloadListsEveryRecordAndEachGroupsStart()
        {
            MeterForm.Run(() =>
            {
                using (MeterForm m = new MeterForm())
                {
                    // The download click happens inside Connect's loop because the connection ends
                    // when Connect returns.
                    m.Connect(() => m.Click("cmdDownload"));

                    Assert.Equal(Records, m.Find<ListBox>("lstAllRecord").Items.Cast<object>().Select(o => o.ToString()));
                    // The combo box holds one DateTime object per group, its start time, and not
                    // text.
                    Assert.Equal(new object[] { new DateTime(2026, 12, 9, 8, 0, 0), new DateTime(2026, 12, 9, 12, 0, 0) },
                        m.Find<ComboBox>("combRece").Items.Cast<object>());
                    Assert.Equal("Download All Records Passed", m.Find<Label>("lblMessage").Text);
                }
            });
        }

        [Fact]
        public void PickingAGroupShowsItsInformation()
        {
            MeterForm.Run(() =>
            {
                using (MeterForm m = new MeterForm())
                {
                    m.Connect(() => m.Click("cmdDownload"));
                    // Setting SelectedIndex raises the selection change that fills the group
                    // labels.
                    m.Find<ComboBox>("combRece").SelectedIndex = 0;

                    Assert.Equal("1", m.Find<Label>("lblGrpGroupNumber").Text);
                    Assert.Equal(new DateTime(2026, 12, 9, 8, 0, 0).ToString(), m.Find<Label>("lblGrpStartTime").Text);
                    // Group 1's end is its third reading, the start plus 2 × 5 s.
                    Assert.Equal(new DateTime(2026, 12, 9, 8, 0, 10).ToString(), m.Find<Label>("lblGrpEndTime").Text);
                    Assert.Equal("1", m.Find<Label>("lblGrpZoneNumber").Text);
                    Assert.Equal("5", m.Find<Label>("lblGrpIntervalSecond").Text);
                    // The record count 3 is the number of readings on group 1's line in Memory.
                    Assert.Equal("3", m.Find<Label>("lblGrpRecordNumber").Text);
                }
            });
        }

        /// <summary>
        /// Returns a dialog answer for the save dialog. It finds the file-type combo by its
        /// "(*.txt)" text and the name combo by its default text starting "Light Record". The tests
        /// use type index 0 for text and 1 for CSV.
        /// </summary>
        static Action<Form> SaveAs(string path, int type)
        {
            return dialog =>
            {
                ComboBox[] boxes = MeterForm.All(dialog).OfType<ComboBox>().ToArray();
                boxes.First(b => b.Text.Contains("(*.txt)")).SelectedIndex = type;
                boxes.First(b => b.Text.StartsWith("Light Record")).Text = path;
                dialog.BeginInvoke((Action)(() => MeterForm.Press(dialog, "Save")));  // after this tick, so the overwrite prompt gets its answer
            };
        }

        [Fact]
        public void SaveToFileWritesTheRecordsAsTextAndCsv()
        {
            MeterForm.Run(() =>
            {
                using (MeterForm m = new MeterForm())
                {
                    string txt = Path.Combine(m.Folder, "records.txt"), csv = Path.Combine(m.Folder, "records.csv");
                    // A file that already exists makes the first save meet the overwrite case. The
                    // OK answer queued between the two save dialogs goes to the prompt this
                    // raises.
                    File.WriteAllText(txt, "an older file\n");
                    m.Answer(SaveAs(txt, 0));
                    m.Answer("OK");
                    m.Answer(SaveAs(csv, 1));
                    m.Connect(() =>
                    {
                        m.Click("cmdDownload");
                        // Each Save click opens one save dialog and takes the next answer in the
                        // queue, txt first, then csv.
                        m.Click("cmdSave");
                        m.Click("cmdSave");
                    });

                    // Full equality of lines shows that the older text was replaced, not appended
                    // to.
                    Assert.Equal(new[] { "Lux FC Light Meter", "", "", "Records date and time\tGroup\tInterval\tZone\tLux\tFC" }.Concat(Records),
                        File.ReadAllLines(txt));
                    // The CSV has a different header and uses commas in place of the tabs of each
                    // record row.
                    Assert.Equal(new[] { "Lux FC Light Meter", "", "", "Date/Time,Group,Interval,Zone,Lux,FC" }.Concat(Records.Select(r => r.Replace('\t', ','))),
                        File.ReadAllLines(csv));
                }
            });
        }

        [Fact]
        public void PrintSendsTheRecordsToThePrinter()
        {
            MeterForm.Run(() =>
            {
                using (MeterForm m = new MeterForm())
                {
                    // Printed output is looked for as PDF files in HOME/PDF. The test needs a
                    // printer that writes there and the pdftotext tool.
                    string folder = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
                    // Going one second back lets a PDF stamped within the same second still count
                    // as newer.
                    DateTime printed = DateTime.Now.AddSeconds(-1);
                    // The OK answer goes to the print dialog.
                    m.Answer("OK");
                    m.Connect(() =>
                    {
                        m.Click("cmdDownload");
                        m.Click("cmdPrint");
                    });

                    string text = "";
                    // Polls at most 60 times, 500 ms apart, about 30 s in all. It stops once every
                    // field of every record appears in text, which holds the output of the last
                    // recent PDF read.
                    for (int i = 0; i < 60 && !Records.All(r => r.Split('\t').All(text.Contains)); i++)
                    {
                        Thread.Sleep(500);
                        foreach (string pdf in Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf") : new string[0])
                            if (File.GetLastWriteTime(pdf) > printed)
                            {
                                Process pdftotext = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
                                text = pdftotext.StandardOutput.ReadToEnd();
                                pdftotext.WaitForExit();
                            }
                    }
                    // Fields are checked one by one, not as whole rows, so the column spacing in
                    // the extracted text does not matter.
                    foreach (string record in Records)
                        foreach (string field in record.Split('\t'))
                            Assert.Contains(field, text);
                }
            });
        }

        [Fact]
        public void EraseAfterYesLeavesNoRecords()
        {
            MeterForm.Run(() =>
            {
                using (MeterForm m = new MeterForm())
                {
                    // Yes answers the confirmation that the erase click raises.
                    m.Answer("Yes");
                    m.Connect(() => m.Click("cmdErase"));
                    // Reads the count back from the meter into clsGobal.lRecordNumber after
                    // Connect has returned.
                    m.Form.GetRecordNumber();

                    Assert.Equal(0, clsGobal.lRecordNumber);
                    Assert.False(m.Find<Button>("cmdErase").Enabled);
                }
            });
        }

        [Fact]
        public void UpdateDateTimeSetsTheMetersClock()
        {
            MeterForm.Run(() =>
            {
                using (MeterForm m = new MeterForm())
                {
                    m.Connect(() => m.Click("cmdUpdateTime"));
                    // Reads the meter's clock into clsGobal.strPresentTime as 12 digits in
                    // yyMMddHHmmss form.
                    m.Form.GetPresentTime();

                    AssertNear(DateTime.Now, DateTime.ParseExact(clsGobal.strPresentTime, "yyMMddHHmmss", null));
                }
            });
        }

        [Fact]
        public void SaveSettingsWritesTheZoneAndIntervalTyped()
        {
            MeterForm.Run(() =>
            {
                using (MeterForm m = new MeterForm())
                {
                    m.Connect(() =>
                    {
                        m.Form.txtZone.Text = "7";
                        m.Form.txtHour.Text = "1";
                        m.Form.txtMinute.Text = "2";
                        m.Form.txtSecond.Text = "3";
                        // The fields are typed before the click so that the save sends zone 7 and
                        // an interval of 1 h 2 min 3 s.
                        m.Click("cmdSaveToLogger");
                    });
                    m.Form.GetZoneNumber();
                    m.Form.GetIntervalSecond();

                    Assert.Equal(7, clsGobal.iOldZoneNumber);
                    // 1 × 3600 + 2 × 60 + 3 = 3723 s.
                    Assert.Equal(3723, clsGobal.iOldInterval);
                    Assert.Equal("3723", m.Find<Label>("lblIntervalSecond").Text);
                }
            });
        }

        [Fact]
        public void SetToFcAndSetToLuxChangeTheMetersUnit()
        {
            MeterForm.Run(() =>
            {
                using (MeterForm m = new MeterForm())
                {
                    m.Connect(() =>
                    {
                        m.Click("cmdFC");
                        Assert.Equal("FC", m.Find<Label>("lblUnit").Text);
                        m.Form.GetMeterStatus();
                        // After FC the test expects bit 0x08 of the status byte to be set, and
                        // after Lux cleared.
                        Assert.Equal(0x08, clsGobal.bytStatus & 0x08);
                        m.Form.GetRealTimeData();
                        // This is 512.3 × 0.0929 = 47.59367 shown to two places. Exact float
                        // equality means the meter must report 47.59 itself.
                        Assert.Equal(47.59f, clsGobal.sLux);

                        m.Click("cmdLux");
                        Assert.Equal("Lux", m.Find<Label>("lblUnit").Text);
                        m.Form.GetMeterStatus();
                        Assert.Equal(0, clsGobal.bytStatus & 0x08);
                    });
                }
            });
        }

        [Fact]
        public void ExitClosesTheFormAndThePort()
        {
            MeterForm.Run(() =>
            {
                using (MeterForm m = new MeterForm())
                {
                    m.Connect();
                    // The port is a private field of frmMain, read through reflection.
                    Assert.True(((SerialPort)m.Field("serialPort1")).IsOpen);
                    ((ToolStripMenuItem)m.Form.MainMenuStrip.Items[0]).DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Exit").PerformClick();

                    Assert.False(((SerialPort)m.Field("serialPort1")).IsOpen);
                    Assert.True(m.Form.IsDisposed);
                }
            });
        }

        [Fact]
        public void ConnectWithNoMeterSaysSo()
        {
            MeterForm.Run(() =>
            {
                using (MeterForm m = new MeterForm(null))
                {
                    // With no meter answering, Connect's loop ends on its 15 s limit or when the
                    // form gives up.
                    m.Connect();

                    Assert.Equal("No DUT is found, please check the connections", m.Find<Label>("lblMessage").Text);
                    Assert.False(m.Find<Button>("cmdDownload").Enabled);
                }
            });
        }

        [Fact]
        public void SaveSettingsWithTheMeterGoneSaysItCannotCommunicate()
        {
            MeterForm.Run(() =>
            {
                using (MeterForm m = new MeterForm())
                {
                    m.Connect(() =>
                    {
                        // SIGSTOP freezes the meter process, so it stays present but stops
                        // replying.
                        Process.Start("kill", "-STOP " + m.Meter.Id).WaitForExit();
                        m.Form.txtZone.Text = "7";
                        m.Click("cmdSaveToLogger");
                    });

                    // Exactly one dialog is expected. Dialogs entries include the dialog's private
                    // string fields, so Contains finds the message text.
                    Assert.Contains("Cannot communicate to the meter, Please check the connection and the battery", m.Dialogs.Single());
                    Assert.False(m.Find<Button>("cmdSaveToLogger").Enabled);
                    // The zone label keeps the meter's old value 1 because the save never reached
                    // the meter.
                    Assert.Equal("1", m.Find<Label>("lblZoneNumber").Text);
                }
            });
        }

        [Fact]
        public void IntervalFieldsRejectWhatIsNotAnHourMinuteOrSecond()
        {
            MeterForm.Run(() =>
            {
                using (MeterForm m = new MeterForm(null))
                {
                    // OK answers the one message box that the bad hour text raises.
                    m.Answer("OK");
                    m.Form.txtHour.Text = "x";
                    // Lets the dialog timer answer and close that message before the next fields
                    // change.
                    Application.DoEvents();
                    m.Form.txtMinute.Text = "75";
                    m.Form.txtSecond.Text = "99";

                    Assert.Contains("Invalid hour setting", m.Dialogs.Single());
                    // "x" is replaced by "00", and 75 and 99 are held to 59. The single dialog
                    // shows that the out-of-range minute and second raise no message.
                    Assert.Equal(new[] { "00", "59", "59" }, new[] { m.Form.txtHour.Text, m.Form.txtMinute.Text, m.Form.txtSecond.Text });
                }
            });
        }

        [Fact]
        public void ARecordingMeterLocksTheButtons()
        {
            MeterForm.Run(() =>
            {
                // Status 32 in place of 0 is what the test expects the form to report as
                // recording.
                using (MeterForm m = new MeterForm(MeterForm.Memory.Replace("status 0", "status 32")))
                {
                    string[] enabled = null;
                    // Enabled buttons are gathered inside the loop, while the recording state is
                    // on screen.
                    m.Connect(() => enabled = MeterForm.All(m.Form).OfType<Button>().Where(b => b.Enabled).Select(b => b.Name).ToArray());

                    Assert.Equal(new[] { "cmdConnect" }, enabled);
                    Assert.Equal("REC", m.Find<Label>("lblRecord").Text);
                    Assert.Equal("Meter is recording, after recording stop, click Connect again for next operation.", m.Find<Label>("lblMessage").Text);
                }
            });
        }

        [Fact]
        public void ALowBatteryIsShown()
        {
            MeterForm.Run(() =>
            {
                // Battery 5800 in place of 8950 is expected to show "Low Battery" and a bar value
                // of 60.
                using (MeterForm m = new MeterForm(MeterForm.Memory.Replace("battery 8950", "battery 5800")))
                {
                    m.Connect();

                    Assert.Equal("Low Battery", m.Find<Label>("lblMessage").Text);
                    Assert.Equal(60, m.Find<ProgressBar>("pBarBatteryLevel").Value);
                }
            });
        }
    }
}
