/*
 * Builds stored procedure call descriptions for attachment records of prepaid receipts. Item holds
 * one record; SQLParamters sets the procedure and parameter name list for insert, update, delete
 * or filter, then adds all six record fields. Its key, AdjunctCode, is text, so GetFilterFields
 * tests it for null, not zero, and doubles its quote characters inside the filter text.
 */
using DBComTables.TELTEVIA;
using KernelDev.DataAccess;
using System;
using System.Linq;
using System.Text;
using System.Data;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 数据访问组件：预存款收据附件表
    /// </summary>
    public class RDAHSPRPreCostsReceiptsAdjunct
    {

        /// <summary>
        /// Record read by SQLParamters and GetFilterFields; it must not be null when they run.
        /// </summary>
        private TbHSPRPreCostsReceiptsAdjunct mItem;
        /// <summary>
        /// 数据访问组件：预存款收据附件表
        /// </summary>
        public RDAHSPRPreCostsReceiptsAdjunct()
        {
            // Starts with an empty record so Item holds a record from construction on.
            this.Item = new TbHSPRPreCostsReceiptsAdjunct();
        }
        public TbHSPRPreCostsReceiptsAdjunct Item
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

        /// <summary>
        /// 得到SQL存储过程的参数
        /// </summary>
        /// <param name="Type">类别</param>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sb = new StringBuilder("");
            DbParamters dp = new DbParamters();
            string SQLEx = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert: //实例化插入过程
                    // Insert and update name all six fields in the order they are added below;
                    // delete uses only @AdjunctCode.
                    dp.CommandText = "Proc_HSPR_PreCostsReceiptsAdjunct_Insert";
                    dp.CommandType = CommandType.StoredProcedure;
                    dp.ProcParamters = "@AdjunctCode,@ReceID,@AdjunctName,@FilPath,@FileExName,@FileSize";
                    break;
                case DbParamtersEnum.Update: //实例化更新过程
                    dp.CommandText = "Proc_HSPR_PreCostsReceiptsAdjunct_Update";
                    dp.CommandType = CommandType.StoredProcedure;
                    dp.ProcParamters = "@AdjunctCode,@ReceID,@AdjunctName,@FilPath,@FileExName,@FileSize";
                    break;
                case DbParamtersEnum.Delete: //实例化删除过程
                    dp.CommandText = "Proc_HSPR_PreCostsReceiptsAdjunct_Delete";
                    dp.CommandType = CommandType.StoredProcedure;
                    dp.ProcParamters = "@AdjunctCode";
                    break;
                case DbParamtersEnum.Filter: //实例化过虑
                    dp.CommandText = "Proc_HSPR_PreCostsReceiptsAdjunct_Filter";
                    dp.CommandType = CommandType.StoredProcedure;
                    dp.ProcParamters = "@SQLEx";
                    // The filter text comes from Item.AdjunctCode and Item.SQLEx and is added
                    // before the record fields.
                    SQLEx = this.GetFilterFields();
                    dp.Add("SQLEx", SQLEx, 1000);
                    break;

                case DbParamtersEnum.UpdateState: //实例化状态更新过程

                    break;
            }
            // Added for every request type, so even a delete request carries the whole record.
            dp.Add("AdjunctCode", Item.AdjunctCode, 20);
            dp.Add("ReceID", Item.ReceID, SqlDbType.BigInt);
            dp.Add("AdjunctName", Item.AdjunctName, 100);
            dp.Add("FilPath", Item.FilPath, 300);
            dp.Add("FileExName", Item.FileExName, 10);
            dp.Add("FileSize", Item.FileSize, SqlDbType.Decimal);
            return dp;
        }
        /// <summary>
        /// 获取过虑字段
        /// </summary>
        /// <returns>过虑字段</returns>
        private string GetFilterFields()
        {
            StringBuilder sb = new StringBuilder("");
            // Only a null code skips the clause, and each single quote in the code is doubled so
            // it stays inside the quoted literal. Example: code A'1 with SQLEx null gives " And
            // AdjunctCode='A''1'".
            if (mItem.AdjunctCode != null)
                sb.Append(" And AdjunctCode='" + mItem.AdjunctCode.ToString().Replace("'", "''") + "'");
            if (mItem.SQLEx != null)
                sb.Append(mItem.SQLEx.ToString());
            return sb.ToString();
        }

    }
}
