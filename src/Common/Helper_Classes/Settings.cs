/*
 * Exposes named settings as static properties backed by Setting rows in the database. Every get
 * and every set opens its own DataModel, queries by SettingName, and disposes it, so each access
 * is a separate round trip with nothing cached between calls.
 */
using System.Linq;

namespace Common
{
    public static class Settings
    {
        /// <summary>
        /// Returns defaultValue only when no row has this name. If rows share a name,
        /// FirstOrDefault without ordering picks one of them with no fixed choice.
        /// </summary>
        private static string GetSetting(string settingName, string defaultValue)
        {
            using (DataModel dm = new DataModel())
            {
                Setting setting = dm.Settings.FirstOrDefault(s => s.SettingName == settingName);
                return setting == null ? defaultValue : setting.SettingValue;
            }
        }

        /// <summary>
        /// A missing setting reads as string.Empty rather than null.
        /// </summary>
        private static string GetSetting(string settingName)
        {
            return GetSetting(settingName, string.Empty);
        }

        /// <summary>
        /// Updates the first row with this name, or inserts one if none exists. SaveChanges commits
        /// before the context is disposed, so a later get sees the new value.
        /// </summary>
        private static void SaveSetting(string settingName, string settingValue)
        {
            using (DataModel dm = new DataModel())
            {
                Setting setting = dm.Settings.FirstOrDefault(s => s.SettingName == settingName);
                if (setting != null)
                    setting.SettingValue = settingValue;
                else
                {
                    setting = new Setting { SettingName = settingName, SettingValue = settingValue };
                    dm.Settings.Add(setting);
                }
                dm.SaveChanges();
            }
        }

        public static string CompanyName
        {
            get { return GetSetting("Company Name"); }
            set { SaveSetting("Company Name", value); }
        }

        public static string CompanyAddress
        {
            get { return GetSetting("Company Address"); }
            set { SaveSetting("Company Address", value); }
        }

        public static string CompanyPhone
        {
            get { return GetSetting("Company Phone"); }
            set { SaveSetting("Company Phone", value); }
        }

        public static string CompanyEmail
        {
            get { return GetSetting("Company Email"); }
            set { SaveSetting("Company Email", value); }
        }

        public static string CompanyVatNumber
        {
            get { return GetSetting("Company VAT Number"); }
            set { SaveSetting("Company VAT Number", value); }
        }

        public static string WebServiceUrl
        {
            // The only property with a non-empty fallback, used when no row is stored.
            get { return GetSetting("Web Service Url", "http://service-host.example"); }
            set { SaveSetting("Web Service Url", value); }
        }

        public static string ServiceUrl
        {
            get { return GetSetting("Service Url"); }
            set { SaveSetting("Service Url", value); }
        }

        public static string EmailSubjectCountReconIssue
        {
            get { return GetSetting("Email-Subject: CountRecon Issue"); }
            set { SaveSetting("Email-Subject: CountRecon Issue", value); }
        }

        public static string EmailBodyCountReconIssue
        {
            get { return GetSetting("Email-Body: CountRecon Issue"); }
            set { SaveSetting("Email-Body: CountRecon Issue", value); }
        }

        public static string EmailSubjectCondemnIssue
        {
            get { return GetSetting("Email-Subject: Condemn Issue"); }
            set { SaveSetting("Email-Subject: Condemn Issue", value); }
        }

        public static string EmailBodyCondemnIssue
        {
            get { return GetSetting("Email-Body: Condemn Issue"); }
            set { SaveSetting("Email-Body: Condemn Issue", value); }
        }
    }
}
