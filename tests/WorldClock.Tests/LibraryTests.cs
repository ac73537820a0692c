/*
 * Unit tests for library code that opens no window: when a WCAlarmClass triggers or is armed,
 * CopyTo and Equals, and the WCExtensionsClass helpers for colours, ordinal suffixes, strings,
 * time-of-day ranges, email checks, PATCH requests, RectangleF drawing and registry copies.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using Microsoft.Win32;
using WorldClock;
using Xunit;

public class WCAlarmClassTests
{
    /// <summary>
    /// A Monday at 07:00; every other time in these tests is derived from it by adding.
    /// </summary>
    static readonly DateTime monday = new DateTime(2026, 12, 14, 7, 0, 0);

    static WCAlarmClass Alarm(WCAlarmClass.WCAlarmType type, DateTime time)
    {
        return new WCAlarmClass { Enabled = true, Type = type, Time = time };
    }

    [Fact]
    public void IsTriggeredFromItsTimeOnItsDayOrInItsHours()
    {
        // A Today alarm takes only the time of day from Time, so a year-2000 date still fires at
        // 07:30 on the Monday (07:00 plus 30 minutes), but not at 07:00.
        var today = Alarm(WCAlarmClass.WCAlarmType.Today, new DateTime(2000, 1, 1, 7, 30, 0));
        Assert.False(today.IsTriggered(monday));
        Assert.True(today.IsTriggered(monday.AddMinutes(30)));
        today.Enabled = false;
        Assert.False(today.IsTriggered(monday.AddHours(1)));

        // A Date alarm needs both the date and the time: it fires at 07:00 on the Monday but not
        // on the next day.
        var date = Alarm(WCAlarmClass.WCAlarmType.Date, monday);
        Assert.True(date.IsTriggered(monday));
        Assert.False(date.IsTriggered(monday.AddDays(1)));

        var dow = Alarm(WCAlarmClass.WCAlarmType.DOW, monday);
        // The seven flags follow DayOfWeek from Sunday, so the T at index 1 is Monday and the next
        // day, Tuesday, does not fire.
        dow.DOW = "FTFFFFF"; // Mondays only.
        Assert.True(dow.IsTriggered(monday));
        Assert.False(dow.IsTriggered(monday.AddDays(1)));

        // With hours 9 to 17, 08:00 does not fire, 17:59 does and 18:00 does not, so the window
        // runs to the end of hour 17.
        var hourly = Alarm(WCAlarmClass.WCAlarmType.Today, monday);
        hourly.IsHourly = true;
        hourly.HourlyBeg = 9;
        hourly.HourlyEnd = 17;
        Assert.False(hourly.IsTriggered(monday.AddHours(1)));
        Assert.True(hourly.IsTriggered(monday.AddHours(10).AddMinutes(59)));
        Assert.False(hourly.IsTriggered(monday.AddHours(11)));
    }

    [Fact]
    public void IsArmedUntilItsTimeWithinThePad()
    {
        // Armed means the alarm time is not yet past: 30 s late it is not armed, but a pad of 60
        // covers that lag.
        var today = Alarm(WCAlarmClass.WCAlarmType.Today, monday);
        Assert.True(today.IsArmed(monday));
        Assert.False(today.IsArmed(monday.AddSeconds(30)));
        Assert.True(today.IsArmed(monday.AddSeconds(30), 60));

        var date = Alarm(WCAlarmClass.WCAlarmType.Date, monday);
        Assert.True(date.IsArmed(monday.AddDays(-1)));
        // The day before, at 09:00, is still ahead of the alarm even though it is later in the
        // day.
        Assert.True(date.IsArmed(monday.AddDays(-1).AddHours(2))); // The day before, later in the day.
        Assert.False(date.IsArmed(monday.AddDays(1).AddHours(-1)));

        var dow = Alarm(WCAlarmClass.WCAlarmType.DOW, monday);
        // With its default DOW the alarm is not armed; with Saturday switched on, it is armed on
        // the Monday.
        Assert.False(dow.IsArmed(monday));
        dow.DOW = "FFFFFFT";
        Assert.True(dow.IsArmed(monday));

        var hourly = Alarm(WCAlarmClass.WCAlarmType.Today, monday);
        hourly.IsHourly = true;
        hourly.HourlyEnd = 17;
        // With HourlyEnd at 17, 17:59 is still armed and 18:00 is not.
        Assert.True(hourly.IsArmed(monday.AddHours(10).AddMinutes(59)));
        Assert.False(hourly.IsArmed(monday.AddHours(11)));
        // A new alarm is not enabled and is never armed.
        Assert.False(new WCAlarmClass().IsArmed(monday));
    }

    [Fact]
    public void CopyToMakesAnEqualAlarmAndEqualsLeavesOutEnabled()
    {
        // Every field is set so that CopyTo must carry each one.
        var alarm = new WCAlarmClass { Enabled = true, Type = WCAlarmClass.WCAlarmType.DOW, Time = monday, IsHourly = true, HourlyBeg = 8, HourlyEnd = 9, DOW = "TFFFFFT", Message = "Wake", SoundType = WCAlarmClass.WCAlarmSoundType.SoundFile, SoundFile = "/tmp/a.wav" };
        var copy = new WCAlarmClass();
        Assert.False(alarm.Equals(copy));

        alarm.CopyTo(copy);
        // CopyTo carries Enabled too, but Equals ignores Enabled and fails on a different Message.
        Assert.True(copy.Enabled);
        Assert.True(alarm.Equals(copy));
        copy.Enabled = false;
        Assert.True(alarm.Equals(copy));
        copy.Message = "Sleep";
        Assert.False(alarm.Equals(copy));
    }
}

public class WCExtensionsClassTests
{
    [Fact]
    public void PalettesComeFromHex()
    {
        // The first Bright colour is (0, 128, 0), and there are 16 in all.
        Assert.Equal(Color.FromArgb(0, 128, 0).ToArgb(), WCExtensionsClass.Bright[0].ToArgb());
        Assert.Equal(16, WCExtensionsClass.Bright.Count);
        // A three-digit hex repeats each digit: 0F0 becomes 00FF00, which is Lime.
        Assert.Equal(Color.Lime.ToArgb(), "#0F0".FromHex().ToArgb());
    }

    [Fact]
    public void OccurrenceSuffixes()
    {
        // 11, 12, 13 and 112 take "th" despite their last digit; 21 gives "st" and 23 gives "rd".
        Assert.Equal(new[] { "st", "nd", "rd", "th", "th", "th", "th", "st", "th", "rd" },
            new[] { 1, 2, 3, 4, 11, 12, 13, 21, 112, 23 }.Select(n => n.ToOccurrenceSuffix()));
        // "nn" is replaced by the day's suffix and "NN" by the upper-case suffix; with false, "nn"
        // is left as written.
        Assert.Equal("2nd/2ND", new DateTime(2026, 3, 2).ToString("dnn/dNN", true));
        Assert.Equal("2nn", new DateTime(2026, 3, 2).ToString("dnn", false));
    }

    [Fact]
    public void StringHelpers()
    {
        // TrimZero drops the leading zeros; TrimEnd with a string removes every trailing "ab", not
        // just the last one.
        Assert.Equal("7", "007".TrimZero());
        Assert.Equal("x", "xabab".TrimEnd("ab"));
        Assert.Equal("bbb", "aAa".Replace("a", "b", StringComparison.OrdinalIgnoreCase));
        Assert.Equal("bAb", "aAa".Replace("a", "b", StringComparison.Ordinal));
        // A lower-case name still parses, so ParseEnum ignores case.
        Assert.Equal(DayOfWeek.Monday, "monday".ParseEnum<DayOfWeek>());
        // 0 is int's default, so the fallback 5 is returned; 3 is kept.
        Assert.Equal(5, 0.IfDefaultGiveMe(5));
        Assert.Equal(3, 3.IfDefaultGiveMe(5));
    }

    [Fact]
    public void IsTimeOfDayBetweenPlainAndAcrossMidnight()
    {
        // At 23:00 the plain range 9 to 17 fails and 13:00 passes; the range 22 to 6 wraps past
        // midnight, so 23:00 and 01:00 pass and 21:00 fails.
        var t = new DateTime(2026, 12, 14, 23, 0, 0);
        Assert.False(t.IsTimeOfDayBetween(TimeSpan.FromHours(9), TimeSpan.FromHours(17)));
        Assert.True(t.AddHours(-10).IsTimeOfDayBetween(TimeSpan.FromHours(9), TimeSpan.FromHours(17)));
        Assert.True(t.IsTimeOfDayBetween(TimeSpan.FromHours(22), TimeSpan.FromHours(6)));
        Assert.True(t.AddHours(2).IsTimeOfDayBetween(TimeSpan.FromHours(22), TimeSpan.FromHours(6)));
        Assert.False(t.AddHours(-2).IsTimeOfDayBetween(TimeSpan.FromHours(22), TimeSpan.FromHours(6)));
    }

    [Fact]
    public void IsValidEmail()
    {
        // A trailing dot and a missing @ are both rejected.
        Assert.True("someone@example.com".IsValidEmail());
        Assert.False("someone@example.com.".IsValidEmail());
        Assert.False("someone".IsValidEmail());
    }

    [Fact]
    public async Task PatchAsyncSendsAPatchRequest()
    {
        // Port 0 lets the system choose a free port; the listener is stopped so that HttpListener
        // can bind it.
        var port = new TcpListener(IPAddress.Loopback, 0);
        port.Start();
        string prefix = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + "/";
        port.Stop();

        using (var listener = new HttpListener())
        using (var client = new HttpClient { BaseAddress = new Uri(prefix) })
        {
            listener.Prefixes.Add(prefix);
            listener.Start();
            // The call is not awaited yet, because it completes only after the listener below
            // answers.
            var sent = client.PatchAsync("alarms/2", new StringContent("Enabled=false"));

            var context = await listener.GetContextAsync();
            string body = new System.IO.StreamReader(context.Request.InputStream).ReadToEnd();
            Assert.Equal("PATCH /alarms/2 Enabled=false", context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + " " + body);
            // Setting 204 and closing the response sends the reply that PatchAsync is waiting for.
            context.Response.StatusCode = 204;
            context.Response.Close();

            Assert.Equal(HttpStatusCode.NoContent, (await sent).StatusCode);
        }
    }

    [Fact]
    public void DrawRectangleTakesARectangleF()
    {
        using (var bitmap = new Bitmap(10, 10))
        using (var g = Graphics.FromImage(bitmap))
        using (var pen = new Pen(Color.Red))
        {
            g.Clear(Color.White);
            // With a width of 5 the outline runs from (1,1) to (6,6), and the inside at (3,3)
            // stays white.
            g.DrawRectangle(pen, new RectangleF(1, 1, 5, 5));
            Assert.Equal(new[] { Color.Red, Color.Red, Color.White }.Select(c => c.ToArgb()),
                new[] { bitmap.GetPixel(1, 1), bitmap.GetPixel(6, 6), bitmap.GetPixel(3, 3) }.Select(c => c.ToArgb()));
        }
    }

    [Fact]
    public void RegistryCopyToCopiesValuesAndSubkeys()
    {
        const string root = @"Software\WorldClock.Tests";
        try
        {
            using (var src = Registry.CurrentUser.CreateSubKey(root + @"\Source"))
            using (var dst = Registry.CurrentUser.CreateSubKey(root + @"\Copy"))
            {
                src.SetValue("Name", "Clock");
                // Count is stored as a DWord so the test can check that the value kind is copied,
                // not just the value.
                src.SetValue("Count", 8, RegistryValueKind.DWord);
                // A subkey with its own value checks that CopyTo goes into child keys.
                using (var child = src.CreateSubKey("Alarms")) { child.SetValue("First", "07:30"); }

                src.CopyTo(dst);
            }
            using (var copy = Registry.CurrentUser.OpenSubKey(root + @"\Copy"))
            using (var child = copy.OpenSubKey("Alarms"))
            {
                Assert.Equal("Clock", copy.GetValue("Name"));
                Assert.Equal(8, copy.GetValue("Count"));
                Assert.Equal(RegistryValueKind.DWord, copy.GetValueKind("Count"));
                Assert.Equal("07:30", child.GetValue("First"));
            }
        }
        finally
        {
            // With false, DeleteSubKeyTree does not throw if the tree is missing, so this cleanup
            // also runs after an early failure.
            Registry.CurrentUser.DeleteSubKeyTree(root, false);
        }
    }
}
