/*
 * Builds DbParamters for the Proc_HSPR_VisitPhrases_* stored procedures from the phrase record in
 * Item. SQLParamters sets the procedure and name list for Insert, Update, Delete or Filter, then
 * adds the three fields IID, CommID and PhrasesCom in every case. Filter also adds SQLEx, built by
 * GetFilterFields from Item.IID and Item.SQLEx.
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
    /// 访客登记常用短语
    /// </summary>
    public class RDAHSPRVisitPhrases
    {
        /// <summary>
        /// 数据库元素属性
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRVisitPhrases mItem;
        /// <summary>
        /// 数据库元素属性
        /// </summary>
        public RDAHSPRVisitPhrases()
        {
            // Item starts as an empty record, so the class works before one is assigned.
            this.Item = new DBComTables.TELTEVIA.TbHSPRVisitPhrases();
        }
        #region --- 自动生成函数 ---
        /// <summary>
        /// 数据库元素属性
        /// </summary>
        public DBComTables.TELTEVIA.TbHSPRVisitPhrases Item
        {
            get { return mItem; }
            // The assigned record is what SQLParamters reads; null makes it throw
            // NullReferenceException.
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
            // There is no GetMaxNum case here. Any operation not listed, UpdateState included,
            // sets no procedure or name list but still gets the field parameters.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    {
                        mDbParamters.CommandText = "Proc_HSPR_VisitPhrases_Insert";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        // Insert names only @CommID and @PhrasesCom, not @IID.
                        mDbParamters.ProcParamters = "@CommID,@PhrasesCom";
                        break;
                    }
                case DbParamtersEnum.Update:
                    {
                        mDbParamters.CommandText = "Proc_HSPR_VisitPhrases_Update";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        // Update names @IID, so Item.IID selects the row alongside the new text.
                        mDbParamters.ProcParamters = "@IID,@CommID,@PhrasesCom";
                        break;
                    }
                case DbParamtersEnum.Delete:
                    {
                        mDbParamters.CommandText = "Proc_HSPR_VisitPhrases_Delete";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        mDbParamters.ProcParamters = "@IID";
                        break;
                    }
                case DbParamtersEnum.Filter:
                    {
                        mDbParamters.CommandText = "Proc_HSPR_VisitPhrases_Filter";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        mDbParamters.ProcParamters = "@SQLEx";
                        // Built from the current Item and added before the field parameters.
                        mSQLEx = GetFilterFields();
                        mDbParamters.Add("SQLEx", mSQLEx, 1000);
                        break;
                    }
                case DbParamtersEnum.UpdateState:
                    {
                        break;
                    }
            }
            // These three fields are added for every operation; PhrasesCom takes the number 200 as
            // its third argument.
            mDbParamters.Add("IID", this.Item.IID, SqlDbType.BigInt);
            mDbParamters.Add("CommID", this.Item.CommID, SqlDbType.Int);
            mDbParamters.Add("PhrasesCom", this.Item.PhrasesCom, 200);
            return mDbParamters;
        }
        /// <summary>
        /// 过滤用SQL语句
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder strMsg = new StringBuilder("");
            // A zero IID adds nothing. IID 7 gives " And IID='7'", then SQLEx if present; zero
            // with a null SQLEx gives an empty string.
            if (this.mItem.IID != 0)
            {
                strMsg.Append(" And IID='" + this.mItem.IID.ToString() + "'");
            }
            if (this.mItem.SQLEx != null)
            {
                // SQLEx is appended unchanged after the key condition.
                strMsg.Append(this.mItem.SQLEx.ToString());
            }
            return strMsg.ToString();
        }
        #endregion
    }
}
