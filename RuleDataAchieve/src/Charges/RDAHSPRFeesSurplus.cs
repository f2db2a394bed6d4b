/*
 * Prepares stored-procedure requests for customer surplus balances, each record holding SurplusID,
 * CommID, CustID and SurplusAmount. SQLParamters picks the procedure for the requested Type,
 * covering insert, update, a combined insert-or-update, delete, filter and max number. It then
 * adds those four fields from the TbHSPRFeesSurplus held in Item. Filter and GetMaxNum build their
 * SQLEx text through GetFilterFields from the same record.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Charges;
using RuleDataAchieve;
//*************************************************************************【声   明】
//【本类简介】业主结算单数据操作类
//*************************************************************************

namespace RuleDataAchieve.Charges
{
   public class RDAHSPRFeesSurplus
    {
       #region 字段定义
      /// <summary>
      /// Shared by Item and GetFilterFields. Assigning null through Item makes both methods throw
      /// on their first field read.
      /// </summary>
      private TbHSPRFeesSurplus mItem = null;
      #endregion
       #region 构造函数
          public RDAHSPRFeesSurplus()
          {
             Item = new TbHSPRFeesSurplus();
          }
       #endregion

       #region 属性 
          /// <summary>
          /// 公共变量类
          /// </summary>
        public TbHSPRFeesSurplus Item
        {
            get
            {
                return mItem;
                
            }
            set
            {
                mItem = value;
            }
        }
       #endregion

       #region 方法

        #region SQL语句
        /// <summary>
        /// SQL语句字段进行赋值处理
        /// </summary>
        /// <returns>DbParamters对象</returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {

            StringBuilder mStrTemp = new StringBuilder("");
            DbParamters mSQLParamters = new DbParamters();
            string mStrFilterFields = "";

            // Types without a case, such as UpdateState, still get the four field parameters but
            // no CommandText.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mSQLParamters.CommandText = "Proc_HSPR_FeesSurplus_Insert";
                    mSQLParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert, Update and InsUpdate name exactly the four fields added below.
                    mSQLParamters.ProcParamters = "@SurplusID,@CommID,@CustID,@SurplusAmount";
                    break;
                case DbParamtersEnum.Update:
                    mSQLParamters.CommandText = "Proc_HSPR_FeesSurplus_Update";
                    mSQLParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mSQLParamters.ProcParamters = "@SurplusID,@CommID,@CustID,@SurplusAmount";
                    break;

                case DbParamtersEnum.Delete:
                    mSQLParamters.CommandText = "Proc_HSPR_FeesSurplus_Delete";
                    mSQLParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete names only @SurplusID, while all four fields are still added below.
                    mSQLParamters.ProcParamters = "@SurplusID";  
                    break;
                case DbParamtersEnum.Filter:
                    mSQLParamters.CommandText = "Proc_HSPR_FeesSurplus_Filter";
                    mSQLParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mSQLParamters.ProcParamters = "@SQLEx";
                    mStrFilterFields = GetFilterFields();
                    mSQLParamters.Add("SQLEx", mStrFilterFields, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    mSQLParamters.CommandText = "Proc_HSPR_FeesSurplus_GetMaxNum";
                    mSQLParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // GetMaxNum pairs CommID with the same filter text Filter uses, so a nonzero
                    // SurplusID narrows it too.
                    mSQLParamters.ProcParamters = "@CommID,@SQLEx";
                    mStrFilterFields = GetFilterFields();
                    mSQLParamters.Add("SQLEx", mStrFilterFields, 1000);
                    break;
                case DbParamtersEnum.InsUpdate:
                    mSQLParamters.CommandText = "Proc_HSPR_FeesSurplus_InsUpdate";
                    mSQLParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mSQLParamters.ProcParamters = "@SurplusID,@CommID,@CustID,@SurplusAmount";
                    break;
          }

            // Only four parameters follow: SurplusID and CustID as BigInt, CommID as Int and
            // SurplusAmount as Decimal.
            mSQLParamters.Add("SurplusID", Item.SurplusID, System.Data.SqlDbType.BigInt);
            mSQLParamters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            mSQLParamters.Add("CustID", Item.CustID, System.Data.SqlDbType.BigInt);
            mSQLParamters.Add("SurplusAmount", Item.SurplusAmount, System.Data.SqlDbType.Decimal);
           
            return mSQLParamters;
        }
        #endregion
        #region 获取过滤字段
        /// <summary>
        /// 获取过滤字段
        /// </summary>
        /// <returns>过滤字段</returns>
        private string GetFilterFields()
        {
            StringBuilder mStrTemp = new StringBuilder("");
            // A zero SurplusID adds no id condition. SurplusID 9 gives the quoted " And
            // SurplusID='9'".
            if (mItem.SurplusID != 0)
            {
                mStrTemp.Append(" And SurplusID='" + mItem.SurplusID.ToString() + "'");

            }
            // SQLEx follows the id condition as it stands. With SurplusID 0 and SQLEx null the
            // result is an empty string.
            if (mItem.SQLEx != null)
            {
                mStrTemp.Append(mItem.SQLEx.ToString());
            }
            return mStrTemp.ToString();
        }
        #endregion
       #endregion
    }
}
