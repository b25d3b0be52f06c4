// Stand-in for the host's app shell (Sage.UI.AppShell): the shell's ID and its global data
// store, which the host fills with DataFolder, UserID and Password under ID + key.
using System.Collections;

namespace Sage.UI.AppShell
{
    public interface IAppShell
    {
        string ID { get; }
        GlobalDataStore GlobalDataStore { get; }
    }

    public interface ITaskInfoProvider
    {
        void Initialize(IAppShell appShell);
        string InfoChangedMessageId { get; }
    }

    public class GlobalDataStore
    {
        readonly Hashtable _data = new Hashtable();

        public bool Contains(string key) => _data.ContainsKey(key);
        public object GetData(string key) => _data[key];
        public void SetData(string key, object value) => _data[key] = value;
    }

    /// <summary>The host's shell: its settings are stored under ID + key.</summary>
    public class AppShell : IAppShell
    {
        public AppShell(string id) { ID = id; }
        public string ID { get; }
        public GlobalDataStore GlobalDataStore { get; } = new GlobalDataStore();
        public void SetSetting(string key, object value) => GlobalDataStore.SetData(ID + key, value);
    }
}
