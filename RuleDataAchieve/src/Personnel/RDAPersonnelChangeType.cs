/*
 * Builds the stored-procedure call descriptor for a personnel change type record held in Item.
 * SQLParamters picks the procedure name and parameter list from the operation type, then adds
 * Item's four field values for every operation. For Filter it also adds a condition string that
 * GetFilterFields builds from the ID and the SQLEx text.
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
	///人事异动形态表;index:ID
	/// </summary>
	public class RDAPersonnelChangeType
	{

		 private DBComTables.Personnel.TbPersonnelChangeType mItem = null;


		public RDAPersonnelChangeType()
		{
			// Gives Item a non-null default, which SQLParamters and GetFilterFields need because
			// they read its fields without checks.
			Item = new DBComTables.Personnel.TbPersonnelChangeType();
		}
		/// <summary>
		/// 人事异动形态表实体
		/// </summary>
         public TbPersonnelChangeType Item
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

			// UpdateState, or any other value, leaves CommandText and CommandType unset, so only
			// the field parameters are added.
			switch (Type)
			{
				//添加
				case DbParamtersEnum.Insert:
					{
						p.CommandText = "Proc_Personnel_ChangeType_Insert";
						p.CommandType = CommandType.StoredProcedure;
						p.ProcParamters = "@ID,@ChangeTypeName,@ChangeTypeCode,@ChangeIsARR";
					}
					break;
				//修改
				case DbParamtersEnum.Update:
					{
						p.CommandText = "Proc_Personnel_ChangeType_Update";
						p.CommandType = CommandType.StoredProcedure;
						p.ProcParamters = "@ID,@ChangeTypeName,@ChangeTypeCode,@ChangeIsARR";
					}
					break;
				//移除
				case DbParamtersEnum.Delete:
					{
						p.CommandText = "Proc_Personnel_ChangeType_Delete";
						p.CommandType = CommandType.StoredProcedure;
						p.ProcParamters = "@ID";
					}
					break;
				//过滤筛选
				case DbParamtersEnum.Filter:
					{
						p.CommandText = "Proc_Personnel_ChangeType_Filter";
						p.CommandType = CommandType.StoredProcedure;
						p.ProcParamters = "@SQLEx";
						attr = this.GetFilterFields();
						// The condition text is added with size 1000.
						p.Add("SQLEx", attr, 1000);
					}
					break;
				case DbParamtersEnum.UpdateState:
					break;

			}
			//ID
			p.Add("ID",Item.ID,SqlDbType.Int);
			//名称
			p.Add("ChangeTypeName",Item.ChangeTypeName,100);
			//编号
			p.Add("ChangeTypeCode",Item.ChangeTypeCode,20);
			//是否工龄
			p.Add("ChangeIsARR",Item.ChangeIsARR,SqlDbType.Bit);
			// The four field parameters are added after the switch, so Delete and Filter carry
			// them as well.
			return p;
		}


		/// <summary>
		/// 获得条件字段
		/// </summary>
		private string GetFilterFields()
		{
			StringBuilder sb = new StringBuilder(@"");
			//ID
			if (mItem.ID != 0)
			{
			    // An ID of 7 appends " And ID='7'", while an ID of 0 adds no ID condition.
			    sb.Append(" And ID='" + mItem.ID.ToString() + "'");
			}
			if (mItem.SQLEx != null)
			{
				// SQLEx is appended verbatim after the ID condition.
				sb.Append(mItem.SQLEx.ToString());
			}
			// Returns an empty string when ID is 0 and SQLEx is null.
			return sb.ToString();
		}
     }
}
