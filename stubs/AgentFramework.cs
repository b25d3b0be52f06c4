// Stand-in for the host's agent framework (Sage.AOF): agents run over a working set of named
// values; the service host maps a service name to an agent factory and runs "Service:Command".
using System;
using System.Collections;
using System.Collections.Generic;

namespace Sage.AOF
{
    public interface IAgent
    {
        string InstanceName { get; set; }
        bool Activate(WorkingSetV1 workingSet);
    }

    public interface IAgentFactory
    {
        IAgent GetAgent(string agentId);
    }

    public abstract class Agent : IAgent
    {
        public string InstanceName { get; set; }
        public abstract bool Activate(WorkingSetV1 workingSet);
    }

    /// <summary>An agent built from a delegate, for the host's own small services.</summary>
    public class ActionAgent : Agent
    {
        readonly Func<WorkingSetV1, bool> _action;
        public ActionAgent(Func<WorkingSetV1, bool> action) { _action = action; }
        public override bool Activate(WorkingSetV1 workingSet) => _action(workingSet);
    }

    /// <summary>Runs its agents in order and stops at the first that fails.</summary>
    public class CompositeAgent : Agent
    {
        public List<IAgent> SubAgents { get; } = new List<IAgent>();

        public void AddAgent(IAgent agent) => SubAgents.Add(agent);

        public override bool Activate(WorkingSetV1 workingSet)
        {
            foreach (IAgent agent in SubAgents)
                if (!agent.Activate(workingSet)) return false;
            return true;
        }
    }

    /// <summary>Names to values.</summary>
    public class WorkingSetV1
    {
        readonly Hashtable _values = new Hashtable();

        public bool Contains(string name) => _values.ContainsKey(name);
        public object GetValue(string name) => _values[name];
        public void SetValue(string name, object value) => _values[name] = value;
        public ICollection Names => _values.Keys;
    }

    /// <summary>
    /// The service host. A connection is the data folder the data files are in; it goes into every
    /// working set under ConnectionName.
    /// </summary>
    public static class ServiceHost
    {
        public const string ConnectionName = "AccountingConnection";

        static readonly Hashtable _services = new Hashtable
        {
            { "DataFolderConfigurationService", new DataFolderConfigurationService() },
            { "SubscriberService", new SubscriberService() },
        };

        public static void Register(string service, IAgentFactory factory) => _services[service] = factory;

        public static string DataFolder(WorkingSetV1 workingSet) => (string)workingSet.GetValue(ConnectionName);

        /// <summary>Runs "Service:Command" over the working set; false when the pipeline fails.</summary>
        public static bool Run(string connection, string serviceCommand, WorkingSetV1 workingSet)
        {
            string[] parts = serviceCommand.Split(':');
            IAgentFactory factory = (IAgentFactory)_services[parts[0]] ?? throw new ArgumentException("Unknown service: " + parts[0]);
            IAgent agent = factory.GetAgent(parts[1]) ?? throw new ArgumentException("Unknown command: " + serviceCommand);
            workingSet.SetValue(ConnectionName, connection);
            try
            {
                return agent.Activate(workingSet);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(serviceCommand + ": " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Runs the command over a fresh working set seeded with the inputs and returns the
        /// requested names that it holds, or null when the pipeline fails.
        /// </summary>
        public static Hashtable Execute(string connection, string serviceCommand, IDictionary inputs, ICollection returnNames)
        {
            WorkingSetV1 workingSet = new WorkingSetV1();
            if (inputs != null)
                foreach (DictionaryEntry input in inputs) workingSet.SetValue((string)input.Key, input.Value);
            if (!Run(connection, serviceCommand, workingSet)) return null;
            Hashtable result = new Hashtable();
            foreach (string name in returnNames)
                if (workingSet.Contains(name)) result[name] = workingSet.GetValue(name);
            return result;
        }
    }

    /// <summary>The desktop's message boards; each keeps the messages posted to it.</summary>
    public static class MessageBoard
    {
        static readonly Dictionary<string, List<string>> _boards = new Dictionary<string, List<string>>();

        public static void Post(string board, string message)
        {
            lock (_boards)
            {
                if (!_boards.ContainsKey(board)) _boards[board] = new List<string>();
                _boards[board].Add(message);
            }
        }

        public static List<string> Messages(string board)
        {
            lock (_boards) return _boards.TryGetValue(board, out var messages) ? new List<string>(messages) : new List<string>();
        }
    }
}
