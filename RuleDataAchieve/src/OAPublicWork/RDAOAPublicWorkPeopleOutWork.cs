/*
 * Prepares stored-procedure calls for a record of staff going out on work, held in Item.
 * SQLParamters sets the procedure and name list for insert, update, delete or filter, then adds
 * all 11 field values. Filter calls also get a condition built from Item's InfoId and SQLEx. This
 * record has no workflow id, and its InfoId is typed BigInt.
 */
using KernelDev.DataAccess;
using System.Data;
using System;
using System.Text;
using DBComTables.OAPublicWork;

namespace RuleDataAchieve.OAPublicWork
{

	public class RDAOAPublicWorkPeopleOutWork
	{
		#region Private Members
		/// <summary>
		/// Shared by the Item property and GetFilterFields.
		/// </summary>
		private TbOAPublicWorkPeopleOutWork mItem;
		#endregion

		#region Constructor
		public RDAOAPublicWorkPeopleOutWork()
		{
			// Starts with an empty record, so Item is non-null until reassigned.
			Item = new TbOAPublicWorkPeopleOutWork();
		}
		#endregion

		#region Public Properties
		public TbOAPublicWorkPeopleOutWork Item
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
			// Built anew for each call.
			DbParamters parameters = new DbParamters();
			string filterFields = "";

			switch (Type)
			{
                case DbParamtersEnum.Insert:
					parameters.CommandText = "Proc_OAPublicWork_PeopleOutWork_Insert";
					parameters.CommandType = CommandType.StoredProcedure;
					// Insert and Update list the same 11 names, both starting with @InfoId.
					parameters.ProcParamters = "@InfoId,@UserCode,@RecordDate,@OutDate,@PlanRetDate,@RealRetDate,@OutWhere,@OutThing,@OutResult,@IsReturn,@LeaveManList";
					break;
                case DbParamtersEnum.Update:
					parameters.CommandText = "Proc_OAPublicWork_PeopleOutWork_Update";
					parameters.CommandType = CommandType.StoredProcedure;
					parameters.ProcParamters = "@InfoId,@UserCode,@RecordDate,@OutDate,@PlanRetDate,@RealRetDate,@OutWhere,@OutThing,@OutResult,@IsReturn,@LeaveManList";
					break;
                case DbParamtersEnum.Delete:
					parameters.CommandText = "Proc_OAPublicWork_PeopleOutWork_Delete";
					parameters.CommandType = CommandType.StoredProcedure;
					parameters.ProcParamters = "@InfoId";
					break;
                case DbParamtersEnum.Filter:
					parameters.CommandText = "Proc_OAPublicWork_PeopleOutWork_Filter";
					parameters.CommandType = CommandType.StoredProcedure;
					parameters.ProcParamters = "@SQLEx";
					// Added before the field values, as SQLEx sized 1000. For example, InfoId 3
					// gives " And Tb_OAPublicWork_PeopleOutWork.InfoId='3'".
					filterFields = GetFilterFields();
					parameters.Add("SQLEx", filterFields, 1000);
					break;
                // UpdateState sets no procedure name here.
                case DbParamtersEnum.UpdateState:
					break;
			}
			
			// InfoId is typed BigInt here, where the other records in this group use Int.
			parameters.Add("InfoId", Item.InfoId, SqlDbType.BigInt);
			parameters.Add("UserCode", Item.UserCode, 20);
			parameters.Add("RecordDate", Item.RecordDate, SqlDbType.DateTime);
			parameters.Add("OutDate", Item.OutDate, SqlDbType.DateTime);
			parameters.Add("PlanRetDate", Item.PlanRetDate, SqlDbType.DateTime);
			parameters.Add("RealRetDate", Item.RealRetDate, SqlDbType.DateTime);
			parameters.Add("OutWhere", Item.OutWhere, 100);
			parameters.Add("OutThing", Item.OutThing, 2000);
			parameters.Add("OutResult", Item.OutResult, 50);
			// IsReturn goes as a string of size 10.
			parameters.Add("IsReturn", Item.IsReturn, 10);
			parameters.Add("LeaveManList", Item.LeaveManList, 2000);
			
			return parameters;
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Joins an id condition, written only when InfoId is non-zero, with Item.SQLEx appended
		/// verbatim. It returns an empty string when both are absent.
		/// </summary>
		private string GetFilterFields()
		{
			StringBuilder SQLEx = new StringBuilder("");
			if (mItem.InfoId != 0){
				SQLEx.Append(" And Tb_OAPublicWork_PeopleOutWork.InfoId='" + mItem.InfoId.ToString() + "'");
			}
			// Caller text follows the id condition directly, so it must start with its own
			// connector.
			if (mItem.SQLEx != null)
			{
				SQLEx.Append(mItem.SQLEx.ToString());
			}
			return SQLEx.ToString();
		}		
		#endregion
	}
}
