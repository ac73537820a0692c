using System;
using System.Linq;

namespace WorldClock
{
    /// <summary>
    /// Alarms are the traditional wakeup trigger action.  They arm and fire at a specified time, and then the alarm is disarmed.
    /// Of course, the dismissal of the alarm also clears the firing flag;  therefore, preventing more than one alarm firing 
    /// within a 60+ second window (we need to give the alarm time to fire!)
    ///
    /// The armed state is not set when:
    ///     1. The alarm is either disabled.
    ///     2. The alarm time setting is not valid.
    /// The armed state is set when:
    ///     1. The alarm is enabled
    ///     2. The current time is prior to or equal to the alarm time.
    ///     
    /// Any changes to the alarm settings will require a call to CheckAlarms() to evaluate and set the flags appropriately.
    ///
    /// The alarm will be triggered when:
    ///     1. The alarm armed flag is enabled.
    ///     2. The current time is the same or greater than the alarm time (both insure that a trigger will not miss the target because of the update rate).
    ///     3. The alarm has never been triggered. In other words, repeated triggering without rearming should not occur.
    /// </summary>
    public class WCAlarmClass : IEquatable<WCAlarmClass>
    {
        #region Declarations ..................................................................................

        public const int MaxAlarms = 8;
        public enum WCAlarmType { Today, Date, DOW };
        public enum WCAlarmSoundType { None, Default, SoundFile };
        #endregion

        #region Properties ....................................................................................
        /// <summary>Determine if the Alarm is enabled or not.</summary>
        public bool Enabled;

        /// <summary>Values are one of: Today, Date, DOW.</summary>
        public WCAlarmType Type;

        /// <summary>Alarm action time, value is based on the AlarmType: Today time-of-day, Date a datetime value, DOW a time-of-day value.</summary>
        public DateTime Time;

        /// <summary>Is alarm hourly or not (then Time is ignored).</summary>
        public bool IsHourly;

        /// <summary>Begining hour to door chime (0=midnight, 23=11 PM), used only if IsHourly==true.</summary>
        public int HourlyBeg; // Beginning

        /// <summary>Ending hour to chime (0=midnight, 23=11 PM), used only if IsHourly==true.</summary>
        public int HourlyEnd; // Ending.

        /// <summary>Determine which day of the week the alarm is armed for, index 0=Sunday.  TTTTTT=armed for every day, TFFFFFFT=armed Sunday and Saturday, etc. Used only is AlarmType==DOW.</summary>
        public string DOW;

        /// <summary>Alarm message text.</summary>
        public string Message;

        /// <summary>Sound type, i.e. none, default, sound file.</summary>
        public WCAlarmSoundType SoundType;

        /// <summary>File name to play when alarm is triggered, full OS path must accompany the file name.</summary>
        public string SoundFile; // Let's keep it simple, just a plain wave file to play.

        #endregion

        #region Ctors, Data Mgmt,  ............................................................................

        /// <summary>Construct an empty state Alarm object.</summary>
        public WCAlarmClass()
        {
            Clear();
        }

        /// <summary>Reset all fields to empty.</summary>
        public void Clear()
        {
            Enabled = false;
            Type = WCAlarmType.Today;
            Time = DateTime.MinValue;
            IsHourly = false;
            HourlyBeg = 0; // Midnight
            HourlyEnd = 23; // 11 PM
            DOW = "FFFFFFF"; // No days of week.
            Message = string.Empty;
            SoundType = WCAlarmSoundType.Default;
            SoundFile = string.Empty;
        }
        #endregion

        /// <summary>
        /// Enabled is left out, so an alarm and its disabled copy compare equal.
        /// </summary>
        public bool Equals(WCAlarmClass other)
        {
            if (other == null) { return false; }
            if (Object.ReferenceEquals(this, other)) { return true; }
            return
                Type == other.Type &&
                Time == other.Time &&
                IsHourly == other.IsHourly &&
                HourlyBeg == other.HourlyBeg &&
                HourlyEnd == other.HourlyEnd &&
                DOW == other.DOW &&
                Message == other.Message &&
                SoundType == other.SoundType &&
                SoundFile == other.SoundFile;
        }

