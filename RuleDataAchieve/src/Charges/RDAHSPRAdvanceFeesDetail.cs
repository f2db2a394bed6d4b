/*
 * Turns the record held in Item into a DbParamters set for the stored procedure that matches the
 * requested operation. SQLParamters sets the procedure name, command type and parameter list for
 * each operation. For the four query operations it also calls GetFilterFields, which reads the
 * same record to build the SQLEx condition text. After the switch every field of the record is
 * added as a typed parameter whatever the operation, so callers fill Item before asking for
 * parameters.
 */
using System;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Charges;
using System.Data;



namespace RuleDataAchieve.Charges
{
	#region 代扣详单管理属性定义
	/// <summary>
	/// 代扣详单管理属性定义
	/// </summary>
	public class RDAHSPRAdvanceFeesDetail
	{
		/// <summary>
		/// Shared by SQLParamters and GetFilterFields. The constructor fills it, but the Item
		/// setter accepts null, and both methods would then throw NullReferenceException.
		/// </summary>
		private TbHSPRAdvanceFeesDetail  mItem;//主对象属性
		
		/// <summary>
		/// 代扣详单管理
		/// </summary>
		public RDAHSPRAdvanceFeesDetail()
		{
            Item = new TbHSPRAdvanceFeesDetail();
		}


		/// <summary>
		/// 主对象属性定义
		/// </summary>
		public TbHSPRAdvanceFeesDetail Item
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
			
			// Only the procedure name, command type and ProcParamters list differ per case;
			// UpdateState, and any value with no case, leaves CommandText unset while still
			// getting every field added below.
			switch(Type)
			{
				
				case DbParamtersEnum.Insert: //增加
					Parms.CommandText = "Proc_HSPR_AdvanceFeesDetail_Insert";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					Parms.ProcParamters = "@RecdID,@CommID,@CostID,@CustID,@RoomID,@FeesID,@ReceID,@ChargeMode,@AccountWay,@ChargeAmount,@LateFeeAmount,@ChargeDate,@FeesMemo,@IsDelete";
					break;
				case DbParamtersEnum.Update: //修改
					Parms.CommandText = "Proc_HSPR_AdvanceFeesDetail_Update";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					Parms.ProcParamters = "@RecdID,@CommID,@CostID,@CustID,@RoomID,@FeesID,@ReceID,@ChargeMode,@AccountWay,@ChargeAmount,@LateFeeAmount,@ChargeDate,@FeesMemo,@IsDelete";
					break;
				case DbParamtersEnum.Delete: //删除
					Parms.CommandText = "Proc_HSPR_AdvanceFeesDetail_Delete";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					Parms.ProcParamters = "@RecdID";
					break;
				case DbParamtersEnum.Filter: //查询
					Parms.CommandText = "Proc_HSPR_AdvanceFeesDetail_Filter";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					Parms.ProcParamters = "@SQLEx";
					// Filter, ListFilter, SearchFilter and GetMaxNum all send the text from
					// GetFilterFields as SQLEx with size 1000.
					s = GetFilterFields();
					Parms.Add("SQLEx", s,1000);
					break;
				case DbParamtersEnum.ListFilter: //查询
					// ListFilter sends the same SQLEx filter but names a different procedure from
					// the other query cases.
					Parms.CommandText = "Proc_HSPR_FeesTDetail_Filter";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					Parms.ProcParamters = "@SQLEx";
					s = GetFilterFields();
					Parms.Add("SQLEx", s,1000);
					break;
				case DbParamtersEnum.SearchFilter: //查询
					Parms.CommandText = "Proc_HSPR_AdvanceFeesDetail_SearchFilter";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					Parms.ProcParamters = "@SQLEx";
					s = GetFilterFields();
					Parms.Add("SQLEx", s,1000);
					break;
				
				case DbParamtersEnum.GetMaxNum: //查询
					Parms.CommandText = "Proc_HSPR_AdvanceFeesDetail_GetMaxNum";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					// GetMaxNum lists CommID beside SQLEx, so Item.CommID travels with the filter
					// text.
					Parms.ProcParamters = "@CommID,@SQLEx";
					s = GetFilterFields();
					Parms.Add("SQLEx", s,1000);
					break;
				case DbParamtersEnum.UpdateState: //修改状态
					break;
			}
			
			
			// Added for every operation after the switch; ChargeMode and FeesMemo pass sizes 20
			// and 30, the others explicit SQL types.
			Parms.Add("RecdID", Item.RecdID,SqlDbType.BigInt);
			Parms.Add("CommID", Item.CommID,SqlDbType.Int);
			Parms.Add("CostID", Item.CostID,SqlDbType.BigInt);
			Parms.Add("CustID", Item.CustID,SqlDbType.BigInt);
			Parms.Add("RoomID", Item.RoomID,SqlDbType.BigInt);
			Parms.Add("FeesID", Item.FeesID,SqlDbType.BigInt);
			Parms.Add("ReceID", Item.ReceID,SqlDbType.BigInt);
			Parms.Add("ChargeMode", Item.ChargeMode,20);
			Parms.Add("AccountWay", Item.AccountWay,SqlDbType.SmallInt);
			Parms.Add("ChargeAmount", Item.ChargeAmount,SqlDbType.Decimal);
			Parms.Add("LateFeeAmount", Item.LateFeeAmount,SqlDbType.Decimal);
			Parms.Add("ChargeDate", Item.ChargeDate,SqlDbType.DateTime);
			Parms.Add("FeesMemo", Item.FeesMemo,30);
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
			
			
			// A zero RecdID adds no condition. RecdID 42 with SQLEx null gives " And RecdID='42'",
			// and RecdID 0 with SQLEx null gives an empty string.
			if(mItem.RecdID!=0)
			{
				tStrBuild.Append(" And RecdID='"+mItem.RecdID.ToString()+"'");
			}

			// Appended unchanged with no separator right after the key condition.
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
