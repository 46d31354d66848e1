/*
 * Describes a named connection string and the kind of database it targets.
 */
namespace MIBERA.Workflow.Data
{
	public enum DatasourceType
	{
		SqlServer
	}

	public class ConnectionString
	{
		public string ConnectionStringText { get; set; }

		public DatasourceType DatasourceType { get; set; }

		public string Name { get; set; }
	}
}
