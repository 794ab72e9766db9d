/*
 * Drives the real TimerForm through its message loop under NUnit. SetUp points XDG_CONFIG_HOME and
 * STUB_LOG at a fresh folder for each test and starts a dialog-closing timer. Tests then reach the
 * form's private fields and methods by reflection, pump events until a condition holds, and check
 * the settings file and the stub log. ShowDialog runs its own message loop, so the WinForms timer
 * keeps ticking while a menu click or button click is blocked on a dialog. This is why an answer
 * must be queued before the action that opens its dialog.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using WMPLib;

namespace DesktopCountdownTimer.Tests
{
    /// <summary>
    /// Each test creates the real TimerForm, as Program does, with the settings folder in a fresh
    /// temporary folder. A timer answers every modal dialog the form opens: it records the
    /// dialog's text and closes it with the next queued answer, or OK.
    /// </summary>
    [TestFixture]
    public class TimerFormTests
    {
        /// <summary>
        /// Each test gets its own folder, which holds both IniPath and StubLog. TearDown deletes
        /// it, so no settings carry over from one test to the next.
        /// </summary>
        string configDir;
        TimerForm form;

        /// <summary>
        /// Records dialog texts in the order the dialogs appeared, so tests can compare the whole
        /// sequence.
        /// </summary>
        List<string> dialogs = new List<string>();
        /// <summary>
        /// Each shown dialog takes one answer, in queue order. Answers left over are dropped by the
        /// next SetUp.
        /// </summary>
        Queue<Func<Form, DialogResult>> answers = new Queue<Func<Form, DialogResult>>();
        /// <summary>
        /// A dialog stays in Application.OpenForms until its nested loop returns. Without this set,
        /// a later tick would record it again and use up a second answer.
        /// </summary>
        HashSet<Form> answered = new HashSet<Form>();
        System.Windows.Forms.Timer dialogCloser;

        [SetUp]
        public void SetUp()
        {
            configDir = Path.Combine(Path.GetTempPath(), "timer-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(configDir);
            // IniPath expects the form's settings file directly in the folder this variable names.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", configDir);
            Environment.SetEnvironmentVariable("STUB_LOG", StubLog);

            dialogs.Clear();
            answers.Clear();
            answered.Clear();
            dialogCloser = new System.Windows.Forms.Timer();
            // At 100 ms, each dialog is answered about a tenth of a second after it appears.
            dialogCloser.Interval = 100;
            dialogCloser.Tick += CloseDialogs;
            dialogCloser.Start();
        }

        [TearDown]
        public void TearDown()
        {
            // Exit or Close may already have disposed the form, so Dispose runs only if it has
            // not.
            if ((form != null) && !form.IsDisposed)
                form.Dispose();
            form = null;

            dialogCloser.Dispose();
            Directory.Delete(configDir, true);
        }

        void CloseDialogs(object sender, EventArgs e)
        {
            foreach (Form dialog in Application.OpenForms.Cast<Form>().ToArray())
            {
                // This skips the TimerForm itself, which is not modal, and any dialog already
                // answered.
                if (!dialog.Modal || !dialog.Visible || answered.Contains(dialog))
                    continue;

                answered.Add(dialog);
                // This private field exists only on Mono's message box form. Other dialogs, such
                // as the input boxes, have their caption recorded instead, which is why "Custom
                // Message" shows up in the list.
                FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                dialogs.Add(text != null ? (string)text.GetValue(dialog) : dialog.Text);
                // Setting DialogResult on a modal form closes it and ends its ShowDialog. The
                // answer function runs first, so it can fill in the dialog's fields.
                dialog.DialogResult = (answers.Count > 0) ? answers.Dequeue()(dialog) : DialogResult.OK;
            }
        }

        static Func<Form, DialogResult> TypeIn(string text)
        {
            return dialog =>
            {
                // This fills the first TextBox on the dialog and throws if the dialog has none.
                dialog.Controls.OfType<TextBox>().First().Text = text;
                return DialogResult.OK;
            };
        }

        string IniPath
        {
            // The settings file is named after the running executable, with its extension changed;
            // for example, "runner.exe" gives "runner.ini".
            get { return Path.Combine(configDir, Path.ChangeExtension(Path.GetFileName(Application.ExecutablePath), "ini")); }
        }

        string StubLog
        {
            get { return Path.Combine(configDir, "stub.log"); }
        }

        void WriteIni(params string[] lines)
        {
            File.WriteAllLines(IniPath, lines);
        }

        string Ini()
        {
            // An absent file reads as "", so a Contains check fails with a message instead of
            // throwing.
            return File.Exists(IniPath) ? File.ReadAllText(IniPath) : "";
        }

        TimerForm Start()
        {
            form = new TimerForm();
            form.Show();
            // The condition is always false, so the full 300 ms is pumped, letting Load and layout
            // events run before any checks.
            Pump(() => false, 300);
            return form;
        }

        T Get<T>(string name)
        {
            // A wrong field name gives a null FieldInfo and a NullReferenceException, so each name
            // must match a private field of TimerForm.
            return (T)typeof(TimerForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        void Raise(string method, EventArgs e)
        {
            // This finds the protected Form method whose single parameter has exactly e's type.
            // Invoke dispatches virtually, so TimerForm's override runs.
            typeof(Form).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(form, new object[] { e });
        }

        void Key(Keys key)
        {
            Raise("OnKeyDown", new KeyEventArgs(key));
        }

        ToolStripMenuItem Menu(string name)
        {
            return Get<ToolStripMenuItem>(name);
        }

        DateTimePicker Picker
        {
            get { return Get<DateTimePicker>("dateTimePicker"); }
        }

        void SetTime(int hour, int minute, int second)
        {
            // Only the time of day matters here; the date is fixed.
            Picker.Value = new DateTime(2000, 1, 1, hour, minute, second);
        }

        /// <summary>
        /// This runs the message loop until done() holds or the time is over, and says which.
        /// </summary>
        static bool Pump(Func<bool> done, int milliseconds)
        {
            // Each pass handles pending messages, checks the condition, then sleeps 10 ms.
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                if (done())
                    return true;
                Thread.Sleep(10);
            }
            // The condition is checked once more after the deadline, so one that is met at the
            // last moment still counts.
            return done();
        }

        bool TimeUp()
        {
            // Time is up once at least one dialog has been recorded and Start is enabled again,
            // checked within 5 s.
            return Pump(() => dialogs.Count > 0 && Get<Button>("startButton").Enabled, 5000);
        }

        [Test]
        public void FirstStartShowsMenusDefaultTimeAndIcon()
        {
            Start();

            Assert.AreEqual("Desktop Countdown Timer", form.Text);
            CollectionAssert.AreEqual(new[] { "Timer", "Options", "Help" }, form.MainMenuStrip.Items.Cast<ToolStripItem>().Select(item => item.Text).ToArray());
            Assert.AreEqual("00:01:00", Picker.Text);
            Assert.IsNotNull(form.Icon);
            Assert.AreSame(form.Icon, Get<NotifyIcon>("notifyIcon").Icon);
        }

        [Test]
        public void SavedTitleAndTimeAreAppliedAtStart()
        {
            // The value keeps its spaces and its second '=', which the title assertion depends on.
            WriteIni("[SETTING]", "TITLE=Tea = green", "TIME=00:04:30");
            Start();

            Assert.AreEqual("Desktop Countdown Timer - Tea = green", form.Text);
            Assert.AreEqual("00:04:30", Picker.Text);
        }

        [Test]
        public void CountdownReachesZeroShowsTimeIsUpAndResets()
        {
            Start();
            SetTime(0, 0, 2);
            Get<Button>("startButton").PerformClick();

            Assert.IsTrue(TimeUp());
            CollectionAssert.AreEqual(new[] { "Time is up." }, dialogs);
            // After the alarm, the picker is back at the time that was set, not at zero.
            Assert.AreEqual("00:00:02", Picker.Text);
        }

        [Test]
        public void ZeroTimeIsRefused()
        {
            Start();
            SetTime(0, 0, 0);
            Get<Button>("startButton").PerformClick();

            CollectionAssert.AreEqual(new[] { "Please set a time." }, dialogs);
            Assert.IsFalse(Get<System.Windows.Forms.Timer>("timer").Enabled);
            Assert.IsTrue(Get<Button>("startButton").Enabled);
        }

        [Test]
        public void PauseResumeAndResetByButtonsAndKeys()
        {
            Start();
            SetTime(0, 0, 10);
            DateTime start = Picker.Value;

            // Letters act only while the picker has focus.
            Key(Keys.S);
            // S does nothing here, because the picker does not have focus.
            Assert.IsFalse(Get<System.Windows.Forms.Timer>("timer").Enabled);

            Key(Keys.Space);
            // A drop within 2.5 s shows that Space started the countdown.
            Assert.IsTrue(Pump(() => Picker.Value < start, 2500));

            Key(Keys.Space);
            Assert.IsTrue(Get<Button>("resetButton").Enabled);
            DateTime paused = Picker.Value;
            // Here false is the expected result: 1.3 s passes with no change, which shows Space
            // paused the countdown.
            Assert.IsFalse(Pump(() => Picker.Value != paused, 1300));

            Get<Button>("startButton").PerformClick();
            // Resuming keeps the paused value instead of reloading the starting time.
            Assert.AreEqual(paused, Picker.Value);
            Assert.IsTrue(Pump(() => Picker.Value < paused, 2500));
            Get<Button>("pauseButton").PerformClick();

            // Focus is moved to the picker so the R and S keys take effect.
            form.ActiveControl = Picker;
            Key(Keys.R);
            Assert.AreEqual(start, Picker.Value);
            Assert.IsFalse(Get<Button>("resetButton").Enabled);

            form.ActiveControl = Picker;
            Key(Keys.S);
            Assert.IsTrue(Get<System.Windows.Forms.Timer>("timer").Enabled);
        }

        [Test]
        public void SoundFilePlaysInLoopUntilTheMessageIsClosed()
        {
            string sound = Path.Combine(configDir, "bell.wav");
            File.WriteAllText(sound, "");
            WriteIni("[SETTING]", "TIME=00:00:01", "SOUND=" + sound, "ACTION=SOUND");
            Start();
            Assert.IsTrue(Menu("selectASoundFileToolStripMenuItem").Checked);

            WindowsMediaPlayer player = null;
            bool playing = false;
            // This answer runs while "Time is up." is still open, so it captures whether the sound
            // is playing at that moment.
            answers.Enqueue(dialog =>
            {
                player = Get<WindowsMediaPlayer>("mediaPlayer");
                playing = player.controls.playing;
                return DialogResult.OK;
            });
            Get<Button>("startButton").PerformClick();

            Assert.IsTrue(TimeUp());
            CollectionAssert.AreEqual(new[] { "Time is up." }, dialogs);
            Assert.AreEqual(sound, player.URL);
            Assert.IsTrue(player.settings.loop);
            Assert.IsTrue(playing);
            // Once the message is closed, the player has been stopped.
            Assert.IsFalse(player.controls.playing);
        }

        [Test]
        public void CustomMessageIsAskedForAndShownAtTimeUp()
        {
            Start();

            // A blank name is refused with a second message, and the default alarm stays selected.
            answers.Enqueue(TypeIn("  "));
            Menu("showACustomMessageToolStripMenuItem").PerformClick();
            CollectionAssert.AreEqual(new[] { "Custom Message", "Please input a Custom Message." }, dialogs);
            Assert.IsTrue(Menu("defaultAlarmSoundToolStripMenuItem").Checked);

            answers.Enqueue(TypeIn("Tea is ready"));
            Menu("showACustomMessageToolStripMenuItem").PerformClick();
            Assert.IsTrue(Menu("showACustomMessageToolStripMenuItem").Checked);
            Assert.IsFalse(Menu("defaultAlarmSoundToolStripMenuItem").Checked);

            dialogs.Clear();
            SetTime(0, 0, 1);
            Get<Button>("startButton").PerformClick();
            Assert.IsTrue(TimeUp());
            CollectionAssert.AreEqual(new[] { "Tea is ready" }, dialogs);
        }

        [Test]
        public void ShutdownActionRunsTheStandInAndResets()
        {
            string shutdown = Environment.GetEnvironmentVariable("PATH").Split(':').Select(dir => Path.Combine(dir, "shutdown")).FirstOrDefault(File.Exists);
            if ((shutdown == null) || !File.ReadAllText(shutdown).Contains("stand-in"))
                Assert.Fail("stubs/ must come first on PATH; the shutdown found is " + shutdown);

            Start();
            Menu("shutdownComputerToolStripMenuItem").PerformClick();
            SetTime(0, 0, 1);
            Get<Button>("startButton").PerformClick();

            string log = StubLog;
            // The test waits until the log holds at least one full line, so it does not read a
            // half-written file.
            Assert.IsTrue(Pump(() => File.Exists(log) && File.ReadAllText(log).Contains("\n"), 5000));
            Assert.AreEqual("shutdown /s /t 0\n", File.ReadAllText(log));
            Assert.IsTrue(Get<Button>("startButton").Enabled);
            Assert.AreEqual("00:00:01", Picker.Text);
            // The shutdown action resets the timer without showing any dialog.
            CollectionAssert.IsEmpty(dialogs);
        }

        [Test]
        public void HomepageRunsTheBrowserStandIn()
        {
            Start();
            Menu("homepageToolStripMenuItem").PerformClick();

            string log = StubLog;
            Assert.IsTrue(Pump(() => File.Exists(log) && File.ReadAllText(log).Contains("\n"), 5000));
            StringAssert.StartsWith("www.vendor-homepage.example", File.ReadAllText(log));
        }

        [Test]
        public void AboutShowsItsBox()
        {
            Start();
            string caption = null;
            // This captures the caption, since the recorded text comes from the message box field.
            answers.Enqueue(dialog =>
            {
                caption = dialog.Text;
                return DialogResult.OK;
            });
            Menu("aboutToolStripMenuItem").PerformClick();

            CollectionAssert.AreEqual(new[] { "Desktop Countdown Timer" }, dialogs);
            Assert.AreEqual("About", caption);
        }

        void AssertButtonsPlaced()
        {
            foreach (string name in new[] { "startButton", "pauseButton", "resetButton" })
            {
                Button button = Get<Button>(name);
                // Each button sits 6 px below the picker and ends inside the client area.
                Assert.AreEqual(Picker.Bottom + 6, button.Top, name);
                Assert.LessOrEqual(button.Bottom, form.ClientSize.Height, name);
            }
            // The form's height is the bottom of Start plus the stored offsetHeight.
            Assert.AreEqual(Get<Button>("startButton").Bottom + Get<int>("offsetHeight"), form.Height);
        }

        [Test]
        public void ButtonsStayInsideTheWindowAndAnUnchangedFormWritesNothing()
        {
            // Opening and closing an unchanged form creates no settings file.
            Start().Close();
            Assert.IsFalse(File.Exists(IniPath));

            Start();
            AssertButtonsPlaced();

            float font = Picker.Font.Size;
            form.Width += 200;
            // Changing Width from code does not raise ResizeEnd, so the test raises it itself.
            Raise("OnResizeEnd", EventArgs.Empty);
            Assert.Greater(Picker.Font.Size, font);
            AssertButtonsPlaced();

            // The digits are drawn in the grown font, not lost.
            using (Bitmap bitmap = new Bitmap(Picker.Width, Picker.Height))
            {
                Picker.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
                // Samples a row at a third of the height, from x = 10 across half the width. Any
                // pixel darker than 0.5 brightness counts as drawn text.
                Assert.IsTrue(Enumerable.Range(10, bitmap.Width / 2).Any(x => bitmap.GetPixel(x, bitmap.Height / 3).GetBrightness() < 0.5f));
            }
        }

        [Test]
        public void SettingsAreSavedOnExitAndAppliedAtTheNextStart()
        {
            Start();
            SetTime(0, 2, 5);
            Menu("alwaysOnTopToolStripMenuItem").PerformClick();
            Assert.IsTrue(form.TopMost);
            Menu("minimizeToSystemTrayToolStripMenuItem").PerformClick();
            Menu("shutdownComputerToolStripMenuItem").PerformClick();
            // Exit both saves the settings and disposes the form.
            Menu("exitToolStripMenuItem").PerformClick();

            Assert.IsTrue(form.IsDisposed);
            string ini = Ini();
            // For WIDTH and HEIGHT only the key is checked, since the saved size depends on the
            // display.
            foreach (string line in new[] { "[SETTING]", "TIME=00:02:05", "TOPMOST=YES", "TRAY=NO", "ACTION=SHUTDOWN", "WIDTH=", "HEIGHT=" })
                StringAssert.Contains(line, ini);

            Start();
            Assert.AreEqual("00:02:05", Picker.Text);
            Assert.IsTrue(form.TopMost);
            Assert.IsFalse(Menu("minimizeToSystemTrayToolStripMenuItem").Checked);
            Assert.IsTrue(Menu("shutdownComputerToolStripMenuItem").Checked);
        }

        [Test]
        public void SaveAsksForANameAndTakesTheLowestFreeSection()
        {
            // TIMER1 and TIMER3 are taken, so the lowest free section is TIMER2.
            WriteIni("[TIMER1]", "TITLE=Tea", "[TIMER3]", "TITLE=Rice");
            Start();

            answers.Enqueue(TypeIn(""));
            Menu("saveToolStripMenuItem").PerformClick();
            CollectionAssert.AreEqual(new[] { "Timer Name", "Please input a Timer Name." }, dialogs);

            answers.Enqueue(TypeIn("Egg"));
            Menu("saveToolStripMenuItem").PerformClick();

            IniParser ini = new IniParser(IniPath);
            Assert.AreEqual("Egg", ini.GetSetting("TIMER2", "TITLE"));
            // The SETTING section records which timer section is now active.
            Assert.AreEqual("TIMER2", ini.GetSetting("SETTING", "TIMER"));
            Assert.AreEqual("Desktop Countdown Timer - Egg", form.Text);
            CollectionAssert.Contains(Menu("loadToolStripMenuItem").DropDownItems.Cast<ToolStripItem>().Select(item => item.Text).ToArray(), "Egg");
        }

        [Test]
        public void LoadListsSavedTimersAndAppliesThePickedOne()
        {
            Start();
            // With no saved timers, the Load menu has a single disabled "None" item.
            ToolStripItem none = Menu("loadToolStripMenuItem").DropDownItems.Cast<ToolStripItem>().Single();
            Assert.AreEqual("None", none.Text);
            Assert.IsFalse(none.Enabled);
            // The form is disposed so that the next Start reads the new file.
            form.Dispose();

            // The sound file of the timer active before does not stay with Tea, which has none.
            string sound = Path.Combine(configDir, "bell.wav");
            File.WriteAllText(sound, "");
            WriteIni("[SETTING]", "SOUND=" + sound, "ACTION=SOUND", "[TIMER1]", "TITLE=Tea", "TIME=00:03:00");
            Start();
            Menu("loadToolStripMenuItem").DropDownItems.Cast<ToolStripItem>().Single(item => item.Text == "Tea").PerformClick();

            Assert.AreEqual("Desktop Countdown Timer - Tea", form.Text);
            Assert.AreEqual("00:03:00", Picker.Text);
            Assert.AreEqual("", Get<string>("soundFile"));
        }

        [Test]
        public void RemoveDeletesTheTimerOnlyOnYes()
        {
            WriteIni("[SETTING]", "TIMER=TIMER1", "[TIMER1]", "TITLE=Tea");
            Start();

            answers.Enqueue(dialog => DialogResult.No);
            Menu("removeToolStripMenuItem").PerformClick();
            // The file is rewritten at once; the test reads it while the form is still open.
            StringAssert.Contains("[TIMER1]", Ini());

            answers.Enqueue(dialog => DialogResult.Yes);
            Menu("removeToolStripMenuItem").PerformClick();
            StringAssert.DoesNotContain("[TIMER1]", Ini());
            Assert.AreEqual("Remove timer successfully completed.", dialogs.Last());
            Assert.AreEqual("Desktop Countdown Timer", form.Text);
            Assert.AreEqual("None", Menu("loadToolStripMenuItem").DropDownItems[0].Text);
        }

        [Test]
        public void NewClearsTheTimer()
        {
            WriteIni("[SETTING]", "TIMER=TIMER1", "TITLE=Tea", "TIME=00:03:00", "TOPMOST=YES", "MESSAGE=Hi", "ACTION=MESSAGE");
            Start();
            Menu("newToolStripMenuItem").PerformClick();

            Assert.AreEqual("Desktop Countdown Timer", form.Text);
            Assert.AreEqual("", Get<string>("timerSection"));
            Assert.AreEqual("00:01:00", Picker.Text);
            Assert.IsTrue(Menu("defaultAlarmSoundToolStripMenuItem").Checked);
            Assert.IsFalse(Menu("showACustomMessageToolStripMenuItem").Checked);
            Assert.IsFalse(Menu("alwaysOnTopToolStripMenuItem").Checked);
        }

        [Test]
        public void FullScreenCoversThePrimaryScreenAndClosingSavesTheWindowedSize()
        {
            Start();
            Rectangle windowed = form.Bounds;
            FormBorderStyle style = form.FormBorderStyle;

            Menu("fullScreenToolStripMenuItem").PerformClick();
            Pump(() => false, 300);
            Assert.AreEqual(FormBorderStyle.None, form.FormBorderStyle);
            Assert.AreEqual(Screen.PrimaryScreen.Bounds, form.Bounds);

            Menu("fullScreenToolStripMenuItem").PerformClick();
            Pump(() => false, 300);
            Assert.AreEqual(style, form.FormBorderStyle);
            Assert.AreEqual(windowed, form.Bounds);

            // The form goes full screen again before closing, and the file must still record the
            // windowed size.
            Menu("fullScreenToolStripMenuItem").PerformClick();
            Pump(() => false, 300);
            // This changes a setting before closing, since closing an unchanged form writes no
            // file, as an earlier test checks.
            Menu("alwaysOnTopToolStripMenuItem").PerformClick();
            form.Close();
            // The "\n" makes the number match exactly rather than as a prefix of a longer one.
            StringAssert.Contains("WIDTH=" + windowed.Width + "\n", Ini());
            StringAssert.Contains("HEIGHT=" + windowed.Height + "\n", Ini());
        }

        [Test]
        public void MinimizingHidesToTheTrayAndALeftClickRestores()
        {
            Start();
            NotifyIcon notifyIcon = Get<NotifyIcon>("notifyIcon");

            // Xvfb has no window manager to minimize the window, so for the Resize that minimizing
            // brings, the test sets the state that Mono would read from one.
            Type hwnd = typeof(Form).Assembly.GetType("System.Windows.Forms.Hwnd");
            object window = hwnd.GetMethod("ObjectFromHandle").Invoke(null, new object[] { form.Handle });
            FieldInfo state = hwnd.GetField("cached_window_state", BindingFlags.NonPublic | BindingFlags.Instance);
            state.SetValue(window, FormWindowState.Minimized);
            Raise("OnResize", EventArgs.Empty);
            // Only the one Resize raised above sees Minimized; the field is overwritten right
            // after it.
            state.SetValue(window, (FormWindowState)(-1));
            Assert.IsFalse(form.Visible);
            Assert.IsTrue(notifyIcon.Visible);

            // The tray icon's private handler is called directly, with a single left click.
            typeof(TimerForm).GetMethod("notifyIcon_MouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { notifyIcon, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
            Assert.IsTrue(form.Visible);
            Assert.AreEqual(FormWindowState.Normal, form.WindowState);
        }
    }
}
