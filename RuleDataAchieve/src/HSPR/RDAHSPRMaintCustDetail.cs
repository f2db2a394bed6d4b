/*
 * Maps the follow-up detail record in Item onto the Proc_HSPR_MaintCustDetail_* stored procedures.
 * SQLParamters selects the procedure and parameter-name list for the requested operation, then
 * adds all twelve fields of Item whatever the operation. Filter and GetMaxNum first add SQLEx,
 * built by GetFilterFields from Item.IID and Item.SQLEx. Because everything is read from Item when
 * SQLParamters runs, the record must be filled before the call.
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
    /// 回访
    /// </summary>
    public class RDAHSPRMaintCustDetail
    {
        /// <summary>
        /// 数据库元素属性
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRMaintCustDetail mItem;
        /// <summary>
        /// 数据库元素属性
        /// </summary>
        public RDAHSPRMaintCustDetail()
        {
            // An empty record is created so Item is usable before a caller assigns one.
            this.Item = new DBComTables.TELTEVIA.TbHSPRMaintCustDetail();
        }
        #region --- 自动生成函数 ---
        /// <summary>
        /// 数据库元素属性
        /// </summary>
        public DBComTables.TELTEVIA.TbHSPRMaintCustDetail Item
        {
            get { return mItem; }
            // A new record replaces all values later calls read; null makes SQLParamters throw
            // NullReferenceException when it reads Item.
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
                        mDbParamters.CommandText = "Proc_HSPR_MaintCustDetail_Insert";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        mDbParamters.ProcParamters = "@IID,@CommID,@MainID,@DealMan,@DealDep,@DealViews,@DealDate,@DealHour,@DealPrice,@DealFee,@IsHandling,@Memo";
                        break;
                    }
                case DbParamtersEnum.Update:
                    {
                        mDbParamters.CommandText = "Proc_HSPR_MaintCustDetail_Update";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        mDbParamters.ProcParamters = "@IID,@CommID,@MainID,@DealMan,@DealDep,@DealViews,@DealDate,@DealHour,@DealPrice,@DealFee,@IsHandling,@Memo";
                        break;
                    }
                case DbParamtersEnum.Delete:
                    {
                        mDbParamters.CommandText = "Proc_HSPR_MaintCustDetail_Delete";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        // Delete lists four names, @IID, @CommID, @MainID and @IsHandling, so
                        // these values from Item go with a delete, not only the key.
                        mDbParamters.ProcParamters = "@IID,@CommID,@MainID,@IsHandling";
                        break;
                    }
                case DbParamtersEnum.Filter:
                    {
                        mDbParamters.CommandText = "Proc_HSPR_MaintCustDetail_Filter";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        mDbParamters.ProcParamters = "@SQLEx";
                        // The condition text is computed from Item now and added before the field
                        // parameters.
                        mSQLEx = GetFilterFields();
                        mDbParamters.Add("SQLEx", mSQLEx, 1000);
                        break;
                    }
                case DbParamtersEnum.GetMaxNum:
                    {
                        // GetMaxNum reuses the Filter condition and also names @CommID.
                        mDbParamters.CommandText = "Proc_HSPR_MaintCustDetail_GetMaxNum";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        mDbParamters.ProcParamters = "@CommID,@SQLEx";
                        mSQLEx = GetFilterFields();
                        mDbParamters.Add("SQLEx", mSQLEx, 1000);
                        break;
                    }
                case DbParamtersEnum.UpdateState:
                    {
                        break;
                    }
            }
            // Reached by every operation, so all twelve fields are added in this order. IID and
            // MainID go as BigInt, CommID as Int, DealDate as DateTime, and DealHour, DealPrice
            // and DealFee as Decimal.
            mDbParamters.Add("IID", this.Item.IID, SqlDbType.BigInt);
            mDbParamters.Add("CommID", this.Item.CommID, SqlDbType.Int);
            mDbParamters.Add("MainID", this.Item.MainID, SqlDbType.BigInt);
            mDbParamters.Add("DealMan", this.Item.DealMan, 20);
            mDbParamters.Add("DealDep", this.Item.DealDep, 20);
            mDbParamters.Add("DealViews", this.Item.DealViews, 100);
            mDbParamters.Add("DealDate", this.Item.DealDate, SqlDbType.DateTime);
            mDbParamters.Add("DealHour", this.Item.DealHour, SqlDbType.Decimal);
            mDbParamters.Add("DealPrice", this.Item.DealPrice, SqlDbType.Decimal);
            mDbParamters.Add("DealFee", this.Item.DealFee, SqlDbType.Decimal);
            mDbParamters.Add("IsHandling", this.Item.IsHandling, 20);
            mDbParamters.Add("Memo", this.Item.Memo, 100);
            return mDbParamters;
        }
        /// <summary>
        /// 过滤用SQL语句
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder strMsg = new StringBuilder("");
            // A zero IID skips the key condition; IID 88 gives " And IID='88'", followed by SQLEx
            // if present.
            if (this.mItem.IID != 0)
            {
                strMsg.Append(" And IID='" + this.mItem.IID.ToString() + "'");
            }
            if (this.mItem.SQLEx != null)
            {
                // SQLEx is appended verbatim, so it must carry its own leading connective.
                strMsg.Append(this.mItem.SQLEx.ToString());
            }
            return strMsg.ToString();
        }
        #endregion
    }
}
