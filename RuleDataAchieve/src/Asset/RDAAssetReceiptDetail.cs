/*
 * Maps one receipt line, held as a TbAssetReceiptDetail, onto the stored procedures that insert,
 * update, delete or filter such lines. SQLParamters fixes the procedure and argument names for the
 * chosen operation and then adds all fifteen entity fields. In the Filter case it first adds a
 * condition string from GetFilterFields. Both methods read the same Item, which the caller fills
 * beforehand.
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
	/// TbAssetReceiptDetail 实体类。
	/// </summary>
	public class RDAAssetReceiptDetail
	{	
		public RDAAssetReceiptDetail()
		{
			// Item is never null after construction, which lets both methods read fields without
			// checks.
			Item = new TbAssetReceiptDetail();
		}
		/// <summary>
		/// 实例化的数据对象。
		/// </summary>
		private TbAssetReceiptDetail mItem;
		/// <summary>
		/// 实例化的数据对象。
		/// </summary>
		public TbAssetReceiptDetail Item 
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
					objParamters.CommandText = "Proc_Asset_ReceiptDetail_Insert";
					objParamters.CommandType = System.Data.CommandType.StoredProcedure;
					// This argument list, shared with Update, matches the fifteen fields added
					// below; Delete passes only @RecordID.
					objParamters.ProcParamters = "@RecordID,@ReceiptID,@FileID,@AssetPrice,@Quantity,@Amount,@Mark,@DepreciationMethod,@NetSalvage,@CanUseYears,@AssetState,@StartUseDate,@DepCode,@IsDelete,@AssetNum";
					break;
				case DbParamtersEnum.Update:
					objParamters.CommandText = "Proc_Asset_ReceiptDetail_Update";
					objParamters.CommandType = System.Data.CommandType.StoredProcedure;
					objParamters.ProcParamters = "@RecordID,@ReceiptID,@FileID,@AssetPrice,@Quantity,@Amount,@Mark,@DepreciationMethod,@NetSalvage,@CanUseYears,@AssetState,@StartUseDate,@DepCode,@IsDelete,@AssetNum";
					break;
				case DbParamtersEnum.Delete:
					objParamters.CommandText = "Proc_Asset_ReceiptDetail_Delete";
					objParamters.CommandType = System.Data.CommandType.StoredProcedure;
					objParamters.ProcParamters = "@RecordID";
					break;
				case DbParamtersEnum.Filter:
					objParamters.CommandText = "Proc_Asset_ReceiptDetail_Filter";
					objParamters.CommandType = System.Data.CommandType.StoredProcedure;
					objParamters.ProcParamters = "@SQLEx";
					// GetFilterFields runs only for Filter, and its result is added as SQLEx
					// before the field parameters.
					strSQL = GetFilterFields();
					objParamters.Add("SQLEx",strSQL,1000);
					break;
				case DbParamtersEnum.UpdateState:
					break;
			}
			objParamters.Add("RecordID",Item.RecordID,50);
			objParamters.Add("ReceiptID",Item.ReceiptID,50);
			objParamters.Add("FileID",Item.FileID,50);
			objParamters.Add("AssetPrice",Item.AssetPrice,SqlDbType.Decimal);
			objParamters.Add("Quantity",Item.Quantity,SqlDbType.Decimal);
			objParamters.Add("Amount",Item.Amount,SqlDbType.Decimal);
			objParamters.Add("Mark",Item.Mark,500);
			objParamters.Add("DepreciationMethod",Item.DepreciationMethod,50);
			objParamters.Add("NetSalvage",Item.NetSalvage,SqlDbType.Decimal);
			objParamters.Add("CanUseYears",Item.CanUseYears,SqlDbType.Int);
			objParamters.Add("AssetState",Item.AssetState,20);
			// StartUseDate is added with a number, like the text fields, rather than as
			// SqlDbType.DateTime.
			objParamters.Add("StartUseDate",Item.StartUseDate,50);
			objParamters.Add("DepCode",Item.DepCode,50);
			objParamters.Add("IsDelete",Item.IsDelete,SqlDbType.Int);
			objParamters.Add("AssetNum",Item.AssetNum,36);
			return objParamters;
		}
		/// <summary>
		/// 过滤Item字段，作为SQL语句查询条件。
		/// </summary>
		/// <returns></returns>
		private string GetFilterFields()
		{	
			// Returns empty text when RecordID is null or empty and SQLEx is null.
			System.Text.StringBuilder Msg = new System.Text.StringBuilder("");
			//过滤某个字段。
			if(mItem.RecordID != null && mItem.RecordID.ToString() != "")
			{
				// Doubling quotes keeps RecordID within its literal, so D'7 gives " And
				// Tb_Asset_ReceiptDetail.RecordID='D''7'".
				Msg.Append(" And Tb_Asset_ReceiptDetail.RecordID='" + mItem.RecordID.ToString().Replace("'", "''") + "'");
			}
			//后加过滤条件。
			if(mItem.SQLEx != null)
			{
				// SQLEx is appended unchanged, so extra conditions need their own leading And.
				Msg.Append(mItem.SQLEx.ToString());
			}
			return Msg.ToString();
		}
	}
}
