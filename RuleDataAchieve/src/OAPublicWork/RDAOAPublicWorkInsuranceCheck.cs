/*
 * Prepares a stored-procedure call for one insurance-check record held in Item, for insert,
 * update, delete or filter. SQLParamters chooses the procedure name and the parameter-name list by
 * operation, then adds a value for every field of Item. Callers must therefore fill Item before
 * asking for parameters. For a filter, SQLParamters also builds condition text through
 * GetFilterFields, which reads the same Item object.
 */
using KernelDev.DataAccess;
using System.Data;
using System;
using System.Text;
using DBComTables.OAPublicWork;

namespace RuleDataAchieve.OAPublicWork
{

	public class RDAOAPublicWorkInsuranceCheck
	{
		#region Private Members
		/// <summary>
		/// Backing field for Item. GetFilterFields reads it directly, so it sees exactly the object
		/// that Item returns.
		/// </summary>
		private TbOAPublicWorkInsuranceCheck mItem;
		#endregion

		#region Constructor
		public RDAOAPublicWorkInsuranceCheck()
		{
			// Starts with an empty record, so Item is not null until a caller assigns null. After
			// that, SQLParamters throws a NullReferenceException on its first access to the
			// record.
			Item = new TbOAPublicWorkInsuranceCheck();
		}
		#endregion

		#region Public Properties
		public TbOAPublicWorkInsuranceCheck Item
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
			// A new parameter set is made on each call, so nothing carries over from a previous
			// operation.
			DbParamters parameters = new DbParamters();
			string filterFields = "";

			// Each case differs only in the procedure name, the command type and the name list.
			// The field values added after the switch are the same for every operation.
			switch (Type)
			{
                case DbParamtersEnum.Insert:
					parameters.CommandText = "Proc_OAPublicWork_InsuranceCheck_Insert";
					parameters.CommandType = CommandType.StoredProcedure;
					// Insert and Update list the same 24 names, @InfoId included, so the record id
					// is sent on insert as well. Each name has a matching Add call below. Adding a
					// column means changing both lists and the Add calls.
					parameters.ProcParamters = "@InfoId,@Tb_WorkFlow_FlowSort_InfoId,@UserCode,@Title,@AgentUserCode,@HandleContent,@HandleDate,@WorkStartDate,@DocumentUrl,@BeforeClassRole,@AfterClassRole,@NatureList,@LeaveDays,@StartDate,@EndDate,@HandleType,@BeforeDepart,@AfterDepart,@BeforeSalary,@AfterSalary,@Reward,@Punishment,@WorkOvertime,@UseDepart";
					break;
                case DbParamtersEnum.Update:
					parameters.CommandText = "Proc_OAPublicWork_InsuranceCheck_Update";
					parameters.CommandType = CommandType.StoredProcedure;
					parameters.ProcParamters = "@InfoId,@Tb_WorkFlow_FlowSort_InfoId,@UserCode,@Title,@AgentUserCode,@HandleContent,@HandleDate,@WorkStartDate,@DocumentUrl,@BeforeClassRole,@AfterClassRole,@NatureList,@LeaveDays,@StartDate,@EndDate,@HandleType,@BeforeDepart,@AfterDepart,@BeforeSalary,@AfterSalary,@Reward,@Punishment,@WorkOvertime,@UseDepart";
					break;
                case DbParamtersEnum.Delete:
					parameters.CommandText = "Proc_OAPublicWork_InsuranceCheck_Delete";
					parameters.CommandType = CommandType.StoredProcedure;
					parameters.ProcParamters = "@InfoId";
					break;
                case DbParamtersEnum.Filter:
					parameters.CommandText = "Proc_OAPublicWork_InsuranceCheck_Filter";
					parameters.CommandType = CommandType.StoredProcedure;
					parameters.ProcParamters = "@SQLEx";
					// The filter text goes in ahead of the field values, under the name SQLEx with
					// size 1000. For example, InfoId 7 with no extra text gives " And
					// Tb_OAPublicWork_InsuranceCheck.InfoId='7'".
					filterFields = GetFilterFields();
					parameters.Add("SQLEx", filterFields, 1000);
					break;
                // UpdateState sets no procedure name and no name list. The returned set carries
                // only the field values added below.
                case DbParamtersEnum.UpdateState:
					break;
			}
			
			// These values are added for every operation, including delete, whose name list asks
			// only for @InfoId.
			parameters.Add("InfoId", Item.InfoId, SqlDbType.Int);
			parameters.Add("Tb_WorkFlow_FlowSort_InfoId", Item.Tb_WorkFlow_FlowSort_InfoId, SqlDbType.Int);
			parameters.Add("UserCode", Item.UserCode, 20);
			parameters.Add("Title", Item.Title, 100);
			parameters.Add("AgentUserCode", Item.AgentUserCode, 20);
			parameters.Add("HandleContent", Item.HandleContent, SqlDbType.Text);
			parameters.Add("HandleDate", Item.HandleDate, SqlDbType.DateTime);
			parameters.Add("WorkStartDate", Item.WorkStartDate, SqlDbType.DateTime);
			parameters.Add("DocumentUrl", Item.DocumentUrl, 2000);
			parameters.Add("BeforeClassRole", Item.BeforeClassRole, 100);
			parameters.Add("AfterClassRole", Item.AfterClassRole, 100);
			parameters.Add("NatureList", Item.NatureList, 100);
			parameters.Add("LeaveDays", Item.LeaveDays, 100);
			parameters.Add("StartDate", Item.StartDate, 100);
			parameters.Add("EndDate", Item.EndDate, 100);
			parameters.Add("HandleType", Item.HandleType, 100);
			parameters.Add("BeforeDepart", Item.BeforeDepart, 100);
			parameters.Add("AfterDepart", Item.AfterDepart, 100);
			parameters.Add("BeforeSalary", Item.BeforeSalary, 100);
			parameters.Add("AfterSalary", Item.AfterSalary, 100);
			parameters.Add("Reward", Item.Reward, 100);
			parameters.Add("Punishment", Item.Punishment, 100);
			parameters.Add("WorkOvertime", Item.WorkOvertime, 100);
			// UseDepart is given size 3999, the largest size in this set; DocumentUrl is next at
			// 2000.
			parameters.Add("UseDepart", Item.UseDepart, 3999);
			
			return parameters;
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Builds the filter fragment: an InfoId match when InfoId is non-zero, followed by
		/// Item.SQLEx copied as is. With InfoId 0 and SQLEx null, it returns an empty string.
		/// </summary>
		private string GetFilterFields()
		{
			StringBuilder SQLEx = new StringBuilder("");
			// An InfoId of 0 is treated as unset and adds no id condition.
			if (mItem.InfoId != 0){
				SQLEx.Append(" And Tb_OAPublicWork_InsuranceCheck.InfoId='" + mItem.InfoId.ToString() + "'");
			}
			// Caller text is appended with nothing in between, so it must carry its own leading
			// connector, such as " And".
			if (mItem.SQLEx != null)
			{
				SQLEx.Append(mItem.SQLEx.ToString());
			}
			return SQLEx.ToString();
		}		
		#endregion
	}
}
