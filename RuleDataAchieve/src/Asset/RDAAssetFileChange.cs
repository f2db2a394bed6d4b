/*
 * Describes the stored-procedure call for one asset change record held in a TbAssetFileChange
 * entity. SQLParamters sets the procedure and its argument names by operation and then adds every
 * entity field. The Filter case also builds a condition string from the same entity through
 * GetFilterFields. Both methods read Item, so it should be filled before SQLParamters is called.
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
	/// TbAssetFileChange 实体类。
	/// </summary>
	public class RDAAssetFileChange
	{	
		public RDAAssetFileChange()
		{
			// Item starts as a new entity rather than null, so both methods can read its fields
			// right after construction.
			Item = new TbAssetFileChange();
		}
		/// <summary>
		/// 实例化的数据对象。
		/// </summary>
		private TbAssetFileChange mItem;
		/// <summary>
		/// 实例化的数据对象。
		/// </summary>
		public TbAssetFileChange Item 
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
					objParamters.CommandText = "Proc_Asset_FileChange_Insert";
					objParamters.CommandType = System.Data.CommandType.StoredProcedure;
					// Insert and Update share the same twelve-argument list; Delete is keyed on
					// @FCode alone.
					objParamters.ProcParamters = "@FCode,@OrganCode,@CommID,@RecordID,@NewDepCode,@NewAssetPrice,@CanUseYears,@IsDamage,@IsStop,@IsCheck,@IsDelete,@StopUseDate";
					break;
				case DbParamtersEnum.Update:
					objParamters.CommandText = "Proc_Asset_FileChange_Update";
					objParamters.CommandType = System.Data.CommandType.StoredProcedure;
					objParamters.ProcParamters = "@FCode,@OrganCode,@CommID,@RecordID,@NewDepCode,@NewAssetPrice,@CanUseYears,@IsDamage,@IsStop,@IsCheck,@IsDelete,@StopUseDate";
					break;
				case DbParamtersEnum.Delete:
					objParamters.CommandText = "Proc_Asset_FileChange_Delete";
					objParamters.CommandType = System.Data.CommandType.StoredProcedure;
					objParamters.ProcParamters = "@FCode";
					break;
				case DbParamtersEnum.Filter:
					objParamters.CommandText = "Proc_Asset_FileChange_Filter";
					objParamters.CommandType = System.Data.CommandType.StoredProcedure;
					objParamters.ProcParamters = "@SQLEx";
					// Only the Filter case builds and adds SQLEx; other operations carry no
					// condition string.
					strSQL = GetFilterFields();
					objParamters.Add("SQLEx",strSQL,1000);
					break;
				case DbParamtersEnum.UpdateState:
					break;
			}
			// These twelve fields are added for every operation, even when ProcParamters names
			// fewer of them.
			objParamters.Add("FCode",Item.FCode,36);
			objParamters.Add("OrganCode",Item.OrganCode,36);
			objParamters.Add("CommID",Item.CommID,36);
			objParamters.Add("RecordID",Item.RecordID,36);
			objParamters.Add("NewDepCode",Item.NewDepCode,36);
			objParamters.Add("NewAssetPrice",Item.NewAssetPrice,SqlDbType.Decimal);
			objParamters.Add("CanUseYears",Item.CanUseYears,SqlDbType.Int);
			objParamters.Add("IsDamage",Item.IsDamage,SqlDbType.Int);
			objParamters.Add("IsStop",Item.IsStop,SqlDbType.Int);
			objParamters.Add("IsCheck",Item.IsCheck,SqlDbType.Int);
			objParamters.Add("IsDelete",Item.IsDelete,SqlDbType.Int);
			objParamters.Add("StopUseDate",Item.StopUseDate,36);
			return objParamters;
		}
		/// <summary>
		/// 过滤Item字段，作为SQL语句查询条件。
		/// </summary>
		/// <returns></returns>
		private string GetFilterFields()
		{	
			// Gives an empty string when FCode is null or empty and SQLEx is null.
			System.Text.StringBuilder Msg = new System.Text.StringBuilder("");
			//过滤某个字段。
			if(mItem.FCode != null && mItem.FCode.ToString() != "")
			{
				// Doubling single quotes keeps FCode inside its literal, so X'9 becomes " And
				// Tb_Asset_FileChange.FCode='X''9'".
				Msg.Append(" And Tb_Asset_FileChange.FCode='" + mItem.FCode.ToString().Replace("'", "''") + "'");
			}
			//后加过滤条件。
			if(mItem.SQLEx != null)
			{
				// The caller's SQLEx follows the key clause verbatim and needs its own leading And
				// to join it.
				Msg.Append(mItem.SQLEx.ToString());
			}
			return Msg.ToString();
		}
	}
}
