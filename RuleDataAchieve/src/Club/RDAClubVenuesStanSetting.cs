/*
 * Builds the DbParamters set for the stored procedure that matches the requested operation on the
 * record in Item. SQLParamters chooses the procedure and parameter list, and for Filter adds SQLEx
 * text that GetFilterFields builds from the same record. Every field of Item is then added as a
 * typed parameter for any operation, so Item is filled first.
 */
using System;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Club;
using System.Data;



namespace RuleDataAchieve.Club
{
	#region 场馆标准收费设置属性定义
	/// <summary>
	/// 场馆标准收费设置属性定义
	/// </summary>
	public class RDAClubVenuesStanSetting
	{
		/// <summary>
		/// Read by both methods; a null assigned through Item makes them throw
		/// NullReferenceException.
		/// </summary>
		private TbClubVenuesStanSetting  mItem;//主对象属性
		
		/// <summary>
		/// 场馆标准收费设置
		/// </summary>
		public RDAClubVenuesStanSetting()
		{
            Item = new TbClubVenuesStanSetting();
		}


		/// <summary>
		/// 主对象属性定义
		/// </summary>
		public TbClubVenuesStanSetting Item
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
					Parms.CommandText = "Proc_Club_VenuesStanSetting_Insert";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					Parms.ProcParamters = "@IID,@CommID,@VenuesID,@StanID,@CostID,@ChangeDate,@IsDelete";
					break;
				case DbParamtersEnum.Update: //修改
					Parms.CommandText = "Proc_Club_VenuesStanSetting_Update";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					Parms.ProcParamters = "@IID,@CommID,@VenuesID,@StanID,@CostID,@ChangeDate,@IsDelete";
					break;
				case DbParamtersEnum.Delete: //删除
					Parms.CommandText = "Proc_Club_VenuesStanSetting_Delete";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					// Delete lists only the IID key.
					Parms.ProcParamters = "@IID";
					break;
				case DbParamtersEnum.Filter: //查询
					Parms.CommandText = "Proc_Club_VenuesStanSetting_Filter";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					Parms.ProcParamters = "@SQLEx";
					s = GetFilterFields();
					Parms.Add("SQLEx", s,1000);
					break;
				case DbParamtersEnum.UpdateState: //修改状态
					break;
			}
			
			
			// Added after the switch for every operation; CommID is sent as BigInt here, and
			// ChangeDate as DateTime.
			Parms.Add("IID", Item.IID,SqlDbType.BigInt);
			Parms.Add("CommID", Item.CommID,SqlDbType.BigInt);
			Parms.Add("VenuesID", Item.VenuesID,SqlDbType.BigInt);
			Parms.Add("StanID", Item.StanID,SqlDbType.BigInt);
			Parms.Add("CostID", Item.CostID,SqlDbType.BigInt);
			Parms.Add("ChangeDate", Item.ChangeDate,SqlDbType.DateTime);
			Parms.Add("IsDelete", Item.IsDelete,SqlDbType.SmallInt);
		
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
			
			
			if(mItem.IID!=0)
			{
				// A zero IID adds nothing. Otherwise the number goes in unquoted with a trailing
				// space, so IID 5 gives " And IID=5 ".
				tStrBuild.Append(" And IID="+mItem.IID.ToString()+" ");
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
