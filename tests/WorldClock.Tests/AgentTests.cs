/*
 * Drives the agent program from the test process: a command is written to a file in the shared
 * data folder, and the agent's private static OnRenamed is called on it through reflection, while
 * start-up and EXIT run the agent as a separate mono process. The tests then find the FCMessageBox
 * pop-ups through Ui and BoxView, read or click them, and check which alarms remain in
 * WCSettings.xml. The Desktop collection runs these tests one at a time. The constructor makes the
 * data folder, and Dispose closes any open form and deletes the command and settings files.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using WorldClock;
using Xunit;

/// <summary>
/// The agent as Main joins it: each command goes to OnRenamed, the handler that Main gives the
/// watcher, or, for start and EXIT, to the agent started as a process.
/// </summary>
[Collection("Desktop")]
public class AgentTests : IDisposable
{
    /// <summary>
    /// This is the same folder, and settingsFile below the same file, that WCSettings reads and
    /// writes, so the tests and the agent share one settings file.
    /// </summary>
    static readonly string dataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "WorldClock.Net");
    static readonly string settingsFile = Path.Combine(dataFolder, "WCSettings.xml");
    static readonly string commandFile = Path.Combine(dataFolder, "WorldClock.Tests.ini");
    /// <summary>
    /// The agent assembly is loaded into the test process so that OnRenamed can be reached by
    /// reflection; its CodeBase also gives the executable that StartsAndEndsOnExit runs.
    /// </summary>
    static readonly Assembly agent = Assembly.Load("WCNetAdmSvcUIAgent");

    public AgentTests()
    {
        // Without the folder, File.WriteAllText in Send and Save in WriteSettings would throw
        // DirectoryNotFoundException.
        Directory.CreateDirectory(dataFolder);
    }

    public void Dispose()
    {
        Ui.CloseAll();
        // File.Delete does not throw for a file that is already gone, so cleanup works whatever
        // the test reached.
        File.Delete(commandFile);
        File.Delete(settingsFile);
    }

    /// <summary>Writes the command file and hands it to OnRenamed on a pool thread, as the watcher does.</summary>
    static void Send(string command)
    {
        // The command is a section header followed by one key=value per line, joined with "\n".
        File.WriteAllText(commandFile, "[AdmSvcUI]\n" + command + "\n");
        var onRenamed = agent.GetType("WCNetAdmSvcUIAgent.Program").GetMethod("OnRenamed", BindingFlags.NonPublic | BindingFlags.Static);
        var args = new FileSystemEventArgs(WatcherChangeTypes.Renamed, dataFolder, Path.GetFileName(commandFile));
        // The sender is null and the task is not awaited, so the test thread stays free to find
        // and click the pop-up that the handler shows and waits on.
        Task.Run(() => onRenamed.Invoke(null, new object[] { null, args }));
    }

    static void WriteSettings()
    {
        // The element names follow the fields of WCAlarmClass so that the XmlSerializer in
        // WCSettings can read them back.
        Func<string, string, string, XElement> alarm = (type, time, message) => new XElement("WCAlarmClass",
            new XElement("Enabled", true), new XElement("Type", type), new XElement("Time", time), new XElement("Message", message));
        // AlarmTimeFormat is left out, so WCSettings keeps its default; Use24HourTime is true,
        // which makes the alarm box show 21:00 rather than 09:00 PM.
        new XElement("WCSettings",
            new XElement("Use24HourTime", true),
            new XElement("Alarms",
                alarm("Date", "2026-12-14T07:30:00", "Stand-up"),
                alarm("Date", "2026-12-14T21:00:00", "Backup"),
                alarm("DOW", "2026-12-14T18:00:00", "Go home"))).Save(settingsFile);
    }

    static string[] AlarmMessages()
    {
        // Messages come back in file order, so an expected array also checks which alarm was
        // removed.
        return XElement.Load(settingsFile).Descendants("Message").Select(m => m.Value).ToArray();
    }

    /// <summary>Waits for one of the three alarms to go; a kept alarm shows in no change, so the wait is short.</summary>
    static bool OneAlarmDeleted()
    {
        // An XmlException is caught because the agent may be in the middle of saving the file;
        // that case counts as "not yet".
        return Ui.WaitUntil(() => { try { return AlarmMessages().Length < 3; } catch (XmlException) { return false; } }, 1000);
    }

    [Fact]
    public void StartsAndEndsOnExit()
    {
        // An empty data folder is removed so that its reappearance shows the agent made it; a
        // folder that still holds files is kept, and the first wait then passes at once.
        if (Directory.Exists(dataFolder) && !Directory.EnumerateFileSystemEntries(dataFolder).Any())
        {
            Directory.Delete(dataFolder);
        }
        // CodeBase is a file URI, and LocalPath turns it into a path that mono accepts.
        var exe = new Uri(agent.CodeBase).LocalPath;
        using (var process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false }))
        {
            try
            {
                Assert.True(Ui.WaitUntil(() => Directory.Exists(dataFolder)), "the data folder was not made");
                // Mono's File.Move links and unlinks, which raises no Renamed: mv renames, as the
                // service does. The watcher starts a moment after the folder, so the command is sent
                // again until the agent ends.
                string target = Path.Combine(dataFolder, "WCAdmSvcCmdTmp.ini");
                // Each round rewrites EXIT, renames it onto the name the service uses, and gives
                // the agent one second to end, with a limit of 20 seconds overall.
                Assert.True(Ui.WaitUntil(() =>
                {
                    File.WriteAllText(commandFile, "[AdmSvcUI]\nVerb=EXIT\n");
                    Process.Start("mv", "\"" + commandFile + "\" \"" + target + "\"").WaitForExit();
                    return process.WaitForExit(1000);
                }, 20000), "EXIT did not end the agent");
                File.Delete(target);
                Assert.Equal(1, process.ExitCode);
            }
            finally
            {
                // Kills the agent when an assertion failed before EXIT took effect, so no process
                // outlives the test.
                if (!process.HasExited) { process.Kill(); }
            }
        }
    }

    /// <summary>
    /// With Delete=1, the Date alarm "Backup" is removed after the box closes, while the DOW alarm
    /// is kept.
    /// </summary>
    [Theory]
    [InlineData("Date", new[] { "Stand-up", "Go home" })]
    [InlineData("DOW", new[] { "Stand-up", "Backup", "Go home" })]
    public void AlarmShowsItsTimeAndTextThenDeletesAOneShotAlarm(string alarmType, string[] alarmsLeft)
    {
        WriteSettings();
        // AlarmNo=2 picks the second alarm, "Backup", so alarm numbers here count from 1.
        Send("Verb=ALARM\nAlarmTime=2026-12-14 21:00:00\nAlarmNo=2\nAlarmType=" + alarmType + "\nDelete=1\nText=Backup");

        var box = BoxView.Wait();
        Assert.Equal("WorldClock.Net Alarm", box.Title);
        Assert.Equal("Alarm Time: 21:00" + Environment.NewLine + "Message: Backup", box.Message);
        // The alarm is still in the file while its box is open; deletion waits until the box
        // closes.
        Assert.Equal(3, AlarmMessages().Length);
        box.Click("Close");

        Assert.True(Ui.WaitUntil(() => Ui.Closed(box.Form)));
        // The result is not asserted because, for the DOW case, nothing is deleted and the wait
        // simply runs out; the next line decides.
        OneAlarmDeleted();
        Assert.Equal(alarmsLeft, AlarmMessages());
    }

    [Fact]
    public void AlarmClosesItselfAfterItsTimeoutThenDeletesTheAlarm()
    {
        WriteSettings();
        // Timeout=1500 lets the box close itself after 1.5 s. AlarmNo=1 names "Stand-up", which
        // the test expects to be deleted even though no Delete key is sent.
        Send("Verb=ALARM\nAlarmTime=2026-12-14 07:30:00\nAlarmNo=1\nAlarmType=Today\nSoundType=None\nText=Stand-up\nTimeout=1500");

        var box = BoxView.Wait();
        Assert.True(Ui.WaitUntil(() => Ui.Closed(box.Form)), "the alarm did not close itself");
        Assert.True(OneAlarmDeleted());
        Assert.Equal(new[] { "Backup", "Go home" }, AlarmMessages());
    }

    [Fact]
    public void NotifyShowsItsTextAndIconAndClosesItselfAfterTheTimeout()
    {
        Send("Verb=NOTIFY\nText=Backup finished\nTimeout=1500\nIcon=Warning");

        var box = BoxView.Wait();
        Assert.Equal("Backup finished", box.Message);
        // The icon is compared pixel by pixel with the system warning icon.
        Assert.True(BoxView.Same(SystemIcons.Warning.ToBitmap(), box.Icon), "not the warning icon");
        // NOTIFY offers only an OK button.
        Assert.Equal(new[] { "OK" }, box.Buttons);
        Assert.True(Ui.WaitUntil(() => Ui.Closed(box.Form)), "the pop-up did not close itself");
    }

    [Fact]
    public void MessageShowsCaptionTextAndTheButtonsAskedFor()
    {
        Send("Verb=MESSAGE\nCaption=Maintenance\nText=Restart the server now?\nButtons=YesNo\nIcon=Error");

        var box = BoxView.Wait();
        Assert.Equal("Maintenance", box.Title);
        Assert.Equal("Restart the server now?", box.Message);
        Assert.Equal(new[] { "Yes", "No" }, box.Buttons);
        box.Click("No");
        Assert.True(Ui.WaitUntil(() => Ui.Closed(box.Form)));
    }

    /// <summary>
    /// The cases are an unknown verb, an AlarmTime that does not parse, and a Buttons value that is
    /// not a button set; only the start of the error text is fixed.
    /// </summary>
    [Theory]
    [InlineData("Verb=REBOOT", "Improper command verb for WCNetAdmSvcUIAgent call: REBOOT")]
    [InlineData("Verb=ALARM\nAlarmTime=nine", "Exception generated by WCNetAdmSvcUIAgent ALARM call: ")]
    [InlineData("Verb=MESSAGE\nButtons=YesNoo", "Exception generated by WCNetAdmSvcUIAgent MESSAGE call: ")]
    public void AnUnknownVerbOrAValueThatDoesNotParseGetsAnErrorBox(string command, string error)
    {
        Send(command);

        Form box = null;
        Assert.True(Ui.WaitUntil(() => (box = Ui.OpenForms().FirstOrDefault(f => f.Text == "WorldClock.Net Administrator Service" && f.Visible)) != null), "no error box, so the agent would have ended");
        // Mono's message box draws its text itself, so the text is read from the form's fields.
        var texts = box.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
            .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box));
        // Close has to run on the box's own thread, hence Invoke.
        box.Invoke((Action)box.Close);
        // StartsWith is used because the exception's own message follows the prefix; null fields
        // are skipped.
        Assert.Contains(texts, t => t != null && t.StartsWith(error));
    }

    [Fact]
    public void SettingsWithNoFileHaveTheDefaults()
    {
        // With no file, the constructor returns at once, leaving the field initialisers' values.
        File.Delete(settingsFile);
        var settings = new WCSettings();
        Assert.Equal("yyyy-MM-dd HH:mm:ss", settings.AlarmTimeFormat);
        Assert.False(settings.Use24HourTime);
        Assert.Empty(settings.Alarms);
    }
}
