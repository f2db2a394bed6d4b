/*
 * Turns the survey-type record in Item into DbParamters for the Proc_HSPR_SurveyType_* stored
 * procedures. SQLParamters chooses the procedure and name list per operation, then adds all four
 * fields of Item in every case. Filter and GetMaxNum also add SQLEx, built by GetFilterFields from
 * Item.SurveyTypeID and Item.SQLEx. Item's values at call time decide the parameters.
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
    /// 问卷分类
    /// </summary>
    public class RDAHSPRSurveyType
    {
        /// <summary>
        /// 数据库元素属性
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRSurveyType mItem;
        /// <summary>
        /// 数据库元素属性
        /// </summary>
        public RDAHSPRSurveyType()
        {
            // Initialising Item here means a new instance can build parameters without a prior
            // assignment.
            this.Item = new DBComTables.TELTEVIA.TbHSPRSurveyType();
        }
        #region --- 自动生成函数 ---
        /// <summary>
        /// 数据库元素属性
        /// </summary>
        public DBComTables.TELTEVIA.TbHSPRSurveyType Item
        {
            get { return mItem; }
            // Replacing the record changes what later calls send; null makes SQLParamters throw
            // NullReferenceException on reading Item.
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
                        mDbParamters.CommandText = "Proc_HSPR_SurveyType_Insert";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        mDbParamters.ProcParamters = "@SurveyTypeID,@CommID,@SurveyTypeName,@IsDelete";
                        break;
                    }
                case DbParamtersEnum.Update:
                    {
                        mDbParamters.CommandText = "Proc_HSPR_SurveyType_Update";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        mDbParamters.ProcParamters = "@SurveyTypeID,@CommID,@SurveyTypeName,@IsDelete";
                        break;
                    }
                case DbParamtersEnum.Delete:
                    {
                        mDbParamters.CommandText = "Proc_HSPR_SurveyType_Delete";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        // Delete lists only @SurveyTypeID, while the other three fields are still
                        // added after the switch.
                        mDbParamters.ProcParamters = "@SurveyTypeID";
                        break;
                    }
                case DbParamtersEnum.Filter:
                    {
                        mDbParamters.CommandText = "Proc_HSPR_SurveyType_Filter";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        mDbParamters.ProcParamters = "@SQLEx";
                        // Built from the current Item and added before the field parameters.
                        mSQLEx = GetFilterFields();
                        mDbParamters.Add("SQLEx", mSQLEx, 1000);
                        break;
                    }
                case DbParamtersEnum.GetMaxNum:
                    {
                        // GetMaxNum sends the same condition as Filter plus @CommID.
                        mDbParamters.CommandText = "Proc_HSPR_SurveyType_GetMaxNum";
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
            // Every operation adds these four fields in this order.
            mDbParamters.Add("SurveyTypeID", this.Item.SurveyTypeID, SqlDbType.BigInt);
            mDbParamters.Add("CommID", this.Item.CommID, SqlDbType.Int);
            // SurveyTypeName is passed as NVarChar with no length number, unlike the sized text
            // fields in the other mappings in this document.
            mDbParamters.Add("SurveyTypeName", this.Item.SurveyTypeName, SqlDbType.NVarChar);
            mDbParamters.Add("IsDelete", this.Item.IsDelete, SqlDbType.SmallInt);
            return mDbParamters;
        }
        /// <summary>
        /// 过滤用SQL语句
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder strMsg = new StringBuilder("");
            // A zero SurveyTypeID adds nothing. For example, 12 gives " And SurveyTypeID='12'",
            // then SQLEx is appended; with zero and a null SQLEx the result is empty.
            if (this.mItem.SurveyTypeID != 0)
            {
                strMsg.Append(" And SurveyTypeID='" + this.mItem.SurveyTypeID.ToString() + "'");
            }
            if (this.mItem.SQLEx != null)
            {
                // Appended unchanged, so SQLEx has to begin with its own connective.
                strMsg.Append(this.mItem.SQLEx.ToString());
            }
            return strMsg.ToString();
        }
        #endregion
    }
}
