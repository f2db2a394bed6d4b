/*
 * Builds stored-procedure parameters for one advertising cancellation record, a
 * TbHSPRAdvertisingCancel. The operation chosen in SQLParamters sets the procedure and argument
 * names, after which all eleven entity fields are added. Filter also adds a condition string from
 * GetFilterFields. Both methods read Item, which must hold the record before the call.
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
	/// TbHSPRAdvertisingCancel 实体类。
	/// </summary>
	public class RDAHSPRAdvertisingCancel
	{	
		public RDAHSPRAdvertisingCancel()
		{
			// Item is created here so it is never null before the caller assigns one.
			Item =new TbHSPRAdvertisingCancel();
		}
		/// <summary>
		/// 实例化的数据对象。
		/// </summary>
		private TbHSPRAdvertisingCancel mItem;
		/// <summary>
		/// 实例化的数据对象。
		/// </summary>
		public TbHSPRAdvertisingCancel Item 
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
					objParamters.CommandText = "Proc_HSPR_AdvertisingCancel_Insert";
					objParamters.CommandType = System.Data.CommandType.StoredProcedure;
					// Insert and Update name the same eleven arguments; Delete needs only @IID.
					objParamters.ProcParamters = "@IID,@CommID,@HandID,@CustID,@RoomID,@RegionalID,@AdvertisingID,@CancelCause,@CancelDate,@Handling,@HandDate";
					break;
				case DbParamtersEnum.Update:
					objParamters.CommandText = "Proc_HSPR_AdvertisingCancel_Update";
					objParamters.CommandType = System.Data.CommandType.StoredProcedure;
					objParamters.ProcParamters = "@IID,@CommID,@HandID,@CustID,@RoomID,@RegionalID,@AdvertisingID,@CancelCause,@CancelDate,@Handling,@HandDate";
					break;
				case DbParamtersEnum.Delete:
					objParamters.CommandText = "Proc_HSPR_AdvertisingCancel_Delete";
					objParamters.CommandType = System.Data.CommandType.StoredProcedure;
					objParamters.ProcParamters = "@IID";
					break;
				case DbParamtersEnum.Filter:
					objParamters.CommandText = "Proc_HSPR_AdvertisingCancel_Filter";
					objParamters.CommandType = System.Data.CommandType.StoredProcedure;
					objParamters.ProcParamters = "@SQLEx";
					// For Filter the condition is added as SQLEx ahead of the field parameters.
					strSQL = GetFilterFields();
					objParamters.Add("SQLEx",strSQL,1000);
					break;
				case DbParamtersEnum.UpdateState:
					break;
			}
			// Every field is added for each operation; the ID fields are BigInt and both dates are
			// DateTime.
			objParamters.Add("IID",Item.IID,SqlDbType.BigInt);
			objParamters.Add("CommID",Item.CommID,SqlDbType.Int);
			objParamters.Add("HandID",Item.HandID,SqlDbType.BigInt);
			objParamters.Add("CustID",Item.CustID,SqlDbType.BigInt);
			objParamters.Add("RoomID",Item.RoomID,SqlDbType.BigInt);
			objParamters.Add("RegionalID",Item.RegionalID,SqlDbType.BigInt);
			objParamters.Add("AdvertisingID",Item.AdvertisingID,SqlDbType.BigInt);
			objParamters.Add("CancelCause",Item.CancelCause,50);
			objParamters.Add("CancelDate",Item.CancelDate,SqlDbType.DateTime);
			objParamters.Add("Handling",Item.Handling,20);
			objParamters.Add("HandDate",Item.HandDate,SqlDbType.DateTime);
			return objParamters;
		}
		/// <summary>
		/// 过滤Item字段，作为SQL语句查询条件。
		/// </summary>
		/// <returns></returns>
		private string GetFilterFields()
		{	
			// Returns empty text when IID is 0 and SQLEx is null.
			System.Text.StringBuilder Msg = new System.Text.StringBuilder("");
			//过滤某个字段。
			if(mItem.IID != 0)
			{
				// An IID of 0 means no key clause, while 345 gives " And IID='345'". A number's
				// text has no quote, so no escaping is done.
				Msg.Append(" And IID='" + mItem.IID.ToString() + "'");
			}
			//后加过滤条件。
			if(mItem.SQLEx != null)
			{
				// Extra conditions in SQLEx are added unchanged and must begin with their own
				// connective.
				Msg.Append(mItem.SQLEx.ToString());
			}
			return Msg.ToString();
		}
	}
}
