/*
 * Runs the real Form1 under xUnit. Start writes the test's device lines to a temporary file, sets
 * an environment variable to that file's path, sends log4net output to an in-memory appender, and
 * fills Program's static adapter fields before it creates and shows Form1. A 50 ms Windows Forms
 * timer then watches the open forms. It hands the first visible Form_SetIP to fillDialog, and it
 * records and closes every form that has a private msgbox_text field. Reflection helpers read
 * Form1's private fields and controls. Dispose stops the timer and closes the form before it frees
 * the adapter handle and deletes the file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using log4net.Appender;
using log4net.Config;
using velretro.miteRoionProtocol;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ESTService.Tests
{
    /// <summary>
    /// Starts the program as Program.Main does (ADP.Init with the stand-in library, then Form1)
    /// on a devices table of the test's own, and closes every message box that comes up,
    /// keeping its text.
    /// </summary>
    public class FormHarness : IDisposable
    {
        protected Form1 form;
        protected readonly List<string> messages = new List<string>();
        protected readonly MemoryAppender log = new MemoryAppender();
        /// <summary>
        /// Created empty when the harness is constructed, filled by Start and deleted by Dispose.
        /// </summary>
        private readonly string devicesFile = Path.GetTempFileName();
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, and only while messages are pumped, for
        /// example by WaitIdle's DoEvents loop.
        /// </summary>
        private readonly System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 50 };
        /// <summary>
        /// Used once. CloseDialogs clears it after the first call, so later ticks leave the dialog
        /// alone.
        /// </summary>
        protected Action<Form_SetIP> fillDialog;

        /// <summary>
        /// Call this once per test, because each call adds another Tick handler. With no lines the
        /// table file is empty.
        /// </summary>
        protected void Start(params string[] devices)
        {
            File.WriteAllLines(devicesFile, devices);
            Environment.SetEnvironmentVariable("MITEROION_DEVICES", devicesFile);
            BasicConfigurator.Configure(log);
            // Fills the same static fields that Form1 reads. It runs before the form is
            // constructed.
            Program.hADP = ADP.Init(ref Program.dwAdapterCount);
            form = new Form1();
            form.Show();
            closer.Tick += CloseDialogs;
            closer.Start();
        }

        private void CloseDialogs(object sender, EventArgs e)
        {
            // Takes a copy of the list, because closing a form changes Application.OpenForms while
            // the loop is still running.
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
            {
                if (open is Form_SetIP dialog && dialog.Visible && fillDialog != null)
                {
                    fillDialog(dialog);
                    fillDialog = null;
                }
                // A form counts as a message box when its runtime type declares a private instance
                // field named msgbox_text. That field's value is the text that tests compare.
                FieldInfo text = open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null && open.Visible)
                {
                    messages.Add((string)text.GetValue(open));
                    open.Close();
                }
            }
        }

        protected T Find<T>(string name) where T : Control
        {
            return Find<T>(form, name);
        }

        protected static T Find<T>(Form dialog, string name) where T : Control
        {
            // Searches nested controls too. Single throws unless exactly one control has that
            // name.
            return (T)dialog.Controls.Find(name, true).Single();
        }

        protected T Field<T>(string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        protected ListView Devices { get { return Find<ListView>("listViewDevices"); } }

        protected string Status { get { return Field<ToolStripStatusLabel>("toolStripStatusLabel1").Text; } }

        /// <summary>Pumps messages until both workers, and what their completion starts, have run.</summary>
        protected void WaitIdle()
        {
            BackgroundWorker search = Field<BackgroundWorker>("backgroundWorkerSetAdapter");
            BackgroundWorker setIP = Field<BackgroundWorker>("backgroundWorkerSetIP");
            // After 60 seconds the assertion fails the test instead of letting it hang.
            DateTime end = DateTime.Now.AddSeconds(60);
            // The do-while pumps messages at least once, even if both workers are already idle.
            // That lets queued completion handlers run.
            do
            {
                Application.DoEvents();
                Thread.Sleep(20);
                Assert.True(DateTime.Now < end, "workers did not finish");
            } while (search.IsBusy || setIP.IsBusy);
        }

        protected void Search()
        {
            Find<Button>("btnDetect").PerformClick();
            WaitIdle();
        }

        protected string[] Row(int index)
        {
            return Devices.Items[index].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
        }

        public void Dispose()
        {
            closer.Stop();
            form.Close();
            form.Dispose();
            ADP.Free(Program.hADP);
            log4net.LogManager.ResetConfiguration();
            File.Delete(devicesFile);
        }
    }
}
