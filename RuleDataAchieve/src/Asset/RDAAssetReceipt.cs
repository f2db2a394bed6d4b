/*
 * Builds the parameter set for calling the receipt stored procedures from one TbAssetReceipt
 * entity. The chosen operation decides the procedure name and the argument names, and all eleven
 * entity fields are then added as parameters. Filter also passes a condition string made by
 * GetFilterFields. Item is the shared input and must hold the record's values before SQLParamters
 * runs.
 */
using System;
using System.Data;
using System.Text;
using RuleDataAchieve;
using DBComTables;
using DBComTables.Asset;
using KernelDev.DataAccess;


namespace RuleDataAchieve.Asset
{
	/// <summary>
	/// TbAssetReceipt 实体类。
	/// </summary>
	public class RDAAssetReceipt
	{	
		public RDAAssetReceipt()
		{
			// A new entity is assigned so Item is usable at once; replacing it with null would
			// make SQLParamters throw on its first field read.
			Item = new TbAssetReceipt();
		}
		/// <summary>
		/// 实例化的数据对象。
		/// </summary>
		private TbAssetReceipt mItem;
		/// <summary>
		/// 实例化的数据对象。
		/// </summary>
		public TbAssetReceipt Item 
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
					objParamters.CommandText = "Proc_Asset_Receipt_Insert";
					objParamters.CommandType = System.Data.CommandType.StoredProcedure;
					// Insert and Update take the same eleven arguments, and Delete needs only the
					// receipt key.
					objParamters.ProcParamters = "@ReceiptID,@OrganCode,@CommID,@ReceiptDate,@ReceiptSign,@ReceiptMemo,@RegDate,@UserCode,@IsDelete,@IsCheck,@CheckUserCode";
					break;
				case DbParamtersEnum.Update:
					objParamters.CommandText = "Proc_Asset_Receipt_Update";
					objParamters.CommandType = System.Data.CommandType.StoredProcedure;
					objParamters.ProcParamters = "@ReceiptID,@OrganCode,@CommID,@ReceiptDate,@ReceiptSign,@ReceiptMemo,@RegDate,@UserCode,@IsDelete,@IsCheck,@CheckUserCode";
					break;
				case DbParamtersEnum.Delete:
					objParamters.CommandText = "Proc_Asset_Receipt_Delete";
					objParamters.CommandType = System.Data.CommandType.StoredProcedure;
					objParamters.ProcParamters = "@ReceiptID";
					break;
				case DbParamtersEnum.Filter:
					objParamters.CommandText = "Proc_Asset_Receipt_Filter";
					objParamters.CommandType = System.Data.CommandType.StoredProcedure;
					objParamters.ProcParamters = "@SQLEx";
					// The filter text becomes the SQLEx parameter, added before the fields.
					strSQL = GetFilterFields();
					objParamters.Add("SQLEx",strSQL,1000);
					break;
				case DbParamtersEnum.UpdateState:
					break;
			}
			objParamters.Add("ReceiptID",Item.ReceiptID,50);
			objParamters.Add("OrganCode",Item.OrganCode,20);
			objParamters.Add("CommID",Item.CommID,SqlDbType.Int);
			// ReceiptDate and RegDate go in as SqlDbType.DateTime, unlike the text fields around
			// them, which pass a number.
			objParamters.Add("ReceiptDate",Item.ReceiptDate,SqlDbType.DateTime);
			objParamters.Add("ReceiptSign",Item.ReceiptSign,20);
			objParamters.Add("ReceiptMemo",Item.ReceiptMemo,500);
			objParamters.Add("RegDate",Item.RegDate,SqlDbType.DateTime);
			objParamters.Add("UserCode",Item.UserCode,20);
			objParamters.Add("IsDelete",Item.IsDelete,SqlDbType.SmallInt);
			objParamters.Add("IsCheck",Item.IsCheck,SqlDbType.Int);
			objParamters.Add("CheckUserCode",Item.CheckUserCode,50);
			return objParamters;
		}
		/// <summary>
		/// 过滤Item字段，作为SQL语句查询条件。
		/// </summary>
		/// <returns></returns>
		private string GetFilterFields()
		{	
			System.Text.StringBuilder Msg = new System.Text.StringBuilder("");
			//过滤某个字段。
			if(mItem.ReceiptID != null && mItem.ReceiptID.ToString() != "")
			{
				// The column carries no table prefix, unlike the other filter builders here, so it
				// relies on ReceiptID being unambiguous in the query. Quotes are doubled, so R'1
				// becomes 'R''1'.
				Msg.Append(" And ReceiptID='" + mItem.ReceiptID.ToString().Replace("'", "''") + "'");
			}
			//后加过滤条件。
			if(mItem.SQLEx != null)
			{
				// Any extra condition in SQLEx is added as written after the key clause.
				Msg.Append(mItem.SQLEx.ToString());
			}
			return Msg.ToString();
		}
	}
}
