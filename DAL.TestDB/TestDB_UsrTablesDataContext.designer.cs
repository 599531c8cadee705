#pragma warning disable 1591

namespace DAL.TestDB
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="TestDB")]
	public partial class TestDB_UsrTablesDataContext : System.Data.Linq.DataContext
	{
		
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    #endregion
		
		public TestDB_UsrTablesDataContext() : 
				base(global::DAL.TestDB.Properties.Settings.Default.TestDBConnectionString, mappingSource)
		{
			OnCreated();
		}
		
		public TestDB_UsrTablesDataContext(string connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public TestDB_UsrTablesDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public TestDB_UsrTablesDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public TestDB_UsrTablesDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public System.Data.Linq.Table<USR_USER> USR_USERs
		{
			get
			{
				return this.GetTable<USR_USER>();
			}
		}
		
		public System.Data.Linq.Table<USR_USER_TO_USER_GROUP> USR_USER_TO_USER_GROUPs
		{
			get
			{
				return this.GetTable<USR_USER_TO_USER_GROUP>();
			}
		}
		
		public System.Data.Linq.Table<USR_USER_GROUP> USR_USER_GROUPs
		{
			get
			{
				return this.GetTable<USR_USER_GROUP>();
			}
		}
	}
}
#pragma warning restore 1591
