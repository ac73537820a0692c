using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace WorldClock
{
    /// <summary>
    /// The settings that the programs of the product share, kept in WCSettings.xml in the data
    /// folder under CommonApplicationData. A new instance reads the file; with no file it holds
    /// the defaults and no alarms.
    /// </summary>
    public class WCSettings
    {
        #region Declarations ..................................................................................

        private static readonly string fileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "WorldClock.Net", "WCSettings.xml");
        private static readonly XmlSerializer alarmsSerializer = new XmlSerializer(typeof(List<WCAlarmClass>), new XmlRootAttribute("Alarms"));
        #endregion

        #region Properties ....................................................................................
        /// <summary>Format of the alarm times in the command files of the service.</summary>
        public string AlarmTimeFormat = "yyyy-MM-dd HH:mm:ss";

        /// <summary>Show times as HH:mm rather than hh:mm tt.</summary>
        public bool Use24HourTime = false;

        /// <summary>The alarms, at most WCAlarmClass.MaxAlarms.</summary>
        public List<WCAlarmClass> Alarms = new List<WCAlarmClass>();
        #endregion

        public WCSettings()
        {
            if (!File.Exists(fileName)) { return; }
            XElement root = XElement.Load(fileName);
            AlarmTimeFormat = (string)root.Element("AlarmTimeFormat") ?? AlarmTimeFormat;
            Use24HourTime = (bool?)root.Element("Use24HourTime") ?? Use24HourTime;
            XElement alarms = root.Element("Alarms");
            if (alarms != null)
            {
                using (var reader = alarms.CreateReader())
                {
                    Alarms = (List<WCAlarmClass>)alarmsSerializer.Deserialize(reader);
                }
            }
        }

        /// <summary>Removes the alarm at the zero-based index and writes the file back at once.</summary>
        public void DeleteAlarm(int index)
        {
            Alarms.RemoveAt(index);
            var alarms = new XDocument();
            using (var writer = alarms.CreateWriter())
            {
                alarmsSerializer.Serialize(writer, Alarms);
            }
            new XElement("WCSettings",
                new XElement("AlarmTimeFormat", AlarmTimeFormat),
                new XElement("Use24HourTime", Use24HourTime),
                alarms.Root).Save(fileName);
        }
    }
}
