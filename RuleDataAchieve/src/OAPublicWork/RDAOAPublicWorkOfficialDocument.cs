/*
 * Prepares stored-procedure calls for an official document record held in Item. SQLParamters
 * chooses the procedure and parameter-name list by operation, then adds a value for each of the 15
 * fields. The filter condition is taken from Item.SQLEx by GetFilterFields. Callers set Item
 * first, then request the parameters.
 */
using KernelDev.DataAccess;
using System.Data;
using System;
using System.Text;
using DBComTables.OAPublicWork;

namespace RuleDataAchieve.OAPublicWork
{

	public class RDAOAPublicWorkOfficialDocument
	{
		#region Private Members
		/// <summary>
		/// Record read both through Item and directly by GetFilterFields.
		/// </summary>
		private TbOAPublicWorkOfficialDocument mItem;
		#endregion

		#region Constructor
		public RDAOAPublicWorkOfficialDocument()
		{
			// Gives Item a non-null starting value.
			Item = new TbOAPublicWorkOfficialDocument();
		}
		#endregion

		#region Public Properties
		public TbOAPublicWorkOfficialDocument Item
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
			// A fresh set per call, so results from different operations don't mix.
			DbParamters parameters = new DbParamters();
			string filterFields = "";

			switch (Type)
			{
                case DbParamtersEnum.Insert:
					parameters.CommandText = "Proc_OAPublicWork_OfficialDocument_Insert";
					parameters.CommandType = CommandType.StoredProcedure;
					// The insert list has 14 names without @InfoId. The update list below adds
					// @InfoId in front. Each name needs a matching Add call after the switch.
					parameters.ProcParamters = "@Tb_WorkFlow_FlowSort_InfoId,@UserName,@FileCode,@FileTitle,@DispatchUnits,@Writer,@WriteDate,@ReciveUnits,@FileSecret,@Nervous,@KeyWords,@InfoContent,@DocumentUrl,@StampQuantity";
					break;
                case DbParamtersEnum.Update:
					parameters.CommandText = "Proc_OAPublicWork_OfficialDocument_Update";
					parameters.CommandType = CommandType.StoredProcedure;
					parameters.ProcParamters = "@InfoId,@Tb_WorkFlow_FlowSort_InfoId,@UserName,@FileCode,@FileTitle,@DispatchUnits,@Writer,@WriteDate,@ReciveUnits,@FileSecret,@Nervous,@KeyWords,@InfoContent,@DocumentUrl,@StampQuantity";
					break;
                case DbParamtersEnum.Delete:
					parameters.CommandText = "Proc_OAPublicWork_OfficialDocument_Delete";
					parameters.CommandType = CommandType.StoredProcedure;
					parameters.ProcParamters = "@InfoId";
					break;
                case DbParamtersEnum.Filter:
					parameters.CommandText = "Proc_OAPublicWork_OfficialDocument_Filter";
					parameters.CommandType = CommandType.StoredProcedure;
					parameters.ProcParamters = "@SQLEx";
					// Added first, under SQLEx with size 1000. An empty string results when
					// Item.SQLEx is null.
					filterFields = GetFilterFields();
					parameters.Add("SQLEx", filterFields, 1000);
					break;
                // Nothing operation-specific is set for UpdateState; only the field values below
                // are added.
                case DbParamtersEnum.UpdateState:
					break;
			}
			
			// Every one of the 15 values is added for every operation, including InfoId on insert.
			parameters.Add("InfoId", Item.InfoId, SqlDbType.Int);
			parameters.Add("Tb_WorkFlow_FlowSort_InfoId", Item.Tb_WorkFlow_FlowSort_InfoId, SqlDbType.Int);
			parameters.Add("UserName", Item.UserName, 20);
			parameters.Add("FileCode", Item.FileCode, 100);
			parameters.Add("FileTitle", Item.FileTitle, 100);
			parameters.Add("DispatchUnits", Item.DispatchUnits, 500);
			parameters.Add("Writer", Item.Writer, 50);
			parameters.Add("WriteDate", Item.WriteDate, SqlDbType.DateTime);
			parameters.Add("ReciveUnits", Item.ReciveUnits, 500);
			parameters.Add("FileSecret", Item.FileSecret, 20);
			parameters.Add("Nervous", Item.Nervous, 20);
			parameters.Add("KeyWords", Item.KeyWords, 500);
			// InfoContent is passed as Text without a size, while DocumentUrl gets 2000.
			parameters.Add("InfoContent", Item.InfoContent, SqlDbType.Text);
			parameters.Add("DocumentUrl", Item.DocumentUrl, 2000);
			// StampQuantity is passed as a string parameter of size 100.
			parameters.Add("StampQuantity", Item.StampQuantity, 100);
			
			return parameters;
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Returns Item.SQLEx as text, or an empty string when it is null. No InfoId condition is
		/// added here, so any id filter must be written in Item.SQLEx.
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
