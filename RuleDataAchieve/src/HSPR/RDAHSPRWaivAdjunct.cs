/*
 * Builds DbParamters for the Proc_HSPR_WaivAdjunct_* stored procedures from the attachment record
 * in Item. SQLParamters picks the procedure and name list per operation, then adds all six fields
 * of Item in every case. Two delete paths exist: Delete by AdjunctCode, and DeleteMain by WaivID.
 * Filter adds SQLEx from GetFilterFields, whose key test is a null check on AdjunctCode, not a
 * zero check.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using System.Data;
using System.Data.SqlClient;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 免责声明附件
    /// </summary>
    public class RDAHSPRWaivAdjunct
    {
        /// <summary>
        /// 数据库元素属性
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRWaivAdjunct mItem;
        /// <summary>
        /// 数据库元素属性
        /// </summary>
        public RDAHSPRWaivAdjunct()
        {
            // An empty record is created so Item can be read at once.
            this.Item = new DBComTables.TELTEVIA.TbHSPRWaivAdjunct();
        }
        #region --- 自动生成函数 ---
        /// <summary>
        /// 数据库元素属性
        /// </summary>
        public DBComTables.TELTEVIA.TbHSPRWaivAdjunct Item
        {
            get { return mItem; }
            // The assigned record supplies every value later calls send; null makes SQLParamters
            // throw NullReferenceException.
            set { mItem = value; }
        }
        /// <summary>
        /// 返回数据库执行语句
        /// </summary>
        /// <param name="Type">类型的枚举数(插入,修改,删除,仅过滤)</param>
        /// <returns>数据库监护句柄</returns>
        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder strMsg = new StringBuilder("");
            KernelDev.DataAccess.DbParamters mDbParamters = new DbParamters();
            string mSQLEx;
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    {
                        mDbParamters.CommandText = "Proc_HSPR_WaivAdjunct_Insert";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        mDbParamters.ProcParamters = "@AdjunctCode,@WaivID,@AdjunctName,@FilPath,@FileExName,@FileSize";
                        break;
                    }
                case DbParamtersEnum.Update:
                    {
                        mDbParamters.CommandText = "Proc_HSPR_WaivAdjunct_Update";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        mDbParamters.ProcParamters = "@AdjunctCode,@WaivID,@AdjunctName,@FilPath,@FileExName,@FileSize";
                        break;
                    }
                case DbParamtersEnum.Delete:
                    {
                        mDbParamters.CommandText = "Proc_HSPR_WaivAdjunct_Delete";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        // Delete removes by @AdjunctCode alone.
                        mDbParamters.ProcParamters = "@AdjunctCode";
                        break;
                    }
                case DbParamtersEnum.DeleteMain:
                    {
                        // DeleteMain names only @WaivID, so it targets by the owning WaivID, not a
                        // single AdjunctCode.
                        mDbParamters.CommandText = "Proc_HSPR_WaivAdjunct_DeleteMain";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        mDbParamters.ProcParamters = "@WaivID";
                        break;
                    }
                case DbParamtersEnum.Filter:
                    {
                        mDbParamters.CommandText = "Proc_HSPR_WaivAdjunct_Filter";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        mDbParamters.ProcParamters = "@SQLEx";
                        // Computed from Item now and added before the field parameters.
                        mSQLEx = GetFilterFields();
                        mDbParamters.Add("SQLEx", mSQLEx, 1000);
                        break;
                    }
                case DbParamtersEnum.UpdateState:
                    {
                        break;
                    }
            }
            // All six fields are added for every operation. AdjunctCode goes as UniqueIdentifier,
            // WaivID as BigInt, FileSize as Decimal, and the name, path and extension with numeric
            // third arguments.
            mDbParamters.Add("AdjunctCode", this.Item.AdjunctCode, SqlDbType.UniqueIdentifier);
            mDbParamters.Add("WaivID", this.Item.WaivID, SqlDbType.BigInt);
            mDbParamters.Add("AdjunctName", this.Item.AdjunctName, 100);
            mDbParamters.Add("FilPath", this.Item.FilPath, 300);
            mDbParamters.Add("FileExName", this.Item.FileExName, 10);
            mDbParamters.Add("FileSize", this.Item.FileSize, SqlDbType.Decimal);
            return mDbParamters;
        }
        /// <summary>
        /// 过滤用SQL语句
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder strMsg = new StringBuilder("");
            // When AdjunctCode is not null it is written in the ToString form of its value, as "
            // And Tb_HSPR_WaivAdjunct.AdjunctCode='...'". The column is qualified with the table
            // name, unlike the other mappings.
            if (this.mItem.AdjunctCode != null)
            {
                strMsg.Append(" And Tb_HSPR_WaivAdjunct.AdjunctCode='" + this.mItem.AdjunctCode.ToString() + "'");
            }
            if (this.mItem.SQLEx != null)
            {
                // SQLEx follows the key condition unchanged.
                strMsg.Append(this.mItem.SQLEx.ToString());
            }
            return strMsg.ToString();
        }
        #endregion
    }
}
