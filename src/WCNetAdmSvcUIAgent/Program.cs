using System;
using System.Threading;
using System.Windows.Forms;
using WorldClock;
using WCNetAdmSvcUIAgent.Properties;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Text;
using System.Globalization;

namespace WCNetAdmSvcUIAgent
{
    static class Program
    {
        static FileSystemWatcher fileWatcherService = null;

        static Mutex mutex = new Mutex(true, "WCNetAdmSvcUIAgent");

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        static extern uint GetPrivateProfileString(
            string lpAppName,
            string lpKeyName,
            string lpDefault,
            StringBuilder lpReturnedString,
            uint nSize,
            string lpFileName);

        // Playing sounds
        // To avoid unexpected results, we recommend that you specify either the SND_MEMORY or SND_ASYNC flag when playing a sound from a resource.
        // To stop an asynchronously played sound from a resource, specify the resource identifier, SND_ASYNC flag, and SND_MEMORY flag, and set the lpszSoundName parameter to NULL.
        [Flags]
        private enum SoundFlags : int
        {
            SND_SYNC = 0x0000, // play synchronously (default)
            SND_ASYNC = 0x0001, // play asynchronously
            SND_NODEFAULT = 0x0002, // silence (!default) if sound not found
            SND_MEMORY = 0x0004, // pszSound points to a memory file
            SND_LOOP = 0x0008, // loop the sound until next sndPlaySound
            SND_NOSTOP = 0x0010, // don't stop any currently playing sound
            SND_PURGE = 0x0040, // Purges all sounds for the caller
            SND_APPLICATION = 0x0080, // look for application specific association
            SND_NOWAIT = 0x00002000, // if the driver is busy, return immediately
            SND_ALIAS = 0x00010000, // alias is a predefined id
            SND_ALIAS_ID = 0x00110000,
            SND_FILENAME = 0x00020000, // name is file name
            SND_RESOURCE = 0x00040004, // name is resource name or atom
        }

        [DllImport("winmm.dll", SetLastError = true)]
        static extern bool PlaySound(byte[] pszSound, IntPtr hmod, SoundFlags fdwSound);

        /// <summary>The wave image now playing, pinned, as SND_ASYNC reads it after PlaySound returns.</summary>
        static GCHandle playingSound;
        static readonly object playingSoundLock = new object();

        /// <summary>
        /// Plays a whole wave image from memory, asynchronously, and keeps it pinned until the
        /// next sound starts. With SND_NOSTOP the call fails while another sound plays, so that
        /// one's image stays pinned and the new one is let go.
        /// </summary>
        static void PlayPinned(byte[] sound)
        {
            lock (playingSoundLock)
            {
                GCHandle pin = GCHandle.Alloc(sound, GCHandleType.Pinned);
                if (PlaySound(sound, IntPtr.Zero, SoundFlags.SND_ASYNC | SoundFlags.SND_MEMORY | SoundFlags.SND_NOSTOP))
                {
                    if (playingSound.IsAllocated) { playingSound.Free(); }
                    playingSound = pin;
                }
                else { pin.Free(); }
            }
        }

