/*
 * Builds the stored-procedure call description for HSPR_DataTransfer rows from the row in Item.
 * SQLParamters picks the procedure and parameter-name list for insert, update, delete, filter or
 * GetMaxNum. The two query kinds take a where-fragment from GetFilterFields. The four row columns
 * are added for every kind.
 */
using System;
using System.Text;
using KernelDev.DataAccess;
using System.Data;
using DBComTables.House;
namespace RuleDataAchieve.House
{
    /// <summary>
    /// HSPR_DataTransfer
    /// </summary>
    public class RDAHSPRDataTransfer
    {
        /// <summary>
        /// Shared by SQLParamters, through Item, and GetFilterFields. Assigning null through Item
        /// makes both throw NullReferenceException.
        /// </summary>
        private TbHSPRDataTransfer mItem;
        public RDAHSPRDataTransfer()
        {
            // A fresh row has TranID 0, so filters start with no key test.
            Item = new TbHSPRDataTransfer();
        }
        public TbHSPRDataTransfer Item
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
                    DP.CommandText = "Proc_HSPR_DataTransfer_Insert";
                    DP.CommandType = CommandType.StoredProcedure;
                    // Insert and update list the same four names that the common block adds.
                    DP.ProcParamters = "@TranID,@CommID,@DataContent,@Memo";
                    break;
                case DbParamtersEnum.Update:
                    DP.CommandText = "Proc_HSPR_DataTransfer_Update";
                    DP.CommandType = CommandType.StoredProcedure;
                    DP.ProcParamters = "@TranID,@CommID,@DataContent,@Memo";
                    break;
                case DbParamtersEnum.Delete:
                    DP.CommandText = "Proc_HSPR_DataTransfer_Delete";
                    DP.CommandType = CommandType.StoredProcedure;
                    DP.ProcParamters = "@TranID";
                    break;
                case DbParamtersEnum.Filter:
                    DP.CommandText = "Proc_HSPR_DataTransfer_Filter";
                    DP.CommandType = CommandType.StoredProcedure;
                    DP.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    DP.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    DP.CommandText = "Proc_HSPR_DataTransfer_GetMaxNum";
                    DP.CommandType = CommandType.StoredProcedure;
                    // Also lists CommID, which comes from Item through the common block.
                    DP.ProcParamters = "@CommID,@SQLEx";
                    SQLEx = GetFilterFields();
                    DP.Add("SQLEx", SQLEx, 1000);
                    break;

                // An unlisted kind gets no CommandText but still receives the columns.
                default:
                    break;
            }
            #region *非复合查询*
            DP.Add("TranID", Item.TranID, SqlDbType.BigInt);
            DP.Add("CommID", Item.CommID, SqlDbType.Int);
            // DataContent and Memo pass 100 where the id columns pass a SqlDbType.
            DP.Add("DataContent", Item.DataContent, 100);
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
            // For example, TranID 6 with Item.SQLEx " And CommID=1" gives " And TranID='6' And
            // CommID=1". TranID 0 with a null SQLEx gives "".
            if (mItem.TranID != 0)
            {
                SBSQLEx.Append(" And TranID='" + mItem.TranID + "'");
            }
            if (mItem.SQLEx != null)
            {
                // Appended after the key test as written, so it needs its own leading " And".
                SBSQLEx.Append(mItem.SQLEx);
            }
            return SBSQLEx.ToString();
        }
    }
}
