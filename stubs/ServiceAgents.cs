// Stand-ins for the host's service agents (Sage.Business.Shared): calling a service, calling
// one of two services by the value another returns, and posting to a desktop message board.
using System.Collections;
using System.Collections.Specialized;
using Sage.AOF;

namespace Sage.Business.Shared
{
    /// <summary>Calls Service:Command with its InputParams.</summary>
    public class ServiceCallerAgent : Agent
    {
        public string Service { get; set; }
        public string Command { get; set; }
        public Hashtable InputParams { get; } = new Hashtable();

        public override bool Activate(WorkingSetV1 workingSet) =>
            ServiceHost.Execute(ServiceHost.DataFolder(workingSet), Service + ":" + Command, InputParams, new string[0]) != null;
    }

    /// <summary>A branch of a ConditionalServiceCallerAgent: its inputs and results are working-set names.</summary>
    public class ServiceCall
    {
        public string Service { get; set; }
        public string Command { get; set; }
        public StringCollection InputParamNames { get; } = new StringCollection();
        public StringCollection ReturnParams { get; } = new StringCollection();
    }

    /// <summary>
    /// Calls Service:Command, then OnSuccess when ConditionalReturnParamName comes back as
    /// ConditionSuccessValue and OnFailure otherwise. A branch with no service does nothing.
    /// </summary>
    public class ConditionalServiceCallerAgent : ServiceCallerAgent
    {
        public string ConditionalReturnParamName { get; set; }
        public string ConditionSuccessValue { get; set; }
        public ServiceCall OnSuccess { get; } = new ServiceCall();
        public ServiceCall OnFailure { get; } = new ServiceCall();

        public override bool Activate(WorkingSetV1 workingSet)
        {
            string connection = ServiceHost.DataFolder(workingSet);
            Hashtable condition = ServiceHost.Execute(connection, Service + ":" + Command, InputParams, new[] { ConditionalReturnParamName });
            if (condition == null) return false;
            ServiceCall branch = string.Equals(condition[ConditionalReturnParamName]?.ToString(), ConditionSuccessValue) ? OnSuccess : OnFailure;
            if (string.IsNullOrEmpty(branch.Service)) return true;

            Hashtable inputs = new Hashtable();
            foreach (string name in branch.InputParamNames) inputs[name] = workingSet.GetValue(name);
            string[] returns = new string[branch.ReturnParams.Count];
            branch.ReturnParams.CopyTo(returns, 0);
            Hashtable results = ServiceHost.Execute(connection, branch.Service + ":" + branch.Command, inputs, returns);
            if (results == null) return false;
            foreach (DictionaryEntry result in results) workingSet.SetValue((string)result.Key, result.Value);
            return true;
        }
    }

    public class DesktopMessageBoardCommandAgent : Agent
    {
        public enum MessagingProtocols { MessageSubscription }

        public string MessageBoardName { get; set; }
        public string Message { get; set; }
        public MessagingProtocols MessagingProtocol { get; set; }

        public override bool Activate(WorkingSetV1 workingSet)
        {
            MessageBoard.Post(MessageBoardName, Message);
            return true;
        }
    }
}
