// A plain stand-in for the Windows Workflow Foundation 3 engine, which no machine here has: only the
// members that this project calls, under WF3's own names. Each workflow runs on a thread of its own,
// its activities one after another; waiting for an event blocks that thread until the host raises it.
namespace System.Workflow.ComponentModel.Compiler { }
namespace System.Workflow.ComponentModel.Design { }
namespace System.Workflow.Activities.Rules { }

namespace System.Workflow.ComponentModel.Serialization
{
	public sealed class WorkflowMarkupSourceAttribute : Attribute
	{
		/// <summary>
		/// Both arguments are ignored in this stub; WF3's attribute keeps them as FileName and
		/// MD5Digest.
		/// </summary>
		public WorkflowMarkupSourceAttribute(string fileName, string md5Digest)
		{
		}
	}
}

namespace System.Workflow.ComponentModel
{
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Workflow.Runtime;

	public sealed class DependencyProperty
	{
		internal Type propertyType;

		public static DependencyProperty Register(string name, Type propertyType, Type ownerType)
		{
			// The name and owner type are dropped in this stub; WF3's Register records both on the
			// property it returns.
			return new DependencyProperty { propertyType = propertyType };
		}
	}

	public class DependencyObject
	{
		readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

		/// <summary>
		/// An unset property reads its type's default: null for a reference type, Guid.Empty for a Guid.
		/// </summary>
		public object GetValue(DependencyProperty dependencyProperty)
		{
			object value;
			if (values.TryGetValue(dependencyProperty, out value))
				return value;
			return dependencyProperty.propertyType.IsValueType ? Activator.CreateInstance(dependencyProperty.propertyType) : null;
		}

		public void SetValue(DependencyProperty dependencyProperty, object value)
		{
			values[dependencyProperty] = value;
		}
	}

	public enum ActivityExecutionStatus
	{
		/// <summary>
		/// Only Closed is defined in this stub; WF3's enum also has Initialized, Executing,
		/// Canceling, Compensating and Faulting, with Closed likewise 3.
		/// </summary>
		Closed = 3
	}

	public sealed class ActivityExecutionContext
	{
		internal readonly WorkflowInstance instance;

		internal ActivityExecutionContext(WorkflowInstance instance)
		{
			this.instance = instance;
		}

		public T GetService<T>()
		{
			return instance.runtime.GetService<T>();
		}
	}

	public class Activity : DependencyObject
	{
		internal Guid instanceId;

		public string Name { get; set; }

		public CompositeActivity Parent { get; internal set; }

		public Guid WorkflowInstanceId
		{
			get { return Parent == null ? instanceId : Parent.WorkflowInstanceId; }
		}

		protected internal virtual ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
		{
			return ActivityExecutionStatus.Closed;
		}
	}

	public sealed class ActivityCollection : Collection<Activity>
	{
		readonly CompositeActivity owner;

		internal ActivityCollection(CompositeActivity owner)
		{
			this.owner = owner;
		}

		protected override void InsertItem(int index, Activity item)
		{
			item.Parent = owner;
			base.InsertItem(index, item);
		}
	}

	public class CompositeActivity : Activity
	{
		public CompositeActivity()
		{
			Activities = new ActivityCollection(this);
		}

		public ActivityCollection Activities { get; private set; }

		/// <summary>
		/// Nothing in this stub reads this flag, so Activities accepts changes at any time; WF3
		/// refuses them while it is false.
		/// </summary>
		protected bool CanModifyActivities { get; set; }
	}
}

namespace System.Workflow.Activities
{
	using System.Linq;
	using System.Threading;
	using System.Workflow.ComponentModel;

	public class SequenceActivity : CompositeActivity
	{
		protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
		{
			foreach (Activity activity in Activities)
				activity.Execute(executionContext);
			return ActivityExecutionStatus.Closed;
		}
	}

	public class SequentialWorkflowActivity : SequenceActivity
	{
	}

	public sealed class EventDrivenActivity : SequenceActivity
	{
	}

	/// <summary>
	/// Waits for the first activity of every branch at once and runs the branch whose event comes
	/// first; the other branches never start, so their events are refused from then on.
	/// </summary>
	public sealed class ListenActivity : CompositeActivity
	{
		protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
		{
			HandleExternalEventActivity[] events = Activities.Cast<CompositeActivity>().Select(branch => (HandleExternalEventActivity)branch.Activities[0]).ToArray();
			return executionContext.instance.Wait(events).Parent.Execute(executionContext);
		}
	}

	public sealed class DelayActivity : Activity
	{
		public TimeSpan TimeoutDuration { get; set; }

		protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
		{
			// Sleeps on the workflow's thread without raising WorkflowIdled; in WF3 a running
			// delay lets the workflow go idle.
			Thread.Sleep(TimeoutDuration);
			return ActivityExecutionStatus.Closed;
		}
	}

	public class HandleExternalEventActivity : Activity
	{
		internal ExternalDataEventArgs received;

		public Type InterfaceType { get; set; }

		public string EventName { get; set; }

		protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
		{
			if (received == null)
				executionContext.instance.Wait(this);
			return ActivityExecutionStatus.Closed;
		}
	}

	[AttributeUsage(AttributeTargets.Interface)]
	public sealed class ExternalDataExchangeAttribute : Attribute
	{
	}

	public class ExternalDataEventArgs : EventArgs
	{
		public ExternalDataEventArgs(Guid instanceId)
		{
			InstanceId = instanceId;
		}

		public Guid InstanceId { get; private set; }
	}

	public class EventDeliveryFailedException : Exception
	{
		public EventDeliveryFailedException(string message) : base(message)
		{
		}
	}
}

