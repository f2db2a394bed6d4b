/*
 * Builds the DbParamters set for the stored procedure matching the requested operation on the
 * record in Item. SQLParamters chooses the procedure name and parameter list, and for Filter adds
 * SQLEx text that GetFilterFields builds from the same record. Every field of Item is then added
 * as a parameter for any operation, so callers set Item first.
 */
using System;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Club;
using System.Data;



namespace RuleDataAchieve.Club
{
	#region 供应商信息属性定义
	/// <summary>
	/// 供应商信息属性定义
	/// </summary>
	public class RDAClubSupplier
	{
		/// <summary>
		/// Read by both methods; a null assigned through Item makes them throw
		/// NullReferenceException.
		/// </summary>
		private TbClubSupplier  mItem;//主对象属性
		
		/// <summary>
		/// 供应商信息
		/// </summary>
		public RDAClubSupplier()
		{
            Item = new TbClubSupplier();
		}


		/// <summary>
		/// 主对象属性定义
		/// </summary>
		public TbClubSupplier Item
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
					Parms.CommandText = "Proc_Club_Supplier_Insert";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					Parms.ProcParamters = "@SupplierID,@OrganCode,@SupplierName,@SupplierSpell,@ContactName,@ContactTel,@ContactAddress,@IsDefault,@IsDelete";
					break;
				case DbParamtersEnum.Update: //修改
					Parms.CommandText = "Proc_Club_Supplier_Update";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					Parms.ProcParamters = "@SupplierID,@OrganCode,@SupplierName,@SupplierSpell,@ContactName,@ContactTel,@ContactAddress,@IsDefault,@IsDelete";
					break;
				case DbParamtersEnum.Delete: //删除
					Parms.CommandText = "Proc_Club_Supplier_Delete";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					// Delete lists only the SupplierID key.
					Parms.ProcParamters = "@SupplierID";
					break;
				case DbParamtersEnum.Filter: //查询
					Parms.CommandText = "Proc_Club_Supplier_Filter";
					Parms.CommandType = System.Data.CommandType.StoredProcedure;
					Parms.ProcParamters = "@SQLEx";
					s = GetFilterFields();
					Parms.Add("SQLEx", s,1000);
					break;
				case DbParamtersEnum.UpdateState: //修改状态
					break;
			}
			
			
			// Added for every operation; the text fields carry sizes 20 for OrganCode, 50 for
			// name, spell, contact name and phone, and 200 for the address.
			Parms.Add("SupplierID", Item.SupplierID,SqlDbType.BigInt);
			Parms.Add("OrganCode", Item.OrganCode,20);
			Parms.Add("SupplierName", Item.SupplierName,50);
			Parms.Add("SupplierSpell", Item.SupplierSpell,50);
			Parms.Add("ContactName", Item.ContactName,50);
			Parms.Add("ContactTel", Item.ContactTel,50);
			Parms.Add("ContactAddress", Item.ContactAddress,200);
			Parms.Add("IsDefault", Item.IsDefault,SqlDbType.SmallInt);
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
			

			// A zero SupplierID adds no key condition. SupplierID 3 gives " And
			// Tb_Club_Supplier.SupplierID='3'", qualified by table name, so it fits only a query
			// where that table is in scope.
			if(mItem.SupplierID!=0)
			{
				tStrBuild.Append(" And Tb_Club_Supplier.SupplierID='"+mItem.SupplierID.ToString()+"'");
			}

			// Appended unchanged after any key condition.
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
