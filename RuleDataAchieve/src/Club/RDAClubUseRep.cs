/*
 * Builds the DbParamters set for the stored procedure that matches the requested operation on the
 * record in Item. SQLParamters chooses the procedure and parameter list, and for Filter adds SQLEx
 * text that GetFilterFields builds from the same record. Every field of Item is then added
 * whatever the operation, so callers fill Item first.
 */
using System;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Club;
using System.Data;



namespace RuleDataAchieve.Club
{
	#region 资源预约属性定义
	/// <summary>
	/// 资源预约属性定义
	/// </summary>
	public class RDAClubUseRep
	{
		/// <summary>
		/// Read by both methods; a null assigned through Item makes them throw
		/// NullReferenceException.
		/// </summary>
		private TbClubUseRep  mItem;//主对象属性
		
		/// <summary>
		/// 资源预约
		/// </summary>
		public RDAClubUseRep()
		{
            Item = new TbClubUseRep();
		}


		/// <summary>
		/// 主对象属性定义
		/// </summary>
		public TbClubUseRep Item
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
					Parms.CommandText = "Proc_Club_UseRep_Insert";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					Parms.ProcParamters = "@UseRepID,@RepID,@RepCode,@CommID";
					break;
				case DbParamtersEnum.Update: //修改
					Parms.CommandText = "Proc_Club_UseRep_Update";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					Parms.ProcParamters = "@UseRepID,@RepID,@RepCode,@CommID";
					break;
				case DbParamtersEnum.Delete: //删除
					Parms.CommandText = "Proc_Club_UseRep_Delete";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					Parms.ProcParamters = "@UseRepID";
					break;
				case DbParamtersEnum.Filter: //查询
					Parms.CommandText = "Proc_Club_UseRep_Filter";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					Parms.ProcParamters = "@SQLEx";
					s = GetFilterFields();
					Parms.Add("SQLEx", s,1000);
					break;
				case DbParamtersEnum.DeleteMain: //删除
					Parms.CommandText = "Proc_Club_UseRep_DeleteMain";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					// DeleteMain sends RepID and CommID instead of the UseRepID key that Delete
					// sends.
					Parms.ProcParamters = "@RepID,@CommID";
					break;
				case DbParamtersEnum.UpdateState: //修改状态
					break;
			}
			
			
			// Added for every operation after the switch, each with an explicit SQL type; RepCode
			// goes as UniqueIdentifier.
			Parms.Add("UseRepID", Item.UseRepID,SqlDbType.BigInt);
			Parms.Add("RepID", Item.RepID,SqlDbType.BigInt);
			Parms.Add("RepCode", Item.RepCode,SqlDbType.UniqueIdentifier);
			Parms.Add("CommID", Item.CommID,SqlDbType.Int);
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
			
			
			if(mItem.UseRepID!=0)
			{
				// Zero UseRepID adds nothing. Otherwise the number is written without quotes, so
				// UseRepID 9 gives " And UseRepID=9".
				tStrBuild.Append(" And UseRepID="+mItem.UseRepID.ToString());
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
