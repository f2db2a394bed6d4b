/*
 * Prepares stored-procedure calls for one reimbursement detail line held in Item. SQLParamters
 * sets the procedure and name list for the requested operation, then adds values for all 12
 * fields. Besides its own InfoId, the line carries Tb_OAPublicWork_Reimbursement_InfoId, also
 * passed as Int. Filter conditions come from Item.SQLEx only.
 */
using KernelDev.DataAccess;
using System.Data;
using System;
using System.Text;
using DBComTables.OAPublicWork;

namespace RuleDataAchieve.OAPublicWork
{

	public class RDAOAPublicWorkReimbursementDetail
	{
		#region Private Members
		/// <summary>
		/// Shared between the Item property and GetFilterFields.
		/// </summary>
		private TbOAPublicWorkReimbursementDetail mItem;
		#endregion

		#region Constructor
		public RDAOAPublicWorkReimbursementDetail()
		{
			// Ensures Item starts as an empty record rather than null.
			Item = new TbOAPublicWorkReimbursementDetail();
		}
		#endregion

		#region Public Properties
		public TbOAPublicWorkReimbursementDetail Item
		{
			get { return mItem; }
			set { mItem = value; }
		}
		#endregion

		#region Public Methods
        //SQL参数
		public DbParamters SQLParamters(DbParamtersEnum Type)
		{
			StringBuilder SQLEx = new StringBuilder("");
			// Fresh per call.
			DbParamters parameters = new DbParamters();
			string filterFields = "";

			switch (Type)
			{
                case DbParamtersEnum.Insert:
					parameters.CommandText = "Proc_OAPublicWork_ReimbursementDetail_Insert";
					parameters.CommandType = CommandType.StoredProcedure;
					// Insert sends 11 names without @InfoId. Update sends the same names with
					// @InfoId added first.
					parameters.ProcParamters = "@Tb_OAPublicWork_Reimbursement_InfoId,@SubjectName,@SummaryName,@ReimbursementMoney,@ReimbursementType,@CustName,@PayMethod,@IsPay,@FileCount,@Memo,@DepName";
					break;
                case DbParamtersEnum.Update:
					parameters.CommandText = "Proc_OAPublicWork_ReimbursementDetail_Update";
					parameters.CommandType = CommandType.StoredProcedure;
					parameters.ProcParamters = "@InfoId,@Tb_OAPublicWork_Reimbursement_InfoId,@SubjectName,@SummaryName,@ReimbursementMoney,@ReimbursementType,@CustName,@PayMethod,@IsPay,@FileCount,@Memo,@DepName";
					break;
                case DbParamtersEnum.Delete:
					parameters.CommandText = "Proc_OAPublicWork_ReimbursementDetail_Delete";
					parameters.CommandType = CommandType.StoredProcedure;
					parameters.ProcParamters = "@InfoId";
					break;
                case DbParamtersEnum.Filter:
					parameters.CommandText = "Proc_OAPublicWork_ReimbursementDetail_Filter";
					parameters.CommandType = CommandType.StoredProcedure;
					parameters.ProcParamters = "@SQLEx";
					// Added first, as SQLEx sized 1000. It is empty when Item.SQLEx is null.
					filterFields = GetFilterFields();
					parameters.Add("SQLEx", filterFields, 1000);
					break;
                // UpdateState adds nothing beyond the field values below.
                case DbParamtersEnum.UpdateState:
					break;
			}
			
			// The 12 values are added on every operation, so delete and filter carry them too.
			parameters.Add("InfoId", Item.InfoId, SqlDbType.Int);
			parameters.Add("Tb_OAPublicWork_Reimbursement_InfoId", Item.Tb_OAPublicWork_Reimbursement_InfoId, SqlDbType.Int);
			parameters.Add("SubjectName", Item.SubjectName, 100);
			parameters.Add("SummaryName", Item.SummaryName, 100);
			// From here to DepName, every field is passed as VarChar with no explicit size,
			// including money and count values.
			parameters.Add("ReimbursementMoney", Item.ReimbursementMoney, SqlDbType.VarChar);
			parameters.Add("ReimbursementType", Item.ReimbursementType, SqlDbType.VarChar);
			parameters.Add("CustName", Item.CustName, SqlDbType.VarChar);
			parameters.Add("PayMethod", Item.PayMethod, SqlDbType.VarChar);
			parameters.Add("IsPay", Item.IsPay, SqlDbType.VarChar);
			parameters.Add("FileCount", Item.FileCount, SqlDbType.VarChar);
			parameters.Add("Memo", Item.Memo, SqlDbType.VarChar);
			parameters.Add("DepName", Item.DepName, SqlDbType.VarChar);
			
			return parameters;
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Copies Item.SQLEx, or returns an empty string when it is null. No InfoId condition is
		/// produced here.
		/// </summary>
		private string GetFilterFields()
		{
			StringBuilder SQLEx = new StringBuilder("");
			if (mItem.SQLEx != null)
			{
				SQLEx.Append(mItem.SQLEx.ToString());
			}
			return SQLEx.ToString();
		}		
		#endregion
	}
}