namespace System.Workflow.Runtime
{
	using System.Collections.Generic;
	using System.Linq;
	using System.Reflection;
	using System.Threading;
	using System.Workflow.Activities;
	using System.Workflow.ComponentModel;

	public class WorkflowEventArgs : EventArgs
	{
	}

	public class WorkflowCompletedEventArgs : WorkflowEventArgs
	{
		internal WorkflowCompletedEventArgs(Dictionary<string, object> outputParameters)
		{
			OutputParameters = outputParameters;
		}

		public Dictionary<string, object> OutputParameters { get; private set; }
	}

	public class WorkflowTerminatedEventArgs : WorkflowEventArgs
	{
		internal WorkflowTerminatedEventArgs(Exception exception)
		{
			Exception = exception;
		}

		public Exception Exception { get; private set; }
	}

	public sealed class WorkflowInstance
	{
		internal readonly WorkflowRuntime runtime;
		readonly Activity workflow;
		readonly List<HandleExternalEventActivity> waiting = new List<HandleExternalEventActivity>();

		internal WorkflowInstance(WorkflowRuntime runtime, Activity workflow)
		{
			this.runtime = runtime;
			this.workflow = workflow;
		}

		public Guid InstanceId
		{
			get { return workflow.instanceId; }
		}

		public void Start()
		{
			new Thread(Run) { IsBackground = true }.Start();
		}

		void Run()
		{
			try
			{
				workflow.Execute(new ActivityExecutionContext(this));
			}
			catch (Exception exception)
			{
				runtime.OnTerminated(new WorkflowTerminatedEventArgs(exception));
				return;
			}
			Dictionary<string, object> outputParameters = new Dictionary<string, object>();
			foreach (PropertyInfo property in workflow.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				outputParameters[property.Name] = property.GetValue(workflow);
			runtime.OnCompleted(new WorkflowCompletedEventArgs(outputParameters));
		}

		/// <summary>
		/// Blocks the workflow until one of the events is delivered, and returns the activity that took it.
		/// </summary>
		internal HandleExternalEventActivity Wait(params HandleExternalEventActivity[] events)
		{
			lock (waiting)
				waiting.AddRange(events);
			runtime.OnIdled(new WorkflowEventArgs());
			lock (waiting)
			{
				while (waiting.Count > 0)
					Monitor.Wait(waiting);
			}
			return Array.Find(events, activity => activity.received != null);
		}

		internal void Deliver(Type interfaceType, string eventName, ExternalDataEventArgs e)
		{
			lock (waiting)
			{
				HandleExternalEventActivity activity = waiting.Find(a => a.InterfaceType == interfaceType && a.EventName == eventName);
				if (activity == null)
					throw new EventDeliveryFailedException("Workflow " + InstanceId + " is not waiting for " + eventName + ".");
				activity.received = e;
				waiting.Clear();
				Monitor.PulseAll(waiting);
			}
		}
	}

	public class WorkflowRuntime
	{
		readonly List<object> services = new List<object>();
		readonly Dictionary<Guid, WorkflowInstance> instances = new Dictionary<Guid, WorkflowInstance>();

		public event EventHandler<WorkflowEventArgs> WorkflowIdled;
		public event EventHandler<WorkflowCompletedEventArgs> WorkflowCompleted;
		public event EventHandler<WorkflowTerminatedEventArgs> WorkflowTerminated;

		/// <summary>
		/// Hooks the events of each of the service's interfaces that carry [ExternalDataExchange], so
		/// that raising one delivers it to the workflow that the arguments' InstanceId names.
		/// </summary>
		public void AddService(object service)
		{
			// In WF3, AddService on the runtime hooks no events; a data exchange service is added
			// to an ExternalDataExchangeService, which does the hooking, while here the runtime
			// does it directly.
			services.Add(service);
			foreach (Type interfaceType in service.GetType().GetInterfaces())
			{
				if (!interfaceType.IsDefined(typeof(ExternalDataExchangeAttribute), false))
					continue;
				foreach (EventInfo info in interfaceType.GetEvents())
					info.AddEventHandler(service, new EventHandler<ExternalDataEventArgs>((sender, e) => GetWorkflow(e.InstanceId, info.Name).Deliver(interfaceType, info.Name, e)));
			}
		}

		public T GetService<T>()
		{
			return services.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Sets each named argument on the workflow's public property of that name.
		/// </summary>
		public WorkflowInstance CreateWorkflow(Type workflowType, Dictionary<string, object> namedArgumentValues, Guid instanceId)
		{
			Activity workflow = (Activity)Activator.CreateInstance(workflowType);
			foreach (KeyValuePair<string, object> argument in namedArgumentValues)
			{
				PropertyInfo property = workflowType.GetProperty(argument.Key);
				if (property == null)
					throw new ArgumentException(workflowType.Name + " has no property " + argument.Key + ".", "namedArgumentValues");
				property.SetValue(workflow, argument.Value);
			}
			workflow.instanceId = instanceId;
			WorkflowInstance instance = new WorkflowInstance(this, workflow);
			lock (instances)
				instances[instanceId] = instance;
			return instance;
		}

		WorkflowInstance GetWorkflow(Guid instanceId, string eventName)
		{
			lock (instances)
			{
				if (!instances.ContainsKey(instanceId))
					throw new EventDeliveryFailedException("No workflow " + instanceId + " takes " + eventName + ".");
				return instances[instanceId];
			}
		}

		internal void OnIdled(WorkflowEventArgs e)
		{
			WorkflowIdled?.Invoke(this, e);
		}

		internal void OnCompleted(WorkflowCompletedEventArgs e)
		{
			WorkflowCompleted?.Invoke(this, e);
		}

		internal void OnTerminated(WorkflowTerminatedEventArgs e)
		{
			WorkflowTerminated?.Invoke(this, e);
		}
	}
}
