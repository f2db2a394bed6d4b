#region auto-generated
using System.Data;
using Libraries;

namespace Libraries
{
	public class DivfManageContractRoyalty : OACallBack
	{
		/// <summary>
		/// Created with each instance; LoginUserCode is read whenever a method runs, not when the
		/// field is built.
		/// </summary>
		private BasePage Bp = new BasePage();

		/// <summary>
		/// 审核不通过
		/// </summary>
		public override string CheckNoPass(string Id)
		{
			string sqlstr = @"   update Tb_DivfManage_ContractRoyalty set
                                          AuditStatus = @AuditStatus, UpdateUserId = @UpdateUserId, UpdateTime = getdate()
                                          where ID = @ID";
			// Null Id and a null user code are both replaced by an empty string before being sent.
			int value = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sqlstr,
				new System.Data.SqlClient.SqlParameter("@ID", Id ?? string.Empty),
				new System.Data.SqlClient.SqlParameter("@AuditStatus", "审核不通过"),
				new System.Data.SqlClient.SqlParameter("@UpdateUserId", Bp.LoginUserCode ?? string.Empty));

			// Only zero is treated as failure; a result of two or more still returns "true".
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
                // Two VarChar(50) parameters, @RoyaltyID and @UserCode. They get Id and
                // LoginUserCode directly, so nulls are not replaced here as they are in the
                // updates.
                System.Data.SqlClient.SqlParameter[] p =
                {
                      new System.Data.SqlClient.SqlParameter("@RoyaltyID", System.Data.SqlDbType.VarChar, 50),
                      new System.Data.SqlClient.SqlParameter("@UserCode", System.Data.SqlDbType.VarChar, 50)
                };
                p[0].Value = Id;
                p[1].Value = Bp.LoginUserCode;

                // The procedure and the status update run through separate helpers with no common
                // transaction, so work the procedure did is not undone by a later failure.
                new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_DivfManage_ContractRoyaltyComplete", p, "RetDataSet");
            }
            catch
            {
                return "false";
            }

            string sqlstr = @"   update Tb_DivfManage_ContractRoyalty set
                                          AuditStatus = @AuditStatus, UpdateUserId = @UpdateUserId, UpdateTime = getdate()
                                          where ID = @ID";
            // This call sits outside the try, so any exception it raises propagates to the caller
            // rather than producing "false".
            new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sqlstr,
                new System.Data.SqlClient.SqlParameter("@ID", Id ?? string.Empty),
                new System.Data.SqlClient.SqlParameter("@AuditStatus", "已审核"),
                new System.Data.SqlClient.SqlParameter("@UpdateUserId", Bp.LoginUserCode ?? string.Empty));

			// "true" once the procedure has run. Callers cannot tell whether any row was updated.
			return "true";
		}

		/// <summary>
		/// 驳回
		/// </summary>
		public override string Reject(string Id)
		{
			string sqlstr = @"   update Tb_DivfManage_ContractRoyalty set
                                          AuditStatus = @AuditStatus, UpdateUserId = @UpdateUserId, UpdateTime = getdate()
                                          where ID = @ID";
			int value = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sqlstr,
				new System.Data.SqlClient.SqlParameter("@ID", Id ?? string.Empty),
				new System.Data.SqlClient.SqlParameter("@AuditStatus", "已驳回"),
				new System.Data.SqlClient.SqlParameter("@UpdateUserId", Bp.LoginUserCode ?? string.Empty));

			// Zero gives "false"; any other count gives "true".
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
			// Start changes only the status and UpdateTime, so the previous UpdateUserId stays on
			// the row.
			string sqlstr = @"   update Tb_DivfManage_ContractRoyalty set
                                          AuditStatus = @AuditStatus, UpdateTime = getdate()
                                          where ID = @ID";
			int value = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(sqlstr,
				new System.Data.SqlClient.SqlParameter("@ID", Id ?? string.Empty),
				new System.Data.SqlClient.SqlParameter("@AuditStatus", "审核中"));

			// A zero result, such as an Id matching no row, is reported as "false".
			if (value == 0)
			{
				return "false";
			}
			return "true";
		}
	}
}
#endregion
