// Stand-in: supplies what .NET's WCF client does for Task-returning operations and Mono's lacks.
// Mono treats each "XAsync" operation of a contract as an operation of its own, whose reply is
// the Task itself; the call goes out with action ".../XAsync" and the Task never completes. This
// behaviour gives each such operation a formatter that sends the request as operation "X" and
// hands back the reply of "X" in a completed Task, as .NET's WCF does.
using System;
using System.Reflection;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Threading.Tasks;

namespace GarreLix.RDB.Data.AspNetMember.StandIn
{
    public class TaskOperationBehavior : IEndpointBehavior
    {
        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            foreach (ClientOperation op in clientRuntime.Operations)
            {
                MethodInfo method = endpoint.Contract.ContractType.GetMethod(op.Name);
                if (method == null || !typeof(Task).IsAssignableFrom(method.ReturnType) || !op.Name.EndsWith("Async"))
                    continue;
                string syncName = op.Name.Substring(0, op.Name.Length - "Async".Length);
                if (clientRuntime.Operations.Contains(syncName))
                    op.Formatter = new TaskReplyFormatter(clientRuntime.Operations[syncName].Formatter, method.ReturnType);
            }
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters) { }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher) { }

        public void Validate(ServiceEndpoint endpoint) { }
    }

    /// <summary>
    /// Lets App.config attach TaskOperationBehavior to an endpoint behaviour.
    /// </summary>
    public class TaskOperationBehaviorElement : BehaviorExtensionElement
    {
        public override Type BehaviorType
        {
            get { return typeof(TaskOperationBehavior); }
        }

        protected override object CreateBehavior()
        {
            return new TaskOperationBehavior();
        }
    }

    /// <summary>
    /// Serializes with the formatter of the sync operation and wraps its deserialized reply in a
    /// completed Task.
    /// </summary>
    class TaskReplyFormatter : IClientMessageFormatter
    {
        static readonly MethodInfo FromResult = typeof(Task).GetMethod("FromResult");

        readonly IClientMessageFormatter _syncFormatter;
        readonly Type _taskType;

        public TaskReplyFormatter(IClientMessageFormatter syncFormatter, Type taskType)
        {
            _syncFormatter = syncFormatter;
            _taskType = taskType;
        }

        public Message SerializeRequest(MessageVersion messageVersion, object[] parameters)
        {
            return _syncFormatter.SerializeRequest(messageVersion, parameters);
        }

        public object DeserializeReply(Message message, object[] parameters)
        {
            object reply = _syncFormatter.DeserializeReply(message, parameters);
            if (!_taskType.IsGenericType)
                return Task.FromResult<object>(null);
            return FromResult.MakeGenericMethod(_taskType.GetGenericArguments()[0]).Invoke(null, new[] { reply });
        }
    }
}
