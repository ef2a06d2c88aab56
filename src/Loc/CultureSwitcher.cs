using System.Globalization;

namespace pribera.Loc
{
    /// <summary>
    /// Gives the culture the user chose on the advanced tab: a culture code such as "en" or
    /// "zh-CN", or Globals.AutoDetect for the system's own.
    /// </summary>
    static class CultureSwitcher
    {
        public static CultureInfo GetCulture()
        {
            string culture = Properties.Settings.Default.Culture;
            if (string.IsNullOrEmpty(culture) || culture == Globals.AutoDetect)
            {
                return CultureInfo.InstalledUICulture;
            }
            return new CultureInfo(culture);
        }
    }
}
