/*
 * Keeps customer meter records in Tb_HSPR_CustomerMeter through BaseClass, using the table, view
 * and key names set in the constructor. Save maps a request row onto the meter model and refuses a
 * meter whose combined sign already exists for the same room and type, or whose number exists
 * anywhere. It then updates the record, or inserts it with a derived MeterID. GetList builds its
 * filter through GetListSqlWhere and also stores that filter in LoginExcelSQL. Save and Del report
 * failures as JSON ExecResult objects rather than throwing.
 */
using Common.SystemBase;
using Dapper;
using DapperExtensions;
using ELBELIA.DBUtility;
using Libraries.SystemBase;
using ELBELIA.Model;
using Model.SystemBase;
using System;
using System.Data;
namespace Libraries
{
	public class CustomerMeter : BaseClass
	{
		 public CustomerMeter()
		{
			TableName = "Tb_HSPR_CustomerMeter";
			TableView = "View_Tb_HSPR_CustomerMeter";
			Key = "MeterID";
		}
		 /// <summary>
		 /// Matches another row with the same CertificateNO, JobNo and IsDelete but a different ID,
		 /// so an edited record is not compared with itself.
		 /// </summary>
		 public string CheckData(DataRow dr)
		{
			string Condition = UtilsSqlHelper.GetSearchSql(dr, new string[,]
			{
				{ "CertificateNO", "=" },				{ "JobNo", "=" },				{ "IsDelete", "=" },				{ "ID", "<>" }			});
			return GetTopOne(Condition);
		}
		
		public string GetList(DataRow dr)
		{
			var Instance = GetListSqlWhere(dr);
			LoginExcelSQL = Instance.SqlWhere;
			// Request values are used for sorting only after checks: a field that IsColumnName
			// rejects, or an order other than asc or desc in any letter case, becomes empty.
			string sortField = dr["SortField"].ToString().Trim();
			if (!IsColumnName(sortField))
			{
				sortField = string.Empty;
			}
			string sortOrder = dr["SortOrder"].ToString().Trim();
			if (!string.Equals(sortOrder, "asc", StringComparison.OrdinalIgnoreCase) && !string.Equals(sortOrder, "desc", StringComparison.OrdinalIgnoreCase))
			{
				sortOrder = string.Empty;
			}
			return GetList(dr, Instance.SqlWhere, "", sortField, sortOrder);
		}

		/// <summary>
		/// True when every character is a letter, digit or underscore: 'Room_ID1' passes, 'RoomID
		/// desc' fails on the space, and an empty name passes.
		/// </summary>
		private static bool IsColumnName(string name)
		{
			foreach (char c in name)
			{
				if (!char.IsLetterOrDigit(c) && c != '_')
				{
					return false;
				}
			}
			return true;
		}

