/*
 * A sequential workflow whose activity tree is built entirely in code. It configures an
 * import-page activity with a form page path, the btnSubmit action button, and eight string
 * parameters. Each parameter name matches a dependency property declared here. The root then runs,
 * in order: two employee activities with a reject-document step and a five-second delay between
 * them, a listen that waits for an approve or a reject branch, and a database activity. The
 * constructor must call InitializeComponent, which opens the tree for changes and locks it again
 * at the end.
 */
namespace MIBERA
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Workflow.ComponentModel.Compiler;
	using System.Workflow.ComponentModel.Serialization;
	using System.Workflow.ComponentModel;
	using System.Workflow.ComponentModel.Design;
	using System.Workflow.Runtime;
	using System.Workflow.Activities;
	using System.Workflow.Activities.Rules;
	using System.Data;
	
	using MIBERA.Workflow.DocumentBase;
	using MIBERA.Workflow.Activities;
	using MIBERA.Workflow.Data;
	using System.Collections.Generic;
	
	/// <summary>
	/// Pairs this class with a workflow markup file and a fixed string argument; both are kept
	/// exactly as given.
	/// </summary>
	[WorkflowMarkupSourceAttribute(@"C:\inetpub\wwwroot\Workflow\Runtime\CurrentWorkflows\CInetpubwwwrootWorkflowWebUserFormsTriningForm.aspx.btnSubmit.xoml", "2E0C2B98A591BCF3C2163CE52263D86B")]
	public class MyWorkflow: MIBERA.Workflow.Activities.SquentialWF
	{
		/// <summary>
		/// Each activity field is created in InitializeComponent and added to the tree once, either
		/// directly under the root or inside a listen branch.
		/// </summary>
		private MIBERA.Workflow.Activities.RejectDocumentActivity rejectDocumentActivity2;
		private MIBERA.Workflow.Activities.ApproveDocumentActivity approveDocumentActivity1;
		private System.Workflow.Activities.EventDrivenActivity eventDrivenActivity2;
		private System.Workflow.Activities.EventDrivenActivity eventDrivenActivity1;
		private MIBERA.Workflow.Activities.DatabaseActivity databaseActivity1;
		private System.Workflow.Activities.ListenActivity listenActivity1;
		private MIBERA.Workflow.Activities.EmployeeActivity employeeActivity2;
		private System.Workflow.Activities.DelayActivity delayActivity1;
		private MIBERA.Workflow.Activities.RejectDocumentActivity rejectDocumentActivity1;
		private MIBERA.Workflow.Activities.EmployeeActivity employeeActivity1;
		private MIBERA.Workflow.Activities.ImportPageActivity importPageActivity1;

		/// <summary>
		/// Each string property registers its own name with this workflow type as owner. The
		/// registered name equals a Parameter name given to importPageActivity1, so renaming one
		/// side alone breaks that name match.
		/// </summary>
		public static DependencyProperty wfDropDownList12790ValueProperty = System.Workflow.ComponentModel.DependencyProperty.Register("wfDropDownList12790Value", typeof(System.String), typeof(MIBERA.MyWorkflow));

		
		
		/// <summary>
		/// The wrapper keeps no field and goes through the base property store. Until something
		/// sets it, the getter returns null, the default for string.
		/// </summary>
		public string wfDropDownList12790Value
		{
			get
			{
				return ((string)(base.GetValue(MIBERA.MyWorkflow.wfDropDownList12790ValueProperty)));
			}
			set
			{
				base.SetValue(MIBERA.MyWorkflow.wfDropDownList12790ValueProperty, value);
			}
		}
		public static DependencyProperty wfDropDownList12790TextProperty = System.Workflow.ComponentModel.DependencyProperty.Register("wfDropDownList12790Text", typeof(System.String), typeof(MIBERA.MyWorkflow));

		
		
		public string wfDropDownList12790Text
		{
			get
			{
				return ((string)(base.GetValue(MIBERA.MyWorkflow.wfDropDownList12790TextProperty)));
			}
			set
			{
				base.SetValue(MIBERA.MyWorkflow.wfDropDownList12790TextProperty, value);
			}
		}

		public static DependencyProperty chkDeleteProperty = System.Workflow.ComponentModel.DependencyProperty.Register("chkDelete", typeof(System.String), typeof(MIBERA.MyWorkflow));

		
		
		public string chkDelete
		{
			get
			{
				return ((string)(base.GetValue(MIBERA.MyWorkflow.chkDeleteProperty)));
			}
			set
			{
				base.SetValue(MIBERA.MyWorkflow.chkDeleteProperty, value);
			}
		}

		public static DependencyProperty wfTextBoxOnly12798Property = System.Workflow.ComponentModel.DependencyProperty.Register("wfTextBoxOnly12798", typeof(System.String), typeof(MIBERA.MyWorkflow));

		
		
		public string wfTextBoxOnly12798
		{
			get
			{
				return ((string)(base.GetValue(MIBERA.MyWorkflow.wfTextBoxOnly12798Property)));
			}
			set
			{
				base.SetValue(MIBERA.MyWorkflow.wfTextBoxOnly12798Property, value);
			}
		}

		public static DependencyProperty wfTextBoxOnly12796Property = System.Workflow.ComponentModel.DependencyProperty.Register("wfTextBoxOnly12796", typeof(System.String), typeof(MIBERA.MyWorkflow));

		
		
		public string wfTextBoxOnly12796
		{
			get
			{
				return ((string)(base.GetValue(MIBERA.MyWorkflow.wfTextBoxOnly12796Property)));
			}
			set
			{
				base.SetValue(MIBERA.MyWorkflow.wfTextBoxOnly12796Property, value);
			}
		}

		public static DependencyProperty wfTextBoxOnly12792Property = System.Workflow.ComponentModel.DependencyProperty.Register("wfTextBoxOnly12792", typeof(System.String), typeof(MIBERA.MyWorkflow));

		
		
		public string wfTextBoxOnly12792
		{
			get
			{
				return ((string)(base.GetValue(MIBERA.MyWorkflow.wfTextBoxOnly12792Property)));
			}
			set
			{
				base.SetValue(MIBERA.MyWorkflow.wfTextBoxOnly12792Property, value);
			}
		}

		public static DependencyProperty wfTextBoxOnly12801Property = System.Workflow.ComponentModel.DependencyProperty.Register("wfTextBoxOnly12801", typeof(System.String), typeof(MIBERA.MyWorkflow));

		
		
		public string wfTextBoxOnly12801
		{
			get
			{
				return ((string)(base.GetValue(MIBERA.MyWorkflow.wfTextBoxOnly12801Property)));
			}
			set
			{
				base.SetValue(MIBERA.MyWorkflow.wfTextBoxOnly12801Property, value);
			}
		}

		public static DependencyProperty wfTextBoxOnly12786Property = System.Workflow.ComponentModel.DependencyProperty.Register("wfTextBoxOnly12786", typeof(System.String), typeof(MIBERA.MyWorkflow));

		
		
		public string wfTextBoxOnly12786
		{
			get
			{
				return ((string)(base.GetValue(MIBERA.MyWorkflow.wfTextBoxOnly12786Property)));
			}
			set
			{
				base.SetValue(MIBERA.MyWorkflow.wfTextBoxOnly12786Property, value);
			}
		}
	
		/// <summary>
		/// WFInstanceID is registered as a Guid, unlike the string-typed form properties above.
		/// </summary>
		public static DependencyProperty WFInstanceIDProperty = System.Workflow.ComponentModel.DependencyProperty.Register("WFInstanceID", typeof(Guid), typeof(MIBERA.MyWorkflow));
	
		
		public Guid WFInstanceID
		{
			get
			{
				return ((Guid)(base.GetValue(MIBERA.MyWorkflow.WFInstanceIDProperty)));
			}
			set
			{
				base.SetValue(MIBERA.MyWorkflow.WFInstanceIDProperty, value);
			}
		}
	
		public static DependencyProperty InitiatorProperty = System.Workflow.ComponentModel.DependencyProperty.Register("Initiator", typeof(string), typeof(MIBERA.MyWorkflow));
	
		
		public string Initiator
		{
			get
			{
				return ((string)(base.GetValue(MIBERA.MyWorkflow.InitiatorProperty)));
			}
			set
			{
				base.SetValue(MIBERA.MyWorkflow.InitiatorProperty, value);
			}
		}
	
		/// <summary>
		/// Document is typed to the IDocument interface. The approve and reject activities are
		/// given Document = null during setup, so they are not bound to this property.
		/// </summary>
		public static DependencyProperty DocumentProperty = System.Workflow.ComponentModel.DependencyProperty.Register("Document", typeof(MIBERA.Workflow.DocumentBase.IDocument), typeof(MIBERA.MyWorkflow));
	
		
		public MIBERA.Workflow.DocumentBase.IDocument Document
		{
			get
			{
				return ((MIBERA.Workflow.DocumentBase.IDocument)(base.GetValue(MIBERA.MyWorkflow.DocumentProperty)));
			}
			set
			{
				base.SetValue(MIBERA.MyWorkflow.DocumentProperty, value);
			}
		}

		/// <summary>
		/// All structure comes from InitializeComponent; a workflow built without calling it would
		/// have no child activities.
		/// </summary>
		public MyWorkflow()
		{
			this.InitializeComponent();
		}
		/// <summary>
		/// The order of Activities.Add calls on the root fixes the run order. The listen holds two
		/// event-driven branches: approve, listening for RaiseApproveDocumentWorkflowEvent, and
		/// reject, listening for RaiseRejectDocumentWorkflowEvent. The delay is parsed from
		/// "00:00:05", so it waits five seconds. The database activity reads its connection text
		/// from an environment variable, which yields null when unset. Its CommandText is null and
		/// ExecuteDataset is true. Adding children is allowed only while CanModifyActivities is
		/// true, which is why it is set first and cleared last.
		/// </summary>
		private void InitializeComponent()
		{
			this.CanModifyActivities = true;
			this.rejectDocumentActivity2 = new MIBERA.Workflow.Activities.RejectDocumentActivity();
			this.approveDocumentActivity1 = new MIBERA.Workflow.Activities.ApproveDocumentActivity();
			this.eventDrivenActivity2 = new System.Workflow.Activities.EventDrivenActivity();
			this.eventDrivenActivity1 = new System.Workflow.Activities.EventDrivenActivity();
			this.databaseActivity1 = new MIBERA.Workflow.Activities.DatabaseActivity();
			this.listenActivity1 = new System.Workflow.Activities.ListenActivity();
			this.employeeActivity2 = new MIBERA.Workflow.Activities.EmployeeActivity();
			this.delayActivity1 = new System.Workflow.Activities.DelayActivity();
			this.rejectDocumentActivity1 = new MIBERA.Workflow.Activities.RejectDocumentActivity();
			this.employeeActivity1 = new MIBERA.Workflow.Activities.EmployeeActivity();
			this.importPageActivity1 = new MIBERA.Workflow.Activities.ImportPageActivity();
			// 
			// rejectDocumentActivity2
			// 
			this.rejectDocumentActivity2.ActionTitle = "Reject";
			this.rejectDocumentActivity2.Document = null;
			this.rejectDocumentActivity2.EventName = "RaiseRejectDocumentWorkflowEvent";
			this.rejectDocumentActivity2.InterfaceType = typeof(MIBERA.Workflow.DocumentBase.IDocumentService);
			this.rejectDocumentActivity2.Name = "rejectDocumentActivity2";
			// 
			// approveDocumentActivity1
			// 
			this.approveDocumentActivity1.ActionTitle = "Approve";
			this.approveDocumentActivity1.Document = null;
			this.approveDocumentActivity1.EventName = "RaiseApproveDocumentWorkflowEvent";
			this.approveDocumentActivity1.InterfaceType = typeof(MIBERA.Workflow.DocumentBase.IDocumentService);
			this.approveDocumentActivity1.Name = "approveDocumentActivity1";
			// 
			// eventDrivenActivity2
			// 
			this.eventDrivenActivity2.Activities.Add(this.rejectDocumentActivity2);
			this.eventDrivenActivity2.Name = "eventDrivenActivity2";
			// 
			// eventDrivenActivity1
			// 
			this.eventDrivenActivity1.Activities.Add(this.approveDocumentActivity1);
			this.eventDrivenActivity1.Name = "eventDrivenActivity1";
			// 
			// databaseActivity1
			// 
			this.databaseActivity1.CommandText = null;
			this.databaseActivity1.CommandType = System.Data.CommandType.Text;
			ConnectionString connectionstring1 = new ConnectionString();
			connectionstring1.ConnectionStringText = System.Environment.GetEnvironmentVariable("MIBERA_WORKFLOW_CONNECTIONSTRING");
			connectionstring1.DatasourceType = MIBERA.Workflow.Data.DatasourceType.SqlServer;
			connectionstring1.Name = "";
			this.databaseActivity1.ConnectionString = connectionstring1;
			this.databaseActivity1.DataSet = null;
			this.databaseActivity1.ExecuteDataset = true;
			this.databaseActivity1.Name = "databaseActivity1";
			this.databaseActivity1.RowsAffected = 0;
			this.databaseActivity1.SourceTable = null;
			// 
			// listenActivity1
			// 
			this.listenActivity1.Activities.Add(this.eventDrivenActivity1);
			this.listenActivity1.Activities.Add(this.eventDrivenActivity2);
			this.listenActivity1.Name = "listenActivity1";
			// 
			// employeeActivity2
			// 
			this.employeeActivity2.EmployeeName = "Jane Sample Doe";
			this.employeeActivity2.Name = "employeeActivity2";
			this.employeeActivity2.UserEmail = "j.doe@company.example";
			this.employeeActivity2.UserName = "JDOE";
			// 
			// delayActivity1
			// 
			this.delayActivity1.Name = "delayActivity1";
			this.delayActivity1.TimeoutDuration = System.TimeSpan.Parse("00:00:05");
			// 
			// rejectDocumentActivity1
			// 
			this.rejectDocumentActivity1.ActionTitle = "Reject";
			this.rejectDocumentActivity1.Document = null;
			this.rejectDocumentActivity1.EventName = "RaiseRejectDocumentWorkflowEvent";
			this.rejectDocumentActivity1.InterfaceType = typeof(MIBERA.Workflow.DocumentBase.IDocumentService);
			this.rejectDocumentActivity1.Name = "rejectDocumentActivity1";
			// 
			// employeeActivity1
			// 
			this.employeeActivity1.EmployeeName = "Jane Sample Doe";
			this.employeeActivity1.Name = "employeeActivity1";
			this.employeeActivity1.UserEmail = "j.doe@company.example";
			this.employeeActivity1.UserName = "JDOE";
			// 
			// importPageActivity1
			// 
			this.importPageActivity1.ActionButton = "btnSubmit";
			Parameter parameter1 = new Parameter();
			parameter1.Name = "wfTextBoxOnly12786";
			parameter1.Type = MIBERA.Workflow.Activities.ParameterType.String;
			parameter1.Value = "";
			Parameter parameter2 = new Parameter();
			parameter2.Name = "wfTextBoxOnly12801";
			parameter2.Type = MIBERA.Workflow.Activities.ParameterType.String;
			parameter2.Value = "";
			Parameter parameter3 = new Parameter();
			parameter3.Name = "wfTextBoxOnly12792";
			parameter3.Type = MIBERA.Workflow.Activities.ParameterType.String;
			parameter3.Value = "";
			Parameter parameter4 = new Parameter();
			parameter4.Name = "wfTextBoxOnly12796";
			parameter4.Type = MIBERA.Workflow.Activities.ParameterType.String;
			parameter4.Value = "";
			Parameter parameter5 = new Parameter();
			parameter5.Name = "wfTextBoxOnly12798";
			parameter5.Type = MIBERA.Workflow.Activities.ParameterType.String;
			parameter5.Value = "";
			Parameter parameter6 = new Parameter();
			parameter6.Name = "chkDelete";
			parameter6.Type = MIBERA.Workflow.Activities.ParameterType.String;
			parameter6.Value = "";
			Parameter parameter7 = new Parameter();
			parameter7.Name = "wfDropDownList12790Text";
			parameter7.Type = MIBERA.Workflow.Activities.ParameterType.String;
			parameter7.Value = "";
			Parameter parameter8 = new Parameter();
			parameter8.Name = "wfDropDownList12790Value";
			parameter8.Type = MIBERA.Workflow.Activities.ParameterType.String;
			parameter8.Value = "";
			this.importPageActivity1.DynamicProperties = new System.Collections.Generic.List<MIBERA.Workflow.Activities.Parameter>(new Parameter[] {
					parameter1,
					parameter2,
					parameter3,
					parameter4,
					parameter5,
					parameter6,
					parameter7,
					parameter8});
			this.importPageActivity1.FilePath = "C:\\inetpub\\wwwroot\\Workflow\\web\\userforms\\TriningForm.aspx";
			this.importPageActivity1.Name = "importPageActivity1";
			// 
			// MyWorkflow
			// 
			this.Activities.Add(this.importPageActivity1);
			this.Activities.Add(this.employeeActivity1);
			this.Activities.Add(this.rejectDocumentActivity1);
			this.Activities.Add(this.delayActivity1);
			this.Activities.Add(this.employeeActivity2);
			this.Activities.Add(this.listenActivity1);
			this.Activities.Add(this.databaseActivity1);
			this.Category = MIBERA.Workflow.DocumentBase.Category.NotSpecified;
			this.Name = "MyWorkflow";
			this.CanModifyActivities = false;

		}
	}
}
