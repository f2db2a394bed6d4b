/*
 * Builds a KernelDev DbParamters object that sends one condition row of a rent-reduction setting,
 * held in Item, to the Proc_HSPR_LeaseDeductSettingCondition Insert, Update, Delete or Filter
 * procedure. Each row links an IID to a DeductSetID and ContID, and carries a start, an end and a
 * target amount. A caller fills Item and calls SQLParamters with a DbParamtersEnum value. The
 * switch picks the procedure, and all six columns are added afterwards whatever the value. Filter
 * also builds the SQLEx text from IID and SQLEx through GetFilterFields.
 */
using System;
using System.Linq;
using System.Text;
using DBComTables.TELTEVIA;
using KernelDev;
using KernelDev.DataAccess;
using System.Data;
namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRLeaseDeductSettingCondition
    {
        /// <summary>
        /// Shared by both methods: through Item in SQLParamters, directly in GetFilterFields.
        /// </summary>
        private TbHSPRLeaseDeductSettingCondition mItem;

        public RDAHSPRLeaseDeductSettingCondition()
        {
            // Item starts non-null. Setting it to null makes both methods throw.
            Item = new TbHSPRLeaseDeductSettingCondition();
        }

        public TbHSPRLeaseDeductSettingCondition Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sSQLEx = new StringBuilder("");
            DbParamters dbParamters = new DbParamters();
            string fSQLEx = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dbParamters.CommandText = "Proc_HSPR_LeaseDeductSettingCondition_Insert";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update list the same six names, matching the six columns added
                    // below.
                    dbParamters.ProcParamters = "@IID,@DeductSetID,@ContID,@StartCondition,@EndCondition,@CondStanAmount";
                    break;
                case DbParamtersEnum.Update:
                    dbParamters.CommandText = "Proc_HSPR_LeaseDeductSettingCondition_Update";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@IID,@DeductSetID,@ContID,@StartCondition,@EndCondition,@CondStanAmount";
                    break;
                case DbParamtersEnum.Delete:
                    dbParamters.CommandText = "Proc_HSPR_LeaseDeductSettingCondition_Delete";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    // Delete is keyed by the text IID alone.
                    dbParamters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    dbParamters.CommandText = "Proc_HSPR_LeaseDeductSettingCondition_Filter";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@SQLEx";
                    // Reads the current Item, so IID or SQLEx must be set beforehand.
                    fSQLEx = GetFilterFields();
                    dbParamters.Add("SQLEx", fSQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:

                    break;
                default:
                    break;
            }


            // Added for every Type. IID and DeductSetID are text and pass 20 where the other
            // columns pass an SqlDbType.
            dbParamters.Add("IID", Item.IID, 20); //  流水ID 
            dbParamters.Add("DeductSetID", Item.DeductSetID, 20); //  租金递减设置ID 
            dbParamters.Add("ContID", Item.ContID, SqlDbType.BigInt); //  合同ID 
            // The start, end and target values all go as Decimal.
            dbParamters.Add("StartCondition", Item.StartCondition, SqlDbType.Decimal); //  递减起始年度(月) 
            dbParamters.Add("EndCondition", Item.EndCondition, SqlDbType.Decimal); //  递减结束年度（月） 
            dbParamters.Add("CondStanAmount", Item.CondStanAmount, SqlDbType.Decimal); //  递减达标金额 
            return dbParamters;
        }

        /// <summary>
        /// Returns an IID clause then SQLEx. If both are null, the result is an empty string.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strWhere = new StringBuilder("");
            // IID is a string, so null marks "no ID".
            if (mItem.IID != null)
            {
                // Quotes are doubled inside the literal: IID C'3 gives " And IID='C''3'".
                strWhere.Append(" And IID='" + mItem.IID.ToString().Replace("'", "''") + "'");
            }
            if (mItem.SQLEx != null)
            {
                // Appended verbatim after any IID clause.
                strWhere.Append(mItem.SQLEx.ToString());
            }
            return strWhere.ToString();
        }
     
    }
}
