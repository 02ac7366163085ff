// Stand-in for the missing platform's data layer (Welririx.Core.Data, Welririx.Core.Data.Paging):
// real SQL on SQLite, one attached database file per schema, values always passed as parameters.
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;
using Mono.Data.Sqlite;
using Welririx.Core.Data.Paging;

namespace Welririx.Core.Data
{
	public enum ComparisonOperator { Equal, Like, GreaterOrEqual }

	/// <summary>
	/// Opens the database: the schemas are files in one folder, made from db/schema.sql and
	/// db/seed.sql when missing.
	/// </summary>
	public class DataProvider
	{
		private static readonly string[] m_sSchemas = { "PROPERTY", "RESOURCES", "METERMANAGEMENT_WATER", "BILLING" };
		private static readonly object m_objLock = new object();
		private string m_sFolder;

		public DataProvider(string p_sFolder) { m_sFolder = Path.GetFullPath(p_sFolder); }

		private SqliteConnection Open()
		{
			SqliteConnection objConnection = new SqliteConnection("Data Source=:memory:");
			objConnection.Open();
			lock(m_objLock)
			{
				bool bNew = !File.Exists(Path.Combine(m_sFolder, "BILLING.db"));
				Directory.CreateDirectory(m_sFolder);
				foreach(string sSchema in m_sSchemas)
				{ Command(objConnection, "ATTACH @p0 AS " + sSchema, Path.Combine(m_sFolder, sSchema + ".db")).ExecuteNonQuery(); }
				if(bNew)
				{
					string sDb = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "db");
					Command(objConnection, File.ReadAllText(Path.Combine(sDb, "schema.sql")) + File.ReadAllText(Path.Combine(sDb, "seed.sql"))).ExecuteNonQuery();
				}
			}
			return objConnection;
		}

		private static SqliteCommand Command(SqliteConnection p_objConnection, string p_sSql, params object[] p_objValues)
		{
			SqliteCommand objCommand = new SqliteCommand(p_sSql, p_objConnection);
			for(int i = 0; i < p_objValues.Length; i++)
			{ objCommand.Parameters.AddWithValue("@p" + i, p_objValues[i]); }
			return objCommand;
		}

		/// <summary>
		/// Runs a query whose values are @p0, @p1 ... in order.
		/// </summary>
		public DataTable Select(string p_sSql, params object[] p_objValues)
		{
			DataTable dtResult = new DataTable();
			using(SqliteConnection objConnection = Open())
			{ new SqliteDataAdapter(Command(objConnection, p_sSql, p_objValues)).Fill(dtResult); }
			return dtResult;
		}

