/*
 * Turns one TbAssetFile entity into a stored-procedure call description. SQLParamters picks the
 * procedure name and argument list from the requested operation, then copies every entity field
 * into the parameter set. For a Filter request it first gets a condition string from
 * GetFilterFields, built from the same entity, so Item must be filled before the call. The entity
 * held in Item is the only state the two methods share.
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
	/// TbAssetFile 实体类。
	/// </summary>
	public class RDAAssetFile
	{	
		/// <summary>
		/// Creating the entity here keeps Item non-null, which both methods rely on since they read
		/// its fields without checks.
		/// </summary>
		public RDAAssetFile()
		{
			Item = new TbAssetFile();
		}
		/// <summary>
		/// 实例化的数据对象。
		/// </summary>
		private TbAssetFile mItem;
		/// <summary>
		/// 实例化的数据对象。
		/// </summary>
		public TbAssetFile Item 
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
			// ProcParamters names the arguments each procedure takes: Delete needs only the key
			// @FileID, while Insert and Update list all eighteen fields.
			switch(Type)
			{
				case DbParamtersEnum.Insert:
					objParamters.CommandText = "Proc_Asset_File_Insert";
					objParamters.CommandType = System.Data.CommandType.StoredProcedure;
					objParamters.ProcParamters = "@FileID,@OrganCode,@CommID,@AssetCode,@AssetName,@AssetTypeCode,@AssetSpell,@AssetPrice,@AssetDescription,@AssetUnit,@IsDelete,@Standard,@Brand,@AssetKind,@DepreciationMethod,@NetSalvage,@CanUseYears,@AssetMemo";
					break;
				case DbParamtersEnum.Update:
					objParamters.CommandText = "Proc_Asset_File_Update";
					objParamters.CommandType = System.Data.CommandType.StoredProcedure;
					objParamters.ProcParamters = "@FileID,@OrganCode,@CommID,@AssetCode,@AssetName,@AssetTypeCode,@AssetSpell,@AssetPrice,@AssetDescription,@AssetUnit,@IsDelete,@Standard,@Brand,@AssetKind,@DepreciationMethod,@NetSalvage,@CanUseYears,@AssetMemo";
					break;
				case DbParamtersEnum.Delete:
					objParamters.CommandText = "Proc_Asset_File_Delete";
					objParamters.CommandType = System.Data.CommandType.StoredProcedure;
					objParamters.ProcParamters = "@FileID";
					break;
				case DbParamtersEnum.Filter:
					objParamters.CommandText = "Proc_Asset_File_Filter";
					objParamters.CommandType = System.Data.CommandType.StoredProcedure;
					objParamters.ProcParamters = "@SQLEx";
					// For Filter, SQLEx is added ahead of the field parameters below.
					strSQL = GetFilterFields();
					objParamters.Add("SQLEx",strSQL,1000);
					break;
				case DbParamtersEnum.UpdateState:
					break;
			}
			// All fields are added whatever Type was chosen; text fields pass a number and the
			// rest a SqlDbType, which selects different Add overloads.
			objParamters.Add("FileID",Item.FileID,50);
			objParamters.Add("OrganCode",Item.OrganCode,20);
			objParamters.Add("CommID",Item.CommID,SqlDbType.Int);
			objParamters.Add("AssetCode",Item.AssetCode,30);
			objParamters.Add("AssetName",Item.AssetName,50);
			objParamters.Add("AssetTypeCode",Item.AssetTypeCode,30);
			objParamters.Add("AssetSpell",Item.AssetSpell,20);
			objParamters.Add("AssetPrice",Item.AssetPrice,SqlDbType.Decimal);
			objParamters.Add("AssetDescription",Item.AssetDescription,500);
			objParamters.Add("AssetUnit",Item.AssetUnit,20);
			objParamters.Add("IsDelete",Item.IsDelete,SqlDbType.SmallInt);
			objParamters.Add("Standard",Item.Standard,50);
			objParamters.Add("Brand",Item.Brand,50);
			objParamters.Add("AssetKind",Item.AssetKind,20);
			objParamters.Add("DepreciationMethod",Item.DepreciationMethod,50);
			objParamters.Add("NetSalvage",Item.NetSalvage,SqlDbType.Decimal);
			objParamters.Add("CanUseYears",Item.CanUseYears,SqlDbType.Int);
			objParamters.Add("AssetMemo",Item.AssetMemo,500);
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
			if(mItem.FileID != null && mItem.FileID.ToString() != "")
			{
				// Single quotes are doubled to keep the key inside its literal, so FileID A'1
				// gives " And Tb_Asset_File.FileID='A''1'". The leading And makes the clause
				// continue an existing condition.
				Msg.Append(" And Tb_Asset_File.FileID='" + mItem.FileID.ToString().Replace("'", "''") + "'");
			}
			//后加过滤条件。
			if(mItem.SQLEx != null)
			{
				// SQLEx is appended unchanged after the key clause, so it must carry its own
				// leading connective.
				Msg.Append(mItem.SQLEx.ToString());
			}
			return Msg.ToString();
		}
	}
}
