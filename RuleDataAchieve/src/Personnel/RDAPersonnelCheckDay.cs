/*
 * Maps a monthly hours entry, keyed by IID and scoped by organisation, year, month and role class,
 * to stored-procedure parameters. SQLParamters sets the procedure and name list per operation,
 * then adds all six fields in every case. The filter branch adds an SQLEx condition that
 * GetFilterFields builds from IID and any extra text on the same entity.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Personnel;

namespace RuleDataAchieve.Personnel
{
	/// <summary>
	///首次考勤前小时数;index:IID
	/// </summary>
	public class RDAPersonnelCheckDay
	{

		 /// <summary>
		 /// Backing field for Item, also read directly by GetFilterFields. It is set to a new
		 /// entity in the constructor.
		 /// </summary>
		 private DBComTables.Personnel.TbPersonnelCheckDay mItem = null;


		public RDAPersonnelCheckDay()
		{
			Item = new DBComTables.Personnel.TbPersonnelCheckDay();
		}
		/// <summary>
		/// 首次考勤前小时数实体
		/// </summary>
         public TbPersonnelCheckDay Item
		{
            get { return mItem; }
			set { mItem = value; }
		}

		/// <summary>
		/// 得到SQL参数对象
		/// </summary>
		/// <param name="Type">SQL操作类型枚举</param>
		/// <returns>SQL参数对象</returns>
		public DbParamters SQLParamters(DbParamtersEnum Type)
		{
			StringBuilder sb = new StringBuilder(@"");
			DbParamters p = new DbParamters();
			string attr = "";

			switch (Type)
			{
				//添加
				case DbParamtersEnum.Insert:
					{
						p.CommandText = "Proc_Personnel_CheckDay_Insert";
						p.CommandType = CommandType.StoredProcedure;
						// Insert passes IID from the entity, just as Update does, and both lists
						// match the Add calls after the switch.
						p.ProcParamters = "@IID,@OrganCode,@Year,@Month,@Count,@RoleClassCode";
					}
					break;
				//修改
				case DbParamtersEnum.Update:
					{
						p.CommandText = "Proc_Personnel_CheckDay_Update";
						p.CommandType = CommandType.StoredProcedure;
						p.ProcParamters = "@IID,@OrganCode,@Year,@Month,@Count,@RoleClassCode";
					}
					break;
				//移除
				case DbParamtersEnum.Delete:
					{
						p.CommandText = "Proc_Personnel_CheckDay_Delete";
						p.CommandType = CommandType.StoredProcedure;
						// Delete keys on IID only.
						p.ProcParamters = "@IID";
					}
					break;
				//过滤筛选
				case DbParamtersEnum.Filter:
					{
						p.CommandText = "Proc_Personnel_CheckDay_Filter";
						p.CommandType = CommandType.StoredProcedure;
						p.ProcParamters = "@SQLEx";
						// The condition reads the current Item, so IID and SQLEx must be set
						// before this call.
						attr = this.GetFilterFields();
						p.Add("SQLEx", attr, 1000);
					}
					break;
				case DbParamtersEnum.UpdateState:
					// UpdateState sets no procedure.
					break;

			}
			//首次考勤前小时数ID
			p.Add("IID",Item.IID,SqlDbType.BigInt);
			//所属机构
			p.Add("OrganCode",Item.OrganCode,20);
			//考勤年份
			p.Add("Year",Item.Year,4);
			//考勤月份
			p.Add("Month",Item.Month,2);
			//小时数
			p.Add("Count",Item.Count,5);
			//角色分类编码_本新增-同分类小时限制
			p.Add("RoleClassCode",Item.RoleClassCode,20);
			// IID goes as BigInt. Year, Month and Count go through the numeric overload with 4, 2
			// and 5 rather than an integer SqlDbType.
			return p;
		}


		/// <summary>
		/// 获得条件字段
		/// </summary>
		private string GetFilterFields()
		{
			StringBuilder sb = new StringBuilder(@"");
			//首次考勤前小时数ID
			if (mItem.IID != 0)
			{
			    // IID 0 means no key condition. IID 7 gives " And IID='7'".
			    sb.Append(" And IID='" + mItem.IID.ToString() + "'");
			}
			if (mItem.SQLEx != null)
			{
				// Extra SQLEx text follows unchanged. With IID 0 and no SQLEx, the result is
				// empty.
				sb.Append(mItem.SQLEx.ToString());
			}
			return sb.ToString();
		}
     }
}
