/*
 * Builds the stored-procedure call for one department row held in Item, which has code, name and
 * the OrganCode and CommID keys. SQLParamters sets the procedure name and declared parameter list
 * from the operation type. It then adds the five field parameters. Filter also passes a condition
 * string from GetFilterFields as SQLEx.
 */
using KernelDev.DataAccess;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace RuleDataAchieve.UFVoucher
{
    public class RDAUFVoucherDept
    {
        /// <summary>
        /// Row read by SQLParamters through Item and by GetFilterFields directly.
        /// </summary>
        private DBComTables.UFVoucher.TbUFVoucherDept mItem;
        /// <summary>
        /// Item is created here so it is not null before a caller assigns one.
        /// </summary>
        public RDAUFVoucherDept()
        {
            Item = new DBComTables.UFVoucher.TbUFVoucherDept();
        }
        public DBComTables.UFVoucher.TbUFVoucherDept Item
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
                    Parms.CommandText = "Proc_UFVoucher_Dept_Insert";
                    Parms.CommandType = CommandType.StoredProcedure;
                    Parms.ProcParamters = "@IID,@OrganCode,@DepCode,@DepName,@CommID";
                    break;
                case DbParamtersEnum.Update:
                    Parms.CommandText = "Proc_UFVoucher_Dept_Update";
                    Parms.CommandType = CommandType.StoredProcedure;
                    Parms.ProcParamters = "@IID,@OrganCode,@DepCode,@DepName,@CommID";
                    break;
                case DbParamtersEnum.Delete:
                    Parms.CommandText = "Proc_UFVoucher_Dept_Delete";
                    Parms.CommandType = CommandType.StoredProcedure;
                    Parms.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.DeleteMain:
                    Parms.CommandText = "Proc_UFVoucher_Dept_DeleteMain";
                    Parms.CommandType = CommandType.StoredProcedure;
                    Parms.ProcParamters = "@OrganCode,@CommID";
                    break;
                case DbParamtersEnum.Filter:
                    Parms.CommandText = "Proc_UFVoucher_Dept_Filter";
                    Parms.CommandType = CommandType.StoredProcedure;
                    Parms.ProcParamters = "@SQLEx";
                    // Filter's condition becomes SQLEx, added ahead of the field parameters.
                    strFilterFields = GetFilterFields();
                    Parms.Add("SQLEx", strFilterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // These five adds follow the switch for every type. DepName is passed with 30 and
            // DepCode with 20.
            Parms.Add("IID", Item.IID, SqlDbType.BigInt);
            Parms.Add("OrganCode", Item.OrganCode, 20);
            Parms.Add("DepCode", Item.DepCode, 20);
            Parms.Add("DepName", Item.DepName, 30);
            Parms.Add("CommID", Item.CommID, SqlDbType.Int);
            #endregion

            return Parms;
        }

        /// <summary>
        /// Returns an empty string when IID is 0 and SQLEx is null.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strFilterFields = new StringBuilder("");

            if (mItem.IID != 0)
            {
                // Here the IID value is wrapped in single quotes. For example, IID 5 gives " And
                // IID='5'".
                strFilterFields.Append(" And IID='" + mItem.IID.ToString() + "'");
            }

            // The caller's SQLEx is appended unchanged after the IID condition.
            if (mItem.SQLEx != null)
            {
                strFilterFields.Append(mItem.SQLEx.ToString());
            }

            return strFilterFields.ToString();

        }

    }
}
