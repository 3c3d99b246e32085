/*
 * Tests helper classes the program uses: label printing through BrotherBPAC with a recorded job
 * list, a logger that writes to a text box and a file, the FLUKE8808A meter driver, the polling
 * input-check dialog, and form localization from a key=value file. The meter driver talks over a
 * pseudo-terminal pair to a Meter.exe process. The meter test starts two external processes, socat
 * and mono, and kills them in a finally block. The other tests need only temp files and, where
 * forms are built, Ui.Run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CommonHelpersNET;
using GarteLor.CommonHelpersNET;
using GarteLor.CommonHelpersSTD;
using GarteLor.CommonHelpersSTD.CurrentMeterImplementations;
using Xunit;

namespace Gator.Tests
{
    /// <summary>
    /// This class shares the "ui" collection with FileTests, so forms from the two classes are
    /// never open at the same time.
    /// </summary>
    [Collection("ui")]
    public class HelperTests
    {
        [Fact]
        public void LabelsPrintWithTheirFieldsAndAnUnknownFieldFails()
        {
            string template = Path.GetTempFileName();
            // The template lists the field names it accepts, one per line.
            File.WriteAllLines(template, new[] { "Serial", "Date" });
            PrinterInterface printer = new BrotherBPAC(template);

            Assert.True(printer.print("Label printer", new Dictionary<string, string> { { "Serial", "G3000-0042" } }));
            // The last recorded job is the one just printed.
            bpac.PrintJob job = bpac.DocumentClass.Jobs.Last();
            Assert.Equal("Label printer", job.Printer);
            Assert.Equal("G3000-0042", job.Texts["Serial"]);
            Assert.Equal(1, job.Copies);

            // The job count is taken before the failing call so the test can show that the call
            // recorded no job.
            int jobs = bpac.DocumentClass.Jobs.Count;
            // Weight is not among the template's fields, so print returns false.
            Assert.False(printer.print("Label printer", new Dictionary<string, string> { { "Weight", "3 kg" } }));
            Assert.Equal(jobs, bpac.DocumentClass.Jobs.Count);
        }

        [Fact]
        public void TextBoxLoggerWritesToTheBoxAndTheFile()
        {
            Ui.Run(() =>
            {
                string file = Path.GetTempFileName();
                TextBox box = new TextBox { Multiline = true };
                LogInterface log = new TextBoxLogger(box, file);

                log.append("first ");
                log.append("second");
                // clear empties only the box; the file keeps everything appended before it.
                log.clear();
                log.append("third");

                Assert.Equal("third", box.Text);
                Assert.Equal("first secondthird", File.ReadAllText(file));
            });
        }

        [Fact]
        public void MeterMeasuresTheCurrentAndFailsOnAnErrorPrompt()
        {
            string host = Path.Combine(Path.GetTempPath(), "gator-meter-" + Guid.NewGuid().ToString("N"));
            string device = host + "-device";
            // socat links two raw pseudo-terminals at the host and device paths, so bytes written
            // to one come out of the other.
            Process socat = Process.Start(new ProcessStartInfo("socat", "pty,rawer,link=" + host + " pty,rawer,link=" + device) { UseShellExecute = false });
            // Waits up to 100 * 50 ms = 5 s for both links to appear before starting anything that
            // opens them.
            for (int i = 0; i < 100 && !(File.Exists(host) && File.Exists(device)); i++)
                Thread.Sleep(50);
            // Meter.exe answers on the device end with these three replies in turn; "!" is the one
            // the driver must treat as an error prompt.
            Process meterStandIn = Process.Start(new ProcessStartInfo("mono", "Meter.exe " + device + " 1.2345E-3 ! 3.7035E-3")
                { UseShellExecute = false, WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory });
            try
            {
                CurrentMeterInterface meter = new FLUKE8808ACurrentMeter(host);
                meter.initialize();

                Assert.True(meter.measureCurrent(0, out double first));
                // Compared to 10 decimal places: the reply 1.2345E-3 parses as 0.0012345.
                Assert.Equal(0.0012345, first, 10);
                // On the error reply the call fails and the out value is 0; the next reading
                // succeeds again, so one error does not stop the driver.
                Assert.False(meter.measureCurrent(0, out double failed));
                Assert.Equal(0, failed);
                Assert.True(meter.measureCurrent(0, out double third));
                Assert.Equal(0.0037035, third, 10);
                meter.close();
            }
            finally
            {
                // Both processes are killed even when an assertion fails, so neither the
                // pseudo-terminals nor the meter process outlive the test.
                meterStandIn.Kill();
                socat.Kill();
            }
        }

        [Fact]
        public void InputCheckEndsWhenTheCheckPassesOrAtItsTimeout()
        {
            Ui.Run(() =>
            {
                int polls = 0, shownPolls = 0;
                // Declared as null first so the lambda can refer to the dialog; ?. covers a poll
                // that runs before the assignment.
                IOTestMessageBox passing = null;
                // The check counts each poll, notes whether the dialog was visible during it, and
                // passes on the third poll.
                passing = new IOTestMessageBox(new IOTestMessageBox.MessagBoxParams
                    { caption = "Press the key", d = parameter => { shownPolls += passing?.Visible == true ? 1 : 0; return ++polls == 3; }, timeout = 5000, type = IOTestMessageBox.BoxType.INPUT_CHECK_START_IMMEDIATELY });
                // No poll runs during construction; polling starts with ShowDialog.
                Assert.Equal(0, polls);
                Assert.Equal(DialogResult.OK, passing.ShowDialog());
                // All three polls ran while the dialog was shown, and the dialog closed with OK
                // after the passing one.
                Assert.Equal(3, shownPolls);

                Stopwatch watch = Stopwatch.StartNew();
                IOTestMessageBox timedOut = new IOTestMessageBox(new IOTestMessageBox.MessagBoxParams
                    { caption = "Press the key", d = parameter => false, timeout = 200, type = IOTestMessageBox.BoxType.INPUT_CHECK_START_IMMEDIATELY });
                // A check that never passes ends the dialog with Abort once the 200 ms timeout
                // runs out.
                Assert.Equal(DialogResult.Abort, timedOut.ShowDialog());
                // The elapsed time must be at least the 200 ms timeout and below 3000 ms.
                Assert.InRange(watch.ElapsedMilliseconds, 200, 3000);
            });
        }

        [Fact]
        public void LocalizationFormsTranslatesControlsMenusAndStatusStrips()
        {
            string file = Path.GetTempFileName();
            // Each line is name=value. "__note" matches no control, and \\n in the source writes a
            // literal backslash-n that the localizer turns into a line break.
            File.WriteAllText(file, "__note=not a control\nlabelGreeting=Hello\\nthere\nmenuFile=File\nmenuOpen=Open\nstatusReady=Ready\nlistFiles=Files\ncolumnName=Name\n");
            Ui.Run(() =>
            {
                Form form = new Form();
                Label label = new Label { Name = "labelGreeting" };
                MenuStrip menu = new MenuStrip();
                ToolStripMenuItem fileMenu = new ToolStripMenuItem { Name = "menuFile" };
                ToolStripMenuItem open = new ToolStripMenuItem { Name = "menuOpen" };
                fileMenu.DropDownItems.Add(open);
                // This tool-strip text box has no entry in the file and sits among items that do.
                ToolStripTextBox search = new ToolStripTextBox { Name = "menuSearch" };
                fileMenu.DropDownItems.Add(search);
                menu.Items.Add(fileMenu);
                StatusStrip status = new StatusStrip();
                ToolStripStatusLabel ready = new ToolStripStatusLabel { Name = "statusReady" };
                status.Items.Add(ready);
                ListView list = new ListView { Name = "listFiles" };
                // The column has the key columnName and empty text; translation finds it by the
                // key.
                list.Columns.Add("columnName", "");
                form.Controls.AddRange(new Control[] { label, menu, status, list });

                LocalizationForms localizer = new LocalizationForms(file);
                // Controls, menu items and status items are mapped in three separate calls; the
                // two strips are passed again even though they are among the form's controls.
                localizer.languageMapToControls(form);
                localizer.languageMapToMenuStripItems(menu);
                localizer.languageMapToStatusStripItems(status);

                // The escaped \n becomes Environment.NewLine.
                Assert.Equal("Hello" + Environment.NewLine + "there", label.Text);
                Assert.Equal("File", fileMenu.Text);
                Assert.Equal("Open", open.Text);
                Assert.Equal("Ready", ready.Text);
                Assert.Equal("Name", list.Columns["columnName"].Text);
                // A key that is not in the file gives null, not the key or an empty string.
                Assert.Null(localizer.Translate("missing"));
                search.Dispose();
                form.Dispose();
            });
        }
    }
}
