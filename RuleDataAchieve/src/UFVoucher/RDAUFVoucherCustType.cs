/*
 * Produces the stored-procedure call description for one category row in Item whose key,
 * CustTypeID, is text rather than a number. SQLParamters chooses a procedure and @-name list for
 * the operation, then adds the six Item fields whatever the operation. For Filter it also adds
 * SQLEx from GetFilterFields, which quotes the text key and doubles any single quotes in it.
 */
using System;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.UFVoucher;

namespace RuleDataAchieve.UFVoucher
{
    /// <summary>
    /// 往来单位类别表
    /// </summary>
    public class RDAUFVoucherCustType
    {
        /// <summary>
        /// Backing field for Item; GetFilterFields reads it directly.
        /// </summary>
        private TbUFVoucherCustType mItem;
        public RDAUFVoucherCustType()
        {
            // An empty row lets the class be used before Item is assigned.
            Item = new TbUFVoucherCustType();
        }
        public TbUFVoucherCustType Item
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
            // Insert and Update share the six-name list, Delete names only @CustTypeID, and Filter
            // only @SQLEx. Other Type values set no procedure.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    myParamters.CommandText = "Proc_UFVoucher_CustType_Insert";
                    myParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myParamters.ProcParamters = "@CustTypeID,@CustTypeCode,@CustTypeName,@CustTypePID,@IsDirty,@UpTimes";
                    break;
                case DbParamtersEnum.Update:
                    myParamters.CommandText = "Proc_UFVoucher_CustType_Update";
                    myParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myParamters.ProcParamters = "@CustTypeID,@CustTypeCode,@CustTypeName,@CustTypePID,@IsDirty,@UpTimes";
                    break;
                case DbParamtersEnum.Delete:
                    myParamters.CommandText = "Proc_UFVoucher_CustType_Delete";
                    myParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myParamters.ProcParamters = "@CustTypeID";
                    break;
                case DbParamtersEnum.Filter:
                    myParamters.CommandText = "Proc_UFVoucher_CustType_Filter";
                    myParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myParamters.ProcParamters = "@SQLEx";
                    szFilterFields = GetFilterFields();
                    // Filter text is built from Item at this moment and added before the field
                    // values.
                    myParamters.Add("SQLEx", szFilterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }

            // CustTypeID is text here and is passed with 30, like the code and parent fields,
            // rather than with a numeric SqlDbType.
            myParamters.Add("CustTypeID", Item.CustTypeID, 30);
            myParamters.Add("CustTypeCode", Item.CustTypeCode, 30);
            myParamters.Add("CustTypeName", Item.CustTypeName, 50);
            myParamters.Add("CustTypePID", Item.CustTypePID, 30);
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
            // Both checks are needed: an empty string and null each skip the clause. For null, the
            // first comparison is true and the second false, so the ID is never dereferenced.
            if (mItem.CustTypeID!="" && mItem.CustTypeID!=null)
            {
                // Quotes inside the ID are doubled so the value stays one literal; A'1 becomes "
                // And CustTypeID= 'A''1' ".
                filterStrBuilder.Append(" And CustTypeID= '" + mItem.CustTypeID.ToString().Replace("'", "''") + "' ");
            }
            // The caller's fragment is appended unchanged after the ID clause; with neither set
            // the result is an empty string.
            if (mItem.SQLEx!=null)
            {
                filterStrBuilder.Append(mItem.SQLEx.ToString());
            }
            return filterStrBuilder.ToString();
        }
        #endregion
    }
}
