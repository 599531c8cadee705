/*
 * Holds connection strings for one SQL Server database and offers helpers that copy values between
 * objects by matching member names, check that two object shapes share member names, run SQL text
 * over OLE DB, and quote table names. The Convert and Compare methods use reflection to bridge
 * plain structures with public fields and the LINQ to SQL entities, which expose properties.
 * Queries go through OpenConnection, which reuses objConn while it is open or else opens a new
 * connection from ConnectionStr. SQLDS and ExecuteSQL store that connection in objConn and close
 * it when done.
 */
using System;
using System.Data;
using System.Data.OleDb;
using UTILS.TestDB;
using System.Reflection;
using System.Net;
namespace DAL.TestDB
{
    public class DBTable    //db base class/datastructure
    {
        #region "連線"

        private string _DatabaseServerName;
        private string _DatabaseName;
        private string ConnectionStr; // 資料庫連線
        public string LinqConnectionStr;
        /// <summary>
        /// Replaced in the constructor by the runtime type name, so a derived class named X fills
        /// DataSet tables named X.
        /// </summary>
        private string DefaultTableName = "DAL";
        /// <summary>
        /// Starts as a connection that has no connection string and is not open, so the first
        /// OpenConnection call opens a fresh one instead of returning this.
        /// </summary>
        public OleDbConnection objConn = new OleDbConnection();

