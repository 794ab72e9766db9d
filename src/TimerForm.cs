/*
 * Counts down an hours-minutes-seconds value shown in a spin-style picker, one second per tick,
 * and at zero runs the chosen completion action: a looping sound, a message, or a system shutdown.
 * Settings and named timers live in an INI file, read at start-up, written on closing and from the
 * Timer menu. The window's own state lives in the SETTING section, whose TIMER key names the
 * TIMERn section last in use. Start, Pause and Reset each set the three buttons' enabled states
 * and copy them to the main-menu and tray-menu items. Save, New, Load and Remove are enabled only
 * while Start is, so timers change only while no countdown runs. modifyFlag marks unsaved changes,
 * and initFlag makes the resize handlers stand aside while settings are applied.
 */
using System;
using System.IO;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using WMPLib;

namespace DesktopCountdownTimer
{
    public partial class TimerForm : Form
    {
        /// <summary>
        /// Value that New puts back into the picker. Only its time of day, 00:01:00, is shown or
        /// saved.
        /// </summary>
        DateTime fixedDateTime = new DateTime(2000,1,1,0,1,0,0);
        /// <summary>
        /// Value that Reset restores and that is saved as TIME. dateTimePicker_ValueChanged updates
        /// it only while Start is enabled, so the one-second steps of a running countdown never
        /// overwrite it.
        /// </summary>
        DateTime defaultDateTime = new DateTime(2000,1,1,0,1,0,0);

        /// <summary>
        /// Window state, border style and bounds to return to when full screen is left. Shown and
        /// the full-screen handler record them.
        /// </summary>
        FormWindowState winState = new FormWindowState();
        FormBorderStyle brdStyle = new FormBorderStyle();
        Rectangle bounds = new Rectangle();

        /// <summary>
        /// Path of the INI file, built in the constructor. If it stays empty, File.Exists fails, so
        /// reading finds nothing and saving fails.
        /// </summary>
        string iniFile = "";
        /// <summary>
        /// "" when no named timer is in use, "SETTING" after reading that section without a TIMER
        /// redirect, or a TIMERn name. Remove and the Remove menu item treat both "" and "SETTING"
        /// as having no timer to remove.
        /// </summary>
        string timerSection = "";
        string timerTitle = "";

        /// <summary>
        /// Set by edits to the time, size or options. FormClosing saves only when this is set.
        /// </summary>
        bool modifyFlag = false;

        /// <summary>
        /// Gap kept between the bottom of the buttons and the bottom of the window. The constructor
        /// measures it and ResizeEnd uses it to snap the height.
        /// </summary>
        int  offsetHeight = 46;

        /// <summary>
        /// Plays the Windows default sound. It is null when that file is missing or could not be
        /// opened, and then a system beep is used instead.
        /// </summary>
        SoundPlayer  soundPlayer = null;
        WindowsMediaPlayer mediaPlayer = null;
        /// <summary>
        /// Counts playTimer ticks after completion. It stops at 30.
        /// </summary>
        int  playCount = 0;

        string defaultSoundFile = "C:\\Windows\\Media\\notify.wav";
        /// <summary>
        /// "" means the default sound. Otherwise it holds a chosen file played through Windows
        /// Media Player.
        /// </summary>
        string soundFile = "";

        string messageShow = "";

        /// <summary>
        /// While set, Resize and ResizeEnd return at once.
        /// </summary>
        bool initFlag = false;

        /// <summary>
        /// Build order matters. offsetHeight is measured before any saved size is applied. Reset
        /// runs before readINI, so Start is enabled and the saved TIME reaches defaultDateTime
        /// through ValueChanged. The Load menu is built last.
        /// </summary>
        public TimerForm()
        {
            // While this is set, Resize and ResizeEnd return early, so neither the designer's font
            // scaling nor applying WIDTH and HEIGHT refits the font or snaps the height mid-load.
            initFlag = true;

            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();

            // A missing icon leaves notifyIcon.Icon null. The Resize handler then never hides the
            // window to the tray.
            try
            {
                notifyIcon.Icon = this.Icon;
            }
            catch
            {
                notifyIcon.Icon = null;
            }

            try
            {
                // These only change the text shown beside the menu items. The keys themselves are
                // handled in TimerForm_KeyDown.
                startToolStripMenuItem.ShortcutKeyDisplayString =  "S or Space";
                pauseToolStripMenuItem.ShortcutKeyDisplayString =  "P or Space";
                resetToolStripMenuItem.ShortcutKeyDisplayString = "R";
            }
            catch
            {

            }

            try
            {
                // The INI file takes the executable's name with an .ini extension and sits in the
                // roaming application-data folder. For example, Timer.exe uses Timer.ini there.
                iniFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + Path.ChangeExtension(Path.GetFileName(Application.ExecutablePath), "ini");

            }
            catch
            {
            }

            try
            {
                // Replaces the hard-coded path with one built from the windir environment
                // variable.
                defaultSoundFile = Environment.GetEnvironmentVariable("windir") + "\\Media\\notify.wav";
            }
            catch
            {
            }

            try
            {
                // Measured from the designer layout, before readINI changes Width or Height. With
                // a Height of 200 and a button bottom of 156 it gives 44.
                offsetHeight = this.Height - (startButton.Top + startButton.Height);

                loadDefaultSoundFile();

                // Passing a null sender skips the enabled check, so Reset runs even though the
                // designer starts with Reset enabled.
                resetButton_Click(null, null);

                // Reading SETTING may switch timerSection to the timer named by its TIMER key.
                readINI("SETTING");

                removeToolStripMenuItem.Enabled = (saveToolStripMenuItem.Enabled && timerSection != "" && timerSection != "SETTING");

                // Rebuilds the Load submenu from the TIMERn sections in the file.
                loadINISection();

                // Applying TIME set modifyFlag through ValueChanged. Clearing it here means a
                // start-up with no changes writes nothing on closing.
                modifyFlag = false;
            }
            finally
            {
                initFlag = false;
            }

        }

