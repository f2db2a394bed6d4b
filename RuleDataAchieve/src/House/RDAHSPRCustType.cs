/*
 * Builds the stored-procedure call description for the HSPR_CustType table from the row object
 * held in Item. A caller fills Item and then calls SQLParamters with an operation kind. The switch
 * sets the procedure name and its list of parameter names. Filter and GetMaxNum also get a
 * where-fragment from GetFilterFields. After the switch, all four row columns are added to the
 * result for every kind.
 */
using System;
using System.Text;
using KernelDev.DataAccess;
using System.Data;
using DBComTables.House;
namespace RuleDataAchieve.House
{
    /// <summary>
    /// HSPR_CustType
    /// </summary>
    public class RDAHSPRCustType
    {
        /// <summary>
        /// Backing field shared by SQLParamters, which reads it through Item, and GetFilterFields,
        /// which reads it directly. If a caller assigns null through Item, both methods throw
        /// NullReferenceException on their first member access.
        /// </summary>
        private TbHSPRCustType mItem;
        public RDAHSPRCustType()
        {
            // A fresh row lets SQLParamters be called at once, and its zero CustTypeID adds no key
            // test to filters.
            Item = new TbHSPRCustType();
        }
        public TbHSPRCustType Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        /// <summary>
        /// 返回 CommandText,CommandType, ProcParamters对象实例
        /// </summary>
        /// <param name="Type">参数类型</param>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SBSQLEx = new StringBuilder("");
            DbParamters DP = new DbParamters();
            string SQLEx = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    DP.CommandText = "Proc_HSPR_CustType_Insert";
                    DP.CommandType = CommandType.StoredProcedure;
                    // ProcParamters is a comma list of '@'-prefixed names. Each name matches one
                    // added below without the '@'. Insert and update list the same four columns.
                    DP.ProcParamters = "@CustTypeID,@CommID,@CustTypeSign,@CustTypeName";
                    break;
                case DbParamtersEnum.Update:
                    DP.CommandText = "Proc_HSPR_CustType_Update";
                    DP.CommandType = CommandType.StoredProcedure;
                    DP.ProcParamters = "@CustTypeID,@CommID,@CustTypeSign,@CustTypeName";
                    break;
                case DbParamtersEnum.Delete:
                    DP.CommandText = "Proc_HSPR_CustType_Delete";
                    DP.CommandType = CommandType.StoredProcedure;
                    DP.ProcParamters = "@CustTypeID";
                    break;
                case DbParamtersEnum.Filter:
                    DP.CommandText = "Proc_HSPR_CustType_Filter";
                    DP.CommandType = CommandType.StoredProcedure;
                    DP.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    // SQLEx is added only for the kinds whose list names @SQLEx. Filter sends it
                    // alone, and GetMaxNum pairs it with @CommID.
                    DP.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    DP.CommandText = "Proc_HSPR_CustType_GetMaxNum";
                    DP.CommandType = CommandType.StoredProcedure;
                    DP.ProcParamters = "@CommID,@SQLEx";
                    SQLEx = GetFilterFields();
                    DP.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.GetSNum:
                    DP.CommandText = "Proc_HSPR_CustType_GetSNum";
                    DP.CommandType = CommandType.StoredProcedure;
                    DP.ProcParamters = "@CommID";
                    break;

                // An unlisted kind leaves CommandText and ProcParamters unset, but the columns
                // below are still added.
                default:
                    break;
            }
            #region *非复合查询*
            // These run for every kind, even when its list names fewer columns; Delete lists only
            // @CustTypeID. The text columns pass a number (20, 30) where the other columns pass a
            // SqlDbType.
            DP.Add("CustTypeID", Item.CustTypeID, SqlDbType.BigInt);
            DP.Add("CommID", Item.CommID, SqlDbType.Int);
            DP.Add("CustTypeSign", Item.CustTypeSign, 20);
            DP.Add("CustTypeName", Item.CustTypeName, 30);
            #endregion

            return DP;
        }

        /// <summary>
        /// 为Filter过程构造查询关键字
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {

            StringBuilder SBSQLEx = new StringBuilder("");
            // A zero key adds no test. For example, CustTypeID 5 with Item.SQLEx " And CommID=3"
            // gives " And CustTypeID='5' And CommID=3", while 0 and null give "".
            if (mItem.CustTypeID != 0)
            {
                SBSQLEx.Append(" And CustTypeID='" + mItem.CustTypeID + "'");
            }
            if (mItem.SQLEx != null)
            {
                // Appended exactly as written after the key test, so it needs its own leading "
                // And" to join that test.
                SBSQLEx.Append(mItem.SQLEx);
            }
            return SBSQLEx.ToString();
        }
    }
}
