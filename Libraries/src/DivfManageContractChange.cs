/*
 * Moves one Tb_DivfManage_ContractChange row between audit states, picked by ID. Start writes 审核中,
 * Reject writes 已驳回 and CheckNoPass writes 审核不通过. Complete first runs
 * Proc_Tb_DivfManage_ContractChangeComplete and then writes 已审核. Each override builds its own
 * DbHelperSQLP, sends one parameterized update and turns a zero result into the string "false".
 * The only state they share is the BasePage field, whose login user code is stamped on the row.
 */
#region auto-generated
using System.Data;
using Libraries;

namespace Libraries
{
	public class DivfManageContractChange : OACallBack
	{
		/// <summary>
		/// Each instance makes its own BasePage, and LoginUserCode is read when each method runs;
		/// the updates write a null code as an empty string.
		/// </summary>
		private BasePage Bp = new BasePage();

		/// <summary>
		/// 审核不通过
		/// </summary>
		public override string CheckNoPass(string Id)
		{
			string sqlstr = @"   update Tb_DivfManage_ContractChange set
                                          AuditStatus = @AuditStatus, UpdateUserId = @UpdateUserId, UpdateTime = getdate()
                                          where ID = @ID";
			// A null Id is sent as an empty string, so the ID parameter always carries a value and
			// the update targets rows whose ID equals it.
			int value = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sqlstr,
				new System.Data.SqlClient.SqlParameter("@ID", Id ?? string.Empty),
				new System.Data.SqlClient.SqlParameter("@AuditStatus", "审核不通过"),
				new System.Data.SqlClient.SqlParameter("@UpdateUserId", Bp.LoginUserCode ?? string.Empty));

			// Only a zero result becomes "false"; any other value, including a count above one,
			// gives "true".
			if (value == 0)
			{
				return "false";
			}
			return "true";
		}

		/// <summary>
		/// 完成
		/// </summary>
		public override string Complete(string Id)
		{
			// The procedure runs first so it sees the record before the status changes. If it
			// throws, the status stays as it is and "false" is returned.
			try
			{
				// Id and the user code go in as VarChar(50) values without the empty-string
				// substitution the updates apply.
				System.Data.SqlClient.SqlParameter[] p =
                {
                      new System.Data.SqlClient.SqlParameter("@ContractChangeID", System.Data.SqlDbType.VarChar, 50),
                      new System.Data.SqlClient.SqlParameter("@UserCode", System.Data.SqlDbType.VarChar, 50)
                };
				p[0].Value = Id;
				p[1].Value = Bp.LoginUserCode;

				// This is the only call here that uses Bp.LoginSQLConnStr; the status update below
				// uses PubConstant.PrivateConnectionString, and no transaction joins the two
				// steps.
				new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).RunProcedure("Proc_Tb_DivfManage_ContractChangeComplete", p, "RetDataSet");
			}
			catch
			{
				return "false";
			}

			string sqlstr = @"   update Tb_DivfManage_ContractChange set
                                          AuditStatus = @AuditStatus, UpdateUserId = @UpdateUserId, UpdateTime = getdate()
                                          where ID = @ID";
			int value = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sqlstr,
				new System.Data.SqlClient.SqlParameter("@ID", Id ?? string.Empty),
				new System.Data.SqlClient.SqlParameter("@AuditStatus", "已审核"),
				new System.Data.SqlClient.SqlParameter("@UpdateUserId", Bp.LoginUserCode ?? string.Empty));

			// Reached only after the procedure ran without throwing, so a "false" here leaves the
			// procedure's own effects in place.
			if (value == 0)
			{
				return "false";
			}
			return "true";
		}

		/// <summary>
		/// 驳回
		/// </summary>
		public override string Reject(string Id)
		{
			string sqlstr = @"   update Tb_DivfManage_ContractChange set
                                          AuditStatus = @AuditStatus, UpdateUserId = @UpdateUserId, UpdateTime = getdate()
                                          where ID = @ID";
			int value = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sqlstr,
				new System.Data.SqlClient.SqlParameter("@ID", Id ?? string.Empty),
				new System.Data.SqlClient.SqlParameter("@AuditStatus", "已驳回"),
				new System.Data.SqlClient.SqlParameter("@UpdateUserId", Bp.LoginUserCode ?? string.Empty));

			if (value == 0)
			{
				return "false";
			}
			return "true";
		}

		/// <summary>
		/// 开始
		/// </summary>
		public override string Start(string Id)
		{
			// Start sets only the status and UpdateTime and leaves UpdateUserId as it was.
			string sqlstr = @"   update Tb_DivfManage_ContractChange set
                                          AuditStatus = @AuditStatus, UpdateTime = getdate()
                                          where ID = @ID";
			int value = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sqlstr,
				new System.Data.SqlClient.SqlParameter("@ID", Id ?? string.Empty),
				new System.Data.SqlClient.SqlParameter("@AuditStatus", "审核中"));

			if (value == 0)
			{
				return "false";
			}
			return "true";
		}
	}
}
#endregion
