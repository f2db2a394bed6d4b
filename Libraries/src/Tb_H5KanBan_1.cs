/*
 * Serves one dashboard board from the database named by the BelvaTixBigDeskUrl setting. InitData
 * runs Proc_ProjectSynthesis, then Proc_Tb_H5KanBan_1, names the four result tables and returns
 * them as JSON. GetList pages Tb_App_ProjectSynthesis rows for one data type and user.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using KernelDev;
using Common;
using ELBELIA.DBUtility;
using Libraries.Old;
using LTP.Common;

/// <summary>
///  主页概览
/// </summary>
namespace Libraries
{
	public class Tb_H5KanBan_1 : BaseClass
	{
		/// <summary>
		/// Sets the connection string used by every query in this class, and ID as the key column
		/// for BaseClass.
		/// </summary>
		public Tb_H5KanBan_1()
		{
			ConfigBase = ConfigHelper.GetConfigString("BelvaTixBigDeskUrl");
			Key = "ID";
		}


		#region 初始化
		public string InitData(DataRow dr)
		{
			SqlParameter[] sp = new SqlParameter[] { 
						new SqlParameter("@UserCode",dr["UserCode"]),
						new SqlParameter("@CommID",dr["CommID"])
			};
			DbHelperSQLP helper = new DbHelperSQLP(ConfigBase);
			string cmd = "Proc_ProjectSynthesis";
			DataSet ds = helper.RunProcedure(cmd, sp, "ds");
			// Fresh SqlParameter objects are created because a parameter already in one command's
			// collection cannot be added to another.
			sp = new SqlParameter[] { 
						new SqlParameter("@UserCode",dr["UserCode"]),
						new SqlParameter("@CommID",dr["CommID"])
			};
			DbHelperSQLP helper_1 = new DbHelperSQLP(ConfigBase);
			string cmd_1 = "Proc_Tb_H5KanBan_1";
			DataSet dr_1 = helper_1.RunProcedure(cmd_1, sp, "ds");
			// The tables are named by position, so the procedure must return at least four tables
			// in this order, or indexing throws.
			dr_1.Tables[0].TableName = "Tb_H5Statistics";
			dr_1.Tables[1].TableName = "今日时间";
			dr_1.Tables[2].TableName = "昨日时间";
			dr_1.Tables[3].TableName = "项目名称";
			return dr_1.ToJson();
		}


		public string GetList(DataRow dr)
		{
			// Single quotes in DataType and UserCode are doubled. Rows are sorted on Timelimit
			// with order flag 0.
			string strWhere = string.Format(" AND TypeName='{0}' AND UserCode='{1}'", dr["DataType"].ToString().Replace("'", "''"), dr["UserCode"].ToString().Replace("'", "''"));
			TableName = "Tb_App_ProjectSynthesis";
			return base.GetList(dr, strWhere, TableName, "Timelimit", 0, "", ConfigBase);
		}

		#endregion

	}
}
