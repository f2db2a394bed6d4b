/*
 * Maps a shift scheme entity to stored-procedure parameters: its begin and end values, begin and
 * end minutes, owning organisation and four meal flags. SQLParamters chooses the procedure and
 * parameter-name list for insert, update, delete or filter, then adds all twelve fields in every
 * case. A filter also receives an SQLEx string that GetFilterFields builds from CheckClassCode and
 * any extra text on the same entity.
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
	///班次方案;index:CheckClassCode
	/// </summary>
	public class RDAPersonnelCheckClass
	{

		 /// <summary>
		 /// Holds the entity read by both SQLParamters and GetFilterFields. The constructor sets it
		 /// to a new instance.
		 /// </summary>
		 private DBComTables.Personnel.TbPersonnelCheckClass mItem = null;


		public RDAPersonnelCheckClass()
		{
			Item = new DBComTables.Personnel.TbPersonnelCheckClass();
		}
		/// <summary>
		/// 班次方案实体
		/// </summary>
         public TbPersonnelCheckClass Item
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
						p.CommandText = "Proc_Personnel_CheckClass_Insert";
						p.CommandType = CommandType.StoredProcedure;
						// Insert and Update share this list. CheckClassCode is sent on insert too,
						// so the key comes from the entity. Each name matches one Add after the
						// switch, spelled without the @.
						p.ProcParamters = "@CheckClassCode,@CheckClassName,@ClassTimeBegin,@ClassTimeEnd,@ClassDescribe,@BeginMinute,@EndMinute,@OrganCode,@Supper,@Lunch,@Breakfast,@NightNosh";
					}
					break;
				//修改
				case DbParamtersEnum.Update:
					{
						p.CommandText = "Proc_Personnel_CheckClass_Update";
						p.CommandType = CommandType.StoredProcedure;
						p.ProcParamters = "@CheckClassCode,@CheckClassName,@ClassTimeBegin,@ClassTimeEnd,@ClassDescribe,@BeginMinute,@EndMinute,@OrganCode,@Supper,@Lunch,@Breakfast,@NightNosh";
					}
					break;
				//移除
				case DbParamtersEnum.Delete:
					{
						p.CommandText = "Proc_Personnel_CheckClass_Delete";
						p.CommandType = CommandType.StoredProcedure;
						// Delete names only the GUID key.
						p.ProcParamters = "@CheckClassCode";
					}
					break;
				//过滤筛选
				case DbParamtersEnum.Filter:
					{
						p.CommandText = "Proc_Personnel_CheckClass_Filter";
						p.CommandType = CommandType.StoredProcedure;
						p.ProcParamters = "@SQLEx";
						// The filter text reads the current Item, so CheckClassCode and SQLEx must
						// be set before this call.
						attr = this.GetFilterFields();
						p.Add("SQLEx", attr, 1000);
					}
					break;
				case DbParamtersEnum.UpdateState:
					// UpdateState sets no procedure, leaving just the field parameters.
					break;

			}
			//编码
			p.Add("CheckClassCode",Item.CheckClassCode,SqlDbType.UniqueIdentifier);
			//班次名称
			p.Add("CheckClassName",Item.CheckClassName,40);
			//班次开始
			p.Add("ClassTimeBegin",Item.ClassTimeBegin,SqlDbType.Int);
			//班次结束
			p.Add("ClassTimeEnd",Item.ClassTimeEnd,SqlDbType.Int);
			//描述
			p.Add("ClassDescribe",Item.ClassDescribe,200);
			//上班时间
			p.Add("BeginMinute",Item.BeginMinute,SqlDbType.Int);
			//下班时间
			p.Add("EndMinute",Item.EndMinute,SqlDbType.Int);
			//所属机构
			p.Add("OrganCode",Item.OrganCode,20);
			//夜宵指标
			p.Add("Supper",Item.Supper,1);
			//午餐指标
			p.Add("Lunch",Item.Lunch,1);
			//早餐指标
			p.Add("Breakfast",Item.Breakfast,1);
			//消夜指标
			p.Add("NightNosh",Item.NightNosh,1);
			// ClassTimeBegin, ClassTimeEnd, BeginMinute and EndMinute go as Int, and
			// CheckClassCode as UniqueIdentifier. The four meal flags use the numeric overload
			// with 1, the name 40, the description 200 and the organisation 20.
			return p;
		}


		/// <summary>
		/// 获得条件字段
		/// </summary>
		private string GetFilterFields()
		{
			StringBuilder sb = new StringBuilder(@"");
			//编码
			if (mItem.CheckClassCode!= null)
			{
			    // When the key check passes, the code adds " And CheckClassCode='<guid text>'".
			    // The leading And lets further conditions follow.
			    sb.Append(" And CheckClassCode='" + mItem.CheckClassCode.ToString() + "'");
			}
			if (mItem.SQLEx != null)
			{
				// Extra SQLEx text is appended after the key condition, as is.
				sb.Append(mItem.SQLEx.ToString());
			}
			return sb.ToString();
		}
     }
}