		public ExportModel GetListSqlWhere(DataRow dr)
		{
			var Instance = new ExportModel();

			string strWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,]
			{
				{ "RoomID", "=" },				{ "BuildSNum", "=" },				{ "RegionSNum", "=" }			});
			// Request filters are always narrowed to undeleted rows of the login community.
			strWhere += " AND IsDelete=0  AND CommID='" + LoginCommID + "'";
			Instance.Field = " Name 姓名";
			Instance.SqlWhere = strWhere;
			Instance.View = TableView;
			Instance.BaseConfig = BaseConfig;
			return Instance;
		}

		public string Save(DataRow dr)
		{
			var Instance = new ELBELIA.Model.Tb_HSPR_CustomerMeter();
			var ExecResult = new ExecResult();
			string Sql = string.Empty;
			try
			{
				Utils.DataRowToModel<ELBELIA.Model.Tb_HSPR_CustomerMeter>(Instance, dr);
				// RoomID '123456000101' gives CommID '123456'; a RoomID under six characters
				// throws and ends in the catch below.
				Instance.CommID = Instance.RoomID.Substring(0,6);
				// MeterType 2 with sign 5 is stored as 2005, and the duplicate check below
				// compares this combined value.
				Instance.MeterSign = Instance.MeterType * 1000 + Instance.MeterSign;
				Instance.MeterNo = Instance.MeterNo.Trim();
				var optType = dr["OptType"].ToString();
				Sql = $@"SELECT COUNT(1) FROM {TableName} 
                            WHERE IsDelete=0 
                                  AND CommID='{Instance.CommID.Replace("'", "''")}' 
                                  AND RoomID='{Instance.RoomID.Replace("'", "''")}' 
                                  AND MeterSign='{Instance.MeterSign}' 
                                  AND MeterType='{Instance.MeterType}' ";
				// Edits exclude their own MeterID, so resaving an unchanged meter is not counted
				// as a duplicate.
				if (optType == "Edit")
				{
					Sql += " AND MeterID <> '" + (Instance.MeterID ?? "").Replace("'", "''") + "'";
				}
				if (int.Parse(new DbHelperSQLP(BaseConfig).GetSingle(Sql).ToString()) > 0)
				{
					ExecResult.msg = $"表计序号已被录入[{Instance.MeterSign}]!";
					return UtilsExtension.ToJson(ExecResult);
				}

				// Blank meter numbers skip this check; any other number must be unique across the
				// whole table, not just the community.
				if (!string.IsNullOrEmpty(Instance.MeterNo))
				{
					Sql = "SELECT COUNT(1) FROM " + TableName + " WHERE IsDelete=0 AND MeterNo='" + Instance.MeterNo.Replace("'", "''") + "'";
					if (optType == "Edit")
					{
						Sql += " AND MeterID <> '" + (Instance.MeterID ?? "").Replace("'", "''") + "'";
					}
					if (int.Parse(new DbHelperSQLP(BaseConfig).GetSingle(Sql).ToString()) > 0)
					{
						ExecResult.msg = "表号已被录入[" + Instance.MeterNo + "]!";
						return UtilsExtension.ToJson(ExecResult);
					}
				}
				if (optType == "Edit")
				{
					Sql = UtilsSqlHelper.GetUpdateSql<ELBELIA.Model.Tb_HSPR_CustomerMeter>(Instance);
				}
				else
				{
					// Takes the community's highest MeterID plus 1, counting deleted rows too.
					// When the community has no rows it uses CommID times 100000000 plus 1, so
					// CommID '123456' gives 12345600000001.
					Sql = "SELECT ISNULL(MAX(MeterID) + 1, ('"+Instance.CommID.Replace("'", "''")+ "' * CAST(100000000 AS BIGINT) + 1)) AS MeterID FROM " + TableName + " WHERE CommID = '" + Instance.CommID.Replace("'", "''") + "';";
					Instance.MeterID = new DbHelperSQLP(BaseConfig).GetSingle(Sql).ToString();
					Instance.GateState = "开";
					Instance.IsDelete = 0;
					Sql = UtilsSqlHelper.GetInsertSql<ELBELIA.Model.Tb_HSPR_CustomerMeter>(Instance);
				}

				ExecResult.result = new DbHelperSQLP(BaseConfig).ExecuteSql(Sql) > 0;
			}
			catch (Exception E)
			{
				ExecResult.result = false;
				ExecResult.msg = "程序异常!";
				ExecResult.data = E.ToString();
			}
			return UtilsExtension.ToJson(ExecResult);
		}
		/// <summary>
		/// Exceptions from base.Del become an ExecResult with result false and the exception text
		/// in data.
		/// </summary>
		public override string Del(DataRow dr)
		{
			var ExecResult = new ExecResult();
			string sql = string.Empty;
			string result = string.Empty;
			try
			{
				result = base.Del(dr);
			}
			catch (Exception E)
			{
				ExecResult.result = false;
				ExecResult.msg = "程序异常!";
				ExecResult.data = E.ToString();
				result = UtilsExtension.ToJson(ExecResult);
			}

			return result;
		}

        /// <summary>
        /// 获取是否已经被使用
        /// </summary>
        /// <param name="id">id</param>
        /// <param name="tableName">表</param>
        /// <param name="whereField">where字段</param>
        /// <returns></returns>
        private int GetIsDel(string id, string[] tableName, string[] whereField)
		{
			// Adds up, over paired tableName and whereField entries, the undeleted rows whose
			// field is in the id list. The id list is inserted as written, and whereField needs at
			// least as many entries as tableName.
			string sql = "DECLARE @Count INT=0;";
			for (int i = 0; i < tableName.Length; i++)
			{
				sql += "SELECT @Count+= COUNT(1) FROM " + tableName[i] + " WHERE ISNULL(IsDelete,0)=0 AND " + whereField[i] + " IN(" + id + ");";
			}
			sql += "SELECT @Count;";
			return int.Parse(new DbHelperSQLP(BaseConfig).GetSingle(sql).ToString());
		}
	}
}
