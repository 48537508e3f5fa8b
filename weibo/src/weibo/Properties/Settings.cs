/*
 * Defines user-scoped settings kept by ApplicationSettingsBase and reached through the single
 * Default instance. Each property reads and writes the base indexer under a key equal to its own
 * name. Renaming a property without changing its key string, or the reverse, breaks that setting
 * at runtime. The booleans default to true and the two integers to 0. A change takes effect in
 * memory at once but persists between runs only after Save is called.
 */
using System.Configuration;

namespace weibo.Properties
{
    /// <summary>The user's notification settings, kept between runs.</summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so calls from several threads are serialized. It is
        /// created once, when the class is first used.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool useLIteMOde
        {
            // The cast unboxes the stored object. The key must match the property name exactly,
            // odd capitals included.
            get { return (bool)this["useLIteMOde"]; }
            set { this["useLIteMOde"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool autoNOtify
        {
            get { return (bool)this["autoNOtify"]; }
            set { this["autoNOtify"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool newStatus
        {
            get { return (bool)this["newStatus"]; }
            set { this["newStatus"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool newMentionStatus
        {
            get { return (bool)this["newMentionStatus"]; }
            set { this["newMentionStatus"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool newComment
        {
            get { return (bool)this["newComment"]; }
            set { this["newComment"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool newMessage
        {
            get { return (bool)this["newMessage"]; }
            set { this["newMessage"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool newFollower
        {
            get { return (bool)this["newFollower"]; }
            set { this["newFollower"] = value; }
        }

        /// <summary>0 plays a sound, 1 shows the notification window.</summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public int notifyType
        {
            // Nothing here limits the value to 0 or 1; any int is stored as given.
            get { return (int)this["notifyType"]; }
            set { this["notifyType"] = value; }
        }

        /// <summary>The index of the polling interval in the settings' list.</summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public int notifyInterval
        {
            // No bound is checked here, so an index past the list's end is kept as it is.
            get { return (int)this["notifyInterval"]; }
            set { this["notifyInterval"] = value; }
        }
    }
}
