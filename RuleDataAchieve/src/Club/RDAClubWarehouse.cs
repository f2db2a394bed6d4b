/*
 * Builds the DbParamters set for the stored procedure that matches the requested operation on the
 * record in Item. SQLParamters chooses the procedure name and parameter list, and for Filter adds
 * SQLEx text that GetFilterFields builds from the same record. Every field of Item is then added
 * as a parameter whatever the operation, so callers fill Item first.
 */
using System;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Club;
using System.Data;



namespace RuleDataAchieve.Club
{
	#region 仓库类型属性定义
	/// <summary>
	/// 仓库类型属性定义
	/// </summary>
	public class RDAClubWarehouse
	{
		/// <summary>
		/// Read by SQLParamters and GetFilterFields; a null assigned through Item makes both throw
		/// NullReferenceException.
		/// </summary>
		private TbClubWarehouse  mItem;//主对象属性
		
		/// <summary>
		/// 仓库类型
		/// </summary>
		public RDAClubWarehouse()
		{
            Item = new TbClubWarehouse();
		}


		/// <summary>
		/// 主对象属性定义
		/// </summary>
		public TbClubWarehouse Item
		{
			get { return mItem; }
			set { mItem = value; }
		}
	
	
	
		#region 对象查询过滤数据库参数集
		/// <summary>
		/// 对象查询过滤数据库参数集
		/// </summary>
		public DbParamters SQLParamters(DbParamtersEnum Type)
		{
			StringBuilder tStrBuild=new StringBuilder("");//查询SQL
			DbParamters Parms=new DbParamters();
			
			string s = "";
			
			switch(Type)
			{
				
				case DbParamtersEnum.Insert: //增加
					Parms.CommandText = "Proc_Club_Warehouse_Insert";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					Parms.ProcParamters = "@WareHouseID,@OrganCode,@CommID,@WareHouseCode,@WareHouseName,@IsDelete,@IsDefault,@IsOrgan";
					break;
				case DbParamtersEnum.Update: //修改
					Parms.CommandText = "Proc_Club_Warehouse_Update";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					Parms.ProcParamters = "@WareHouseID,@OrganCode,@CommID,@WareHouseCode,@WareHouseName,@IsDelete,@IsDefault,@IsOrgan";
					break;
				case DbParamtersEnum.Delete: //删除
					Parms.CommandText = "Proc_Club_Warehouse_Delete";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					// Delete lists only the WareHouseID key, though every field is still added
					// below.
					Parms.ProcParamters = "@WareHouseID";
					break;
				case DbParamtersEnum.Filter: //查询
					Parms.CommandText = "Proc_Club_Warehouse_Filter";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					Parms.ProcParamters = "@SQLEx";
					s = GetFilterFields();
					Parms.Add("SQLEx", s,1000);
					break;
				case DbParamtersEnum.UpdateState: //修改状态
					break;
			}
			
			
			// Added after the switch for every operation; OrganCode, WareHouseCode and
			// WareHouseName are sized 20, 20 and 50, and IsOrgan goes as Int while the other flags
			// go as SmallInt.
			Parms.Add("WareHouseID", Item.WareHouseID,SqlDbType.BigInt);
			Parms.Add("OrganCode", Item.OrganCode,20);
			Parms.Add("CommID", Item.CommID,SqlDbType.Int);
			Parms.Add("WareHouseCode", Item.WareHouseCode,20);
			Parms.Add("WareHouseName", Item.WareHouseName,50);
			Parms.Add("IsDelete", Item.IsDelete,SqlDbType.SmallInt);
			Parms.Add("IsDefault", Item.IsDefault,SqlDbType.SmallInt);
			Parms.Add("IsOrgan", Item.IsOrgan,SqlDbType.Int);
		
			return Parms;
		}

		#endregion
		
		
        #region 获取过滤查询字段
        /// <summary>
		/// 获取过滤查询字段
		/// </summary>
		private string GetFilterFields()
		{
			StringBuilder tStrBuild=new StringBuilder("");//查询SQL
			
			
			if(mItem.WareHouseID!=0)
			{
				// A zero WareHouseID adds no condition. WareHouseID 4 gives " And
				// WareHouseID='4'", with the number quoted as text.
				tStrBuild.Append(" And WareHouseID='"+mItem.WareHouseID.ToString()+"'");
			}

			if(mItem.SQLEx!=null)
			{
				// Appended unchanged after the key condition.
				tStrBuild.Append(mItem.SQLEx.ToString());
			}
			
			
			return tStrBuild.ToString();
		}
		#endregion

	}
	#endregion
}
