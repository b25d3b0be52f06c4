// Stand-ins for the host's own services: DataFolderConfigurationService (FileExists) and
// SubscriberService (Subscribe keeps each subscription with its inputs).
using System.Collections;
using System.Collections.Generic;
using Sage.GoldInterop;

namespace Sage.AOF
{
    public class DataFolderConfigurationService : IAgentFactory
    {
        public IAgent GetAgent(string agentId) => agentId != "FileExists" ? null : new ActionAgent(ws =>
        {
            string path = tsxCore.FindFile(ServiceHost.DataFolder(ws), (string)ws.GetValue("@filename"), (string)ws.GetValue("@extension"));
            ws.SetValue("FileExists", path != null ? "true" : "false");
            return true;
        });
    }

    public class SubscriberService : IAgentFactory
    {
        static readonly string[] Inputs =
        {
            "PublishingApplicationID", "InterfaceID", "ClassID", "UseWith",
            "SubscribingApplicationID", "PublishingApplicationCategory", "SubscribingObjectDescription",
        };

        public static readonly List<Hashtable> Subscriptions = new List<Hashtable>();

        public IAgent GetAgent(string agentId) => agentId != "Subscribe" ? null : new ActionAgent(ws =>
        {
            Hashtable subscription = new Hashtable();
            foreach (string name in Inputs) subscription[name] = ws.GetValue(name);
            lock (Subscriptions) Subscriptions.Add(subscription);
            return true;
        });
    }
}