        public void CopyTo(WCAlarmClass other)
        {
            // Copying onto itself or onto null does nothing.
            if (other == null || Object.ReferenceEquals(this, other)) { return; }
            other.Enabled = Enabled;
            other.Type = Type;
            other.Time = Time;
            other.IsHourly = IsHourly;
            other.HourlyBeg = HourlyBeg;
            other.HourlyEnd = HourlyEnd;
            other.DOW = DOW;
            other.Message = Message;
            other.SoundType = SoundType;
            other.SoundFile = SoundFile;
        }

        public bool IsArmed(DateTime now, int pad = 0)
        {
            bool armed = false;
            if (Enabled && Time != DateTime.MinValue)
            {
                DateTime time = Time;
                // The pad moves the test moment earlier by that many seconds, so an alarm still
                // counts as armed for a short while after its time; pad 60 at 07:00:30 tests
                // 06:59:30.
                DateTime current = now.AddSeconds(-pad);
                switch (Type)
                {
                    case WCAlarmType.Today:
                        // Hourly alarms stay armed through the last minute of HourlyEnd, so with
                        // HourlyEnd 23 the alarm is armed all day.
                        if (IsHourly) { armed = current.Hour <= HourlyEnd; } // It's about hours to strike not time of day.
                        else { armed = current.TimeOfDay <= time.TimeOfDay; };
                        break;
                    case WCAlarmType.Date:
                        // A later day is armed all day; only on the day itself does the time count.
                        if (current.Date < time.Date) { armed = true; }
                        else if (current.Date == time.Date)
                        {
                            if (IsHourly) { armed = current.Hour <= HourlyEnd; }
                            else { armed = current.TimeOfDay <= time.TimeOfDay; };
                        };
                        break;
                    case WCAlarmType.DOW:
                        // Any day marked 'T' arms the alarm; which day it is gets checked only in
                        // IsTriggered.
                        if (DOW.Contains('T'))
                        {
                            if (IsHourly) { armed = current.Hour <= HourlyEnd; }
                            else { armed = current.TimeOfDay <= time.TimeOfDay; };
                        };
                        break;
                }
            }
            return armed;
        }

        public bool IsTriggered(DateTime now)
        {
            bool trigger = false;
            // A disabled alarm or one with no time set never triggers, whatever its type.
            if (Enabled && Time != DateTime.MinValue)
            {
                DateTime time = Time;
                switch (Type)
                {
                    case WCAlarmType.Today:
                        // Both ends are inclusive, so HourlyBeg 9 and HourlyEnd 17 fire from 09:00
                        // through 17:59; a start later than the end never fires.
                        if (IsHourly) { trigger = now.Hour >= HourlyBeg && now.Hour <= HourlyEnd; } // It's about hours to strike not time of day.
                        else { trigger = now.TimeOfDay >= time.TimeOfDay; };
                        break;
                    case WCAlarmType.Date:
                        if (now.Date == time.Date)
                        {
                            if (IsHourly) { trigger = now.Hour >= HourlyBeg && now.Hour <= HourlyEnd; }
                            else { trigger = now.TimeOfDay >= time.TimeOfDay; };
                        };
                        break;
                    case WCAlarmType.DOW:
                        // DayOfWeek counts Sunday as 0, so DOW must hold at least seven characters
                        // or this index throws.
                        if (DOW[(int)now.DayOfWeek] == 'T')
                        {
                            if (IsHourly) { trigger = now.Hour >= HourlyBeg && now.Hour <= HourlyEnd; }
                            else { trigger = now.TimeOfDay >= time.TimeOfDay; };
                        };
                        break;
                }
            }
            return trigger;
        }
    }
}
