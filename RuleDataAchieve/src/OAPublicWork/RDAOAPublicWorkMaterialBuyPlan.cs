/*
 * Prepares stored-procedure calls for a material purchase-plan record kept in Item. SQLParamters
 * sets the procedure and name list for insert, update, delete or filter, then adds a typed value
 * for every field of Item. The caller has to set Item's fields before calling. Filter requests
 * also get condition text from GetFilterFields, which works from the same Item.
 */
using KernelDev.DataAccess;
using System.Data;
using System;
using System.Text;
using DBComTables.OAPublicWork;

namespace RuleDataAchieve.OAPublicWork
{

	public class RDAOAPublicWorkMaterialBuyPlan
	{
		#region Private Members
		/// <summary>
		/// Shared record read by SQLParamters through Item and by GetFilterFields directly.
		/// </summary>
		private TbOAPublicWorkMaterialBuyPlan mItem;
		#endregion

		#region Constructor
		public RDAOAPublicWorkMaterialBuyPlan()
		{
			// Gives a non-null starting record, so SQLParamters can be called before any
			// assignment.
			Item = new TbOAPublicWorkMaterialBuyPlan();
		}
		#endregion

		#region Public Properties
		public TbOAPublicWorkMaterialBuyPlan Item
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
			// Created on each call, so every result describes only the requested operation.
			DbParamters parameters = new DbParamters();
			string filterFields = "";

			switch (Type)
			{
                case DbParamtersEnum.Insert:
					parameters.CommandText = "Proc_OAPublicWork_MaterialBuyPlan_Insert";
					parameters.CommandType = CommandType.StoredProcedure;
					// Insert and Update both send 12 names, @InfoId among them. Every name here
					// must have a matching Add call after the switch.
					parameters.ProcParamters = "@InfoId,@Tb_WorkFlow_FlowSort_InfoId,@UserCode,@Title,@DepCode,@BuyPlanDate,@BuyPlanMoney,@NeedDate,@BuyPlanReadMe,@DocumentUrl,@WorkStartDate,@UseUser";
					break;
                case DbParamtersEnum.Update:
					parameters.CommandText = "Proc_OAPublicWork_MaterialBuyPlan_Update";
					parameters.CommandType = CommandType.StoredProcedure;
					parameters.ProcParamters = "@InfoId,@Tb_WorkFlow_FlowSort_InfoId,@UserCode,@Title,@DepCode,@BuyPlanDate,@BuyPlanMoney,@NeedDate,@BuyPlanReadMe,@DocumentUrl,@WorkStartDate,@UseUser";
					break;
                case DbParamtersEnum.Delete:
					parameters.CommandText = "Proc_OAPublicWork_MaterialBuyPlan_Delete";
					parameters.CommandType = CommandType.StoredProcedure;
					parameters.ProcParamters = "@InfoId";
					break;
                case DbParamtersEnum.Filter:
					parameters.CommandText = "Proc_OAPublicWork_MaterialBuyPlan_Filter";
					parameters.CommandType = CommandType.StoredProcedure;
					parameters.ProcParamters = "@SQLEx";
					// The condition text is added under SQLEx, sized 1000, before the field
					// values. For example, InfoId 12 gives " And
					// Tb_OAPublicWork_MaterialBuyPlan.InfoId='12'" followed by any Item.SQLEx
					// text.
					filterFields = GetFilterFields();
					parameters.Add("SQLEx", filterFields, 1000);
					break;
                // No procedure name or name list is set for UpdateState; only the field values
                // follow.
                case DbParamtersEnum.UpdateState:
					break;
			}
			
			// All 12 field values are added whatever the operation, so delete and filter carry
			// them too.
			parameters.Add("InfoId", Item.InfoId, SqlDbType.Int);
			parameters.Add("Tb_WorkFlow_FlowSort_InfoId", Item.Tb_WorkFlow_FlowSort_InfoId, SqlDbType.Int);
			parameters.Add("UserCode", Item.UserCode, 20);
			parameters.Add("Title", Item.Title, 100);
			parameters.Add("DepCode", Item.DepCode, 36);
			parameters.Add("BuyPlanDate", Item.BuyPlanDate, SqlDbType.DateTime);
			// BuyPlanMoney is passed as Decimal and BuyPlanReadMe as NText, with no explicit size.
			parameters.Add("BuyPlanMoney", Item.BuyPlanMoney, SqlDbType.Decimal);
			parameters.Add("NeedDate", Item.NeedDate, SqlDbType.DateTime);
			parameters.Add("BuyPlanReadMe", Item.BuyPlanReadMe, SqlDbType.NText);
			parameters.Add("DocumentUrl", Item.DocumentUrl, 2000);
			parameters.Add("WorkStartDate", Item.WorkStartDate, SqlDbType.DateTime);
			parameters.Add("UseUser", Item.UseUser, 36);
			
			return parameters;
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Returns an empty string when InfoId is 0 and SQLEx is null. Otherwise it returns the id
		/// condition, the caller text, or both in that order.
		/// </summary>
		private string GetFilterFields()
		{
			StringBuilder SQLEx = new StringBuilder("");
			// Zero means no id was set, so no id condition is written.
			if (mItem.InfoId != 0){
				SQLEx.Append(" And Tb_OAPublicWork_MaterialBuyPlan.InfoId='" + mItem.InfoId.ToString() + "'");
			}
			// Item.SQLEx is appended exactly as given, so it needs its own leading " And" to
			// follow the id condition.
			if (mItem.SQLEx != null)
			{
				SQLEx.Append(mItem.SQLEx.ToString());
			}
			return SQLEx.ToString();
		}		
		#endregion
	}
}
