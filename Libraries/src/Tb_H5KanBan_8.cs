/*
 * Returns one dashboard board as JSON by running Proc_Tb_H5KanBan_8 for a user, community and
 * organisation against the BelvaTixBigDeskUrl database, then naming its four result tables by
 * position.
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
	public class Tb_H5KanBan_8 : BaseClass
	{
		public Tb_H5KanBan_8()
		{
			ConfigBase = ConfigHelper.GetConfigString("BelvaTixBigDeskUrl");
			Key = "ID";
		}

		#region 初始化
		public string InitData(DataRow dr)
		{
			// Each parameter is typed VarChar with size 10, so at most 10 characters of each input
			// value are sent.
			SqlParameter[] sp = new SqlParameter[] { 
						new SqlParameter("@UserCode",SqlDbType.VarChar,10),
						new SqlParameter("@CommID",SqlDbType.VarChar,10),
						new SqlParameter("@OrganID",SqlDbType.VarChar,10)
			};
			// Values are assigned by array position and must match the declaration order:
			// UserCode, CommID, OrganID.
			sp[0].Value = dr["UserCode"];
			sp[1].Value = dr["CommID"];
			sp[2].Value = dr["OrganID"];
			DbHelperSQLP helper = new DbHelperSQLP(ConfigBase);
			string cmd = "Proc_Tb_H5KanBan_8";
			DataSet ds = helper.RunProcedure(cmd, sp, "ds");
			// Needs at least four tables in this order; fewer makes indexing throw.
			ds.Tables[0].TableName = "Tb_H5Statistics";
			ds.Tables[1].TableName = "今日时间";
			ds.Tables[2].TableName = "昨日时间";
			ds.Tables[3].TableName = "项目名称";
			return ds.ToJson();
		}
		#endregion

	}
}
