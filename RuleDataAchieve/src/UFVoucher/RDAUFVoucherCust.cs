/*
 * Builds the stored-procedure call for one customer row held in Item, which carries area, code,
 * name and ID fields. SQLParamters takes the procedure name and declared parameter list from the
 * operation type. It then adds all thirteen field parameters from Item. For Filter it also adds a
 * condition string from GetFilterFields as SQLEx. Item is read when SQLParamters runs, so set its
 * fields before calling.
 */
using KernelDev.DataAccess;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace RuleDataAchieve.UFVoucher
{
    public class RDAUFVoucherCust
    {
        /// <summary>
        /// One row object shared by SQLParamters, via Item, and GetFilterFields, directly.
        /// </summary>
        private DBComTables.UFVoucher.TbUFVoucherCust mItem;
        /// <summary>
        /// Item begins as an empty table object instead of null.
        /// </summary>
        public RDAUFVoucherCust()
        {
            Item = new DBComTables.UFVoucher.TbUFVoucherCust();
        }
        public DBComTables.UFVoucher.TbUFVoucherCust Item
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
                    Parms.CommandText = "Proc_UFVoucher_Cust_Insert";
                    Parms.CommandType = CommandType.StoredProcedure;
                    Parms.ProcParamters = "@IID,@OrganCode,@AreaCode,@AreaName,@CustCode,@CustName,@CustShortName,@CommID,@UFCorpID,@CustTypeID,@CustID,@IsDirty,@UpTimes";
                    break;
                case DbParamtersEnum.Update:
                    Parms.CommandText = "Proc_UFVoucher_Cust_Update";
                    Parms.CommandType = CommandType.StoredProcedure;
                    Parms.ProcParamters = "@IID,@OrganCode,@AreaCode,@AreaName,@CustCode,@CustName,@CustShortName,@CommID,@UFCorpID,@CustTypeID,@CustID,@IsDirty,@UpTimes";
                    break;
                case DbParamtersEnum.Delete:
                    Parms.CommandText = "Proc_UFVoucher_Cust_Delete";
                    Parms.CommandType = CommandType.StoredProcedure;
                    Parms.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.DeleteMain:
                    Parms.CommandText = "Proc_UFVoucher_Cust_DeleteMain";
                    Parms.CommandType = CommandType.StoredProcedure;
                    Parms.ProcParamters = "@OrganCode,@CommID";
                    break;
                case DbParamtersEnum.Filter:
                    Parms.CommandText = "Proc_UFVoucher_Cust_Filter";
                    Parms.CommandType = CommandType.StoredProcedure;
                    Parms.ProcParamters = "@SQLEx";
                    // The condition from GetFilterFields is added first, ahead of the field
                    // parameters.
                    strFilterFields = GetFilterFields();
                    Parms.Add("SQLEx", strFilterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // These thirteen adds execute after the switch for every type. CustTypeID and CustID
            // go as text with the argument 30.
            Parms.Add("IID", Item.IID, SqlDbType.BigInt);
            Parms.Add("OrganCode", Item.OrganCode, 20);
            Parms.Add("AreaCode", Item.AreaCode, 20);
            Parms.Add("AreaName", Item.AreaName, 50);
            Parms.Add("CustCode", Item.CustCode, 20);
            Parms.Add("CustName", Item.CustName, 100);
            Parms.Add("CustShortName", Item.CustShortName, 100);
            Parms.Add("CommID", Item.CommID, SqlDbType.Int);
            Parms.Add("UFCorpID", Item.UFCorpID, 20);
            Parms.Add("CustTypeID", Item.CustTypeID, 30);
            Parms.Add("CustID", Item.CustID, 30);
            Parms.Add("IsDirty", Item.IsDirty, SqlDbType.SmallInt);
            Parms.Add("UpTimes", Item.UpTimes, SqlDbType.DateTime);
            #endregion

            return Parms;
        }

        /// <summary>
        /// Combines an IID condition and SQLEx into one string. It returns an empty string when
        /// neither is set.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strFilterFields = new StringBuilder("");

            // IID 0 is treated as unset. For example, IID 3 with SQLEx " And CommID=1" gives " And
            // IID=3 And CommID=1".
            if (mItem.IID != 0)
            {
                strFilterFields.Append(" And IID=" + mItem.IID.ToString());
            }

            // SQLEx goes in unchanged after the IID condition.
            if (mItem.SQLEx != null)
            {
                strFilterFields.Append(mItem.SQLEx.ToString());
            }

            return strFilterFields.ToString();

        }

    }
}
