namespace MIBERA.Workflow.DocumentBase
{
	using System;
	using System.Collections.Concurrent;
	using System.Workflow.Activities;

	public enum Category
	{
		NotSpecified
	}

	public interface IDocument
	{
	}

	[ExternalDataExchange]
	public interface IDocumentService
	{
		event EventHandler<ExternalDataEventArgs> RaiseApproveDocumentWorkflowEvent;
		event EventHandler<ExternalDataEventArgs> RaiseRejectDocumentWorkflowEvent;

		void RouteDocument(Guid workflowInstanceId, string userName);
	}

	/// <summary>
	/// The web forms' side of the exchange: passes the employees' actions on to their workflows and
	/// keeps, for each workflow, the user to whom its document was last routed.
	/// </summary>
	public class DocumentService : IDocumentService
	{
		public event EventHandler<ExternalDataEventArgs> RaiseApproveDocumentWorkflowEvent;
		public event EventHandler<ExternalDataEventArgs> RaiseRejectDocumentWorkflowEvent;

		public ConcurrentDictionary<Guid, string> RoutedTo { get; } = new ConcurrentDictionary<Guid, string>();

		public void RouteDocument(Guid workflowInstanceId, string userName)
		{
			RoutedTo[workflowInstanceId] = userName;
		}

		public void ApproveDocument(Guid workflowInstanceId)
		{
			RaiseApproveDocumentWorkflowEvent?.Invoke(this, new ExternalDataEventArgs(workflowInstanceId));
		}

		public void RejectDocument(Guid workflowInstanceId)
		{
			RaiseRejectDocumentWorkflowEvent?.Invoke(this, new ExternalDataEventArgs(workflowInstanceId));
		}
	}
}