        /// <summary>
        /// Applies one INI section to the form: title, time, size, topmost, tray and completion
        /// action. Each key is read in its own try block, so a bad or missing key leaves the others
        /// applied. When the file is missing nothing changes, not even timerSection.
        /// </summary>
        void readINI(string section)
        {
            try
            {
                // Note that timerSection and the window title are reset only once the file is
                // known to exist.
                if (File.Exists(iniFile))
                {
                    IniParser iniFileParser = new IniParser(iniFile);
                    string   text = "";
                    int      i=0;

                    timerSection = section;
                    timerTitle = "";
                    this.Text = "Desktop Countdown Timer";

                    try
                    {
                        // In SETTING, a non-empty TIMER key becomes both the current section and a
                        // provisional title. A TITLE key read next replaces that title.
                        if (section == "SETTING")
                        {
                            text = iniFileParser.GetSetting(section, "TIMER");
                            if (!String.IsNullOrEmpty(text))
                            {
                                timerTitle   = text;
                                timerSection = text;
                            }
                        }
                    }
                    catch
                    {
                    }

                    try
                    {
                        text = iniFileParser.GetSetting(section, "TITLE");
                            if (!String.IsNullOrEmpty(text))
                            {
                                timerTitle = text;
                            this.Text = "Desktop Countdown Timer - " + timerTitle;
                        }
                    }
                    catch
                    {
                    }

                    try
                    {
                        // Setting Text makes the picker parse the saved "HH:mm:ss" string, which
                        // raises ValueChanged.
                        text = iniFileParser.GetSetting(section, "TIME");
                        if (!String.IsNullOrEmpty(text))
                        {
                            dateTimePicker.Text = text;
                        }
                    }
                    catch
                    {
                    }

                    try
                    {
                        text = iniFileParser.GetSetting(section, "WIDTH");
                        if (!String.IsNullOrEmpty(text))
                        {
                            // Zero, negative or non-numeric sizes are ignored, and the current
                            // size is kept.
                            if (Int32.TryParse(text, out i) && i>0)
                            {
                                this.Width = i;
                            }
                        }
                    }
                    catch
                    {
                    }

                    try
                    {
                        text = iniFileParser.GetSetting(section, "HEIGHT");
                        if (!String.IsNullOrEmpty(text))
                        {
                            if (Int32.TryParse(text, out i) && i>0)
                            {
                                this.Height = i;
                            }
                        }
                    }
                    catch
                    {
                    }

                    try
                    {
                        text = iniFileParser.GetSetting(section, "TOPMOST");
                        if (!String.IsNullOrEmpty(text))
                        {
                            // Only "YES" checks the item. Any other non-empty value unchecks it,
                            // and a missing key leaves it as it was.
                            alwaysOnTopToolStripMenuItem.Checked = (text == "YES");
                        }
                    }
                    catch
                    {
                    }

                    try
                    {
                        text = iniFileParser.GetSetting(section, "TRAY");
                        if (!String.IsNullOrEmpty(text))
                        {
                            minimizeToSystemTrayToolStripMenuItem.Checked = (text == "YES");
                        }
                    }
                    catch
                    {
                    }

                    // The sound file of an earlier timer does not carry over to one without its own.
                    soundFile = "";

                    try
                    {
                        text = iniFileParser.GetSetting(section, "SOUND");
                        if (!String.IsNullOrEmpty(text))
                        {
                            // A sound path whose file no longer exists is dropped, leaving
                            // soundFile empty.
                            if ((text != "") && File.Exists(text))
                            {
                                soundFile = text;
                            }
                        }
                    }
                    catch
                    {
                    }

                    try
                    {
                        text = iniFileParser.GetSetting(section, "MESSAGE");
                        if (!String.IsNullOrEmpty(text))
                        {
                            messageShow = text;
                        }
                    }
                    catch
                    {
                    }

                    // Default is the fallback. It stays checked when ACTION is missing or unknown,
                    // or is SOUND with no usable file.
                    defaultAlarmSoundToolStripMenuItem.Checked = true;
                    selectASoundFileToolStripMenuItem.Checked = false;
                    showACustomMessageToolStripMenuItem.Checked = false;
                    shutdownComputerToolStripMenuItem.Checked = false;

                    try
                    {
                        text = iniFileParser.GetSetting(section, "ACTION");
                        if (!String.IsNullOrEmpty(text))
                        {
                            // A SOUND action without a surviving sound file keeps the default
                            // action.
                            if ((text == "SOUND") && (soundFile != ""))
                            {
                                defaultAlarmSoundToolStripMenuItem.Checked = false;
                                selectASoundFileToolStripMenuItem.Checked = true;
                                showACustomMessageToolStripMenuItem.Checked = false;
                                shutdownComputerToolStripMenuItem.Checked = false;
                            }

                            if (text == "MESSAGE")
                            {
                                defaultAlarmSoundToolStripMenuItem.Checked = false;
                                selectASoundFileToolStripMenuItem.Checked = false;
                                showACustomMessageToolStripMenuItem.Checked = true;
                                shutdownComputerToolStripMenuItem.Checked = false;
                            }

                            if (text == "SHUTDOWN")
                            {
                                defaultAlarmSoundToolStripMenuItem.Checked = false;
                                selectASoundFileToolStripMenuItem.Checked = false;
                                showACustomMessageToolStripMenuItem.Checked = false;
                                shutdownComputerToolStripMenuItem.Checked = true;
                            }
                        }
                    }
                    catch
                    {
                    }
                }

            }
            catch
            {
            }

        }

