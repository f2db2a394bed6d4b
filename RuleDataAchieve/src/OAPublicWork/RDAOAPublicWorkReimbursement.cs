/*
 * Prepares stored-procedure calls for a reimbursement record held in Item. SQLParamters picks the
 * procedure and parameter-name list per operation, then adds values for all 11 fields. A filter
 * gets its condition text from Item.SQLEx through GetFilterFields. Item has to be filled before
 * the call.
 */
using KernelDev.DataAccess;
using System.Data;
using System;
using System.Text;
using DBComTables.OAPublicWork;

namespace RuleDataAchieve.OAPublicWork
{

	public class RDAOAPublicWorkReimbursement
	{
		#region Private Members
		/// <summary>
		/// Record used through Item and read directly by GetFilterFields.
		/// </summary>
		private TbOAPublicWorkReimbursement mItem;
		#endregion

		#region Constructor
		public RDAOAPublicWorkReimbursement()
		{
			// Keeps Item non-null from construction.
			Item = new TbOAPublicWorkReimbursement();
		}
		#endregion

		#region Public Properties
		public TbOAPublicWorkReimbursement Item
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
			// New per call, so each result covers one operation only.
			DbParamters parameters = new DbParamters();
			string filterFields = "";

			switch (Type)
			{
                case DbParamtersEnum.Insert:
					parameters.CommandText = "Proc_OAPublicWork_Reimbursement_Insert";
					parameters.CommandType = CommandType.StoredProcedure;
					// The insert list omits @InfoId and has 10 names. The update list adds @InfoId
					// at the front, for 11.
					parameters.ProcParamters = "@Tb_WorkFlow_FlowSort_InfoId,@UserCode,@Title,@ReimbursementDate,@InfoContent,@DocumentUrl,@RealUserCode,@RealMoney,@IsPay,@UseDepart";
					break;
                case DbParamtersEnum.Update:
					parameters.CommandText = "Proc_OAPublicWork_Reimbursement_Update";
					parameters.CommandType = CommandType.StoredProcedure;
					parameters.ProcParamters = "@InfoId,@Tb_WorkFlow_FlowSort_InfoId,@UserCode,@Title,@ReimbursementDate,@InfoContent,@DocumentUrl,@RealUserCode,@RealMoney,@IsPay,@UseDepart";
					break;
                case DbParamtersEnum.Delete:
					parameters.CommandText = "Proc_OAPublicWork_Reimbursement_Delete";
					parameters.CommandType = CommandType.StoredProcedure;
					parameters.ProcParamters = "@InfoId";
					break;
                case DbParamtersEnum.Filter:
					parameters.CommandText = "Proc_OAPublicWork_Reimbursement_Filter";
					parameters.CommandType = CommandType.StoredProcedure;
					parameters.ProcParamters = "@SQLEx";
					// The condition text is added under SQLEx with size 1000, ahead of the field
					// values.
					filterFields = GetFilterFields();
					parameters.Add("SQLEx", filterFields, 1000);
					break;
                // UpdateState sets no procedure or name list.
                case DbParamtersEnum.UpdateState:
					break;
			}
			
			// All 11 values are added on every operation, InfoId included.
			parameters.Add("InfoId", Item.InfoId, SqlDbType.Int);
			parameters.Add("Tb_WorkFlow_FlowSort_InfoId", Item.Tb_WorkFlow_FlowSort_InfoId, SqlDbType.Int);
			parameters.Add("UserCode", Item.UserCode, 20);
			parameters.Add("Title", Item.Title, 100);
			parameters.Add("ReimbursementDate", Item.ReimbursementDate, SqlDbType.DateTime);
			parameters.Add("InfoContent", Item.InfoContent, 2000);
			parameters.Add("DocumentUrl", Item.DocumentUrl, 2000);
			parameters.Add("RealUserCode", Item.RealUserCode, 20);
			// RealMoney is sent as VarChar without a size.
			parameters.Add("RealMoney", Item.RealMoney, SqlDbType.VarChar);
			parameters.Add("IsPay", Item.IsPay, 50);
			parameters.Add("UseDepart", Item.UseDepart, 3999);
			
			return parameters;
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Returns Item.SQLEx, or an empty string if it is null. No id condition is built, so
		/// narrowing by InfoId has to be done in Item.SQLEx.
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
