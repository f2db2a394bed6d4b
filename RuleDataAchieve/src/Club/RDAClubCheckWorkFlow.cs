/*
 * Builds the stored-procedure call for audit workflow steps, each holding an order number, audit
 * type, role, organisation and a start and end value. SQLParamters sets the Insert, Update, Delete
 * or Filter procedure and its parameter-name list according to the requested operation. It then
 * adds the seven fields of Item as parameters. For Filter, the condition comes from
 * GetFilterFields, and that condition is based only on Item's SQLEx.
 */
using System;
using System.Linq;
using System.Text;

using System.Data;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Club
{
    public class RDAClubCheckWorkFlow
    {
        /// <summary>
        /// Record read by SQLParamters and GetFilterFields. The constructor assigns a new instance,
        /// so callers can set its fields straight away.
        /// </summary>
        private DBComTables.Club.TbClubCheckWorkFlow mItem = default(DBComTables.Club.TbClubCheckWorkFlow);
        public RDAClubCheckWorkFlow()
        {
            Item = new DBComTables.Club.TbClubCheckWorkFlow();
        }

        public DBComTables.Club.TbClubCheckWorkFlow Item
        {
            set
            {
                mItem = value;
            }
            get
            {
                return mItem;
            }
        }

        /// <summary>
        /// Creates a new parameter set per call. Only Type decides which procedure and name list
        /// are used; Item supplies the values.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sbSQL = new StringBuilder("");
            DbParamters dPara = new DbParamters();
            string strFilter = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dPara.CommandText = "Proc_Club_CheckWorkFlow_Insert";
                    dPara.CommandType = CommandType.StoredProcedure;
                    dPara.ProcParamters = "@AuditID,@OrderId,@AuditType,@RoleCode,@OrganCode,@StartValue,@EndValue";

                    break;
                case DbParamtersEnum.Update:
                    dPara.CommandText = "Proc_Club_CheckWorkFlow_Update";
                    dPara.CommandType = CommandType.StoredProcedure;
                    dPara.ProcParamters = "@AuditID,@OrderId,@AuditType,@RoleCode,@OrganCode,@StartValue,@EndValue";

                    break;
                case DbParamtersEnum.Delete:
                    dPara.CommandText = "Proc_Club_CheckWorkFlow_Delete";
                    dPara.CommandType = CommandType.StoredProcedure;
                    // Delete lists only @AuditID, so Item.AuditID selects the row.
                    dPara.ProcParamters = "@AuditID";

                    break;
                case DbParamtersEnum.Filter:
                    dPara.CommandText = "Proc_Club_CheckWorkFlow_Filter";
                    dPara.CommandType = CommandType.StoredProcedure;
                    dPara.ProcParamters = "@SQLEx";
                    strFilter = GetFilterFields();
                    // The filter string is passed with a size of 1000.
                    dPara.Add("SQLEx", strFilter, 1000);

                    break;

                case DbParamtersEnum.UpdateState:
                    break;

            }

            // AuditID goes as BigInt and OrderId as Int. The text fields use size 36, except
            // RoleCode, which uses 20.
            dPara.Add("AuditID", Item.AuditID, SqlDbType.BigInt);
            dPara.Add("OrderId", Item.OrderId, SqlDbType.Int);
            dPara.Add("AuditType", Item.AuditType, 36);
            dPara.Add("RoleCode", Item.RoleCode, 20);
            dPara.Add("OrganCode", Item.OrganCode, 36);
            dPara.Add("StartValue", Item.StartValue, 36);
            dPara.Add("EndValue", Item.EndValue, 36);
            return dPara;
        }

        /// <summary>
        /// Unlike the other builders, this one adds no key test. Filter with a null SQLEx therefore
        /// sends an empty condition, and Item's AuditID never narrows the result here.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strSQL = new StringBuilder("");
            if (mItem.SQLEx != null)
            {
                strSQL.Append(mItem.SQLEx.ToString());
            }
            return strSQL.ToString();
        }

    }

}
