/*
 * Builds the DbParamters set for the stored procedure that matches the requested operation on the
 * record held in Item. SQLParamters picks the procedure and its parameter list, and only for
 * Filter asks GetFilterFields for SQLEx text. Every field of Item is then added as a parameter
 * regardless of the operation. Item must hold the record before the call, since both methods read
 * it through the same field.
 */
using System;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Club;
using System.Data;



namespace RuleDataAchieve.Club
{
	#region 预约条件属性定义
	/// <summary>
	/// 预约条件属性定义
	/// </summary>
	public class RDAClubReserveCondition
	{
		/// <summary>
		/// Shared by SQLParamters and GetFilterFields; the constructor sets it, but a null assigned
		/// through Item makes both throw.
		/// </summary>
		private TbClubReserveCondition  mItem;//主对象属性
		
		/// <summary>
		/// 预约条件
		/// </summary>
		public RDAClubReserveCondition()
		{
            Item = new TbClubReserveCondition();
		}


		/// <summary>
		/// 主对象属性定义
		/// </summary>
		public TbClubReserveCondition Item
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
					Parms.CommandText = "Proc_Club_ReserveCondition_Insert";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					Parms.ProcParamters = "@IID,@OrganCode,@ConsumeType,@ReserveLimit,@StartHour,@StartMinute,@EndHour,@EndMinute";
					break;
				case DbParamtersEnum.Update: //修改
					Parms.CommandText = "Proc_Club_ReserveCondition_Update";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					Parms.ProcParamters = "@IID,@OrganCode,@ConsumeType,@ReserveLimit,@StartHour,@StartMinute,@EndHour,@EndMinute";
					break;
				case DbParamtersEnum.Delete: //删除
					Parms.CommandText = "Proc_Club_ReserveCondition_Delete";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					// Delete is the only case that lists DelUserCode and DelReason, so those two
					// fields go with the key when deleting.
					Parms.ProcParamters = "@IID,@DelUserCode,@DelReason";
					break;
				case DbParamtersEnum.Filter: //查询
					Parms.CommandText = "Proc_Club_ReserveCondition_Filter";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					Parms.ProcParamters = "@SQLEx";
					s = GetFilterFields();
					Parms.Add("SQLEx", s,1000);
					break;
				// Sets no procedure; only the field parameters below are added.
				case DbParamtersEnum.UpdateState: //修改状态
					break;
			}
			
           
			// Added for every operation, delete details included; OrganCode, DelUserCode and
			// DelReason carry sizes 20, 20 and 100.
			Parms.Add("IID", Item.IID,SqlDbType.BigInt);
			Parms.Add("OrganCode", Item.OrganCode,20);
			Parms.Add("ConsumeType", Item.ConsumeType,SqlDbType.SmallInt);
			Parms.Add("ReserveLimit", Item.ReserveLimit,SqlDbType.Int);
			Parms.Add("StartHour", Item.StartHour,SqlDbType.Int);
			Parms.Add("StartMinute", Item.StartMinute,SqlDbType.Int);
			Parms.Add("EndHour", Item.EndHour,SqlDbType.Int);
			Parms.Add("EndMinute", Item.EndMinute,SqlDbType.Int);
			Parms.Add("DelDate", Item.DelDate,SqlDbType.DateTime);
			Parms.Add("DelUserCode", Item.DelUserCode,20);
			Parms.Add("DelReason", Item.DelReason,100);
		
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
			
			
			// An IID of 0 adds no condition; IID 7 gives " And IID='7'", with the number quoted as
			// text.
			if(mItem.IID!=0)
			{
				tStrBuild.Append(" And IID='"+mItem.IID.ToString()+"'");
			}

			// Extra condition text from Item is appended unchanged after the key condition.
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
