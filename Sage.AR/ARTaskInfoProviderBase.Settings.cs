using Sage.UI.AppShell;

namespace Sage.AR
{
    public partial class ARTaskInfoProviderBase
    {
        /// <summary>
        /// Reads a setting from the app shell's global data store, where the host keeps it under
        /// the shell's ID followed by the key.
        /// </summary>
        private static string GetGlobalSetting(IAppShell appShell, string key)
        {
            return (string)appShell.GlobalDataStore.GetData(appShell.ID + key);
        }
    }
}