        public static async Task ShowBalloonMessage(string title, string text, bool soundBeep = true, int timeToDisplay = -1, MessageBoxButtons buttons = MessageBoxButtons.OK, ToolTipIcon icon = ToolTipIcon.Info)
        {
            // Each box is built and shown on its own pool thread, so several pop-ups can be open
            // at once and the caller awaits until this one closes.
            await Task.Run(() =>
            {
                WorldClock.FCMessageBox.Icons icons = WorldClock.FCMessageBox.Icons.Info;
                WorldClock.FCMessageBox.Buttons btns = WorldClock.FCMessageBox.Buttons.Close;

                // A ToolTipIcon of None matches no case and keeps the Info icon.
                switch (icon)
                {
                    case ToolTipIcon.Error: icons = WorldClock.FCMessageBox.Icons.Error; break;
                    case ToolTipIcon.Info: icons = WorldClock.FCMessageBox.Icons.Info; break;
                    case ToolTipIcon.Warning: icons = WorldClock.FCMessageBox.Icons.Warning; break;
                }

                switch (buttons)
                {
                    case MessageBoxButtons.OK: btns = WorldClock.FCMessageBox.Buttons.OK; break;
                    case MessageBoxButtons.OKCancel: btns = WorldClock.FCMessageBox.Buttons.OKCancel; break;
                    case MessageBoxButtons.AbortRetryIgnore: btns = WorldClock.FCMessageBox.Buttons.AbortRetryIgnore; break;
                    case MessageBoxButtons.YesNoCancel: btns = WorldClock.FCMessageBox.Buttons.YesNoCancel; break;
                    case MessageBoxButtons.YesNo: btns = WorldClock.FCMessageBox.Buttons.YesNo; break;
                    case MessageBoxButtons.RetryCancel: btns = WorldClock.FCMessageBox.Buttons.RetryCancel; break;
                }
                // The form is disposed only after Show returns; the value 500 is passed as it
                // stands.
                using (var form = new WorldClock.FCMessageBox(500))
                {
                    form.startPosition = FormStartPosition.Manual; // Not sure why I need this.
                    form.SoundBeep = soundBeep;
                    form.Show(text, title, btns, icons, timeToDisplay);
                }
            });
        }


