/*
 * Returns one dashboard board as JSON by running Proc_Tb_H5KanBan_3 for a user and community
 * against the BelvaTixBigDeskUrl database, then naming its seven result tables by position.
 */
using ELBELIA.DBUtility;
using Libraries.Old;
using LTP.Common;
using System.Data;
using System.Data.SqlClient;
using KernelDev;
using Common;


/// <summary>
///  主页概览
/// </summary>
namespace Libraries
{
	public class Tb_H5KanBan_3 : BaseClass
	{
		public Tb_H5KanBan_3()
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
			string cmd = "Proc_Tb_H5KanBan_3";
			DataSet ds = helper.RunProcedure(cmd, sp, "ds");
			// The procedure must return at least seven tables in this order; fewer makes indexing
			// throw.
			ds.Tables[0].TableName = "Tb_H5Statistics";
			ds.Tables[1].TableName = "客户信息";
			ds.Tables[2].TableName = "报事信息";
			ds.Tables[3].TableName = "装修信息";
			ds.Tables[4].TableName = "今日时间";
			ds.Tables[5].TableName = "昨日时间";
			ds.Tables[6].TableName = "项目名称";
			return ds.ToJson();
		}
		#endregion

	}
}
