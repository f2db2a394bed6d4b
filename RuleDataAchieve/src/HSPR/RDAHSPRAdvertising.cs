/*
 * Prepares stored-procedure calls for one advertising spot held in a TbHSPRAdvertising entity.
 * SQLParamters selects procedure and argument names per operation, including a GetMaxNum query,
 * and then adds all ten entity fields. Filter and GetMaxNum both add a condition string from
 * GetFilterFields. Item is the single input both methods read.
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
	/// TbHSPRAdvertising 实体类。
	/// </summary>
	public class RDAHSPRAdvertising
	{	
		public RDAHSPRAdvertising()
		{
			// Starting with a new entity keeps Item non-null for the field reads in both methods.
			Item =new TbHSPRAdvertising();
		}
		/// <summary>
		/// 实例化的数据对象。
		/// </summary>
		private TbHSPRAdvertising mItem;
		/// <summary>
		/// 实例化的数据对象。
		/// </summary>
		public TbHSPRAdvertising Item 
		{
			get{return mItem;}
			set{mItem = value;}
		}
		/// <summary>
		/// 创建SQL语句参数。
		/// </summary>
		/// <returns></returns>
		public DbParamters SQLParamters(DbParamtersEnum Type)
		{
			System.Text.StringBuilder Msg = new System.Text.StringBuilder("");
			DbParamters objParamters = new DbParamters();
			string strSQL = "";
			switch(Type)
			{
				case DbParamtersEnum.Insert:
					objParamters.CommandText = "Proc_HSPR_Advertising_Insert";
					objParamters.CommandType = System.Data.CommandType.StoredProcedure;
					// Insert and Update take all ten fields; Delete is keyed on @AdvertisingID
					// alone.
					objParamters.ProcParamters = "@AdvertisingID,@CommID,@RegionalID,@AdvertisingSign,@AdvertisingName,@AdvertisingSize,@AdvertisingArea,@StanID,@UseState,@IsDelete";
					break;
				case DbParamtersEnum.Update:
					objParamters.CommandText = "Proc_HSPR_Advertising_Update";
					objParamters.CommandType = System.Data.CommandType.StoredProcedure;
					objParamters.ProcParamters = "@AdvertisingID,@CommID,@RegionalID,@AdvertisingSign,@AdvertisingName,@AdvertisingSize,@AdvertisingArea,@StanID,@UseState,@IsDelete";
					break;
				case DbParamtersEnum.Delete:
					objParamters.CommandText = "Proc_HSPR_Advertising_Delete";
					objParamters.CommandType = System.Data.CommandType.StoredProcedure;
					objParamters.ProcParamters = "@AdvertisingID";
					break;
				case DbParamtersEnum.Filter:
					objParamters.CommandText = "Proc_HSPR_Advertising_Filter";
					objParamters.CommandType = System.Data.CommandType.StoredProcedure;
					objParamters.ProcParamters = "@SQLEx";
					strSQL = GetFilterFields();
					objParamters.Add("SQLEx",strSQL,1000);
					break;
				case DbParamtersEnum.GetMaxNum:
					objParamters.CommandText = "Proc_HSPR_Advertising_GetMaxNum";
					objParamters.CommandType = System.Data.CommandType.StoredProcedure;
					objParamters.ProcParamters = "@CommID,@SQLEx";
					// GetMaxNum reuses the filter string and also names @CommID, which comes from
					// the CommID field added below.
					strSQL = GetFilterFields();
					objParamters.Add("SQLEx",strSQL,1000);
					break;
				case DbParamtersEnum.UpdateState:
					break;
			}
			// These adds run for every operation; the ID fields are BigInt and AdvertisingArea is
			// Decimal.
			objParamters.Add("AdvertisingID",Item.AdvertisingID,SqlDbType.BigInt);
			objParamters.Add("CommID",Item.CommID,SqlDbType.Int);
			objParamters.Add("RegionalID",Item.RegionalID,SqlDbType.BigInt);
			objParamters.Add("AdvertisingSign",Item.AdvertisingSign,30);
			objParamters.Add("AdvertisingName",Item.AdvertisingName,30);
			objParamters.Add("AdvertisingSize",Item.AdvertisingSize,10);
			objParamters.Add("AdvertisingArea",Item.AdvertisingArea,SqlDbType.Decimal);
			objParamters.Add("StanID",Item.StanID,SqlDbType.BigInt);
			objParamters.Add("UseState",Item.UseState,30);
			objParamters.Add("IsDelete",Item.IsDelete,SqlDbType.SmallInt);
			return objParamters;
		}
		/// <summary>
		/// 过滤Item字段，作为SQL语句查询条件。
		/// </summary>
		/// <returns></returns>
		private string GetFilterFields()
		{	
			// Produces empty text when AdvertisingID is 0 and SQLEx is null.
			System.Text.StringBuilder Msg = new System.Text.StringBuilder("");
			//过滤某个字段。
			if(mItem.AdvertisingID != 0)
			{
				// Zero counts as no key, so an ID of 0 is never filtered on here. The number's
				// text holds no quote to escape, so 12 gives " And AdvertisingID='12'", with the
				// value quoted inside the condition.
				Msg.Append(" And AdvertisingID='" + mItem.AdvertisingID.ToString() + "'");
			}
			//后加过滤条件。
			if(mItem.SQLEx != null)
			{
				// SQLEx follows verbatim and must start with its own connective to join the key
				// clause.
				Msg.Append(mItem.SQLEx.ToString());
			}
			return Msg.ToString();
		}
	}
}
