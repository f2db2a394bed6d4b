/*
 * Builds stored-procedure parameters for one advertising region held in a
 * TbHSPRAdvertisingRegional. SQLParamters chooses the procedure and argument names by operation,
 * including GetMaxNum, and then adds the entity's four fields. Filter and GetMaxNum also add a
 * condition string from GetFilterFields. Item is the shared input both methods read.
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
	/// TbHSPRAdvertisingRegional 实体类。
	/// </summary>
	public class RDAHSPRAdvertisingRegional
	{	
		public RDAHSPRAdvertisingRegional()
		{
			// A new entity keeps Item non-null straight after construction.
			Item =new TbHSPRAdvertisingRegional();
		}
		/// <summary>
		/// 实例化的数据对象。
		/// </summary>
		private TbHSPRAdvertisingRegional mItem;
		/// <summary>
		/// 实例化的数据对象。
		/// </summary>
		public TbHSPRAdvertisingRegional Item 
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
					objParamters.CommandText = "Proc_HSPR_AdvertisingRegional_Insert";
					objParamters.CommandType = System.Data.CommandType.StoredProcedure;
					// Insert and Update take all four fields; Delete takes only @RegionalID.
					objParamters.ProcParamters = "@CommID,@RegionalID,@RegionalName,@RegionalPosition";
					break;
				case DbParamtersEnum.Update:
					objParamters.CommandText = "Proc_HSPR_AdvertisingRegional_Update";
					objParamters.CommandType = System.Data.CommandType.StoredProcedure;
					objParamters.ProcParamters = "@CommID,@RegionalID,@RegionalName,@RegionalPosition";
					break;
				case DbParamtersEnum.Delete:
					objParamters.CommandText = "Proc_HSPR_AdvertisingRegional_Delete";
					objParamters.CommandType = System.Data.CommandType.StoredProcedure;
					objParamters.ProcParamters = "@RegionalID";
					break;
				case DbParamtersEnum.Filter:
					objParamters.CommandText = "Proc_HSPR_AdvertisingRegional_Filter";
					objParamters.CommandType = System.Data.CommandType.StoredProcedure;
					objParamters.ProcParamters = "@SQLEx";
					strSQL = GetFilterFields();
					objParamters.Add("SQLEx",strSQL,1000);
					break;
				case DbParamtersEnum.GetMaxNum:
					objParamters.CommandText = "Proc_HSPR_AdvertisingRegional_GetMaxNum";
					objParamters.CommandType = System.Data.CommandType.StoredProcedure;
					objParamters.ProcParamters = "@CommID,@SQLEx";
					// GetMaxNum adds the same filter text as Filter and additionally names
					// @CommID.
					strSQL = GetFilterFields();
					objParamters.Add("SQLEx",strSQL,1000);
					break;
				case DbParamtersEnum.UpdateState:
					break;
			}
			// These four adds run for every operation, after any SQLEx added above.
			objParamters.Add("CommID",Item.CommID,SqlDbType.Int);
			objParamters.Add("RegionalID",Item.RegionalID,SqlDbType.BigInt);
			objParamters.Add("RegionalName",Item.RegionalName,30);
			objParamters.Add("RegionalPosition",Item.RegionalPosition,50);
			return objParamters;
		}
		/// <summary>
		/// 过滤Item字段，作为SQL语句查询条件。
		/// </summary>
		/// <returns></returns>
		private string GetFilterFields()
		{	
			// Returns empty text when RegionalID is 0 and SQLEx is null.
			System.Text.StringBuilder Msg = new System.Text.StringBuilder("");
			//过滤某个字段。
			if(mItem.RegionalID != 0)
			{
				// A RegionalID of 0 means no key clause, while 7 gives " And RegionalID='7'", and
				// a number needs no quote escaping.
				Msg.Append(" And RegionalID='" + mItem.RegionalID.ToString() + "'");
			}
			//后加过滤条件。
			if(mItem.SQLEx != null)
			{
				// Extra conditions in SQLEx follow unchanged and need their own leading
				// connective.
				Msg.Append(mItem.SQLEx.ToString());
			}
			return Msg.ToString();
		}
	}
}
