/*
 * Turns one contract audit record into a stored-procedure call description. SQLParamters chooses
 * the procedure name and @-name template for Insert, Update, Delete or Filter. It then adds all
 * eight record fields as typed parameters, whatever the operation. For Filter, GetFilterFields
 * first builds the SQLEx text from the IID key and the record's own SQLEx.
 */
using System;
using System.Text;
using KernelDev.DataAccess;
using System.Data;

namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRContractAudit
    {
        private DBComTables.TELTEVIA.TbHSPRContractAudit mItem;
        public RDAHSPRContractAudit()
        {
            Item = new DBComTables.TELTEVIA.TbHSPRContractAudit();
        }

        public DBComTables.TELTEVIA.TbHSPRContractAudit Item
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


        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder vStr = new StringBuilder("");
            DbParamters vRes = new DbParamters();
            string vFilter = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:

                    vRes.CommandText = "Proc_HSPR_ContractAudit_Insert";
                    vRes.CommandType = CommandType.StoredProcedure;
                    #region 参数模版
                    // Insert and Update share this eight-name template. Each name matches one
                    // entry added from the record below.
                    vRes.ProcParamters = "@IID,@CommID,@ContID,@AuditDep,@AuditMan,@AuditDate,@AuditViews,@Memo";
                    #endregion
                    break;
                case DbParamtersEnum.Update:

                    vRes.CommandText = "Proc_HSPR_ContractAudit_Update";
                    vRes.CommandType = CommandType.StoredProcedure;
                    #region 参数模版
                    vRes.ProcParamters = "@IID,@CommID,@ContID,@AuditDep,@AuditMan,@AuditDate,@AuditViews,@Memo";
                    #endregion
                    break;
                case DbParamtersEnum.Delete:

                    vRes.CommandText = "Proc_HSPR_ContractAudit_Delete";
                    vRes.CommandType = CommandType.StoredProcedure;
                    #region 参数模版
                    // Delete names only the IID key, but the remaining fields are still added
                    // after the switch.
                    vRes.ProcParamters = "@IID";
                    #endregion
                    break;

                case DbParamtersEnum.Filter:
                    vRes.CommandText = "Proc_HSPR_ContractAudit_Filter";
                    vRes.CommandType = CommandType.StoredProcedure;
                    #region 参数模版
                    vRes.ProcParamters = "@SQLEx";
                    vFilter = GetFilterFields();
                    vRes.Add("SQLEx", vFilter, 1000);
                    #endregion
                    break; case DbParamtersEnum.UpdateState:

                    break;
            }

            #region Item model
            vRes.Add("IID", mItem.IID, SqlDbType.BigInt);
            vRes.Add("CommID", mItem.CommID, SqlDbType.Int);
            vRes.Add("ContID", mItem.ContID, SqlDbType.BigInt);
            vRes.Add("AuditDep", mItem.AuditDep, 20);
            vRes.Add("AuditMan", mItem.AuditMan, 20);
            vRes.Add("AuditDate", mItem.AuditDate, SqlDbType.DateTime);
            vRes.Add("AuditViews", mItem.AuditViews, 100);
            vRes.Add("Memo", mItem.Memo, 100);


            #endregion


            return vRes;
        }
        /// <summary>
        /// Example: IID 7 with SQLEx " And ContID=3" gives " And IID='7' And ContID=3". IID 0
        /// leaves out the key condition, and with SQLEx also null the result is an empty string.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder vStr = new StringBuilder("");
            // Zero marks an unset key, so only a non-zero IID becomes a condition.
            if (mItem.IID != 0)
            {
                vStr.Append(" And IID='" + mItem.IID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                vStr.Append(mItem.SQLEx.ToString());
            }
            return vStr.ToString();
        }
    }
}
