/*
 * Builds the stored-procedure command that deletes or shields a Tb_HSPR_CommActivitiesMessage
 * record, keyed by the MsgCode of the record held in Item. Callers set Item, then call
 * SQLParamters with the operation they want, and GetFilterFields reads the same record to build a
 * condition string.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using DBComTables;
using DBComTables.TELTEVIA;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 表 Tb_HSPR_CommActivitiesMessage 的数据访问规则层  
    /// </summary>
    public class RDAHSPRCommActivitiesMessage
    {
        public RDAHSPRCommActivitiesMessage()
        {
            Item = new TbHSPRCommActivitiesMessage();
        }

        private TbHSPRCommActivitiesMessage mItem;
        public TbHSPRCommActivitiesMessage Item
        {
            set { mItem = value; }
            get { return mItem; }
        }

        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sbSQLParam = new StringBuilder("");
            DbParamters dbParams = new DbParamters();

            switch (Type)
            {
                case DbParamtersEnum.Delete:
                    dbParams.CommandText = "Proc_HSPR_CommActivitiesMessage_Delete";
                    dbParams.CommandType = CommandType.StoredProcedure;
                    dbParams.ProcParamters = "@MsgCode";
                    break;
                case DbParamtersEnum.Shield:
                    dbParams.CommandText = "Proc_HSPR_CommActivitiesMessage_Shield";
                    dbParams.CommandType = CommandType.StoredProcedure;
                    dbParams.ProcParamters = "@MsgCode";
                    break;
            }

            dbParams.Add("MsgCode", Item.MsgCode, 50);
            return dbParams;
        }

        private string GetFilterFields()
        {
            StringBuilder sbSQLParam = new StringBuilder("");
            if (mItem.MsgCode != null)
            {
                // Single quotes in MsgCode are doubled before it is wrapped in quotes, so ab'c
                // gives " And MsgCode='ab''c'".
                sbSQLParam.Append(" And MsgCode='" + mItem.MsgCode.ToString().Replace("'", "''") + "'");
            }
            if (mItem.SQLEx != null)
            {
                sbSQLParam.Append(mItem.SQLEx.ToString());
            }
            return sbSQLParam.ToString();
        }
    }
}
