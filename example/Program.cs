/*
 * Runs MyWorkflow from a console: the posted fields become its named arguments, and each time it
 * idles the typed answer is raised through DocumentService for the same instance id. The idle,
 * completion and termination handlers share one AutoResetEvent and exitCode, so the main thread
 * wakes on every pause or end and tells them apart by exitCode still being -1.
 */
namespace MIBERA.Example
{
	using System;
	using System.Collections.Generic;
	using System.Threading;
	using System.Workflow.Activities;
	using System.Workflow.Runtime;
	using MIBERA.Workflow.DocumentBase;

	/// <summary>
	/// Does the web application's part: submits TriningForm.aspx's posted fields (name=value arguments)
	/// as btnSubmit does, then passes on the routed employee's approve or reject, read from standard input.
	/// </summary>
	static class Program
	{
		static int Main(string[] args)
		{
			WorkflowRuntime runtime = new WorkflowRuntime();
			DocumentService documents = new DocumentService();
			runtime.AddService(documents);
			Guid id = Guid.NewGuid();
			Dictionary<string, object> fields = new Dictionary<string, object>();
			foreach (string arg in args)
				fields[arg.Substring(0, arg.IndexOf('='))] = arg.Substring(arg.IndexOf('=') + 1);
			// Set after the arguments, so these two override any posted values of the same names.
			fields["WFInstanceID"] = id;
			fields["Initiator"] = Environment.UserName;

			AutoResetEvent idled = new AutoResetEvent(false);
			int exitCode = -1;
			runtime.WorkflowIdled += (sender, e) => idled.Set();
			runtime.WorkflowCompleted += (sender, e) =>
			{
				foreach (KeyValuePair<string, object> parameter in e.OutputParameters)
					Console.WriteLine(parameter.Key + " = " + parameter.Value);
				exitCode = 0;
				idled.Set();
			};
			runtime.WorkflowTerminated += (sender, e) =>
			{
				Console.WriteLine(e.Exception.Message);
				exitCode = 1;
				idled.Set();
			};
			runtime.CreateWorkflow(typeof(MyWorkflow), fields, id).Start();

			// Completion and termination set exitCode before signalling, so a wake-up with
			// exitCode still -1 means the workflow only idled and waits for an answer.
			while (idled.WaitOne() && exitCode < 0)
			{
				Console.WriteLine("Routed to " + documents.RoutedTo[id] + ": approve or reject?");
				string line;
				do
				{
					line = Console.ReadLine();
					// End of input returns 1 while the workflow is still waiting.
					if (line == null)
						return 1;
				}
				while (!Act(documents, id, line));
			}
			return exitCode;
		}

		static bool Act(DocumentService documents, Guid id, string line)
		{
			try
			{
				if (line == "approve")
					documents.ApproveDocument(id);
				else if (line == "reject")
					documents.RejectDocument(id);
				else
				{
					Console.WriteLine("Type approve or reject.");
					return false;
				}
				return true;
			}
			catch (EventDeliveryFailedException)
			{
				Console.WriteLine("The workflow does not take " + line + " now.");
				return false;
			}
		}
	}
}
