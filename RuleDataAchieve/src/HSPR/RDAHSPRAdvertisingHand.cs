/*
 * Supplies stored-procedure parameters for one TbHSPRAdvertisingHand record. SQLParamters picks
 * the procedure and argument names for Insert, Update, Delete, Filter or GetMaxNum, then adds all
 * twelve entity fields. Filter and GetMaxNum also add a condition string built by GetFilterFields.
 * Item, an auto-property, is the only state and must be filled before the call.
 */
using System;
using System.Data;
using System.Text;
using RuleDataAchieve;
using DBComTables;
using DBComTables.TELTEVIA;
using KernelDev.DataAccess;


namespace RuleDataAchieve.HSPR
{
	/// <summary>
	/// TbHSPRAdvertisingHand 实体类。
	/// </summary>
	public class RDAHSPRAdvertisingHand
	{	
		public RDAHSPRAdvertisingHand()
		{
			// Item is an auto-property without an explicit backing field, so it is set here to
			// give both methods a non-null entity to read.
			Item =new TbHSPRAdvertisingHand();
		}
		/// <summary>
		/// 实例化的数据对象。
		/// </summary>
		public TbHSPRAdvertisingHand Item {set;get;}
		/// <summary>
		/// 创建SQL语句参数。
		/// </summary>
		/// <returns></returns>
		public DbParamters SQLParamters(DbParamtersEnum Type)
		{
			var Msg = new StringBuilder("");
			var objParamters = new DbParamters();
			string strSQL = "";
			switch(Type)
			{
				case DbParamtersEnum.Insert:
					objParamters.CommandText = "Proc_HSPR_AdvertisingHand_Insert";
					objParamters.CommandType = System.Data.CommandType.StoredProcedure;
					// Insert and Update share one twelve-argument list.
					objParamters.ProcParamters = "@HandID,@CommID,@RegionalID,@AdvertisingID,@CustID,@RoomID,@MobilePhone,@BeginDate,@EndDate,@AdmiMan,@AdmiDate,@IsDelete";
					break;
				case DbParamtersEnum.Update:
					objParamters.CommandText = "Proc_HSPR_AdvertisingHand_Update";
					objParamters.CommandType = System.Data.CommandType.StoredProcedure;
					objParamters.ProcParamters = "@HandID,@CommID,@RegionalID,@AdvertisingID,@CustID,@RoomID,@MobilePhone,@BeginDate,@EndDate,@AdmiMan,@AdmiDate,@IsDelete";
					break;
				case DbParamtersEnum.Delete:
					objParamters.CommandText = "Proc_HSPR_AdvertisingHand_Delete";
					objParamters.CommandType = System.Data.CommandType.StoredProcedure;
					// Delete names @HandID together with @CommID and @AdvertisingID, and all three
					// take their values from the Item fields added below.
					objParamters.ProcParamters = "@HandID,@CommID,@AdvertisingID";
					break;
				case DbParamtersEnum.Filter:
					objParamters.CommandText = "Proc_HSPR_AdvertisingHand_Filter";
					objParamters.CommandType = System.Data.CommandType.StoredProcedure;
					objParamters.ProcParamters = "@SQLEx";
					strSQL = GetFilterFields();
					objParamters.Add("SQLEx",strSQL,1000);
					break;
				case DbParamtersEnum.GetMaxNum:
					objParamters.CommandText = "Proc_HSPR_AdvertisingHand_GetMaxNum";
					objParamters.CommandType = System.Data.CommandType.StoredProcedure;
					objParamters.ProcParamters = "@CommID,@SQLEx";
					// GetMaxNum reuses the filter text and also names @CommID.
					strSQL = GetFilterFields();
					objParamters.Add("SQLEx",strSQL,1000);
					break;
				case DbParamtersEnum.UpdateState:
					break;
			}
			// All twelve fields are added for every operation, including those the chosen
			// procedure does not name.
			objParamters.Add("HandID",Item.HandID,SqlDbType.BigInt);
			objParamters.Add("CommID",Item.CommID,SqlDbType.Int);
			objParamters.Add("RegionalID",Item.RegionalID,SqlDbType.BigInt);
			objParamters.Add("AdvertisingID",Item.AdvertisingID,SqlDbType.BigInt);
			objParamters.Add("CustID",Item.CustID,SqlDbType.BigInt);
			objParamters.Add("RoomID",Item.RoomID,SqlDbType.BigInt);
			objParamters.Add("MobilePhone",Item.MobilePhone,30);
			objParamters.Add("BeginDate",Item.BeginDate,SqlDbType.DateTime);
			objParamters.Add("EndDate",Item.EndDate,SqlDbType.DateTime);
			objParamters.Add("AdmiMan",Item.AdmiMan,30);
			objParamters.Add("AdmiDate",Item.AdmiDate,SqlDbType.DateTime);
			objParamters.Add("IsDelete",Item.IsDelete,SqlDbType.SmallInt);
			return objParamters;
		}
		/// <summary>
		/// 过滤Item字段，作为SQL语句查询条件。
		/// </summary>
		/// <returns></returns>
		private string GetFilterFields()
		{	
			// Yields empty text when HandID is 0 and SQLEx is null.
			var Msg = new StringBuilder("");
			//过滤某个字段。
			if(Item.HandID != 0)
			{
				// A HandID of 0 adds no key clause, while 58 gives " And HandID='58'", with no
				// escaping needed for a number.
				Msg.Append(" And HandID='" + Item.HandID.ToString() + "'");
			}
			//后加过滤条件。
			if(Item.SQLEx != null)
			{
				// SQLEx is appended as written and must carry its own leading And.
				Msg.Append(Item.SQLEx.ToString());
			}
			return Msg.ToString();
		}
	}
}
