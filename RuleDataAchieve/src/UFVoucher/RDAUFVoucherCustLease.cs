/*
 * Produces the stored-procedure call description for one row in Item that links LeaseCustID,
 * RoomID, CommID and CustID with a ShareArea and a ShareAmount. SQLParamters chooses a procedure
 * and @-name list for the operation, then adds all eight Item fields whatever the operation. For
 * Filter it first adds SQLEx built by GetFilterFields from IID and Item.SQLEx.
 */
using KernelDev.DataAccess;
using System;
using System.Text;
using DBComTables.UFVoucher;

namespace RuleDataAchieve.UFVoucher
{
    /// <summary>
    /// 租赁客户往来账
    /// </summary>
    public class RDAUFVoucherCustLease
    {
        /// <summary>
        /// Backing field for Item, read directly by GetFilterFields; it must not be null when
        /// SQLParamters is called.
        /// </summary>
        private TbUFVoucherCustLease mItem;
        public RDAUFVoucherCustLease()
        {
            // An empty row lets both methods run before a caller assigns Item.
            Item = new TbUFVoucherCustLease();
        }
        public TbUFVoucherCustLease Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        #region 返回相应的操作存储过程参数
        /// <summary>
        /// Returns a DbParamters whose command and @-name list depend on Type, with every Item
        /// field added afterwards regardless of Type.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sbField = new StringBuilder("");
            DbParamters myParamters = new DbParamters();
            string szFilterFields = "";
            // Insert and Update share the eight-name list, Delete names only @IID, and Filter only
            // @SQLEx. UpdateState and unlisted values set no procedure.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    myParamters.CommandText = "Proc_UFVoucher_CustLease_Insert";
                    myParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myParamters.ProcParamters = "@IID,@OrganCode,@LeaseCustID,@RoomID,@CommID,@CustID,@ShareArea,@ShareAmount";
                    break;
                case DbParamtersEnum.Update:
                    myParamters.CommandText = "Proc_UFVoucher_CustLease_Update";
                    myParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myParamters.ProcParamters = "@IID,@OrganCode,@LeaseCustID,@RoomID,@CommID,@CustID,@ShareArea,@ShareAmount";
                    break;
                case DbParamtersEnum.Delete:
                    myParamters.CommandText = "Proc_UFVoucher_CustLease_Delete";
                    myParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myParamters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    myParamters.CommandText = "Proc_UFVoucher_CustLease_Filter";
                    myParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myParamters.ProcParamters = "@SQLEx";
                    szFilterFields = GetFilterFields();
                    // The filter text is taken from Item now and added before the field values.
                    myParamters.Add("SQLEx", szFilterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }

            // Always added. The four ID fields use BigInt except CommID, which is Int; OrganCode
            // passes an integer instead of a type.
            myParamters.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
            myParamters.Add("OrganCode", Item.OrganCode, 20);
            myParamters.Add("LeaseCustID", Item.LeaseCustID, System.Data.SqlDbType.BigInt);
            myParamters.Add("RoomID", Item.RoomID, System.Data.SqlDbType.BigInt);
            myParamters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            myParamters.Add("CustID", Item.CustID, System.Data.SqlDbType.BigInt);
            // ShareArea and ShareAmount are the two Decimal values.
            myParamters.Add("ShareArea", Item.ShareArea, System.Data.SqlDbType.Decimal);
            myParamters.Add("ShareAmount", Item.ShareAmount, System.Data.SqlDbType.Decimal);
            return myParamters;
        }

        /// <summary>
        /// 得到查询字段
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder filterStrBuilder = new StringBuilder("");
            // An IID of zero adds nothing. Otherwise the ID is quoted, so 3 gives " And IID='3'".
            if (mItem.IID != 0)
            {
                filterStrBuilder.Append(" And IID='" + mItem.IID.ToString() + "'" );
            }
            // The caller's fragment is appended after the ID clause, so IID 3 plus " And CommID=2"
            // gives " And IID='3' And CommID=2"; with both unset the result is empty.
            if (mItem.SQLEx != null)
            {
                filterStrBuilder.Append(mItem.SQLEx.ToString());
            }
            return filterStrBuilder.ToString();
        }
        #endregion
    }
}
