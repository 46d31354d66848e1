namespace MIBERA.Workflow.Activities
{
	using System.Collections.Generic;
	using System.Data;
	using System.Reflection;
	using System.Workflow.Activities;
	using System.Workflow.ComponentModel;
	using Microsoft.Data.SqlClient;

	using MIBERA.Workflow.Data;
	using MIBERA.Workflow.DocumentBase;

	public class SquentialWF : SequentialWorkflowActivity
	{
		public Category Category { get; set; }
	}

	public enum ParameterType
	{
		String
	}

	public class Parameter
	{
		public string Name { get; set; }

		public ParameterType Type { get; set; }

		public string Value { get; set; }
	}

	/// <summary>
	/// Each parameter names a workflow property: a field that the page posted keeps its value, and one
	/// that it did not post (still null, as an unchecked check box) takes the parameter's Value.
	/// </summary>
	public class ImportPageActivity : Activity
	{
		public string ActionButton { get; set; }

		public string FilePath { get; set; }

		public List<Parameter> DynamicProperties { get; set; }

		protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
		{
			Activity workflow = this;
			while (workflow.Parent != null)
				workflow = workflow.Parent;
			foreach (Parameter parameter in DynamicProperties)
			{
				PropertyInfo property = workflow.GetType().GetProperty(parameter.Name);
				if (property.GetValue(workflow) == null)
					property.SetValue(workflow, parameter.Value);
			}
			return ActivityExecutionStatus.Closed;
		}
	}

	public class EmployeeActivity : Activity
	{
		public string EmployeeName { get; set; }

		public string UserEmail { get; set; }

		public string UserName { get; set; }

		protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
		{
			executionContext.GetService<IDocumentService>().RouteDocument(WorkflowInstanceId, UserName);
			return ActivityExecutionStatus.Closed;
		}
	}

	public class DocumentActionActivity : HandleExternalEventActivity
	{
		public string ActionTitle { get; set; }

		public IDocument Document { get; set; }
	}

	public class RejectDocumentActivity : DocumentActionActivity
	{
	}

	public class ApproveDocumentActivity : DocumentActionActivity
	{
	}

	/// <summary>
	/// Runs CommandText on SQL Server: with ExecuteDataset it fills DataSet, its table named
	/// SourceTable; otherwise RowsAffected gets the count. Without a CommandText there is nothing to run.
	/// </summary>
	public class DatabaseActivity : Activity
	{
		public string CommandText { get; set; }

		public CommandType CommandType { get; set; }

		public ConnectionString ConnectionString { get; set; }

		public DataSet DataSet { get; set; }

		public bool ExecuteDataset { get; set; }

		public int RowsAffected { get; set; }

		public string SourceTable { get; set; }

		protected internal override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
		{
			if (string.IsNullOrEmpty(CommandText))
				return ActivityExecutionStatus.Closed;
			using (SqlConnection connection = new SqlConnection(ConnectionString.ConnectionStringText))
			using (SqlCommand command = new SqlCommand(CommandText, connection))
			{
				command.CommandType = CommandType;
				if (ExecuteDataset)
				{
					DataSet = new DataSet();
					new SqlDataAdapter(command).Fill(DataSet, SourceTable);
				}
				else
				{
					connection.Open();
					RowsAffected = command.ExecuteNonQuery();
				}
			}
			return ActivityExecutionStatus.Closed;
		}
	}
}