		/// <summary>
		/// Runs a statement and gives the key of the row it inserted, if any.
		/// </summary>
		public int Execute(string p_sSql, params object[] p_objValues)
		{
			using(SqliteConnection objConnection = Open())
			{ return Convert.ToInt32(Command(objConnection, p_sSql + "; SELECT last_insert_rowid();", p_objValues).ExecuteScalar()); }
		}
	}

	/// <summary>
	/// One piece of a select list or where clause.
	/// </summary>
	public abstract class DBOperative
	{
		public abstract string ToSql(bool p_bFirst, ArrayList p_alValues);
	}

	public class DBOperativeCollection : CollectionBase
	{
		public void Add(DBOperative p_objOperative) { List.Add(p_objOperative); }
	}

	/// <summary>
	/// A condition on the column that a common ID names: its last two parts are Alias.Column.
	/// </summary>
	public class IDOperativeByCommonID : DBOperative
	{
		private string m_sColumn;
		private ComparisonOperator m_eOperator;
		private object m_objValue;

		public IDOperativeByCommonID(string p_sProductFamily, string p_sCommonID, ComparisonOperator p_eOperator, object p_objValue)
		{
			string[] sParts = p_sCommonID.Split('.');
			m_sColumn = sParts[sParts.Length - 2] + "." + sParts[sParts.Length - 1];
			m_eOperator = p_eOperator;
			m_objValue = p_objValue;
		}

		public override string ToSql(bool p_bFirst, ArrayList p_alValues)
		{
			p_alValues.Add(m_objValue);
			string sOperator = m_eOperator == ComparisonOperator.Like ? " LIKE " : m_eOperator == ComparisonOperator.Equal ? " = " : " >= ";
			return (p_bFirst ? "" : " AND ") + m_sColumn + sOperator + "@p" + (p_alValues.Count - 1);
		}
	}

	/// <summary>
	/// SQL text used as given; in a where clause it brings its own AND.
	/// </summary>
	public class IDOpFreeForm : DBOperative
	{
		private string m_sText;

		public IDOpFreeForm(string p_sText) { m_sText = p_sText; }

		public override string ToSql(bool p_bFirst, ArrayList p_alValues) { return m_sText; }
	}

	/// <summary>
	/// Builds a SELECT from tables named by product family and common ID.
	/// </summary>
	public class SqlBuilder
	{
		/// <summary>
		/// Common ID to table, or to the join of a lookup table; {0} is the family's schema.
		/// </summary>
		private static readonly Hashtable m_htTables = new Hashtable {
			{ "Address", "{0}.ADDRESS Address" },
			{ "Address.PreDirection", " LEFT JOIN {0}.DIRECTION PreDirection ON PreDirection.DIRKEY = Address.PREDIRKEY" },
			{ "Address.Suffix", " LEFT JOIN {0}.SUFFIX Suffix ON Suffix.SUFFIXKEY = Address.SUFFIXKEY" },
			{ "Address.StreetType", " LEFT JOIN {0}.STREETTYPE StreetType ON StreetType.STREETTYPEKEY = Address.STREETTYPEKEY" },
			{ "Address.AddressStatus", " LEFT JOIN {0}.ADDRSTATUS AddressStatus ON AddressStatus.STATUSKEY = Address.STATUSKEY" },
			{ "Route", "{0}.ROUTE Route" },
			{ "ContactIdentity", "{0}.CONTACTIDENTITY ContactIdentity" },
			{ "Contact", "{0}.CONTACT Contact" },
			{ "Contact.Identity", " JOIN {0}.CONTACTIDENTITY Identity ON Identity.IdentityKey = Contact.IdentityKey" } };

		private DataProvider m_objProvider;
		private StringBuilder m_sbTables;
		private DBOperativeCollection m_objColumns;
		private DBOperativeCollection m_objWhere;

		public SqlBuilder(DataProvider p_objProvider) { m_objProvider = p_objProvider; }

		public void InitializeQuery()
		{
			m_sbTables = new StringBuilder();
			m_objColumns = m_objWhere = new DBOperativeCollection();
		}

		public Result AddTableToQuery(string p_sProductFamily, string p_sCommonID)
		{
			m_sbTables.AppendFormat((string)m_htTables[p_sCommonID], p_sProductFamily.ToUpper().Replace('.', '_'));
			return Result.Success;
		}

		public void SetAllSelectColumns(DBOperativeCollection p_objColumns) { m_objColumns = p_objColumns; }

		public void SetAllWhereOperatives(DBOperativeCollection p_objWhere) { m_objWhere = p_objWhere; }

		public Result ExecuteSql(ref DataSetPager p_dsResult)
		{
			ArrayList alValues = new ArrayList();
			StringBuilder sbSql = new StringBuilder("SELECT ");
			foreach(DBOperative objColumn in m_objColumns)
			{ sbSql.Append((sbSql.Length > 7 ? ", " : "") + objColumn.ToSql(true, alValues)); }
			sbSql.Append(" FROM " + m_sbTables + (m_objWhere.Count > 0 ? " WHERE " : ""));
			bool bFirst = true;
			foreach(DBOperative objWhere in m_objWhere)
			{
				sbSql.Append(objWhere.ToSql(bFirst, alValues));
				bFirst = false;
			}

			p_dsResult = new DataSetPager();
			p_dsResult.Tables.Add(m_objProvider.Select(sbSql.ToString(), alValues.ToArray()));
			return Result.Success;
		}
	}

	/// <summary>
	/// The query that the stand-in components share: columns from tables named by common ID.
	/// </summary>
	internal static class ComponentQuery
	{
		internal static DataTable Select(DataProvider p_objProvider, string p_sProductFamily, string p_sColumns, DBOperativeCollection p_objWhere, params string[] p_sCommonIDs)
		{
			SqlBuilder objSqlBuilder = new SqlBuilder(p_objProvider);
			objSqlBuilder.InitializeQuery();
			foreach(string sCommonID in p_sCommonIDs) { objSqlBuilder.AddTableToQuery(p_sProductFamily, sCommonID); }
			DBOperativeCollection objColumns = new DBOperativeCollection();
			objColumns.Add(new IDOpFreeForm(p_sColumns));
			objSqlBuilder.SetAllSelectColumns(objColumns);
			objSqlBuilder.SetAllWhereOperatives(p_objWhere);
			DataSetPager dsResult = null;
			objSqlBuilder.ExecuteSql(ref dsResult);
			return dsResult.Tables[0];
		}

		internal static DBOperativeCollection Where(string p_sProductFamily, string p_sCommonID, object p_objValue)
		{
			DBOperativeCollection objWhere = new DBOperativeCollection();
			objWhere.Add(new IDOperativeByCommonID(p_sProductFamily, p_sCommonID, ComparisonOperator.Equal, p_objValue));
			return objWhere;
		}

		internal static Result NoDataFound(object p_objSource, DataTable p_dtRows)
		{
			return p_dtRows.Rows.Count > 0 ? Result.Success : new Result(p_objSource, 0, ResultSeverity.NoDataFound, "No data found.");
		}
	}
}

namespace Welririx.Core.Data.Paging
{
	/// <summary>
	/// A query's result set; this stand-in keeps every row on one page.
	/// </summary>
	public class DataSetPager : DataSet { }
}
