/*
 * Builds the DbParamters set for the stored procedure that matches the requested operation on the
 * record in Item. SQLParamters chooses the procedure and parameter list, and only for Filter adds
 * SQLEx text built by GetFilterFields from the same record. All fields of Item are then added as
 * parameters for every operation, so Item is filled first.
 */
using System;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Club;
using System.Data;



namespace RuleDataAchieve.Club
{
	#region 仓库安全数属性定义
	/// <summary>
	/// 仓库安全数属性定义
	/// </summary>
	public class RDAClubStoreSafeCount
	{
		/// <summary>
		/// Read by both SQLParamters and GetFilterFields; a null assigned through Item makes them
		/// throw NullReferenceException.
		/// </summary>
		private TbClubStoreSafeCount  mItem;//主对象属性
		
		/// <summary>
		/// 仓库安全数
		/// </summary>
		public RDAClubStoreSafeCount()
		{
            Item = new TbClubStoreSafeCount();
		}


		/// <summary>
		/// 主对象属性定义
		/// </summary>
		public TbClubStoreSafeCount Item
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
					Parms.CommandText = "Proc_Club_StoreSafeCount_Insert";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					Parms.ProcParamters = "@InfoId,@OrganCode,@CommID,@WareHouseID,@MerchID,@SafeCount";
					break;
				case DbParamtersEnum.Update: //修改
					Parms.CommandText = "Proc_Club_StoreSafeCount_Update";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					Parms.ProcParamters = "@InfoId,@OrganCode,@CommID,@WareHouseID,@MerchID,@SafeCount";
					break;
				case DbParamtersEnum.Delete: //删除
					Parms.CommandText = "Proc_Club_StoreSafeCount_Delete";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					// Delete lists only the InfoId key, though every field is still added below.
					Parms.ProcParamters = "@InfoId";
					break;
				case DbParamtersEnum.Filter: //查询
					Parms.CommandText = "Proc_Club_StoreSafeCount_Filter";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					Parms.ProcParamters = "@SQLEx";
					s = GetFilterFields();
					Parms.Add("SQLEx", s,1000);
					break;
				case DbParamtersEnum.UpdateState: //修改状态
					break;
			}
			
			
			// Added after the switch whatever the operation; OrganCode is the only sized text
			// parameter, with size 20.
			Parms.Add("InfoId", Item.InfoId,SqlDbType.BigInt);
			Parms.Add("OrganCode", Item.OrganCode,20);
			Parms.Add("CommID", Item.CommID,SqlDbType.Int);
			Parms.Add("WareHouseID", Item.WareHouseID,SqlDbType.BigInt);
			Parms.Add("MerchID", Item.MerchID,SqlDbType.BigInt);
			Parms.Add("SafeCount", Item.SafeCount,SqlDbType.Int);
		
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
			
			
			// A zero InfoId skips the key. InfoId 15 gives " And
			// Tb_Club_StoreSafeCount.InfoId='15'"; the column is qualified by its table name, so
			// the text fits only a query where that table is in scope.
			if(mItem.InfoId!=0)
			{
				tStrBuild.Append(" And Tb_Club_StoreSafeCount.InfoId='"+mItem.InfoId.ToString()+"'");
			}

			// Appended unchanged after the key condition.
			if(mItem.SQLEx!=null)
			{
				tStrBuild.Append(mItem.SQLEx.ToString());
			}
			
			
			return tStrBuild.ToString();
		}
		#endregion

	}
	#endregion
}
