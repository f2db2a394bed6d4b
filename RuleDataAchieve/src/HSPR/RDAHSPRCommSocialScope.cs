/*
 * Maps a Tb_HSPR_CommSocialScope record held in Item onto stored-procedure calls for insert,
 * update, delete and filtered reads. SQLParamters picks the procedure by operation and then adds
 * all six record fields as parameters. For Filter it first asks GetFilterFields for a condition
 * string built from the same record. The constructor creates an empty record, so a caller can fill
 * its fields or replace it before calling SQLParamters.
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
    /// 表 Tb_HSPR_CommSocialScope 的数据访问规则层  
    /// </summary>
    public class RDAHSPRCommSocialScope
    {
        public RDAHSPRCommSocialScope()
        {
            Item = new TbHSPRCommSocialScope();
        }

        private TbHSPRCommSocialScope mItem;
        public TbHSPRCommSocialScope Item
        {
            set { mItem = value; }
            get { return mItem; }
        }

        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sbSQLParam = new StringBuilder("");
            DbParamters dbParams = new DbParamters();
            string sqlWhereEx = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dbParams.CommandText = "Proc_Tb_HSPR_CommSocialScope_Insert";
                    dbParams.CommandType = CommandType.StoredProcedure;
                    dbParams.ProcParamters = "@ScopeCode,@CustCode,@CircleID,@CommID,@BussID,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    dbParams.CommandText = "Proc_Tb_HSPR_CommSocialScope_Update";
                    dbParams.CommandType = CommandType.StoredProcedure;
                    dbParams.ProcParamters = "@ScopeCode,@CustCode,@CircleID,@CommID,@BussID,@IsDelete";
                    break;
                case DbParamtersEnum.Delete:
                    dbParams.CommandText = "Proc_Tb_HSPR_CommSocialScope_Delete";
                    dbParams.CommandType = CommandType.StoredProcedure;
                    dbParams.ProcParamters = "@ScopeCode";
                    break;
                case DbParamtersEnum.Filter:
                    dbParams.CommandText = "Proc_Tb_HSPR_CommSocialScope_Filter";
                    dbParams.CommandType = CommandType.StoredProcedure;
                    dbParams.ProcParamters = "@SQLEx";
                    sqlWhereEx = GetFilterFields();
                    dbParams.Add("SQLEx", sqlWhereEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }

            dbParams.Add("ScopeCode", Item.ScopeCode, 50);
            dbParams.Add("CustCode", Item.CustCode, 50);
            dbParams.Add("CircleID", Item.CircleID, 50);
            dbParams.Add("CommID", Item.CommID, SqlDbType.BigInt);
            dbParams.Add("BussID", Item.BussID, SqlDbType.BigInt);
            dbParams.Add("IsDelete", Item.IsDelete, SqlDbType.Int);
            return dbParams;
        }

        private string GetFilterFields()
        {
            StringBuilder sbSQLParam = new StringBuilder("");
            // A null ScopeCode adds no condition. With ScopeCode s1 and no SQLEx the result is "
            // And ScopeCode='s1'", and with both null it is an empty string.
            if (mItem.ScopeCode != null)
            {
                sbSQLParam.Append(" And ScopeCode='" + mItem.ScopeCode.ToString().Replace("'", "''") + "'");
            }
            // SQLEx is appended verbatim after the ScopeCode condition, with no separator added
            // between them.
            if (mItem.SQLEx != null)
            {
                sbSQLParam.Append(mItem.SQLEx.ToString());
            }
            return sbSQLParam.ToString();
        }
    }
}
