/*
 * Produces the stored-procedure call for one cash-flow item row held in Item. SQLParamters maps
 * the operation type to a procedure name and declared parameter list. It then attaches all ten
 * fields of Item as parameters. Filter also sends a condition string from GetFilterFields as
 * SQLEx. Callers set Item's fields first, because SQLParamters reads them at call time.
 */
using KernelDev.DataAccess;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace RuleDataAchieve.UFVoucher
{
    public class RDAUFVoucherCashFlow
    {
        /// <summary>
        /// Read by SQLParamters through Item and by GetFilterFields directly, so both work on one
        /// row.
        /// </summary>
        private DBComTables.UFVoucher.TbUFVoucherCashFlow mItem;
        /// <summary>
        /// Gives Item a non-null starting value so SQLParamters can be called straight after
        /// construction.
        /// </summary>
        public RDAUFVoucherCashFlow()
        {
            Item = new DBComTables.UFVoucher.TbUFVoucherCashFlow();
        }
        public DBComTables.UFVoucher.TbUFVoucherCashFlow Item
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

        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQL = new StringBuilder("");
            DbParamters Parms = new DbParamters();
            string strFilterFields = "";

            #region 参数拼接
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Parms.CommandText = "Proc_UFVoucher_CashFlow_Insert";
                    Parms.CommandType = CommandType.StoredProcedure;
                    Parms.ProcParamters = "@IID,@OrganCode,@CashFlowCode,@CashFlowName,@CashFlowType,@CommID,@CashFlowPID,@CashFlowID,@IsDirty,@UpTimes";
                    break;
                case DbParamtersEnum.Update:
                    Parms.CommandText = "Proc_UFVoucher_CashFlow_Update";
                    Parms.CommandType = CommandType.StoredProcedure;
                    Parms.ProcParamters = "@IID,@OrganCode,@CashFlowCode,@CashFlowName,@CashFlowType,@CommID,@CashFlowPID,@CashFlowID,@IsDirty,@UpTimes";
                    break;
                case DbParamtersEnum.Delete:
                    Parms.CommandText = "Proc_UFVoucher_CashFlow_Delete";
                    Parms.CommandType = CommandType.StoredProcedure;
                    Parms.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.DeleteMain:
                    Parms.CommandText = "Proc_UFVoucher_CashFlow_DeleteMain";
                    Parms.CommandType = CommandType.StoredProcedure;
                    Parms.ProcParamters = "@OrganCode,@CommID";
                    break;
                case DbParamtersEnum.Filter:
                    Parms.CommandText = "Proc_UFVoucher_CashFlow_Filter";
                    Parms.CommandType = CommandType.StoredProcedure;
                    Parms.ProcParamters = "@SQLEx";
                    // SQLEx is the one parameter added inside the switch, so it precedes the field
                    // parameters.
                    strFilterFields = GetFilterFields();
                    Parms.Add("SQLEx", strFilterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // CashFlowType goes as SmallInt, while CashFlowPID and CashFlowID go as text with the
            // argument 30.
            Parms.Add("IID", Item.IID, SqlDbType.BigInt);
            Parms.Add("OrganCode", Item.OrganCode, 20);
            Parms.Add("CashFlowCode", Item.CashFlowCode, 20);
            Parms.Add("CashFlowName", Item.CashFlowName, 100);
            Parms.Add("CashFlowType", Item.CashFlowType, SqlDbType.SmallInt);
            Parms.Add("CommID", Item.CommID, SqlDbType.Int);
            Parms.Add("CashFlowPID", Item.CashFlowPID, 30);
            Parms.Add("CashFlowID", Item.CashFlowID, 30);
            Parms.Add("IsDirty", Item.IsDirty, SqlDbType.SmallInt);
            Parms.Add("UpTimes", Item.UpTimes, SqlDbType.DateTime);
            #endregion

            return Parms;
        }

        /// <summary>
        /// Conditions each begin with " And", so the result can be appended after other conditions.
        /// It is empty when IID is 0 and SQLEx is null.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strFilterFields = new StringBuilder("");

            // A nonzero IID becomes a numeric comparison. For example, IID 15 gives " And IID=15".
            if (mItem.IID != 0)
            {
                strFilterFields.Append(" And IID=" + mItem.IID.ToString());
            }

            // The caller's SQLEx text follows the IID condition without any change.
            if (mItem.SQLEx != null)
            {
                strFilterFields.Append(mItem.SQLEx.ToString());
            }

            return strFilterFields.ToString();

        }

    }
}
