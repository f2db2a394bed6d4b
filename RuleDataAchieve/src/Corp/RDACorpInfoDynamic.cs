/*
 * Builds the stored-procedure call for one company dynamic-information record held in memory. A
 * caller fills Item, then calls SQLParamters with a command type. The switch sets the procedure
 * name, the command type and the list of parameter names, and every field of Item is then added as
 * a parameter. For Filter, GetFilterFields first turns the record's InfoID and its SQLEx text into
 * one condition string, which is passed as an extra parameter.
 */
using System;
using System.Data;
using System.Text;
using KernelDev.DataAccess;
using TbCorpInfoDynamic = DBComTables.Corp.TbCorpInfoDynamic;
namespace RuleDataAchieve.Corp
{
    /// <summary>
    /// Tb_Corp_InfoDynamic,企业动态信息表数据访问管理类。
    /// </summary>
    public class RDACorpInfoDynamic
    {
        #region Public Property
        /// <summary>
        /// Backing field for Item. GetFilterFields reads it directly, so it must not be null when
        /// SQLParamters runs.
        /// </summary>
        private TbCorpInfoDynamic mItem;
        public RDACorpInfoDynamic()
        {
            // Starts with an empty record, so SQLParamters can be called before any Item is
            // assigned.
            this.Item = new TbCorpInfoDynamic();
        }
        public TbCorpInfoDynamic Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        #endregion  增加属性
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            DbParamters dbParamters = new DbParamters();
            string SQLEx = "";
            // Per type, only the procedure name, the command type and the ProcParamters name list
            // change. The field parameters below are added the same way after the switch.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dbParamters.CommandText = "Proc_Corp_InfoDynamic_Insert";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update name the same nine parameters, @InfoID included, so the id
                    // travels with the insert too.
                    dbParamters.ProcParamters = "@InfoID,@CorpID,@Heading,@IssueDate,@InfoSource,@InfoContent,@TypeCode,@ImageUrl,@Recommended";
                    break;
                case DbParamtersEnum.Update:
                    dbParamters.CommandText = "Proc_Corp_InfoDynamic_Update";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@InfoID,@CorpID,@Heading,@IssueDate,@InfoSource,@InfoContent,@TypeCode,@ImageUrl,@Recommended";
                    break;
                case DbParamtersEnum.Delete:
                    dbParamters.CommandText = "Proc_Corp_InfoDynamic_Delete";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@InfoID";
                    break;
                case DbParamtersEnum.Filter:
                    dbParamters.CommandText = "Proc_Corp_InfoDynamic_Filter";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    // Added before the field parameters. It passes the number 1000 where the
                    // DateTime and Int fields pass a SqlDbType.
                    dbParamters.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Every field is added whatever the command type. For Delete, only @InfoID is in the
            // name list.
            dbParamters.Add("InfoID", Item.InfoID, SqlDbType.BigInt);
            dbParamters.Add("CorpID", Item.CorpID, SqlDbType.Int);
            dbParamters.Add("Heading", Item.Heading, 50);
            dbParamters.Add("IssueDate", Item.IssueDate, SqlDbType.DateTime);
            dbParamters.Add("InfoSource", Item.InfoSource, 20);
            dbParamters.Add("InfoContent", Item.InfoContent, SqlDbType.NText);
            dbParamters.Add("TypeCode", Item.TypeCode, 20);
            dbParamters.Add("ImageUrl", Item.ImageUrl, SqlDbType.VarChar);
            dbParamters.Add("Recommended", Item.Recommended, SqlDbType.Int);
            return dbParamters;

        }
        ///<summary>
        ///过滤字段
        ///</summary>
        private string GetFilterFields()
        {
            StringBuilder SQLEx = new StringBuilder("");
            // Zero means no id filter. For example, InfoID 42 with SQLEx null gives " And
            // InfoID='42'", and InfoID 0 with SQLEx null gives an empty string.
            if (mItem.InfoID != 0)
            {
                SQLEx.Append(" And InfoID='" + mItem.InfoID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // The caller's condition text is appended unchanged after the id condition, with
                // no separator, so any joining word must be in that text.
                SQLEx.Append(mItem.SQLEx.ToString());
            }
            return SQLEx.ToString();
        }
    }
}
