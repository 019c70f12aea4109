/*
 * Runs the real frmMain on the calling thread and talks to it as a user would. Each instance gets
 * a fresh temporary folder as the current directory, writes the meter memory text there as
 * meter.txt and starts the Python meter script on COM3. A 100 ms timer on the UI thread answers
 * each new modal dialog with the next queued answer, or Cancel when none is queued, and logs the
 * dialog's text. Connect clicks Connect and uses a second timer to run a job inside the form's
 * polling loop, then clears clsGobal.bConnected to end it. Dispose stops the timer, closes the
 * form, kills the meter and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]


namespace LEDTest.Tests
{
    // The real frmMain, worked as a user does, against the meter stand-in (stubs/meter.py)
    // started on COM3 in a temporary folder that is the current directory.
    class MeterForm : IDisposable
    {
        /// <summary>
        /// Memory's clock line holds 12 digits in yyMMddHHmmss form. Each group line gives a start
        /// time in that form, then the interval, the zone and the readings.
        /// </summary>
        public const string Memory = "status 0\nbattery 8950\nreading 512.3\nclock 261210143000\nzone 1\ninterval 5\n"
            + "group 261209080000 5 1 512.3 498.0 501.7\ngroup 261209120000 60 2 20.5 21.0\n";

        public readonly frmMain Form;
        /// <summary>
        /// A Guid in the name gives each instance its own folder.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "meter-" + Guid.NewGuid().ToString("N"));
        public readonly Process Meter;
        public readonly List<string> Dialogs = new List<string>();
        readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        readonly HashSet<Form> answered = new HashSet<Form>();
        /// <summary>
        /// A Forms timer ticks on the UI thread, including inside a modal dialog's message loop,
        /// which is how open dialogs get answered.
        /// </summary>
        readonly System.Windows.Forms.Timer dialogTimer = new System.Windows.Forms.Timer { Interval = 100 };

        // Runs a test on a thread of its own, as the program's main thread.
        public static void Run(Action test)
        {
            Exception failure = null;
            // The exception is caught on the test thread so that Run can rethrow it on the
            // caller's thread with its stack trace kept.
            Thread thread = new Thread(() => { try { test(); } catch (Exception e) { failure = e; } });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
        }

        public MeterForm(string memory = Memory)
        {
            Directory.CreateDirectory(Folder);
            // Relative paths such as meter.txt, COM3 and the form's own files all resolve inside
            // Folder.
            Environment.CurrentDirectory = Folder;
            // The clsGobal fields are static and outlive the form, so each test resets them; the
            // assembly attribute keeps tests from running in parallel.
            clsGobal.bConnected = clsGobal.bExit = clsGobal.bDownloadDone = clsGobal.bSaveToFileDone = false;
            clsGobal.lRecordNumber = clsGobal.iGroupNumber = clsGobal.bytStatus = 0;
            if (memory != null)
            {
                File.WriteAllText("meter.txt", memory);
                string stubs = AppDomain.CurrentDomain.BaseDirectory;
                // Walks up from the test binaries until a folder holding "stubs" is found.
                // TrimEnd('/') stops GetDirectoryName from returning the same path again.
                while (!Directory.Exists(Path.Combine(stubs, "stubs")))
                    stubs = Path.GetDirectoryName(stubs.TrimEnd('/'));
                Meter = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(stubs, "stubs", "meter.py") + "\" COM3 meter.txt") { UseShellExecute = false });
                // Waits up to 100 × 50 ms, 5 s, for the script to create COM3.
                for (int i = 0; i < 100 && !File.Exists("COM3"); i++)
                    Thread.Sleep(50);
            }
            // The timer starts before the form is made, so dialogs raised while it loads are
            // answered too.
            dialogTimer.Tick += delegate { AnswerDialogs(); };
            dialogTimer.Start();
            Form = new frmMain();
            Form.Show();
            // Lets the form's load and first paint messages run before the test goes on.
            Application.DoEvents();
        }

        public T Find<T>(string name) where T : Control
        {
            // Searches nested controls. A name that is missing throws on [0].
            return (T)Form.Controls.Find(name, true)[0];
        }

        public void Click(string name)
        {
            Find<Button>(name).PerformClick();
        }

        public object Field(string name)
        {
            return typeof(frmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        // The next modal dialog (MessageBox, SaveFileDialog, PrintDialog) gets this answer.
        public void Answer(Action<Form> answer)
        {
            answers.Enqueue(answer);
        }

        public void Answer(string button)
        {
            Answer(dialog => Press(dialog, button));
        }

        public static void Press(Control dialog, string button)
        {
            foreach (Button b in All(dialog).OfType<Button>())
                if (b.Text.Replace("&", "") == button)
                {
                    b.PerformClick();
                    return;
                }
            throw new InvalidOperationException("No " + button + " button");
        }

        /// <summary>
        /// Depth-first, each parent before its children.
        /// </summary>
        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c))
                    yield return d;
            }
        }

        void AnswerDialogs()
        {
            // Works on a copy because answering a dialog can close it and change OpenForms.
            foreach (Form dialog in Application.OpenForms.Cast<Form>().ToList())
            {
                if (dialog == Form || !dialog.Visible || answered.Contains(dialog))
                    continue;
                answered.Add(dialog);  // until it closes: Mono shows the same dialog form again on the next ShowDialog
                dialog.VisibleChanged += delegate { if (!dialog.Visible) answered.Remove(dialog); };
                // Saves the title and all private string fields, so message text held only in a
                // field can be asserted.
                Dialogs.Add(dialog.Text + "|" + string.Join("|", dialog.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                    .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(dialog))));
                if (answers.Count > 0)
                    answers.Dequeue()(dialog);
                else
                    dialog.DialogResult = DialogResult.Cancel;
            }
        }

        // Clicks Connect, runs the job at the top of the polling loop once the form has shown its first
        // refresh from the meter (not while a command waits for its reply, which lets ticks in too),
        // then ends Connect's polling loop as the program does when the connection is lost.
        public void Connect(Action job = null)
        {
            Exception failure = null;
            DateTime start = DateTime.Now;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // Any frmMain method other than cmdConnect_Click on the stack means a command is
                // running and pumping messages while it waits.
                bool inCommand = new StackTrace().GetFrames().Any(f => f.GetMethod().DeclaringType == typeof(frmMain) && f.GetMethod().Name != "cmdConnect_Click");
                // Waits while the clock label still shows its first text "Meter", or a command is
                // running, but no longer than 15 s in all.
                if ((Find<Label>("lblRealDateTime").Text == "Meter" || inCommand) && DateTime.Now - start < TimeSpan.FromSeconds(15))
                    return;
                timer.Stop();
                try { job?.Invoke(); } catch (Exception e) { failure = e; }
                // Clearing bConnected is what ends the polling loop in cmdConnect_Click.
                clsGobal.bConnected = false;
            };
            timer.Start();
            // Blocks until the Connect handler returns; the timer's ticks run inside it.
            Click("cmdConnect");
            timer.Dispose();
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
        }

        public void Dispose()
        {
            dialogTimer.Dispose();
            Form.Dispose();
            if (Meter != null)
            {
                Meter.Kill();
                Meter.WaitForExit();
            }
            // Leaves the folder before deleting it, so it is no longer the current directory.
            Environment.CurrentDirectory = Path.GetTempPath();
            Directory.Delete(Folder, true);
        }
    }
}