        /// <summary>
        /// Runs on a thread-pool thread for every rename that lands on the command file; async void
        /// means an exception escaping here ends the process, so each verb reads and parses its
        /// values inside its try.
        /// </summary>
        private static async void OnRenamed(object source, FileSystemEventArgs e)
        {
            var settings = new WCSettings();

            string path = e.FullPath;
            StringBuilder returnSB = new StringBuilder(512);
            // The buffer holds 512 characters, so any value longer than that comes back cut short;
            // the same builder is reused for every key read below.
            GetPrivateProfileString("AdmSvcUI", "Verb", "", returnSB, (uint)returnSB.Capacity, path);
            string verb = returnSB.ToString().Trim();

            if (verb.Equals("ALARM", StringComparison.InvariantCultureIgnoreCase))
            {
                try
                {
                    // Get and convert the datetime to time suitable for the current user, seconds are ignored.
                    GetPrivateProfileString("Alarms", "AlarmTimeFormat", settings.AlarmTimeFormat, returnSB, (uint)returnSB.Capacity, path);
                    string alarmFormat = returnSB.ToString();
                    GetPrivateProfileString("AdmSvcUI", "AlarmTime", "", returnSB, (uint)returnSB.Capacity, path);
                    // The alarm time must match the format exactly under the invariant culture, or
                    // ParseExact throws and the error box below names the failure.
                    var alarmTime = DateTime.ParseExact(returnSB.ToString().Trim(), alarmFormat, CultureInfo.InvariantCulture);
                    var tmpTime = alarmTime.ToString(settings.Use24HourTime ? "HH:mm" : "hh:mm tt");
                    // Get other alarm parms.
                    GetPrivateProfileString("AdmSvcUI", "AlarmNo", "1", returnSB, (uint)returnSB.Capacity, path);
                    int alarmNo = Int32.Parse(returnSB.ToString().Trim());
                    GetPrivateProfileString("AdmSvcUI", "AlarmType", WCAlarmClass.WCAlarmType.Today.ToString(), returnSB, (uint)returnSB.Capacity, path);
                    var alarmType = (WCAlarmClass.WCAlarmType)Enum.Parse(typeof(WCAlarmClass.WCAlarmType), returnSB.ToString().Trim(), true);
                    GetPrivateProfileString("AdmSvcUI", "SoundType", WCAlarmClass.WCAlarmSoundType.Default.ToString(), returnSB, (uint)returnSB.Capacity, path);
                    var alarmSoundType = (WCAlarmClass.WCAlarmSoundType)Enum.Parse(typeof(WCAlarmClass.WCAlarmSoundType), returnSB.ToString().Trim(), true);
                    GetPrivateProfileString("AdmSvcUI", "SoundFile", "", returnSB, (uint)returnSB.Capacity, path);
                    string alarmSoundFile = returnSB.ToString().Trim();

                    GetPrivateProfileString("AdmSvcUI", "Text", "", returnSB, (uint)returnSB.Capacity, path);
                    string text = returnSB.ToString().Trim();
                    GetPrivateProfileString("AdmSvcUI", "Timeout", "10000", returnSB, (uint)returnSB.Capacity, path);
                    // The alarm box closes itself after the timeout, in ms; -1 keeps it up until dismissed.
                    int timeout = Int32.Parse(returnSB.ToString().Trim());
                    GetPrivateProfileString("AdmSvcUI", "Delete", "1", returnSB, (uint)returnSB.Capacity, path);
                    // Only the exact value 1 requests deletion; 0, 2 or any other number keeps the
                    // alarm.
                    bool alarmDelete = Int32.Parse(returnSB.ToString().Trim()) == 1;

                    switch (alarmSoundType)
                    {
                        case WCAlarmClass.WCAlarmSoundType.None:
                            // No sound required.
                            break;
                        default:
                            if (alarmSoundType == WCAlarmClass.WCAlarmSoundType.Default || string.IsNullOrEmpty(alarmSoundFile) || !File.Exists(alarmSoundFile))
                            {
                                // The default wave file.
                                using (var stream = Resources.Alarm)
                                {
                                    // Play the embedded stream, asynchronously, return immediately, continue even if a sound is currently playing.
                                    using (var memoryStream = new MemoryStream())
                                    {
                                        stream.CopyTo(memoryStream);
                                        // PlaySound gets the whole wave image as a byte array with
                                        // SND_MEMORY, so the bytes must stay valid while it plays;
                                        // the copy into the memory stream exists because the
                                        // resource stream is unmanaged memory.
                                        PlayPinned(memoryStream.ToArray());
                                    }
                                }
                            }
                            else
                            {
                                // User selected wave file.
                                using (var memoryStream = new MemoryStream(File.ReadAllBytes(alarmSoundFile)))
                                {
                                    // Play the embedded stream, asynchronously, return immediately, continue even if a sound is currently playing.
                                    PlayPinned(memoryStream.ToArray());
                                }
                            }
                            break;
                    }

                    // A buttons value without a standard match leaves the message box with its Close button.
                    await ShowBalloonMessage(title: "WorldClock.Net Alarm", text: "Alarm Time: " + tmpTime + Environment.NewLine + "Message: " + text, soundBeep: false, timeToDisplay: timeout, buttons: (MessageBoxButtons)6, icon: ToolTipIcon.Info);

                    // User wants the alarm to be deleted from list, this is only for non-recurring alarms.
                    if (alarmDelete && alarmType != WCAlarmClass.WCAlarmType.DOW)
                    {
                        // AlarmNo in the command file counts from 1 while DeleteAlarm takes a
                        // zero-based index, so AlarmNo=1 removes entry 0.
                        settings.DeleteAlarm(alarmNo - 1);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Exception generated by WCNetAdmSvcUIAgent ALARM call: " + ex.Message, "WorldClock.Net Administrator Service", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                }
            }
            else if (verb.Equals("NOTIFY", StringComparison.InvariantCultureIgnoreCase))
            {
                try
                {
                    GetPrivateProfileString("AdmSvcUI", "Text", "", returnSB, (uint)returnSB.Capacity, path);
                    string text = returnSB.ToString().Trim();
                    GetPrivateProfileString("AdmSvcUI", "Timeout", "5000", returnSB, (uint)returnSB.Capacity, path);
                    int timeout = Int32.Parse(returnSB.ToString().Trim());
                    GetPrivateProfileString("AdmSvcUI", "Icon", "Info", returnSB, (uint)returnSB.Capacity, path);
                    var icon = (ToolTipIcon)Enum.Parse(typeof(ToolTipIcon), returnSB.ToString().Trim(), true);

                    // The Icon key is parsed, and a bad name throws.
                    await ShowBalloonMessage("WorldClock.Net Administrator Service", text, true, timeout, MessageBoxButtons.OK, icon);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Exception generated by WCNetAdmSvcUIAgent NOTIFY call: " + ex.Message, "WorldClock.Net Administrator Service", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                }
            }
            else if (verb.Equals("MESSAGE", StringComparison.InvariantCultureIgnoreCase))
            {
                try
                {
                    GetPrivateProfileString("AdmSvcUI", "Text", "", returnSB, (uint)returnSB.Capacity, path);
                    string text = returnSB.ToString().Trim();
                    GetPrivateProfileString("AdmSvcUI", "Caption", "WorldClock.Net Administrator Service", returnSB, (uint)returnSB.Capacity, path);
                    string caption = returnSB.ToString().Trim();
                    GetPrivateProfileString("AdmSvcUI", "Buttons", "OK", returnSB, (uint)returnSB.Capacity, path);
                    // Enum.Parse also accepts numbers, so a number outside the standard set leaves the
                    // box with its Close button.
                    var buttons = (MessageBoxButtons)Enum.Parse(typeof(MessageBoxButtons), returnSB.ToString().Trim(), true);
                    GetPrivateProfileString("AdmSvcUI", "Icon", "Info", returnSB, (uint)returnSB.Capacity, path);
                    var icon = (ToolTipIcon)Enum.Parse(typeof(ToolTipIcon), returnSB.ToString().Trim(), true);

                    await ShowBalloonMessage(caption, text, true, -1, buttons, icon);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Exception generated by WCNetAdmSvcUIAgent MESSAGE call: " + ex.Message, "WorldClock.Net Administrator Service", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                }
            }
            else if (verb.Equals("EXIT", StringComparison.InvariantCultureIgnoreCase))
            {
                // Exit is called from the watcher's thread and ends the process at once, whatever
                // pop-ups are still open.
                Environment.Exit(1);
            }
            else
            {
                MessageBox.Show("Improper command verb for WCNetAdmSvcUIAgent call: " + verb, "WorldClock.Net Administrator Service", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
            }
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Allow only one instance of WCNetAdmSvcUIAgent App to be running.
            if (!mutex.WaitOne(TimeSpan.Zero, true))
            {
                // Another instance is already running.
                Environment.Exit(1);
            }
            else
            {
                // Ownership is released right away; the mutex object stays referenced by the
                // static field for the life of the process.
                mutex.ReleaseMutex();
            }

            // Some necessities.
            WorldClock.WH.Initialize();

            string tmpPath = "";
            try
            {
                tmpPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                if (!String.IsNullOrWhiteSpace(tmpPath))
                {
                    tmpPath = System.IO.Path.Combine(tmpPath, "WorldClock.Net");
                    if (!Directory.Exists(tmpPath))
                    {
                        Directory.CreateDirectory(tmpPath);
                    }
                }
                else
                {
                    throw new ArgumentException();
                }
            }
            catch (Exception)
            {
                throw;
            }

            fileWatcherService = new FileSystemWatcher();
            fileWatcherService.Path = tmpPath;
            fileWatcherService.Filter = "WCAdmSvcCmdTmp.ini";
            // Only name changes are watched, so the service has to write the file under another
            // name and rename it onto the filter name to raise an event.
            fileWatcherService.NotifyFilter = NotifyFilters.FileName;

            fileWatcherService.Renamed += new RenamedEventHandler(OnRenamed);
            fileWatcherService.EnableRaisingEvents = true;

            // All actions are taken on separate threads.
            object waitObject = new object(); // Lock this thread forever.
            // Main holds this lock and waits on an object nothing ever pulses, keeping the process
            // alive while the watcher callbacks do all the work.
            lock (waitObject)
            {
                Monitor.Wait(waitObject);
            }
        }
    }
}
