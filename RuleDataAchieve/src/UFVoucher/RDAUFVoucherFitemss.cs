/*
 * Produces the stored-procedure call description for one row in Item that holds IID, OrganCode,
 * FitemCode, FitemssCode, FitemssName and CommID. SQLParamters chooses a procedure and @-name list
 * for the operation, then adds all six Item fields whatever the operation. Besides the single-row
 * operations, DeleteMain works on an OrganCode and CommID pair, and Filter adds SQLEx built by
 * GetFilterFields.
 */
using KernelDev.DataAccess;
using System;
using System.Text;
using DBComTables.UFVoucher;

namespace RuleDataAchieve.UFVoucher
{
    /// <summary>
    /// 辅助核算分类
    /// </summary>
    public class RDAUFVoucherFitemss
    {
        /// <summary>
        /// Backing field for Item, read directly by GetFilterFields; it must be non-null when
        /// parameters are built.
        /// </summary>
        private TbUFVoucherFitemss mItem;
        public RDAUFVoucherFitemss()
        {
            // Supplies an empty row so both methods have an object to read.
            Item = new TbUFVoucherFitemss();
        }
        public TbUFVoucherFitemss Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        #region 返回相应的操作存储过程参数
        /// <summary>
        /// Returns a DbParamters whose command depends on Type, with every Item field added
        /// afterwards regardless of Type.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sbField = new StringBuilder("");
            DbParamters myParamters = new DbParamters();
            string szFilterFields = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    myParamters.CommandText = "Proc_UFVoucher_Fitemss_Insert";
                    myParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myParamters.ProcParamters = "@IID,@OrganCode,@FitemCode,@FitemssCode,@FitemssName,@CommID";
                    break;
                case DbParamtersEnum.Update:
                    myParamters.CommandText = "Proc_UFVoucher_Fitemss_Update";
                    myParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myParamters.ProcParamters = "@IID,@OrganCode,@FitemCode,@FitemssCode,@FitemssName,@CommID";
                    break;
                case DbParamtersEnum.Delete:
                    myParamters.CommandText = "Proc_UFVoucher_Fitemss_Delete";
                    myParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myParamters.ProcParamters = "@IID";
                    break;
                // DeleteMain names @OrganCode and @CommID, so it uses that pair from Item instead
                // of a single IID; IID is still added below.
                case DbParamtersEnum.DeleteMain:
                    myParamters.CommandText = "Proc_UFVoucher_Fitemss_DeleteMain";
                    myParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myParamters.ProcParamters = "@OrganCode,@CommID";
                    break;
                case DbParamtersEnum.Filter:
                    myParamters.CommandText = "Proc_UFVoucher_Fitemss_Filter";
                    myParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myParamters.ProcParamters = "@SQLEx";
                    szFilterFields = GetFilterFields();
                    // The filter text comes from Item now and is added before the field values.
                    myParamters.Add("SQLEx", szFilterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }

            // Added for every Type. IID is BigInt and CommID Int, while the code and name fields
            // pass an integer, for example 100 for FitemssName.
            myParamters.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
            myParamters.Add("OrganCode", Item.OrganCode, 20);
            myParamters.Add("FitemCode", Item.FitemCode, 20);
            myParamters.Add("FitemssCode", Item.FitemssCode, 20);
            myParamters.Add("FitemssName", Item.FitemssName, 100);
            myParamters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            return myParamters;
        }
        /// <summary>
        /// 得到查询字段
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder filterStrBuilder = new StringBuilder("");
            // An IID of zero skips the clause. Otherwise the ID is written without quotes, so 9
            // gives " And IID=9".
            if (mItem.IID != 0)
            {
                filterStrBuilder.Append(" And IID=" + mItem.IID.ToString());
            }
            // The caller's fragment follows the IID clause, so IID 9 plus " And CommID=2" gives "
            // And IID=9 And CommID=2"; with neither set the result is empty.
            if (mItem.SQLEx != null)
            {
                filterStrBuilder.Append(mItem.SQLEx.ToString());
            }
            return filterStrBuilder.ToString();
        }
        #endregion
    }
}
