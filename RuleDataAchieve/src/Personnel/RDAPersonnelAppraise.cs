/*
 * Wraps one personnel appraisal entity and turns it into the description of a stored-procedure
 * call for insert, update, delete or filter. A caller fills Item, then calls SQLParamters with an
 * operation. The switch picks the procedure name and the list of parameter names for that call.
 * After the switch, every entity field is added as a parameter, whichever operation was chosen.
 * For a filter, GetFilterFields first reads the same entity to build the extra condition text
 * passed as SQLEx.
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
	///个人档案考核表规范类
	/// </summary>
	public class RDAPersonnelAppraise
	{

		 /// <summary>
		 /// Backing field shared by Item and GetFilterFields. The constructor replaces this null
		 /// start value with an empty entity, so both read a real object unless a caller assigns
		 /// null to Item.
		 /// </summary>
		 private DBComTables.Personnel.TbPersonnelAppraise mItem = null;


		public RDAPersonnelAppraise()
		{
			Item = new DBComTables.Personnel.TbPersonnelAppraise();
		}
		/// <summary>
		/// 个人档案考核表实体
		/// </summary>
         public TbPersonnelAppraise Item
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

			// The operation only sets the command. For UpdateState and any unmatched value,
			// CommandText stays unset and the result carries only the field parameters added after
			// the switch.
			switch (Type)
			{
				//添加
				case DbParamtersEnum.Insert:
					{
		                p.CommandText = "Proc_Personnel_Appraise_Insert";
						p.CommandType = CommandType.StoredProcedure;
						// Insert and Update name the same five parameters in the same order. Each
						// name has a matching Add after the switch, spelled without the @, so a
						// new column means changing both lists and adding one Add.
						p.ProcParamters = "@AppraiseID,@AppraiseName,@AppraiseDescribe,@CommID,@AppraiseType";
					}
					break;
				//修改
				case DbParamtersEnum.Update:
					{
						p.CommandText = "Proc_Personnel_Appraise_Update";
						p.CommandType = CommandType.StoredProcedure;
						p.ProcParamters = "@AppraiseID,@AppraiseName,@AppraiseDescribe,@CommID,@AppraiseType";
					}
					break;
				//移除
				case DbParamtersEnum.Delete:
					{
						p.CommandText = "Proc_Personnel_Appraise_Delete";
						p.CommandType = CommandType.StoredProcedure;
						// Delete needs only the key.
						p.ProcParamters = "@AppraiseID";
					}
					break;
				//过滤筛选
				case DbParamtersEnum.Filter:
					{
						p.CommandText = "Proc_Personnel_Appraise_Filter";
						p.CommandType = CommandType.StoredProcedure;
						p.ProcParamters = "@SQLEx";
						// The condition text comes from the current Item, so set AppraiseID and
						// SQLEx before asking for a filter.
						attr = this.GetFilterFields();
						p.Add("SQLEx", attr, 1000);
					}
					break;
				case DbParamtersEnum.UpdateState:
					break;

			}
			//个人档案考核编码
			p.Add("AppraiseID",Item.AppraiseID,SqlDbType.UniqueIdentifier);
			//考核名称
			p.Add("AppraiseName",Item.AppraiseName,50);
			//描述
			p.Add("AppraiseDescribe",Item.AppraiseDescribe,1000);
			//公司ID
			p.Add("CommID",Item.CommID,SqlDbType.Int);
			//考核类型
			p.Add("AppraiseType",Item.AppraiseType,20);
			// AppraiseID goes as UniqueIdentifier and CommID as Int. The other fields use the
			// numeric overload with 50, 1000 and 20.
			return p;
		}


		/// <summary>
		/// 获得条件字段
		/// </summary>
		private string GetFilterFields()
		{
			StringBuilder sb = new StringBuilder(@"");
			//个人档案考核编码
			if (mItem.AppraiseID!= null)
			{
			    // Each fragment starts with " And " so that fragments can follow one another. A
			    // set AppraiseID gives " And AppraiseID='<guid text>'".
			    sb.Append(" And AppraiseID='" + mItem.AppraiseID.ToString() + "'");
			}
			if (mItem.SQLEx != null)
			{
				// Extra SQLEx text is appended as is, after the ID condition. With neither
				// present, the method returns an empty string.
				sb.Append(mItem.SQLEx.ToString());
			}
			return sb.ToString();
		}
     }
}
