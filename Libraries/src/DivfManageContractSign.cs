#region auto-generated
using System.Data;
using Libraries;

namespace Libraries
{
	public class DivfManageContractSign : OACallBack
	{
		/// <summary>
		/// Each instance holds its own BasePage; LoginUserCode is read at the time of each call.
		/// </summary>
		private BasePage Bp = new BasePage();

		/// <summary>
		/// 审核不通过
		/// </summary>
		public override string CheckNoPass(string Id)
		{
			string sqlstr = @"   update Tb_DivfManage_Contract set
                                          AuditStatus = @AuditStatus, UpdateUserId = @UpdateUserId, UpdateTime = getdate()
                                          where ID = @ID";
			// Null Id and null user code both become empty strings, so neither parameter is sent
			// as null.
			int value = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sqlstr,
				new System.Data.SqlClient.SqlParameter("@ID", Id ?? string.Empty),
				new System.Data.SqlClient.SqlParameter("@AuditStatus", "审核不通过"),
				new System.Data.SqlClient.SqlParameter("@UpdateUserId", Bp.LoginUserCode ?? string.Empty));

			// Only a zero result gives "false"; a count above one still gives "true".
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
			// The procedure runs before the status update. If it throws, the status stays as it is
			// and "false" is returned.
			try
			{
				// @ContractID and @UserCode are VarChar(50). They are filled from Id and
				// LoginUserCode as they are, with no empty-string substitution.
				System.Data.SqlClient.SqlParameter[] p =
                {
                      new System.Data.SqlClient.SqlParameter("@ContractID", System.Data.SqlDbType.VarChar, 50),
                      new System.Data.SqlClient.SqlParameter("@UserCode", System.Data.SqlDbType.VarChar, 50)
                };
				p[0].Value = Id;
				p[1].Value = Bp.LoginUserCode;

				// No transaction spans this call and the update below, so the procedure's changes
				// remain if the update later fails.
				new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_DivfManage_ContractComplete", p, "RetDataSet");
			}
			catch
			{
				return "false";
			}

			string sqlstr = @"   update Tb_DivfManage_Contract set
                                          AuditStatus = @AuditStatus, UpdateUserId = @UpdateUserId, UpdateTime = getdate()
                                          where ID = @ID";
			// Outside the try, so an exception from this update escapes Complete instead of
			// becoming "false".
			new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sqlstr,
				new System.Data.SqlClient.SqlParameter("@ID", Id ?? string.Empty),
				new System.Data.SqlClient.SqlParameter("@AuditStatus", "已审核"),
				new System.Data.SqlClient.SqlParameter("@UpdateUserId", Bp.LoginUserCode ?? string.Empty));

			// The result is "true" once the procedure has run, whatever happened to the update.
			return "true";
		}

		/// <summary>
		/// 驳回
		/// </summary>
		public override string Reject(string Id)
		{
			string sqlstr = @"   update Tb_DivfManage_Contract set
                                          AuditStatus = @AuditStatus, UpdateUserId = @UpdateUserId, UpdateTime = getdate()
                                          where ID = @ID";
			int value = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sqlstr,
				new System.Data.SqlClient.SqlParameter("@ID", Id ?? string.Empty),
				new System.Data.SqlClient.SqlParameter("@AuditStatus", "已驳回"),
				new System.Data.SqlClient.SqlParameter("@UpdateUserId", Bp.LoginUserCode ?? string.Empty));

			// Zero is the only result reported as "false".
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
			// Start leaves UpdateUserId untouched and sets only the status and UpdateTime.
			string sqlstr = @"   update Tb_DivfManage_Contract set
                                          AuditStatus = @AuditStatus, UpdateTime = getdate()
                                          where ID = @ID";
			int value = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sqlstr,
				new System.Data.SqlClient.SqlParameter("@ID", Id ?? string.Empty),
				new System.Data.SqlClient.SqlParameter("@AuditStatus", "审核中"));

			// A zero result, for instance when no row has this ID, gives "false".
			if (value == 0)
			{
				return "false";
			}
			return "true";
		}
	}
}
#endregion
