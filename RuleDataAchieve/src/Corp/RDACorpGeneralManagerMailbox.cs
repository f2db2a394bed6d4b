/*
 * Builds the stored-procedure call description for one message record held in Item, with a type
 * code, issue date, source, content, user code and flags. SQLParamters chooses the procedure and
 * name list by operation and adds each field as a parameter. For Filter, GetFilterFields turns
 * InfoID and SQLEx into the SQLEx condition. Item is read at call time, so it must be filled
 * first.
 */
using KernelDev.DataAccess;
using DBComTables;
using DBComTables.Corp;
using System;
using System.Data;
using System.Text;

//RDA对象类：总经理信箱
namespace RuleDataAchieve.Corp
{
	/// <summary>
	/// 总经理信箱访问规则类
	/// </summary>
	public class RDACorpGeneralManagerMailbox
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public RDACorpGeneralManagerMailbox()
		{
            // Gives Item a default model so it is not null on a fresh instance.
            Item = new TbCorpGeneralManagerMailbox();
		}

        /// <summary>
        /// 模型实例
        /// </summary>
        private TbCorpGeneralManagerMailbox mItem;

        /// <summary>
        /// 模型实例
        /// </summary>
        public TbCorpGeneralManagerMailbox Item
        {
            get
            {
                return mItem;
            }
            set
            {
                mItem = value;
            }
        }

        	/// <summary>
		/// SQL参数
		/// </summary>
		/// <param name="Type">操作类型</param>
		/// <returns></returns>
		public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
		{
            StringBuilder WhereSql = new StringBuilder("");
			DbParamters DbParamters = new DbParamters();
            string filterFields = "";
			//switch 区分 commandtext procparamtersvalues等
			switch(Type)
            {
                // Insert and Update share one list starting with @InfoID and ending with
                // @IsDelete; Delete names only @InfoID.
                case DbParamtersEnum.Insert:
                    DbParamters.CommandText = "Proc_Corp_GeneralManagerMailbox_Insert";
                    DbParamters.CommandType = CommandType.StoredProcedure;
                    DbParamters.ProcParamters = "@InfoID,@InfoTypeCode,@IssueDate,@InfoSource,@InfoContent,@UserCode,@IsDelete";
					break;
			case DbParamtersEnum.Update:
                    DbParamters.CommandText = "Proc_Corp_GeneralManagerMailbox_Update";
                    DbParamters.CommandType = CommandType.StoredProcedure;
                    DbParamters.ProcParamters = "@InfoID,@InfoTypeCode,@IssueDate,@InfoSource,@InfoContent,@UserCode,@IsDelete";
					break;
				case DbParamtersEnum.Delete:
                    DbParamters.CommandText = "Proc_Corp_GeneralManagerMailbox_Delete";
                    DbParamters.CommandType = CommandType.StoredProcedure;
                    DbParamters.ProcParamters = "@InfoID";
					break;
                case DbParamtersEnum.Filter:
                    DbParamters.CommandText = "Proc_Corp_GeneralManagerMailbox_Filter";
                    DbParamters.CommandType = CommandType.StoredProcedure;
                    DbParamters.ProcParamters = "@SQLEx";

                    // The condition string is added as SQLEx before the field parameters, so it is
                    // first in the collection.
                    filterFields = GetFilterFields();
                    DbParamters.Add("SQLEx", filterFields, 1000);
					break;
			case DbParamtersEnum.UpdateState:
					break;
			}

            // InfoID goes as BigInt, IssueDate and ReplyDate as DateTime, InfoContent as NText,
            // and IsReply and IsDelete as SmallInt; the code fields use 20 and ReplyContent uses
            // 200 with the numeric overload.
            DbParamters.Add("InfoID", Item.InfoID, SqlDbType.BigInt);
            DbParamters.Add("InfoTypeCode", Item.InfoTypeCode, 20);
            DbParamters.Add("IssueDate", Item.IssueDate, SqlDbType.DateTime);
            DbParamters.Add("InfoSource", Item.InfoSource, 20);
            DbParamters.Add("InfoContent", Item.InfoContent, SqlDbType.NText);
            DbParamters.Add("UserCode", Item.UserCode, 20);
            DbParamters.Add("IsReply", Item.IsReply, SqlDbType.SmallInt);
            DbParamters.Add("ReplyDate", Item.ReplyDate, SqlDbType.DateTime);
            DbParamters.Add("ReplyContent", Item.ReplyContent, 200);
            DbParamters.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);
            return DbParamters;
		}

        	/// <summary>
		/// 过滤字段
		/// </summary>
		/// <returns></returns>
		private string GetFilterFields()
		{
			StringBuilder WhereSql = new StringBuilder("");
            // InfoID 0 adds no id condition; InfoID 21 appends " And InfoID='21'" before any SQLEx
            // text.
            if (mItem.InfoID != 0)
            {
                WhereSql.Append(" And InfoID='" + mItem.InfoID.ToString() + "'");
            }
			if(mItem.SQLEx != null) 
			{
				WhereSql.Append(mItem.SQLEx.ToString());
			}
            return WhereSql.ToString();
		}
	}
}
