/*
 * Drives MyWorkflow through the same DocumentService calls the web application makes, checking who
 * each step is routed to, which actions are refused at each point, and what the workflow returns
 * on completion. Every test builds its own runtime in the constructor and moves on only after the
 * shared AutoResetEvent reports the next idle or the completion.
 */
namespace MIBERA.Tests
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Linq;
	using System.Threading;
	using System.Workflow.Activities;
	using System.Workflow.Runtime;
	using MIBERA.Workflow.Activities;
	using MIBERA.Workflow.DocumentBase;
	using Xunit;

	/// <summary>
	/// Runs MyWorkflow as the web application joins it; each run waits the workflow's five seconds.
	/// </summary>
	public class MyWorkflowTests
	{
		readonly WorkflowRuntime runtime = new WorkflowRuntime();
		readonly DocumentService documents = new DocumentService();
		readonly Guid id = Guid.NewGuid();
		readonly AutoResetEvent idled = new AutoResetEvent(false);
		WorkflowCompletedEventArgs completed;

		public MyWorkflowTests()
		{
			runtime.AddService(documents);
			runtime.WorkflowIdled += (sender, e) => idled.Set();
			runtime.WorkflowCompleted += (sender, e) => { completed = e; idled.Set(); };
			// chkDelete is not among these fields, so the value asserted for it at completion
			// comes from the workflow itself.
			Dictionary<string, object> fields = new Dictionary<string, object> { { "wfTextBoxOnly12786", "Alice" }, { "WFInstanceID", id }, { "Initiator", "ann" } };
			runtime.CreateWorkflow(typeof(MyWorkflow), fields, id).Start();
			WaitIdle();
		}

		void WaitIdle()
		{
			Assert.True(idled.WaitOne(TimeSpan.FromSeconds(15)));
		}

		void RejectFirstStep()
		{
			Assert.Equal("JDOE", documents.RoutedTo[id]);
			Assert.Throws<EventDeliveryFailedException>(() => documents.ApproveDocument(id));
			// Cleared so that the next JDOE read proves the workflow routed the document again
			// after the rejection.
			documents.RoutedTo.Clear();
			documents.RejectDocument(id);
			WaitIdle();
		}

		[Fact]
		public void ApprovalAfterTheDelayCompletesWithTheWorkflowsValues()
		{
			Stopwatch watch = Stopwatch.StartNew();
			RejectFirstStep();
			// The workflow's five-second wait lies between the rejection and the next idle; 4.9
			// leaves room for timer granularity.
			Assert.True(watch.Elapsed >= TimeSpan.FromSeconds(4.9));
			Assert.Equal("JDOE", documents.RoutedTo[id]);
			documents.ApproveDocument(id);
			WaitIdle();
			Assert.Throws<EventDeliveryFailedException>(() => documents.RejectDocument(id));
			Assert.Equal("Alice", completed.OutputParameters["wfTextBoxOnly12786"]);
			Assert.Equal("", completed.OutputParameters["chkDelete"]);
			Assert.Equal(id, completed.OutputParameters["WFInstanceID"]);
			Assert.Equal("ann", completed.OutputParameters["Initiator"]);
		}

		[Fact]
		public void RejectionInTheListenCompletesAndRefusesTheApproval()
		{
			RejectFirstStep();
			documents.RejectDocument(id);
			WaitIdle();
			Assert.NotNull(completed);
			Assert.Throws<EventDeliveryFailedException>(() => documents.ApproveDocument(id));
		}

		[Fact]
		public void DatabaseStepTakesItsConnectionStringFromTheSetting()
		{
			// Set before MyWorkflow is constructed, since the assertion expects the step to hold
			// the setting right after construction.
			Environment.SetEnvironmentVariable("MIBERA_WORKFLOW_CONNECTIONSTRING", "Data Source=localhost");
			DatabaseActivity step = new MyWorkflow().Activities.OfType<DatabaseActivity>().Single();
			Assert.Equal("Data Source=localhost", step.ConnectionString.ConnectionStringText);
		}
	}
}