        /// <summary>
        /// Writes the form's current state into one section and saves the file. Returns false if
        /// the file can't be created or anything throws. An empty file is created first so the
        /// parser has something to open.
        /// </summary>
        bool saveINI(string section)
        {
            try
            {
                // FileMode.CreateNew fails if the file appeared in the meantime. That case returns
                // false.
                if (!File.Exists(iniFile))
                {
                    try
                    {
                        using (var fileStream = new FileStream(iniFile, FileMode.CreateNew, FileAccess.Write))
                        {
                        }
                    }
                    catch
                    {
                        return false;
                    }
                }

                if (File.Exists(iniFile))
                {
                    IniParser iniFileParser = new IniParser(iniFile);

                    string   text = "";

                    // SETTING records which timer was in use. timerSection "SETTING" is stored as
                    // an empty TIMER, so reading back never points SETTING at itself.
                    if (section == "SETTING")
                    {
                        if (timerSection != "SETTING")
                        {
                            iniFileParser.AddSetting(section, "TIMER", timerSection);
                        }
                        else
                        {
                            iniFileParser.AddSetting(section, "TIMER", "");
                        }
                    }

                    iniFileParser.AddSetting(section, "TITLE", timerTitle);
                    try
                    {
                        // Saves defaultDateTime, not the picker's current value, so a paused or
                        // running countdown stores its starting time. With the format "HH:mm:ss",
                        // one minute is written as 00:01:00.
                        iniFileParser.AddSetting(section, "TIME", defaultDateTime.ToString(dateTimePicker.CustomFormat));
                    }
                    catch
                    {
                        if (dateTimePicker.Enabled)
                        {
                            iniFileParser.AddSetting(section, "TIME", dateTimePicker.Text);
                        }
                    }

                    // Size is saved only in the normal state, so minimized or maximized sizes
                    // never replace the saved windowed size.
                    if (this.WindowState == FormWindowState.Normal)
                    {
                        iniFileParser.AddSetting(section, "WIDTH", this.Width.ToString());
                        iniFileParser.AddSetting(section, "HEIGHT", this.Height.ToString());
                    }

                    iniFileParser.AddSetting(section, "TOPMOST", (alwaysOnTopToolStripMenuItem.Checked ? "YES" : "NO"));
                    iniFileParser.AddSetting(section, "TRAY", (minimizeToSystemTrayToolStripMenuItem.Checked ? "YES" : "NO"));

                    iniFileParser.AddSetting(section, "SOUND", soundFile);
                    iniFileParser.AddSetting(section, "MESSAGE", messageShow);

                    // Exactly one action item is checked through the menu handlers, so at most one
                    // of the following overrides takes effect.
                    text = "DEFAULT";

                    if (selectASoundFileToolStripMenuItem.Checked)
                        text = "SOUND";

                    if (showACustomMessageToolStripMenuItem.Checked)
                        text = "MESSAGE";

                    if (shutdownComputerToolStripMenuItem.Checked)
                        text = "SHUTDOWN";

                    iniFileParser.AddSetting(section, "ACTION", text);

                    // Changes made with AddSetting stay in the parser until this call writes them
                    // to the file.
                    iniFileParser.SaveSettings();
                    return true;
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Returns the first TIMERn name not yet in the file, counting up from 1. TIMER1 and TIMER2
        /// present gives TIMER3, and TIMER1 and TIMER3 present gives TIMER2. Returns "" if reading
        /// throws, and Save reports that case.
        /// </summary>
        string newINISection()
        {
            try
            {
                if (File.Exists(iniFile))
                {
                    IniParser iniFileParser = new IniParser(iniFile);

                    string[]  iniSections  = iniFileParser.getSections();
                    int i=0;

                    // The do-while makes 1 the first number tried.
                    do
                    {
                        i ++;
                    }
                    while(iniSections.Contains("TIMER"+i.ToString()));

                    return ("TIMER"+i.ToString());
                }
                else
                {
                    // With no file there are no sections, so the first name is free.
                    return ("TIMER1");
                }
            }
            catch
            {
            }

            return "";
        }

        /// <summary>
        /// Removes a section from the file and writes the file. Errors are swallowed.
        /// </summary>
        string deleteINISection(string section)
        {
            try
            {
                if (File.Exists(iniFile))
                {
                    IniParser iniFileParser = new IniParser(iniFile);

                    iniFileParser.DeleteSection(section);

                    iniFileParser.SaveSettings();
                }
            }
            catch
            {
            }

            return "";
        }

        /// <summary>
        /// Rebuilds the Load submenu. There is one item per section whose name starts with TIMER,
        /// labelled by its TITLE or, failing that, by the section name.
        /// </summary>
        void loadINISection()
        {
            try
            {
                // Clearing first keeps items from the last build from piling up on each rebuild.
                loadToolStripMenuItem.DropDownItems.Clear();

                ToolStripItem toolStripItem;

                if (File.Exists(iniFile))
                {
                    IniParser iniFileParser = new IniParser(iniFile);

                    string[]  iniSections  = iniFileParser.getSections();
                    foreach (string iniSection in iniSections)
                    {
                        // SETTING and any other section not starting with TIMER are left out of
                        // the list.
                        if (iniSection.StartsWith("TIMER"))
                        {
                            string text = iniFileParser.GetSetting(iniSection, "TITLE");
                            if (text == "")
                            {
                                text = iniSection;
                            }

                            toolStripItem = loadToolStripMenuItem.DropDownItems.Add(text, null, new EventHandler(loadToolStripMenuItem_Click));
                            // The section name is stored in ImageKey so
                            // loadToolStripMenuItem_Click can tell which section to read.
                            toolStripItem.ImageKey = iniSection;
                        }
                    }
                }

                // An empty list gets a disabled None item, so the submenu is never empty.
                if (loadToolStripMenuItem.DropDownItems.Count == 0)
                {
                    toolStripItem = loadToolStripMenuItem.DropDownItems.Add("None");
                    toolStripItem.Enabled = false;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Refits the picker font to its width, moves the buttons below the picker, and hides the
        /// window to the tray when it is minimized with that option on.
        /// </summary>
        void TimerForm_Resize(object sender, EventArgs e)
        {
            if (initFlag)
                return;

            // Tries point sizes from 300 down to 1 and keeps the first whose rendered text fits
            // the picker width. If size 60 is the first to fit, sizes 300 to 61 are built,
            // measured and disposed.
            for (int i=300; i>=1; i--)
            {
                Font newFont = new Font(dateTimePicker.Font.Name, i);
                // Measures the picker's current text, so changes in digit width can change the
                // chosen size.
                if (TextRenderer.MeasureText(dateTimePicker.Text, newFont).Width <= dateTimePicker.Width)
                {
                    if (dateTimePicker.Font.Size != i)
                    {
                        try
                        {
                            dateTimePicker.Font = newFont;

                            // Mono's picker keeps the places of the digits measured with its
                            // earlier font; setting the format again measures them anew.
                            string customFormat = dateTimePicker.CustomFormat;
                            dateTimePicker.CustomFormat = null;
                            dateTimePicker.CustomFormat = customFormat;

                            dateTimePicker.Update();
                            this.Update();

                            Application.DoEvents();
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        // The fitting size is already in use, so the new font is not needed.
                        newFont.Dispose();
                    }

                    break;
                }

                newFont.Dispose();
            }

            // Keeps the buttons 6 pixels below the picker, whose height changes with the font.
            if (startButton.Top != (dateTimePicker.Top + dateTimePicker.Height + 6))
            {
                startButton.Top = dateTimePicker.Top + dateTimePicker.Height + 6;
                pauseButton.Top = startButton.Top;
                resetButton.Top = startButton.Top;
            }

            // With no tray icon, minimizing keeps the window on the taskbar rather than hiding it
            // where it could not be restored.
            if (minimizeToSystemTrayToolStripMenuItem.Checked && (notifyIcon.Icon != null))
            {
                if (this.WindowState == FormWindowState.Minimized)
                {
                    notifyIcon.Visible = true;
                    notifyIcon.ShowBalloonTip(500);

                    Hide();
                    return;
                }

                notifyIcon.Visible = false;
            }
        }

        /// <summary>
        /// Stops any sound and timers, puts defaultDateTime back into the picker, and enables Start
        /// for a new run. A null sender marks an internal call, which skips the enabled check.
        /// runAction, the constructor and New use that path.
        /// </summary>
        void resetButton_Click(object sender, EventArgs e)
        {
            // A disabled button can still be reached through the menu items and the R key, so
            // clicks from them are ignored here.
            if ((sender != null) && !resetButton.Enabled)
                return;

            stopSoundFile();

            // After a completed countdown this shows the starting time again, because
            // defaultDateTime was not changed during the run.
            dateTimePicker.Value = defaultDateTime;

            timer.Enabled = false;

            playCount = 0;
            playTimer.Enabled = false;

            startButton.Enabled = true;
            pauseButton.Enabled = false;
            resetButton.Enabled = false;

            startToolStripMenuItem.Enabled = startButton.Enabled;
            pauseToolStripMenuItem.Enabled = pauseButton.Enabled;
            resetToolStripMenuItem.Enabled = resetButton.Enabled;

            startToolStripMenuItem1.Enabled = startButton.Enabled;
            pauseToolStripMenuItem1.Enabled = pauseButton.Enabled;
            resetToolStripMenuItem1.Enabled = resetButton.Enabled;

            // Save, Load, New and Remove follow Start. Timers can be changed only while no
            // countdown is running.
            saveToolStripMenuItem.Enabled = startButton.Enabled;

            loadToolStripMenuItem.Enabled = saveToolStripMenuItem.Enabled;
            newToolStripMenuItem.Enabled = saveToolStripMenuItem.Enabled;
            // Remove also needs a named timer. "" and "SETTING" both mean none.
            removeToolStripMenuItem.Enabled = (saveToolStripMenuItem.Enabled && timerSection != "" && timerSection != "SETTING");

            dateTimePicker.Enabled = true;

            try
            {
                this.ActiveControl = startButton;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Starts the one-second countdown. It locks the picker and the timer menu items until
        /// Pause or completion.
        /// </summary>
        void startButton_Click(object sender, EventArgs e)
        {
            if (!startButton.Enabled)
                return;

            // A value of 00:00:00 would finish on the first tick, so it is refused.
            if ((dateTimePicker.Value.Hour == 0 && dateTimePicker.Value.Minute == 0) && dateTimePicker.Value.Second == 0)
            {
                MessageBox.Show("Please set a time.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            startButton.Enabled = false;
            pauseButton.Enabled = true;
            resetButton.Enabled = false;

            startToolStripMenuItem.Enabled = startButton.Enabled;
            pauseToolStripMenuItem.Enabled = pauseButton.Enabled;
            resetToolStripMenuItem.Enabled = resetButton.Enabled;

            startToolStripMenuItem1.Enabled = startButton.Enabled;
            pauseToolStripMenuItem1.Enabled = pauseButton.Enabled;
            resetToolStripMenuItem1.Enabled = resetButton.Enabled;

            saveToolStripMenuItem.Enabled = startButton.Enabled;

            loadToolStripMenuItem.Enabled = saveToolStripMenuItem.Enabled;
            newToolStripMenuItem.Enabled = saveToolStripMenuItem.Enabled;
            removeToolStripMenuItem.Enabled = (saveToolStripMenuItem.Enabled && timerSection != "" && timerSection != "SETTING");

            dateTimePicker.Enabled = false;

            // playTimer is stopped so that beeps from an earlier completion do not continue
            // through a new run.
            timer.Enabled = true;
            playCount = 0;
            playTimer.Enabled = false;

            try
            {
                this.ActiveControl = pauseButton;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stops the countdown and keeps the remaining time.
        /// </summary>
        void pauseButton_Click(object sender, EventArgs e)
        {
            if (!pauseButton.Enabled)
                return;

            timer.Enabled = false;

            playCount = 0;
            playTimer.Enabled = false;

            startButton.Enabled = true;
            pauseButton.Enabled = false;
            resetButton.Enabled = true;

            startToolStripMenuItem.Enabled = startButton.Enabled;
            pauseToolStripMenuItem.Enabled = pauseButton.Enabled;
            resetToolStripMenuItem.Enabled = resetButton.Enabled;

            startToolStripMenuItem1.Enabled = startButton.Enabled;
            pauseToolStripMenuItem1.Enabled = pauseButton.Enabled;
            resetToolStripMenuItem1.Enabled = resetButton.Enabled;

            saveToolStripMenuItem.Enabled = startButton.Enabled;

            loadToolStripMenuItem.Enabled = saveToolStripMenuItem.Enabled;
            newToolStripMenuItem.Enabled = saveToolStripMenuItem.Enabled;
            removeToolStripMenuItem.Enabled = (saveToolStripMenuItem.Enabled && timerSection != "" && timerSection != "SETTING");

            // While paused the picker can be edited. Start is enabled then, so an edit also
            // becomes the new defaultDateTime that Reset restores.
            dateTimePicker.Enabled = true;

            try
            {
                this.ActiveControl = startButton;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs once a second while counting. It steps the picker down one second, or finishes once
        /// it reads 00:00:00. From 00:00:02, two ticks bring it to zero and the third runs the
        /// action.
        /// </summary>
        void timer_Tick(object sender, EventArgs e) {
            // The check comes before the step, so the picker never goes below zero into the
            // previous day.
            if (dateTimePicker.Value.Hour == 0 && dateTimePicker.Value.Minute == 0 && dateTimePicker.Value.Second == 0) {
                timer.Enabled = false;

                pauseButton.Enabled = false;
                resetButton.Enabled = true;
                pauseToolStripMenuItem.Enabled = pauseButton.Enabled;
                resetToolStripMenuItem.Enabled = resetButton.Enabled;
                pauseToolStripMenuItem1.Enabled = pauseButton.Enabled;
                resetToolStripMenuItem1.Enabled = resetButton.Enabled;

                // runAction ends by calling Reset, which turns playTimer off. That is why
                // playTimer is switched on again only after it returns.
                runAction();

                playCount = 0;
                // Schedules repeated beeps. continueSoundFile acts only when there is neither a
                // sound file nor a sound player.
                playTimer.Enabled = true;

                try
                {
                    this.ActiveControl = resetButton;
                }
                catch
                {
                }
            }
            else
            {
                // AddSeconds changes the value through the picker, so ValueChanged runs each
                // second. Start is disabled then, so defaultDateTime is left alone.
                dateTimePicker.Value = dateTimePicker.Value.AddSeconds(-1);
            }
        }

        /// <summary>
        /// Runs every 2 seconds after completion. After 30 ticks, about a minute, it stops itself
        /// and any sound.
        /// </summary>
        void playTimer_Tick(object sender, EventArgs e)
        {
            continueSoundFile();

            playCount ++;

            if (playCount >= 30)
            {
                playCount = 0;
                playTimer.Enabled = false;

                stopSoundFile();
            }
        }

        /// <summary>
        /// Snaps the height so the gap under the buttons stays offsetHeight, and marks the size as
        /// changed for saving on closing.
        /// </summary>
        void TimerForm_ResizeEnd(object sender, EventArgs e)
        {
            if (initFlag)
                return;

            if (this.Height != (startButton.Top + startButton.Height + offsetHeight))
                this.Height = startButton.Top + startButton.Height + offsetHeight;

            modifyFlag = true;
        }

        /// <summary>
        /// Runs once the window first appears, after readINI has set its size and options.
        /// </summary>
        void TimerForm_Shown(object sender, EventArgs e)
        {
            initFlag = true;

            try
            {
                // Records starting values so leaving full screen has something to return to even
                // before full screen is first used.
                winState = this.WindowState;
                brdStyle = this.FormBorderStyle;
                bounds   = this.Bounds;

                // A null sender applies the loaded check state to TopMost without toggling it or
                // marking a change.
                if (alwaysOnTopToolStripMenuItem.Checked)
                    alwaysOnTopToolStripMenuItem_Click(null, null);
            }
            finally
            {
                initFlag = false;
            }

            // Fits the font to the final width now that the resize handlers are active again.
            TimerForm_Resize(null, null);

            // The height is snapped to the placed buttons as ResizeEnd does, without marking a
            // change.
            this.Height = startButton.Top + startButton.Height + offsetHeight;
        }

        /// <summary>
        /// Saves the window state to SETTING and to the current timer section if anything changed.
        /// </summary>
        void TimerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Full screen is left first, so the window is back to its previous bounds before
                // the size is saved.
                if (fullScreenToolStripMenuItem.Checked)
                    fullScreenToolStripMenuItem_Click(null, null);
            }
            catch
            {
            }

            try
            {
                // SETTING is written first. It records which timer was in use; for example, after
                // a load of TIMER2 its TIMER key becomes TIMER2. Then that section itself is
                // saved.
                if (modifyFlag)
                {
                    saveINI("SETTING");

                    if (timerSection != "")
                        saveINI(timerSection);

                    modifyFlag = false;
                }
            }
            catch
            {
            }
        }

        void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        void homepageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("www.vendor-homepage.example");
        }

        void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Desktop Countdown Timer", "About", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Keeps defaultDateTime and the tray tooltip in step with the picker.
        /// </summary>
        void dateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            // Only edits made while Start is enabled, at rest or paused, count as a new starting
            // time.
            if (startButton.Enabled)
            {
                defaultDateTime = dateTimePicker.Value;

                modifyFlag = true;
            }

            try
            {
                // While the window is in the tray, the tooltip shows the remaining time and
                // changes each tick.
                if (notifyIcon.Visible)
                {
                    notifyIcon.Text = dateTimePicker.Text;
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// A menu click toggles the check. A null sender only applies the current check to TopMost.
        /// </summary>
        void alwaysOnTopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (sender != null)
            {
                alwaysOnTopToolStripMenuItem.Checked = ! alwaysOnTopToolStripMenuItem.Checked;

                modifyFlag = true;
            }

            this.TopMost = alwaysOnTopToolStripMenuItem.Checked;
        }

        /// <summary>
        /// Only the check state changes here. The Resize handler reads it when the window is
        /// minimized.
        /// </summary>
        void minimizeToSystemTrayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (sender != null)
            {
                minimizeToSystemTrayToolStripMenuItem.Checked = ! minimizeToSystemTrayToolStripMenuItem.Checked;

                modifyFlag = true;
            }
        }

        /// <summary>
        /// A right click is left to the context menu attached in the designer.
        /// </summary>
        void notifyIcon_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                restoreToolStripMenuItem_Click(null, null);
            }
        }

        /// <summary>
        /// Show comes before the state change so the hidden window reappears before it is
        /// un-minimized. The resulting Resize hides the tray icon.
        /// </summary>
        void restoreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Show();
            this.WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Asks for a sound file and makes Play A Sound File the action. A cancelled dialog, or a
        /// file that no longer exists, leaves everything unchanged, including modifyFlag.
        /// </summary>
        void selectASoundFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool topMost;

            // TopMost is lifted while the dialog is open and put back in finally on every exit
            // path.
            topMost = this.TopMost;
            try
            {
                this.TopMost = false;

                openSoundFileDialog.FileName = soundFile;

                // These returns leave the method entirely. The finally block still restores
                // TopMost, but the code after it is skipped.
                if (openSoundFileDialog.ShowDialog() != DialogResult.OK)
                    return;

                if (!File.Exists(openSoundFileDialog.FileName))
                    return;

                try
                {
                    // Creating a player checks that Windows Media Player can start. On failure the
                    // file name is cleared, so the code below falls back to the default action.
                    WindowsMediaPlayer testPlayer = new WindowsMediaPlayer();

                }
                catch
                {
                    openSoundFileDialog.FileName = "";
                    MessageBox.Show("Failed to init Windows Media Player.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                this.TopMost = topMost;
            }

            // An empty name means the player check failed.
            if (openSoundFileDialog.FileName == "")
            {
                defaultAlarmSoundToolStripMenuItem_Click(null, null);
            }
            else
            {
                soundFile = openSoundFileDialog.FileName;

                defaultAlarmSoundToolStripMenuItem.Checked = false;
                selectASoundFileToolStripMenuItem.Checked = true;
                showACustomMessageToolStripMenuItem.Checked = false;
                shutdownComputerToolStripMenuItem.Checked = false;
            }

            modifyFlag = true;
        }

        /// <summary>
        /// Clears any chosen sound file and reloads the default sound player.
        /// </summary>
        void defaultAlarmSoundToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openSoundFileDialog.FileName = "";

            loadDefaultSoundFile();

            defaultAlarmSoundToolStripMenuItem.Checked = true;
            selectASoundFileToolStripMenuItem.Checked = false;
            showACustomMessageToolStripMenuItem.Checked = false;
            shutdownComputerToolStripMenuItem.Checked = false;

            modifyFlag = true;
        }

        /// <summary>
        /// Drops both players and clears soundFile. Then it opens the default sound if its file
        /// exists, which leaves soundPlayer null if the file is missing or opening throws.
        /// </summary>
        void loadDefaultSoundFile()
        {
            soundPlayer = null;
            mediaPlayer = null;

            soundFile = "";
            if (File.Exists(defaultSoundFile))
            {
                try
                {
                    soundPlayer = new SoundPlayer(defaultSoundFile);
                }
                catch
                {
                    soundPlayer = null;
                }
            }
        }

        /// <summary>
        /// Brings the window forward, runs the checked action, then resets the countdown. Message
        /// boxes here block, so for sound actions the sound keeps looping until the box is closed
        /// and Reset stops it.
        /// </summary>
        void runAction()
        {
            string text = "";

            // The tray icon is visible only while the window sits minimized in the tray, so it is
            // restored first.
            if (notifyIcon.Visible)
            {
                try
                {
                    restoreToolStripMenuItem_Click(null, null);
                }
                catch
                {
                }
            }

            try
            {
                this.BringToFront();
            }
            catch
            {
            }

            // A timer titled Tea makes the text "Time is up. Timer "Tea".".
            if (timerTitle != "")
            {
                text = " Timer \"" + timerTitle + "\".";
            }

            // Sound actions show the generic text. Play starts first so it is heard while the box
            // is open.
            if (defaultAlarmSoundToolStripMenuItem.Checked || selectASoundFileToolStripMenuItem.Checked)
            {
                playSoundFile();
                MessageBox.Show("Time is up."+text, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // A custom-message action with no message falls back to the generic text.
            if (showACustomMessageToolStripMenuItem.Checked && (messageShow == ""))
            {
                MessageBox.Show("Time is up."+text, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            if (showACustomMessageToolStripMenuItem.Checked && (messageShow != ""))
            {
                MessageBox.Show(messageShow, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // A null sender makes Reset run even though the Reset button may be disabled.
            resetButton_Click(null, null);

            // Shutdown is started after Reset, with zero delay, and shows no message.
            if (shutdownComputerToolStripMenuItem.Checked)
            {
                Process.Start("shutdown", "/s /t 0");
            }
        }

        /// <summary>
        /// Starts looping playback: the chosen file through Windows Media Player, the default sound
        /// through SoundPlayer, or a single system beep when neither is available.
        /// </summary>
        void playSoundFile()
        {
            try
            {
                if (soundFile != "")
                {
                    try
                    {
                        if (mediaPlayer == null)
                            mediaPlayer = new WindowsMediaPlayer();
                        mediaPlayer.URL = soundFile;

                        mediaPlayer.settings.setMode("loop", true);
                        mediaPlayer.settings.setMode("autoRewind", true);
                        mediaPlayer.controls.play();
                    }
                    catch
                    {
                        // The fallback clears soundFile, so the separate check below plays the
                        // default sound in the same call.
                        defaultAlarmSoundToolStripMenuItem_Click(null, null);
                    }
                }

                // This is a second if rather than an else, so the fallback above still gets the
                // default sound played.
                if (soundFile == "")
                {
                    if (soundPlayer != null)
                    {
                        soundPlayer.PlayLooping();
                    }
                    else
                    {
                        SystemSounds.Beep.Play();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Both players loop on their own, so repeat beeps are needed only when neither one exists.
        /// </summary>
        void continueSoundFile()
        {
            if ((soundFile == "") && (soundPlayer == null))
            {
                try
                {
                    SystemSounds.Beep.Play();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Stops both kinds of playback. A null player is skipped.
        /// </summary>
        void stopSoundFile()
        {
            if (soundPlayer != null)
            {
                try
                {
                    soundPlayer.Stop();
                }
                catch
                {
                }
            }

            if (mediaPlayer != null)
            {
                try
                {
                    mediaPlayer.controls.stop();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Only selects the action. The shutdown itself happens in runAction.
        /// </summary>
        void shutdownComputerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            defaultAlarmSoundToolStripMenuItem.Checked = false;
            selectASoundFileToolStripMenuItem.Checked = false;
            showACustomMessageToolStripMenuItem.Checked = false;
            shutdownComputerToolStripMenuItem.Checked = true;

            modifyFlag = true;
        }

        /// <summary>
        /// Shows a small modal box with one text field, OK and Cancel. The text is always copied
        /// back to input, so callers must check the result before using it.
        /// </summary>
        static DialogResult ShowInputDialog(string text, ref string input)
        {
            Size size = new Size(200, 70);
            Form inputBox = new Form();

            inputBox.FormBorderStyle = FormBorderStyle.FixedDialog;
            inputBox.StartPosition = FormStartPosition.CenterParent;
            inputBox.MinimizeBox = false;
            inputBox.MaximizeBox = false;
            inputBox.ClientSize = size;
            inputBox.Text = text;

            System.Windows.Forms.TextBox textBox = new TextBox();
            // In the 200 by 70 client area the text box is 184 wide, OK sits at x 37 and Cancel at
            // x 117, both at y 39.
            textBox.Size = new Size(size.Width - 10 - 6, 23);
            textBox.Location = new Point(8, 8);
            textBox.Text = input;
            inputBox.Controls.Add(textBox);

            Button okButton = new Button();
            okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            okButton.Name = "okButton";
            okButton.Size = new System.Drawing.Size(75, 23);
            okButton.Text = "&OK";
            okButton.Location = new System.Drawing.Point(size.Width - 80 - 80 - 3, size.Height - 31);
            inputBox.Controls.Add(okButton);

            Button cancelButton = new Button();
            cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new System.Drawing.Size(75, 23);
            cancelButton.Text = "&Cancel";
            cancelButton.Location = new System.Drawing.Point(size.Width - 80 - 3, size.Height - 31);
            inputBox.Controls.Add(cancelButton);

            // Enter picks OK and Escape picks Cancel.
            inputBox.AcceptButton = okButton;
            inputBox.CancelButton = cancelButton;

            DialogResult result = inputBox.ShowDialog();
            // The text is read before Dispose, which releases the form and its controls.
            input = textBox.Text;
            inputBox.Dispose();
            return result;
        }


        /// <summary>
        /// Saves the current state as a named timer. A name is asked for only when there is no
        /// title yet. A new TIMERn section is taken when no named timer is in use.
        /// </summary>
        void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!startButton.Enabled)
                return;

            string  text=timerTitle;

            bool topMost;
            topMost = this.TopMost;

            try
            {
                this.TopMost = false;

                // A blank or whitespace-only name is refused.
                if (text == "")
                {
                    if (ShowInputDialog("Timer Name", ref text) != DialogResult.OK)
                        return;

                    text = text.Trim();
                    if (text == "")
                    {
                        MessageBox.Show("Please input a Timer Name.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }

                timerTitle = text;

                // SETTING is not a timer section, so a new one is allocated rather than writing
                // the timer into SETTING.
                if ((timerSection == "") || (timerSection == "SETTING"))
                {
                    timerSection = newINISection();
                }

                if ((timerSection == "") || (timerSection == "SETTING"))
                {
                    MessageBox.Show("Counld not get a new Timer Section.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // SETTING is saved first so its TIMER key points at the section saved next.
                if (!saveINI("SETTING") || !saveINI(timerSection))
                {
                    MessageBox.Show("Could not save the Timer.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                modifyFlag = false;

                loadINISection();

                this.Text = "Desktop Countdown Timer - " + timerTitle;

                removeToolStripMenuItem.Enabled = (saveToolStripMenuItem.Enabled && timerSection != "" && timerSection != "SETTING");
            }
            finally
            {
                this.TopMost = topMost;
            }
        }

        /// <summary>
        /// Starts an unnamed timer with default options. File contents are not touched.
        /// </summary>
        void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!startButton.Enabled)
                return;

            timerSection = "";
            timerTitle = "";

            modifyFlag = false;
            this.Text = "Desktop Countdown Timer";

            // As in the constructor, this makes Resize and ResizeEnd return early while the
            // defaults are applied.
            initFlag = true;
            try
            {
                alwaysOnTopToolStripMenuItem.Checked = false;
                // Unchecks Always On Top and applies it at once. The null sender keeps the handler
                // from toggling the check back.
                alwaysOnTopToolStripMenuItem_Click(null, null);

                resetButton_Click(null, null);

                defaultAlarmSoundToolStripMenuItem_Click(null, null);

                // Start is enabled here, so ValueChanged copies this value into defaultDateTime
                // and sets modifyFlag again.
                dateTimePicker.Value = fixedDateTime;
            }
            finally
            {
                initFlag = false;
            }

        }

        /// <summary>
        /// Toggles a borderless window that covers the primary screen, and restores the recorded
        /// state, border and bounds when toggled off.
        /// </summary>
        void fullScreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fullScreenToolStripMenuItem.Checked = !fullScreenToolStripMenuItem.Checked;

            if (fullScreenToolStripMenuItem.Checked)
            {
                winState = this.WindowState;
                brdStyle = this.FormBorderStyle;
                bounds   = this.Bounds;

                // The window is made normal before the bounds are set, so a maximized window does
                // not keep its maximized size.
                this.WindowState = FormWindowState.Normal;
                this.FormBorderStyle = FormBorderStyle.None;
                this.Bounds = Screen.PrimaryScreen.Bounds;
            }
            else
            {
                this.WindowState = winState;
                this.FormBorderStyle = brdStyle;
                this.Bounds = bounds;
            }
        }

        /// <summary>
        /// Asks for the message to show on completion and makes it the action. A cancelled or blank
        /// entry leaves everything unchanged.
        /// </summary>
        void showACustomMessageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string  text = messageShow;

            bool topMost;
            topMost = this.TopMost;

            try
            {
                this.TopMost = false;

                if (ShowInputDialog("Custom Message", ref text) != DialogResult.OK)
                    return;

                text = text.Trim();
                if (text == "")
                {
                    MessageBox.Show("Please input a Custom Message.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            finally
            {
                this.TopMost = topMost;
            }

            messageShow = text;

            defaultAlarmSoundToolStripMenuItem.Checked = false;
            selectASoundFileToolStripMenuItem.Checked = false;
            showACustomMessageToolStripMenuItem.Checked = true;
            shutdownComputerToolStripMenuItem.Checked = false;

            modifyFlag = true;
        }

        /// <summary>
        /// With the picker focused, the shortcut characters are swallowed so they don't edit the
        /// picker. The keys themselves are handled in KeyDown, which KeyPreview lets the form see
        /// first.
        /// </summary>
        void TimerForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (this.ActiveControl == dateTimePicker)
            {
                if ((e.KeyChar == ' ') || (e.KeyChar == 'S') || (e.KeyChar == 's') || (e.KeyChar == 'P') || (e.KeyChar == 'p') || (e.KeyChar == 'R') || (e.KeyChar == 'r'))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Space toggles Start and Pause from anywhere. S, P and R act only while the picker is
        /// focused, where they would otherwise be typed. Ctrl combinations are passed on to the
        /// menu shortcuts.
        /// </summary>
        void TimerForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Only one branch runs. Starting disables Start, and the else keeps the same key press
            // from pausing at once.
            if (!e.Control && (e.KeyCode == Keys.Space))
            {
                if (startButton.Enabled)
                {
                    startButton_Click(null, null);
                    e.Handled = true;
                }
                else if (pauseButton.Enabled)
                {
                    pauseButton_Click(null, null);
                    e.Handled = true;
                }
            }

            // Each key checks its own button's enabled state, so P while at rest does nothing.
            if (this.ActiveControl == dateTimePicker)
            {
                if (!e.Control && (e.KeyCode == Keys.S) && startButton.Enabled)
                {
                    startButton_Click(null, null);

                    e.Handled = true;
                }

                if (!e.Control && (e.KeyCode == Keys.P) && pauseButton.Enabled)
                {
                    pauseButton_Click(null, null);

                    e.Handled = true;
                }

                if (!e.Control && (e.KeyCode == Keys.R) && resetButton.Enabled)
                {
                    resetButton_Click(null, null);

                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Loads the timer whose section name is stored in the clicked item's ImageKey.
        /// </summary>
        void loadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!startButton.Enabled)
                return;

            bool topMost;
            topMost = this.TopMost;

            try
            {
                this.TopMost = false;

                // Items built by loadINISection always carry a section name. Any other sender, or
                // an empty key, is ignored.
                if ((sender == null) || !(sender is ToolStripItem))
                    return;

                ToolStripItem toolStripItem = (ToolStripItem) sender;

                if (toolStripItem.ImageKey == "")
                    return;

                // Reading a TIMERn section sets timerSection to that name, which enables Remove
                // below.
                readINI(toolStripItem.ImageKey);

                removeToolStripMenuItem.Enabled = (saveToolStripMenuItem.Enabled && timerSection != "" && timerSection != "SETTING");

                // Marked as changed so closing saves SETTING pointing at this timer.
                modifyFlag = true;
            }
            finally
            {
                this.TopMost = topMost;
            }
        }

        /// <summary>
        /// Deletes the current named timer from the file after confirmation, then starts a fresh
        /// unnamed timer.
        /// </summary>
        void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!startButton.Enabled)
                return;

            if (timerSection == "" || timerSection == "SETTING")
                return;

            bool topMost;
            topMost = this.TopMost;

            try
            {
                this.TopMost = false;

                // Only Yes continues. No, Cancel and closing the box leave the timer in place.
                if (MessageBox.Show("Do you sure to remove Timer \""+(timerTitle==""? timerSection: timerTitle) + "\"?", "Confirmation", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;

                deleteINISection(timerSection);

                loadINISection();

                // New clears timerSection. Closing then writes SETTING with an empty TIMER and
                // does not save the removed section again.
                newToolStripMenuItem_Click(null, null);
                // New turns Always On Top off, so the finally block keeps it off.
                topMost = this.TopMost;

                // New ends with modifyFlag set through ValueChanged. This sets it again so the
                // cleared state is saved on closing.
                modifyFlag = true;

                MessageBox.Show("Remove timer successfully completed.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                this.TopMost = topMost;
            }
        }
    }
}
