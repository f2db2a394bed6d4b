/*
 * Prepares stored-procedure calls for an official conference record held in Item. SQLParamters
 * sets the procedure name and parameter-name list for the chosen operation, then adds values for
 * all 18 fields. For filter calls, it adds condition text that GetFilterFields takes only from
 * Item.SQLEx. Item must hold the intended values when SQLParamters runs.
 */
using KernelDev.DataAccess;
using System.Data;
using System;
using System.Text;
using DBComTables.OAPublicWork;

namespace RuleDataAchieve.OAPublicWork
{

	public class RDAOAPublicWorkOfficialConference
	{
		#region Private Members
		/// <summary>
		/// Single record shared by the Item property and GetFilterFields.
		/// </summary>
		private TbOAPublicWorkOfficialConference mItem;
		#endregion

		#region Constructor
		public RDAOAPublicWorkOfficialConference()
		{
			// Ensures Item starts non-null. Assigning null later makes SQLParamters throw on its
			// first field access.
			Item = new TbOAPublicWorkOfficialConference();
		}
		#endregion

		#region Public Properties
		public TbOAPublicWorkOfficialConference Item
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
			// New for each call, so earlier operations leave nothing behind in the result.
			DbParamters parameters = new DbParamters();
			string filterFields = "";

			switch (Type)
			{
                case DbParamtersEnum.Insert:
					parameters.CommandText = "Proc_OAPublicWork_OfficialConference_Insert";
					parameters.CommandType = CommandType.StoredProcedure;
					// The insert list has 17 names and leaves out @InfoId. The update list below
					// has 18 and begins with @InfoId. Both must stay in step with the Add calls.
					parameters.ProcParamters = "@Tb_WorkFlow_FlowSort_InfoId,@ConferenceName,@UserCode,@ConferenceCode,@ConferenceTitle,@ConferenceExplain,@StartDate,@EndDate,@Moderator,@Convenor,@ConferenceList,@DraftingUser,@DocumentUrl,@ConferencePlace,@ConferenceContent,@ConferenceAsk,@ConferenceDepart";
					break;
                case DbParamtersEnum.Update:
					parameters.CommandText = "Proc_OAPublicWork_OfficialConference_Update";
					parameters.CommandType = CommandType.StoredProcedure;
					// Update needs @InfoId in addition to the insert names.
					parameters.ProcParamters = "@InfoId,@Tb_WorkFlow_FlowSort_InfoId,@ConferenceName,@UserCode,@ConferenceCode,@ConferenceTitle,@ConferenceExplain,@StartDate,@EndDate,@Moderator,@Convenor,@ConferenceList,@DraftingUser,@DocumentUrl,@ConferencePlace,@ConferenceContent,@ConferenceAsk,@ConferenceDepart";
					break;
                case DbParamtersEnum.Delete:
					parameters.CommandText = "Proc_OAPublicWork_OfficialConference_Delete";
					parameters.CommandType = CommandType.StoredProcedure;
					parameters.ProcParamters = "@InfoId";
					break;
                case DbParamtersEnum.Filter:
					parameters.CommandText = "Proc_OAPublicWork_OfficialConference_Filter";
					parameters.CommandType = CommandType.StoredProcedure;
					parameters.ProcParamters = "@SQLEx";
					// The filter text comes only from Item.SQLEx and is added first, as SQLEx with
					// size 1000.
					filterFields = GetFilterFields();
					parameters.Add("SQLEx", filterFields, 1000);
					break;
                // UpdateState leaves the procedure name and name list unset; the field values are
                // still added below.
                case DbParamtersEnum.UpdateState:
					break;
			}
			
			// InfoId is always added, even for insert, whose name list does not include it.
			parameters.Add("InfoId", Item.InfoId, SqlDbType.Int);
			parameters.Add("Tb_WorkFlow_FlowSort_InfoId", Item.Tb_WorkFlow_FlowSort_InfoId, SqlDbType.Int);
			parameters.Add("ConferenceName", Item.ConferenceName, 100);
			parameters.Add("UserCode", Item.UserCode, 20);
			parameters.Add("ConferenceCode", Item.ConferenceCode, 20);
			parameters.Add("ConferenceTitle", Item.ConferenceTitle, 100);
			parameters.Add("ConferenceExplain", Item.ConferenceExplain, 1000);
			// StartDate and EndDate are passed as VarChar with no size given, unlike the sized
			// string fields around them.
			parameters.Add("StartDate", Item.StartDate, SqlDbType.VarChar);
			parameters.Add("EndDate", Item.EndDate, SqlDbType.VarChar);
			parameters.Add("Moderator", Item.Moderator, 20);
			parameters.Add("Convenor", Item.Convenor, 20);
			parameters.Add("ConferenceList", Item.ConferenceList, 500);
			parameters.Add("DraftingUser", Item.DraftingUser, 500);
			parameters.Add("DocumentUrl", Item.DocumentUrl, 500);
			parameters.Add("ConferencePlace", Item.ConferencePlace, 500);
			// ConferenceContent, ConferenceAsk and ConferenceDepart each get size 3999.
			parameters.Add("ConferenceContent", Item.ConferenceContent, 3999);
			parameters.Add("ConferenceAsk", Item.ConferenceAsk, 3999);
			parameters.Add("ConferenceDepart", Item.ConferenceDepart, 3999);
			
			return parameters;
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Copies Item.SQLEx into the result, or returns an empty string when it is null. Unlike
		/// the InfoId-based filters, it writes no id condition, so a filter on a single record
		/// needs that condition written into Item.SQLEx.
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
