/*
 * Produces the stored-procedure call description for one row in Item. The row holds IID,
 * OrganCode, CommID, the UFCorp ID, code, name and parent values, and IsDirty and UpTimes.
 * SQLParamters selects a procedure and @-name list for the operation and then adds all nine Item
 * fields whatever the operation. For Filter it also adds SQLEx, taken from GetFilterFields.
 */
using System;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.UFVoucher;

namespace RuleDataAchieve.UFVoucher
{
    /// <summary>
    /// 账务安全同步核算单位
    /// </summary>
    public class RDAUFVoucherCorp
    {
        /// <summary>
        /// Backing field for Item; GetFilterFields reads it directly, so it must not be null when
        /// parameters are requested.
        /// </summary>
        private TbUFVoucherCorp mItem;
        public RDAUFVoucherCorp()
        {
            // Starts with an empty row so the class can be used before Item is assigned.
            Item = new TbUFVoucherCorp();
        }
        public TbUFVoucherCorp Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        #region 返回相应的操作存储过程参数
        /// <summary>
        /// 返回相应的操作存储过程参数
        /// </summary>
        /// <param name="Type"></param>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sbField = new StringBuilder("");
            DbParamters myParamters = new DbParamters();
            string szFilterFields = "";
            // Insert and Update share one nine-name list, Delete uses only @IID, and Filter only
            // @SQLEx. Any other Type leaves the command unset, but the field values below are
            // still added.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    myParamters.CommandText = "Proc_UFVoucher_Corp_Insert";
                    myParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myParamters.ProcParamters = "@IID,@OrganCode,@CommID,@UFCorpID,@UFCorpCode,@UFCorpName,@UFCorpPID,@IsDirty,@UpTimes";
                    break;
                case DbParamtersEnum.Update:
                    myParamters.CommandText = "Proc_UFVoucher_Corp_Update";
                    myParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myParamters.ProcParamters = "@IID,@OrganCode,@CommID,@UFCorpID,@UFCorpCode,@UFCorpName,@UFCorpPID,@IsDirty,@UpTimes";
                    break;
                case DbParamtersEnum.Delete:
                    myParamters.CommandText = "Proc_UFVoucher_Corp_Delete";
                    myParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myParamters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    myParamters.CommandText = "Proc_UFVoucher_Corp_Filter";
                    myParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myParamters.ProcParamters = "@SQLEx";
                    szFilterFields = GetFilterFields();
                    // Filter text is computed from Item at this point and added ahead of the field
                    // values.
                    myParamters.Add("SQLEx", szFilterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }

            // All nine fields are added for every Type. IID is BigInt, CommID Int, IsDirty
            // SmallInt and UpTimes DateTime; the UFCorp and OrganCode text fields pass an integer
            // instead of a type.
            myParamters.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
            myParamters.Add("OrganCode", Item.OrganCode, 20);
            myParamters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            myParamters.Add("UFCorpID", Item.UFCorpID, 20);
            myParamters.Add("UFCorpCode", Item.UFCorpCode, 30);
            myParamters.Add("UFCorpName", Item.UFCorpName, 50);
            myParamters.Add("UFCorpPID", Item.UFCorpPID, 20);
            myParamters.Add("IsDirty", Item.IsDirty, System.Data.SqlDbType.SmallInt);
            myParamters.Add("UpTimes", Item.UpTimes, System.Data.SqlDbType.DateTime);
            return myParamters;
        }

        /// <summary>
        /// 得到查询字段
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder filterStrBuilder = new StringBuilder("");
            // An IID of zero skips the clause. Otherwise the ID is quoted and padded with spaces,
            // so 7 gives " And IID= '7' ".
            if (mItem.IID != 0)
            {
                filterStrBuilder.Append(" And IID= '" + mItem.IID.ToString() + "' ");
            }
            // The caller's fragment follows the IID clause, so IID 7 plus " And CommID=2" gives "
            // And IID= '7'  And CommID=2"; with neither set the text is empty.
            if (mItem.SQLEx!=null)
            {
                filterStrBuilder.Append(mItem.SQLEx.ToString());
            }
            return filterStrBuilder.ToString();
        }
        #endregion
    }
}