        /// <summary>
        /// Builds two connection strings for the same server and catalog, both with Windows
        /// authentication. The OLE DB one serves SQLDS and ExecuteSQL, and LinqConnectionStr is in
        /// the SqlClient form a LINQ to SQL DataContext accepts. The local host name is used as the
        /// workstation id.
        /// </summary>
        public DBTable(string DatabaseServerName
                            , string DatabaseName)
        {
            _DatabaseServerName = DatabaseServerName;
            _DatabaseName = DatabaseName;
            string strHostName = Dns.GetHostName();
            DefaultTableName = this.GetType().Name;
            ConnectionStr = "Provider=sqloledb;workstation id='" + strHostName +
                                  "';packet size=4096;integrated security=SSPI" +
                ";data source='" + DatabaseServerName + "';persist security info=False;" +
                                "initial catalog=" + DatabaseName;
            LinqConnectionStr = "Data Source=" + DatabaseServerName + ";Initial Catalog=" + DatabaseName + ";Integrated Security=True";

        }
        #endregion
        #region "資料重組"
        /// <summary>
        /// Copies each public field of Input into the public field of Output that has the same
        /// name; fields with no counterpart are skipped. For example, copying fields A and B to a
        /// type with fields B and C sets only B. If a value does not fit the target type or an
        /// argument is null, it returns false with the exception text in Message, and fields copied
        /// before the failure keep their new values.
        /// </summary>
        public bool ConvertInfoToInfo(object Input, object Output, ref string Message)
        {
            try
            {
                FieldInfo[] fInput = Input.GetType().GetFields();
                FieldInfo[] fOutput = Output.GetType().GetFields();
                for (int i = 0; i <= fInput.Length - 1; i += 1)
                {
                    for (int j = 0; j <= fOutput.Length - 1; j += 1)
                    {
                        if (fInput[i].Name == fOutput[j].Name)
                        {
                            fOutput[j].SetValue(Output, fInput[i].GetValue(Input));
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Message = ex.ToString();
                return false;
            }
            
        }
        /// <summary>
        /// Uses the same name matching as ConvertInfoToInfo, but copies from public fields into
        /// public properties, so a field-based structure can fill a LINQ entity. Writing through a
        /// property runs its setter, which in the entities raises change notifications. A matching
        /// property with no setter makes SetValue throw, which ends the copy with false.
        /// </summary>
        public bool ConvertTableStructureToLinq(object Input, object Output, ref string Message)
        {
            try
            {
                FieldInfo[] fInput = Input.GetType().GetFields();
                PropertyInfo[] fOutput = Output.GetType().GetProperties();
                for (int i = 0; i <= fInput.Length - 1; i += 1)
                {
                    for (int j = 0; j <= fOutput.Length - 1; j += 1)
                    {
                        if (fInput[i].Name == fOutput[j].Name)
                        {
                            fOutput[j].SetValue(Output, fInput[i].GetValue(Input), null);
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Message = ex.ToString();
                return false;
            }
        }
        /// <summary>
        /// Reverse of ConvertTableStructureToLinq: reads each public property and writes it to the
        /// public field of the same name, so an entity's column values fill a field-based
        /// structure.
        /// </summary>
        public bool ConvertLinqToTableStructure(object Input, object Output, ref string Message)
        {
            try
            {
                PropertyInfo[] fInput = Input.GetType().GetProperties();
                FieldInfo[] fOutput = Output.GetType().GetFields();
                for (int i = 0; i <= fInput.Length - 1; i += 1)
                {
                    for (int j = 0; j <= fOutput.Length - 1; j += 1)
                    {
                        if (fInput[i].Name == fOutput[j].Name)
                        {
                            fOutput[j].SetValue(Output, fInput[i].GetValue(Input, null));
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Message = ex.ToString();
                return false;
            }
        }
        /// <summary>
        /// Returns true only when every public field of TableStructure has a public property of the
        /// same name on LinqTable. Extra properties do not matter, and a structure with no fields
        /// passes.
        /// </summary>
        public bool CompareTableStructureToLinq(object TableStructure, object LinqTable, ref string Message)
        {
            try
            {
                FieldInfo[] fTable = TableStructure.GetType().GetFields();
                PropertyInfo[] fLinq = LinqTable.GetType().GetProperties();
                for (int i = 0; i <= fTable.Length - 1; i += 1)
                {
                    bool blMatch = false;
                    for (int j = 0; j <= fLinq.Length - 1; j += 1)
                    {
                        if (fTable[i].Name == fLinq[j].Name)
                        {
                            blMatch = true;
                        }
                    }
                    if (!blMatch) return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Message = ex.ToString();
                return false;
            }
        }
        /// <summary>
        /// Checks the opposite direction, each property against the fields, but only for properties
        /// whose type full name is in the list below. Any other property, such as a
        /// Nullable&lt;int&gt; column or an EntitySet association, is skipped;
        /// USR_USER_TO_USER_GROUP.USER_ID, for instance, needs no matching field.
        /// </summary>
        public bool CompareLinqToTableStructure(object LinqTable, object TableStructure, ref string Message)
        {
            try
            {
                FieldInfo[] fTable = TableStructure.GetType().GetFields();
                PropertyInfo[] fLinq = LinqTable.GetType().GetProperties();
                for (int i = 0; i <= fLinq.Length - 1; i += 1)
                {
                    bool blMatch = false;
                    switch (fLinq[i].PropertyType.FullName)
                    {
                        case "System.Int32":
                        case "System.Boolean":
                        case "System.Double":
                        case "System.String":
                        case "System.Nullable`1[[System.DateTime, mscorlib, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]]":
                        case "System.Nullable`1[[System.Boolean, mscorlib, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]]":
                            for (int j = 0; j <= fTable.Length - 1; j += 1)
                            {
                                if (fTable[j].Name == fLinq[i].Name)
                                {
                                    blMatch = true;
                                }
                            }
                            if (!blMatch) return false;
                            break;
                    }
                }
                return true;
        }
            catch (Exception ex)
            {
                Message = ex.ToString();
                return false;
            }
        }
        #endregion
        #region "連線+雜項"
        /// <summary>
        /// Returns objConn as is while it is open. Otherwise it opens and returns a new connection
        /// from ConnectionStr and leaves objConn unchanged. The null branch is reached only if a
        /// caller has set the public field to null, and errors while opening propagate to the
        /// caller.
        /// </summary>
        public OleDbConnection OpenConnection()
        {
            OleDbConnection objCon = new OleDbConnection();
            if (objConn == null)
            {
                objCon.ConnectionString = ConnectionStr;
                objCon.Open();
                return objCon;
            }
            else if (objConn.State != ConnectionState.Open)
            {
                objCon.ConnectionString = ConnectionStr;
                objCon.Open();
                return objCon;
            }
            else
                return (objConn);
        }
        public DataSet SQLDS(string SQL)
        {
            DataSet dttTable = new DataSet();
            // objConn holds the connection while the query runs, and it is closed afterwards,
            // even when the query fails, so the instance keeps no connection open between calls.
            objConn = OpenConnection();
            try
            {
                OleDbDataAdapter da = new OleDbDataAdapter(SQL, objConn);
                da.Fill(dttTable, DefaultTableName);
                da.Dispose();
            }
            finally
            {
                objConn.Close();
            }
            return dttTable;
        }
        /// <summary>
        /// Runs a statement that returns no rows. It returns true whenever it returns at all,
        /// because failures surface as exceptions rather than as false.
        /// </summary>
        public bool ExecuteSQL(string SQL)
        {
            objConn = OpenConnection();
            try
            {
                OleDbCommand cmd = new OleDbCommand(SQL, objConn);
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
                cmd.Dispose();
            }
            finally
            {
                objConn.Close();
            }
            return true;
        }
        #endregion
        #region "欄位操作"
        public DataSet GetDS(string TableName)
		    {
            // QuoteTableName brackets each part, so dbo.USR_USER gives SELECT * FROM
            // [dbo].[USR_USER], and the rows come back in the table named by DefaultTableName.
            string SQL = "SELECT * FROM " + QuoteTableName(TableName) + " ";
            DataSet ds = SQLDS(SQL);
		        return ds;
		    }
        /// <summary> 
        /// 字串欄位處理
        /// </summary>
        /// <param name="sStr">原始資料</param>
        /// <returns>字串處理完畢資料</returns>
        public string DBSTR(string sStr)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal: O'Brien
            // becomes O''Brien. A null input throws.
            sStr = sStr.Replace("'", "''");
            return sStr;
            
        }

        /// <summary>
        /// Splits on dots and wraps each trimmed part in brackets. It first removes one existing
        /// pair and undoes its ]] escapes, so names are not bracketed twice. For example,
        /// dbo.[a]]b] becomes [dbo].[a]]b], and x]y becomes [x]]y].
        /// </summary>
        private static string QuoteTableName(string TableName)
        {
            string[] parts = TableName.Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i].Trim();
                if (part.Length >= 2 && part.StartsWith("[") && part.EndsWith("]"))
                    part = part.Substring(1, part.Length - 2).Replace("]]", "]");
                parts[i] = "[" + part.Replace("]", "]]") + "]";
            }
            return string.Join(".", parts);
        }

        #endregion
    }
}
