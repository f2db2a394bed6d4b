/*
 * Builds stored procedure call descriptions for corporate general records, each holding an IID, a
 * Title and a Content. SQLParamters sets the procedure and @-name list for Insert, Update, Delete
 * or Filter, then always attaches those three fields. For Filter, GetFilterFields first turns IID
 * and SQLEx into the condition string passed as SQLEx.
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
    /// 表数据访问类 Tb_Common_CorpGeneral
    /// 创建日期：2013-09-27
    /// </summary>
    public class RDACommonCorpGeneral
    {
        /// <summary>
        /// Backing store for Item, read directly by GetFilterFields. A null here throws
        /// NullReferenceException in both methods.
        /// </summary>
        TbCommonCorpGeneral mItem;

        /// <summary>
        /// 数据库访问类构造函数
        /// </summary>
        public RDACommonCorpGeneral()
        {
            // Starts with an empty item so that parameters can be built before any assignment.
            Item = new TbCommonCorpGeneral();
        }
        /// <summary>
        /// 数据项
        /// </summary>
        public TbCommonCorpGeneral Item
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
            // A kind without a case leaves CommandText unset, but the three fields below are still
            // added.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    {
                        Paramters.CommandText = "Proc_Common_CorpGeneral_Insert";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        Paramters.ProcParamters = "@IID,@Title,@Content";
                        break;
                    }
                case DbParamtersEnum.Update:
                    {
                        Paramters.CommandText = "Proc_Common_CorpGeneral_Update";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        Paramters.ProcParamters = "@IID,@Title,@Content";
                        break;
                    }
                case DbParamtersEnum.Delete:
                    {
                        Paramters.CommandText = "Proc_Common_CorpGeneral_Delete";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        Paramters.ProcParamters = "@IID";
                        break;
                    }
                case DbParamtersEnum.Filter:
                    {
                        Paramters.CommandText = "Proc_Common_CorpGeneral_Filter";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        Paramters.ProcParamters = "@SQLEx";
                        FilterData = GetFilterFields();
                        Paramters.Add("SQLEx", FilterData, 1000);
                        break;
                    }
                case DbParamtersEnum.UpdateState:
                    {
                        break;
                    }
            }
            // IID is sent as SqlDbType.Int here, and all three fields are added for every kind.
            Paramters.Add("IID", Item.IID, SqlDbType.Int);
            Paramters.Add("Title", Item.Title, 100);
            Paramters.Add("Content", Item.Content, SqlDbType.NText);
            return (Paramters);
        }

        /// <summary>
        /// IID 0 counts as no key condition. With a null SQLEx as well, the result is an empty
        /// string.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder ret = new StringBuilder("");

            if (mItem.IID != 0)
            {
                // IID 7 gives " And IID='7'", with the number in quotes.
                ret.Append(" And IID='" + mItem.IID.ToString() + "'");
            }

            if (mItem.SQLEx != null)
            {
                // SQLEx is appended directly, with no separator.
                ret.Append(mItem.SQLEx.ToString());
            }

            return (ret.ToString());
        }
    }
}
