using System.Configuration;

namespace VideoCutterJoinerExpert.Properties
{
    /// <summary>User settings kept between runs: the checked after-finish and priority items.</summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>Index of the checked "When finished" item; the last item, do nothing, by default.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("8")]
        public int WhenFinishedIndex
        {
            get { return (int)this["WhenFinishedIndex"]; }
            set { this["WhenFinishedIndex"] = value; }
        }

        /// <summary>Index of the checked priority item; Normal by default.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("3")]
        public int ThreadPriorityLevelIndex
        {
            get { return (int)this["ThreadPriorityLevelIndex"]; }
            set { this["ThreadPriorityLevelIndex"] = value; }
        }
    }
}
