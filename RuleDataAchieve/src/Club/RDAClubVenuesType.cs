/*
 * Builds the DbParamters set for the stored procedure matching the requested operation on the
 * record in Item. Unlike a numeric ID, the key is the text code VenuesTypeCode. SQLParamters
 * chooses the procedure and parameter list, and for Filter adds SQLEx text that GetFilterFields
 * builds from the same record. All fields of Item are then added for every operation.
 */
using System;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Club;
using System.Data;



namespace RuleDataAchieve.Club
{
	#region 场馆类型属性定义
	/// <summary>
	/// 场馆类型属性定义
	/// </summary>
	public class RDAClubVenuesType
	{
		/// <summary>
		/// Read by both methods; a null assigned through Item makes them throw
		/// NullReferenceException.
		/// </summary>
		private TbClubVenuesType  mItem;//主对象属性
		
		/// <summary>
		/// 场馆类型
		/// </summary>
		public RDAClubVenuesType()
		{
            Item = new TbClubVenuesType();
		}


		/// <summary>
		/// 主对象属性定义
		/// </summary>
		public TbClubVenuesType Item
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
					Parms.CommandText = "Proc_Club_VenuesType_Insert";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					Parms.ProcParamters = "@VenuesTypeCode,@CommID,@VenuesTypeName,@CapacityCount,@VenuesKind,@IsDelete";
					break;
				case DbParamtersEnum.Update: //修改
					Parms.CommandText = "Proc_Club_VenuesType_Update";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					Parms.ProcParamters = "@VenuesTypeCode,@CommID,@VenuesTypeName,@CapacityCount,@VenuesKind,@IsDelete";
					break;
				case DbParamtersEnum.Delete: //删除
					Parms.CommandText = "Proc_Club_VenuesType_Delete";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					// Delete identifies the row only by the text code.
					Parms.ProcParamters = "@VenuesTypeCode";
					break;
				case DbParamtersEnum.Filter: //查询
					Parms.CommandText = "Proc_Club_VenuesType_Filter";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					Parms.ProcParamters = "@SQLEx";
					s = GetFilterFields();
					Parms.Add("SQLEx", s,1000);
					break;
				case DbParamtersEnum.UpdateState: //修改状态
					break;
			}
			
			
			// Added for every operation; the code and name are sized 20 and 50, the rest typed as
			// Int or SmallInt.
			Parms.Add("VenuesTypeCode", Item.VenuesTypeCode,20);
			Parms.Add("CommID", Item.CommID,SqlDbType.Int);
			Parms.Add("VenuesTypeName", Item.VenuesTypeName,50);
			Parms.Add("CapacityCount", Item.CapacityCount,SqlDbType.Int);
			Parms.Add("VenuesKind", Item.VenuesKind,SqlDbType.SmallInt);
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
			
			
			// The key is text, so null rather than zero means no key condition.
			if(mItem.VenuesTypeCode!=null)
			{
				// Single quotes are doubled so the code stays inside its SQL string literal; code
				// A'B gives " And VenuesTypeCode='A''B' ".
				tStrBuild.Append(" And VenuesTypeCode='"+mItem.VenuesTypeCode.ToString().Replace("'", "''")+"' ");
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
