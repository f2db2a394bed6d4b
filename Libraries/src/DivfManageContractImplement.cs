#region auto-generated
using System.Data;
using Libraries;

namespace Libraries
{
	public class DivfManageContractImplement : OACallBack
	{
		/// <summary>
		/// One BasePage per callback instance; its LoginUserCode is read at call time and recorded
		/// as UpdateUserId.
		/// </summary>
		private BasePage Bp = new BasePage();

		/// <summary>
		/// 审核不通过
		/// </summary>
		public override string CheckNoPass(string Id)
		{
			string sqlstr = @"   update Tb_DivfManage_ContractImplement set
                                          AuditStatus = @AuditStatus, UpdateUserId = @UpdateUserId, UpdateTime = getdate()
                                          where ID = @ID";
			// Null Id becomes an empty string here, so the parameter is never null.
			int value = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sqlstr,
				new System.Data.SqlClient.SqlParameter("@ID", Id ?? string.Empty),
				new System.Data.SqlClient.SqlParameter("@AuditStatus", "审核不通过"),
				new System.Data.SqlClient.SqlParameter("@UpdateUserId", Bp.LoginUserCode ?? string.Empty));

			// Zero means "false"; any other value, even a count above one, means "true".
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
            // Step order: the completion procedure runs, then the status is set to approved. If the
            // procedure fails, the status stays as it is and "false" is returned.
            try
            {
                // The procedure takes @ImplementID and @UserCode as VarChar(50). Id and the user
                // code are assigned as they are, with no empty-string substitution.
                System.Data.SqlClient.SqlParameter[] p =
                {
                      new System.Data.SqlClient.SqlParameter("@ImplementID", System.Data.SqlDbType.VarChar, 50),
                      new System.Data.SqlClient.SqlParameter("@UserCode", System.Data.SqlDbType.VarChar, 50)
                };
                p[0].Value = Id;
                p[1].Value = Bp.LoginUserCode;

                // The procedure and the later update use separate helper instances with no shared
                // transaction, so the procedure's work stays done if the update later fails.
                new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_DivfManage_ContractImplementComplete", p, "RetDataSet");
            }
            catch
            {
                return "false";
            }

            string sqlstr = @"   update Tb_DivfManage_ContractImplement set
                                          AuditStatus = @AuditStatus, UpdateUserId = @UpdateUserId, UpdateTime = getdate()
                                          where ID = @ID";
            // This update sits outside the try, so an exception it raises leaves Complete instead
            // of becoming "false".
            new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sqlstr,
                new System.Data.SqlClient.SqlParameter("@ID", Id ?? string.Empty),
                new System.Data.SqlClient.SqlParameter("@AuditStatus", "已审核"),
                new System.Data.SqlClient.SqlParameter("@UpdateUserId", Bp.LoginUserCode ?? string.Empty));

			// Complete reports "true" once the procedure has run, even if no row changed.
			return "true";
		}

		/// <summary>
		/// 驳回
		/// </summary>
		public override string Reject(string Id)
		{
			string sqlstr = @"   update Tb_DivfManage_ContractImplement set
                                          AuditStatus = @AuditStatus, UpdateUserId = @UpdateUserId, UpdateTime = getdate()
                                          where ID = @ID";
			int value = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sqlstr,
				new System.Data.SqlClient.SqlParameter("@ID", Id ?? string.Empty),
				new System.Data.SqlClient.SqlParameter("@AuditStatus", "已驳回"),
				new System.Data.SqlClient.SqlParameter("@UpdateUserId", Bp.LoginUserCode ?? string.Empty));

			// Same rule as CheckNoPass: only a zero result is reported as "false".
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
			// UpdateUserId is not written here; only the status and UpdateTime change.
			string sqlstr = @"   update Tb_DivfManage_ContractImplement set
                                          AuditStatus = @AuditStatus, UpdateTime = getdate()
                                          where ID = @ID";
			int value = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sqlstr,
				new System.Data.SqlClient.SqlParameter("@ID", Id ?? string.Empty),
				new System.Data.SqlClient.SqlParameter("@AuditStatus", "审核中"));

			// A zero result, for example when Id matches no row, gives "false".
			if (value == 0)
			{
				return "false";
			}
			return "true";
		}
	}
}
#endregion
