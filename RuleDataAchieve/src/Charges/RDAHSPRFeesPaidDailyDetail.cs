/*
 * Prepares the single filter query over daily paid-fee detail rows. SQLParamters sets the filter
 * procedure and its SQLEx text when asked for Filter, then adds each field of the
 * TbHSPRFeesPaidDailyDetail held in Item. Any other Type still returns the field parameters but
 * sets no CommandText.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Charges;
using RuleDataAchieve;
//*************************************************************************【声   明】
//【本类简介】数据操作类
//*************************************************************************

namespace RuleDataAchieve.Charges
{
   public class RDAHSPRFeesPaidDailyDetail
    {
       #region 字段定义
      /// <summary>
      /// Shared by Item and GetFilterFields. Assigning null through Item makes SQLParamters throw
      /// when it reads the first field.
      /// </summary>
      private TbHSPRFeesPaidDailyDetail mItem = null;
      #endregion
       #region 构造函数
          public RDAHSPRFeesPaidDailyDetail()
          {
             Item = new TbHSPRFeesPaidDailyDetail();
          }
       #endregion

       #region 属性 
          /// <summary>
          /// 公共变量类
          /// </summary>
        public TbHSPRFeesPaidDailyDetail Item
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

            // Filter is the only case, so CommandText and ProcParamters are set only for that
            // type.
            switch (Type)               
            {
                case DbParamtersEnum.Filter:
                    mSQLParamters.CommandText = "Proc_HSPR_FeesPaidDailyDetail_Filter";
                    mSQLParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mSQLParamters.ProcParamters = "@SQLEx";
                    mStrFilterFields = GetFilterFields();
                    // SQLEx is added before the field parameters, so it enters the collection
                    // first.
                    mSQLParamters.Add("SQLEx", mStrFilterFields, 1000);
                    break;
          }

            // Ids such as StatID, CustID, RoomID and CostIDs are BigInt, and CommID and BuildSNum
            // are Int. The two dates are DateTime, the amounts Decimal, and the text fields take a
            // number instead (20 for user codes, 50 for the rest).
            mSQLParamters.Add("StatID", Item.StatID, System.Data.SqlDbType.BigInt);
            mSQLParamters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            mSQLParamters.Add("LogUserCode", Item.LogUserCode, 20);
            mSQLParamters.Add("BuildSNum", Item.BuildSNum, System.Data.SqlDbType.Int);
            mSQLParamters.Add("CustID", Item.CustID, System.Data.SqlDbType.BigInt);
            mSQLParamters.Add("RoomID", Item.RoomID, System.Data.SqlDbType.BigInt);
            mSQLParamters.Add("CostIDs", Item.CostIDs, System.Data.SqlDbType.BigInt);
            mSQLParamters.Add("CostNames", Item.CostNames, 50);
            mSQLParamters.Add("FeesDueDate", Item.FeesDueDate, System.Data.SqlDbType.DateTime);
            mSQLParamters.Add("ChargeDate", Item.ChargeDate, System.Data.SqlDbType.DateTime);
            mSQLParamters.Add("ChargeAmount", Item.ChargeAmount, System.Data.SqlDbType.Decimal);
            mSQLParamters.Add("LateFeeAmount", Item.LateFeeAmount, System.Data.SqlDbType.Decimal);
            mSQLParamters.Add("UserCode", Item.UserCode, 20);
            mSQLParamters.Add("BillsSign", Item.BillsSign, 50);
            mSQLParamters.Add("ChargeMode", Item.ChargeMode, 50);
            mSQLParamters.Add("FeesMemo", Item.FeesMemo, 50);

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
            // No id condition is added here, unlike the other classes in this group. The filter
            // text is SQLEx alone, or an empty string when SQLEx is null.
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
