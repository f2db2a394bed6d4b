/*
 * Builds stored procedure call descriptions for auditing records held in one settable item.
 * SQLParamters picks a procedure and @-name list for Insert, Update, Delete, Filter, Auditing or
 * Maintain, then attaches nine item fields as typed parameters. Filter also asks GetFilterFields
 * to turn the item's IID and SQLEx into a condition string sent as SQLEx. Fill Item before calling
 * SQLParamters, because the values are read from it at that moment.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using System.Data;
using DBComTables.Common;
namespace RuleDataAchieve.Common
{
    /// <summary>
    /// 表数据访问类 Tb_Common_Auditing
    /// 创建日期：2013-10-21
    /// </summary>
	public class RDACommonAuditing
	{
        /// <summary>
        /// Backing store for Item, read directly by GetFilterFields. If Item is set to null, both
        /// methods throw NullReferenceException.
        /// </summary>
        TbCommonAuditing mItem;

        /// <summary>
        /// 数据库访问类构造函数
        /// </summary>
        public RDACommonAuditing()
        {
            // Starts with an empty item so that the parameter builders have something to read.
            Item = new TbCommonAuditing();
        }

        /// <summary>
        /// 数据项
        /// </summary>
        public TbCommonAuditing Item
        {
            set { mItem = value; }
            get { return (mItem); }
        }

        /// <summary>
        /// 创建数据参数
        /// </summary>
        /// <param name="Type">操作类型</param>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQL = new StringBuilder("");
            DbParamters Paramters = new DbParamters();
            string FilterData = "";
            // A kind without a case here leaves CommandText unset. The nine field parameters below
            // are still added.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    {
                        Paramters.CommandText = "Proc_Common_Auditing_Insert";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        Paramters.ProcParamters = "@IID,@TableName,@TableIID,@AuditingDate,@UserCode,@IsAuditing";
                        break;
                    }
                case DbParamtersEnum.Update:
                    {
                        Paramters.CommandText = "Proc_Common_Auditing_Update";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        Paramters.ProcParamters = "@IID,@TableName,@TableIID,@AuditingDate,@UserCode,@IsAuditing";
                        break;
                    }
                case DbParamtersEnum.Delete:
                    {
                        Paramters.CommandText = "Proc_Common_Auditing_Delete";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        Paramters.ProcParamters = "@IID";
                        break;
                    }
                case DbParamtersEnum.Filter:
                    {
                        Paramters.CommandText = "Proc_Common_Auditing_Filter";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        Paramters.ProcParamters = "@SQLEx";
                        FilterData = GetFilterFields();
                        Paramters.Add("SQLEx", FilterData, 1000);
                        break;
                    }
                // Auditing names the same six fields as Insert and Update, but calls its own
                // procedure.
                case DbParamtersEnum.Auditing:
                    {
                        Paramters.CommandText = "Proc_Common_Auditing_Auditing";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        Paramters.ProcParamters = "@IID,@TableName,@TableIID,@AuditingDate,@UserCode,@IsAuditing";
                        break;
                    }
                case DbParamtersEnum.Maintain:
                    {
                        Paramters.CommandText = "Proc_Common_Auditing_Maintain";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        // Maintain lists Title, Content and IssueDate in place of AuditingDate,
                        // UserCode and IsAuditing. Those three fields are therefore among the
                        // parameters added below.
                        Paramters.ProcParamters = "@IID,@TableName,@TableIID,@Title,@Content,@IssueDate";
                        break;
                    }
            }
            // All nine fields are added whatever the kind, covering every @-name list above. The
            // ID, date and flag fields take an SqlDbType argument, while the text fields take a
            // number.
            Paramters.Add("IID",Item.IID, SqlDbType.BigInt);
            Paramters.Add("TableName",Item.TableName, 20);
            Paramters.Add("TableIID",Item.TableIID, SqlDbType.BigInt);
            Paramters.Add("AuditingDate", Item.AuditingDate, SqlDbType.DateTime);
            Paramters.Add("UserCode",Item.UserCode, 20);
            Paramters.Add("IsAuditing", Item.IsAuditing, SqlDbType.SmallInt);
            Paramters.Add("Title", Item.Title, 100);
            Paramters.Add("Content", Item.Content, SqlDbType.NText);
            Paramters.Add("IssueDate", Item.IssueDate, SqlDbType.DateTime);
            return (Paramters);
        }

        /// <summary>
        /// An IID of 0 counts as no key condition. If SQLEx is also null, the result is an empty
        /// string.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder ret = new StringBuilder("");

            if (mItem.IID!=0)
            {
                // IID 42 produces " And IID='42'", with the number wrapped in quotes.
                ret.Append(" And IID='" + mItem.IID.ToString() + "'");
            }

            if (mItem.SQLEx != null)
            {
                // SQLEx is concatenated directly after the IID condition, with no separator added.
                ret.Append( mItem.SQLEx.ToString());
            }

            return (ret.ToString());
        }
	}
}
