/*
 * Prepares stored-procedure calls for a vehicle dispatch record held in Item. SQLParamters chooses
 * the procedure and parameter-name list by operation, then adds the 14 field values. Filter calls
 * get condition text from Item.SQLEx via GetFilterFields. Values are read from Item at call time.
 */
using KernelDev.DataAccess;
using System.Data;
using System;
using System.Text;
using DBComTables.OAPublicWork;

namespace RuleDataAchieve.OAPublicWork
{

	public class RDAOAPublicWorkSendCar
	{
		#region Private Members
		/// <summary>
		/// Record behind Item, also read directly by GetFilterFields.
		/// </summary>
		private TbOAPublicWorkSendCar mItem;
		#endregion

		#region Constructor
		public RDAOAPublicWorkSendCar()
		{
			// Gives a non-null Item until a caller replaces it.
			Item = new TbOAPublicWorkSendCar();
		}
		#endregion

		#region Public Properties
		public TbOAPublicWorkSendCar Item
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
			// A new set per call.
			DbParamters parameters = new DbParamters();
			string filterFields = "";

			switch (Type)
			{
                case DbParamtersEnum.Insert:
					parameters.CommandText = "Proc_OAPublicWork_SendCar_Insert";
					parameters.CommandType = CommandType.StoredProcedure;
					// The insert list has 13 names without @InfoId. Update adds @InfoId in front,
					// for 14.
					parameters.ProcParamters = "@Tb_WorkFlow_FlowSort_InfoId,@UserCode,@UseCarMan,@UseMark,@StartDate,@EndDate,@OprUser,@Place,@CarNum,@InfoContent,@DocumentUrl,@UseDepart,@Quantity";
					break;
                case DbParamtersEnum.Update:
					parameters.CommandText = "Proc_OAPublicWork_SendCar_Update";
					parameters.CommandType = CommandType.StoredProcedure;
					parameters.ProcParamters = "@InfoId,@Tb_WorkFlow_FlowSort_InfoId,@UserCode,@UseCarMan,@UseMark,@StartDate,@EndDate,@OprUser,@Place,@CarNum,@InfoContent,@DocumentUrl,@UseDepart,@Quantity";
					break;
                case DbParamtersEnum.Delete:
					parameters.CommandText = "Proc_OAPublicWork_SendCar_Delete";
					parameters.CommandType = CommandType.StoredProcedure;
					parameters.ProcParamters = "@InfoId";
					break;
                case DbParamtersEnum.Filter:
					parameters.CommandText = "Proc_OAPublicWork_SendCar_Filter";
					parameters.CommandType = CommandType.StoredProcedure;
					parameters.ProcParamters = "@SQLEx";
					// Added ahead of the field values, as SQLEx with size 1000.
					filterFields = GetFilterFields();
					parameters.Add("SQLEx", filterFields, 1000);
					break;
                // UpdateState sets no procedure or name list; only the values below are added.
                case DbParamtersEnum.UpdateState:
					break;
			}
			
			// Every field value is added for every operation, including InfoId on insert.
			parameters.Add("InfoId", Item.InfoId, SqlDbType.Int);
			parameters.Add("Tb_WorkFlow_FlowSort_InfoId", Item.Tb_WorkFlow_FlowSort_InfoId, SqlDbType.Int);
			parameters.Add("UserCode", Item.UserCode, 20);
			parameters.Add("UseCarMan", Item.UseCarMan, 20);
			parameters.Add("UseMark", Item.UseMark, 200);
			parameters.Add("StartDate", Item.StartDate, SqlDbType.DateTime);
			parameters.Add("EndDate", Item.EndDate, SqlDbType.DateTime);
			parameters.Add("OprUser", Item.OprUser, 20);
			parameters.Add("Place", Item.Place, 200);
			parameters.Add("CarNum", Item.CarNum, 50);
			parameters.Add("InfoContent", Item.InfoContent, SqlDbType.Text);
			parameters.Add("DocumentUrl", Item.DocumentUrl, 2000);
			parameters.Add("UseDepart", Item.UseDepart, 3999);
			// Quantity is sent as a string of size 36, not as a number.
			parameters.Add("Quantity", Item.Quantity, 36);
			
			return parameters;
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Returns Item.SQLEx as text, or an empty string when it is null. No id condition is added
		/// here.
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
