/*
 * Builds the stored-procedure call description for HSPR_DataTransferDetail rows, each carrying its
 * own IID plus InspID and TranID references. SQLParamters selects the procedure and parameter-name
 * list for insert, update, delete or filter. Filter adds a where-fragment from GetFilterFields.
 * All five row columns are added for every kind.
 */
using System;
using System.Text;
using KernelDev.DataAccess;
using System.Data;
using DBComTables.House;
namespace RuleDataAchieve.House
{
    /// <summary>
    /// HSPR_DataTransferDetail
    /// </summary>
    public class RDAHSPRDataTransferDetail
    {
        /// <summary>
        /// Read by SQLParamters through Item and by GetFilterFields directly. A null assigned
        /// through Item makes both throw NullReferenceException.
        /// </summary>
        private TbHSPRDataTransferDetail mItem;
        public RDAHSPRDataTransferDetail()
        {
            Item = new TbHSPRDataTransferDetail();
        }
        public TbHSPRDataTransferDetail Item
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
                    DP.CommandText = "Proc_HSPR_DataTransferDetail_Insert";
                    DP.CommandType = CommandType.StoredProcedure;
                    // Insert and update list the same five names that the common block adds.
                    DP.ProcParamters = "@IID,@InspID,@TranID,@TranContent,@Memo";
                    break;
                case DbParamtersEnum.Update:
                    DP.CommandText = "Proc_HSPR_DataTransferDetail_Update";
                    DP.CommandType = CommandType.StoredProcedure;
                    DP.ProcParamters = "@IID,@InspID,@TranID,@TranContent,@Memo";
                    break;
                case DbParamtersEnum.Delete:
                    DP.CommandText = "Proc_HSPR_DataTransferDetail_Delete";
                    DP.CommandType = CommandType.StoredProcedure;
                    // Deletes one detail row by its IID.
                    DP.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    DP.CommandText = "Proc_HSPR_DataTransferDetail_Filter";
                    DP.CommandType = CommandType.StoredProcedure;
                    DP.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    // Only Filter gets a where-fragment here; this class has no GetMaxNum kind.
                    DP.Add("SQLEx", SQLEx, 1000);
                    break;

                // Unknown kinds return no CommandText but keep the columns below.
                default:
                    break;
            }
            #region *非复合查询*
            // Added for every kind. The three ids are BigInt, and the two text columns pass 100.
            DP.Add("IID", Item.IID, SqlDbType.BigInt);
            DP.Add("InspID", Item.InspID, SqlDbType.BigInt);
            DP.Add("TranID", Item.TranID, SqlDbType.BigInt);
            DP.Add("TranContent", Item.TranContent, 100);
            DP.Add("Memo", Item.Memo, 100);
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
            // For example, IID 15 with Item.SQLEx " And TranID=6" gives " And IID='15' And
            // TranID=6". IID 0 with a null SQLEx gives "".
            if (mItem.IID != 0)
            {
                SBSQLEx.Append(" And IID='" + mItem.IID + "'");
            }
            if (mItem.SQLEx != null)
            {
                // Follows the key test unchanged, so it needs a leading " And" to join it.
                SBSQLEx.Append(mItem.SQLEx);
            }
            return SBSQLEx.ToString();
        }
    }
}
