/*
 * Builds the stored-procedure call for one company introduction record, with five fields: InfoID,
 * CorpID, IssueDate, InfoSource and InfoContent. A caller sets Item and calls SQLParamters. The
 * command type selects the procedure and its parameter-name list, and all five fields are then
 * added as parameters. For Filter, GetFilterFields combines an InfoID condition with the record's
 * SQLEx text into one extra parameter.
 */
using System;
using System.Data;
using System.Text;
using KernelDev.DataAccess;
using TbCorpIntroduction = DBComTables.Corp.TbCorpIntroduction;
namespace RuleDataAchieve.Corp
{
    /// <summary>
    /// Tb_Corp_Introduction,企业简介库数据访问管理类。
    /// </summary>
    public class RDACorpIntroduction
    {
        #region Public Property
        /// <summary>
        /// Read both through Item and directly by GetFilterFields, so reassigning Item changes what
        /// both methods see.
        /// </summary>
        private TbCorpIntroduction mItem;
        public RDACorpIntroduction()
        {
            // Gives SQLParamters an empty record to read if no Item is assigned.
            this.Item = new TbCorpIntroduction();
        }
        public TbCorpIntroduction Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        #endregion  增加属性
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            DbParamters dbParamters = new DbParamters();
            string SQLEx = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dbParamters.CommandText = "Proc_Corp_Introduction_Insert";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update share the same five-name list. This record has no Heading,
                    // unlike the dynamic-information records.
                    dbParamters.ProcParamters = "@InfoID,@CorpID,@IssueDate,@InfoSource,@InfoContent";
                    break;
                case DbParamtersEnum.Update:
                    dbParamters.CommandText = "Proc_Corp_Introduction_Update";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@InfoID,@CorpID,@IssueDate,@InfoSource,@InfoContent";
                    break;
                case DbParamtersEnum.Delete:
                    dbParamters.CommandText = "Proc_Corp_Introduction_Delete";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@InfoID";
                    break;
                case DbParamtersEnum.Filter:
                    dbParamters.CommandText = "Proc_Corp_Introduction_Filter";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    // The condition string is the only parameter added inside the switch.
                    dbParamters.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // The five field parameters follow for every type. Delete's name list keeps only
            // @InfoID.
            dbParamters.Add("InfoID", Item.InfoID, SqlDbType.BigInt);
            dbParamters.Add("CorpID", Item.CorpID, SqlDbType.Int);
            dbParamters.Add("IssueDate", Item.IssueDate, SqlDbType.DateTime);
            dbParamters.Add("InfoSource", Item.InfoSource, 20);
            dbParamters.Add("InfoContent", Item.InfoContent, SqlDbType.NText);
            return dbParamters;

        }
        ///<summary>
        ///过滤字段
        ///</summary>
        private string GetFilterFields()
        {
            StringBuilder SQLEx = new StringBuilder("");
            // A zero id adds nothing. For example, InfoID 15 gives " And InfoID='15'".
            if (mItem.InfoID != 0)
            {
                SQLEx.Append(" And InfoID='" + mItem.InfoID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // The caller's text goes directly after any id condition, so it needs its own
                // leading joiner.
                SQLEx.Append(mItem.SQLEx.ToString());
            }
            return SQLEx.ToString();
        }
    }
}
