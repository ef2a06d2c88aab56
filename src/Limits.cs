using Microsoft.Win32;

namespace pribera
{
    /// <summary>
    /// Counts the files copied for the demo limit. The count is kept in the registry, as the
    /// registration is, so it lasts across runs; its key is not the registration's, which is
    /// deleted with the registration.
    /// </summary>
    static class Limits
    {
        private const string KeyPath = @"Software\PribeRa Demo";
        private const string TotalValueName = "Total";
        private static readonly object totalLock = new object();

        public static int Total
        {
            get
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyPath))
                {
                    return key == null ? 0 : (int)key.GetValue(TotalValueName, 0);
                }
            }
        }

        public static bool LimitReached
        {
            get { return Total >= Globals.TotalLimit; }
        }

        public static void BumpTotal()
        {
            lock (totalLock)
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyPath))
                {
                    key.SetValue(TotalValueName, Total + 1);
                }
            }
        }
    }
}
