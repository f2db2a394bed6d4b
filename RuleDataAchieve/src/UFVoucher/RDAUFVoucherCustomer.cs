/*
 * Builds the stored-procedure call for one customer-and-room row held in Item. SQLParamters picks
 * the procedure name and declared parameter list per operation. It then adds all nine field
 * parameters. Filter also passes GetFilterFields' condition text as SQLEx. Unlike the sibling
 * classes, CustID and RoomID here are numeric and DeleteMain is keyed by CommID alone.
 */
using KernelDev.DataAccess;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace RuleDataAchieve.UFVoucher
{
    public class RDAUFVoucherCustomer
    {
        /// <summary>
        /// Backing field read both through Item by SQLParamters and directly by GetFilterFields.
        /// </summary>
        private DBComTables.UFVoucher.TbUFVoucherCustomer mItem;
        /// <summary>
        /// Starts Item as a fresh table object so SQLParamters has a row to read.
        /// </summary>
        public RDAUFVoucherCustomer()
        {
            Item = new DBComTables.UFVoucher.TbUFVoucherCustomer();
        }
        public DBComTables.UFVoucher.TbUFVoucherCustomer Item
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
                    Parms.CommandText = "Proc_UFVoucher_Customer_Insert";
                    Parms.CommandType = CommandType.StoredProcedure;
                    Parms.ProcParamters = "@IID,@CommID,@OrganCode,@CustID,@RoomID,@CustCode,@CustName,@CustShortName,@RoomSign";
                    break;
                case DbParamtersEnum.Update:
                    Parms.CommandText = "Proc_UFVoucher_Customer_Update";
                    Parms.CommandType = CommandType.StoredProcedure;
                    Parms.ProcParamters = "@IID,@CommID,@OrganCode,@CustID,@RoomID,@CustCode,@CustName,@CustShortName,@RoomSign";
                    break;
                case DbParamtersEnum.Delete:
                    Parms.CommandText = "Proc_UFVoucher_Customer_Delete";
                    Parms.CommandType = CommandType.StoredProcedure;
                    Parms.ProcParamters = "@IID";
                    break;
                // DeleteMain declares only @CommID here, without the OrganCode that other classes
                // pair with it.
                case DbParamtersEnum.DeleteMain:
                    Parms.CommandText = "Proc_UFVoucher_Customer_DeleteMain";
                    Parms.CommandType = CommandType.StoredProcedure;
                    Parms.ProcParamters = "@CommID";
                    break;
                case DbParamtersEnum.Filter:
                    Parms.CommandText = "Proc_UFVoucher_Customer_Filter";
                    Parms.CommandType = CommandType.StoredProcedure;
                    Parms.ProcParamters = "@SQLEx";
                    // SQLEx is added inside the switch, so it comes before the field parameters.
                    strFilterFields = GetFilterFields();
                    Parms.Add("SQLEx", strFilterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // CustID and RoomID go as BigInt, matching IID, while CustCode and RoomSign go as
            // text.
            Parms.Add("IID", Item.IID, SqlDbType.BigInt);
            Parms.Add("CommID", Item.CommID, SqlDbType.Int);
            Parms.Add("OrganCode", Item.OrganCode, 20);
            Parms.Add("CustID", Item.CustID, SqlDbType.BigInt);
            Parms.Add("RoomID", Item.RoomID, SqlDbType.BigInt);
            Parms.Add("CustCode", Item.CustCode, 20);
            Parms.Add("CustName", Item.CustName, 100);
            Parms.Add("CustShortName", Item.CustShortName, 100);
            Parms.Add("RoomSign", Item.RoomSign, 20);
            #endregion

            return Parms;
        }

        /// <summary>
        /// Produces the filter text. It is an empty string when IID is 0 and SQLEx is null.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strFilterFields = new StringBuilder("");

            // IID 0 adds nothing. For example, IID 9 adds " And IID=9".
            if (mItem.IID != 0)
            {
                strFilterFields.Append(" And IID=" + mItem.IID.ToString());
            }

            // SQLEx is appended verbatim after the IID condition.
            if (mItem.SQLEx != null)
            {
                strFilterFields.Append(mItem.SQLEx.ToString());
            }

            return strFilterFields.ToString();

        }

    }
}
