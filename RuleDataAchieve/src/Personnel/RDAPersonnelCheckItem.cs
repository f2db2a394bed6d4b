/*
 * Maps an attendance item entity to stored-procedure parameters: its deduction flag, percentage,
 * fixed amount, bound flag and organisation. SQLParamters sets the procedure and parameter-name
 * list per operation, then adds all eight fields in every case. The filter branch passes an SQLEx
 * condition that GetFilterFields builds from CheckItemCode and any extra text on the same entity.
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
	///考勤项目;index:CheckItemCode
	/// </summary>
	public class RDAPersonnelCheckItem
	{

		 /// <summary>
		 /// Shared by Item and GetFilterFields. The constructor replaces the null start value with
		 /// a new entity.
		 /// </summary>
		 private DBComTables.Personnel.TbPersonnelCheckItem mItem = null;


		public RDAPersonnelCheckItem()
		{
			Item = new DBComTables.Personnel.TbPersonnelCheckItem();
		}
		/// <summary>
		/// 考勤项目实体
		/// </summary>
         public TbPersonnelCheckItem Item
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
						p.CommandText = "Proc_Personnel_CheckItem_Insert";
						p.CommandType = CommandType.StoredProcedure;
						// Insert and Update share this list, key included. Each name matches one
						// Add after the switch, spelled without the @.
						p.ProcParamters = "@CheckItemCode,@CheckItemName,@ItemCode,@IsDeduct,@PayPercent,@PayFixed,@DeductBound,@OrganCode";
					}
					break;
				//修改
				case DbParamtersEnum.Update:
					{
						p.CommandText = "Proc_Personnel_CheckItem_Update";
						p.CommandType = CommandType.StoredProcedure;
						p.ProcParamters = "@CheckItemCode,@CheckItemName,@ItemCode,@IsDeduct,@PayPercent,@PayFixed,@DeductBound,@OrganCode";
					}
					break;
				//移除
				case DbParamtersEnum.Delete:
					{
						p.CommandText = "Proc_Personnel_CheckItem_Delete";
						p.CommandType = CommandType.StoredProcedure;
						// Delete names only the GUID key.
						p.ProcParamters = "@CheckItemCode";
					}
					break;
				//过滤筛选
				case DbParamtersEnum.Filter:
					{
						p.CommandText = "Proc_Personnel_CheckItem_Filter";
						p.CommandType = CommandType.StoredProcedure;
						p.ProcParamters = "@SQLEx";
						// Built from the current Item, so CheckItemCode and SQLEx must be set
						// before this call.
						attr = this.GetFilterFields();
						p.Add("SQLEx", attr, 1000);
					}
					break;
				case DbParamtersEnum.UpdateState:
					// UpdateState sets no procedure, leaving only the field parameters.
					break;

			}
			//CheckItemCode
			p.Add("CheckItemCode",Item.CheckItemCode,SqlDbType.UniqueIdentifier);
			//CheckItemName
			p.Add("CheckItemName",Item.CheckItemName,40);
			//ItemCode
			p.Add("ItemCode",Item.ItemCode,20);
			//扣款标识
			p.Add("IsDeduct",Item.IsDeduct,1);
			//扣款百分比
			p.Add("PayPercent",Item.PayPercent,8);
			//扣款固定值
			p.Add("PayFixed",Item.PayFixed,8);
			//扣款上下限
			p.Add("DeductBound",Item.DeductBound,1);
			//公司ID
			p.Add("OrganCode",Item.OrganCode,20);
			// CheckItemCode goes as UniqueIdentifier. PayPercent and PayFixed use the numeric
			// overload with 8, IsDeduct and DeductBound with 1, and the name 40.
			return p;
		}


		/// <summary>
		/// 获得条件字段
		/// </summary>
		private string GetFilterFields()
		{
			StringBuilder sb = new StringBuilder(@"");
			//CheckItemCode
			if (mItem.CheckItemCode!= null)
			{
			    // When the key check passes, the code adds " And CheckItemCode='<guid text>'". The
			    // leading And lets more conditions follow.
			    sb.Append(" And CheckItemCode='" + mItem.CheckItemCode.ToString() + "'");
			}
			if (mItem.SQLEx != null)
			{
				// Extra SQLEx text is appended after the key condition. If neither is present, the
				// method returns an empty string.
				sb.Append(mItem.SQLEx.ToString());
			}
			return sb.ToString();
		}
     }
}
