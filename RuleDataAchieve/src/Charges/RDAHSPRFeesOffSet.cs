/*
 * Prepares stored-procedure requests for fee offset records, one TbHSPRFeesOffSet at a time held
 * in Item. SQLParamters picks the procedure for the requested operation, then adds IID, CommID,
 * CheckMonth and CheckMonth1 to CheckMonth12 from that record. Filter and ListFilter both build
 * their condition text through GetFilterFields from the same record, so Item must be filled before
 * the call.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Charges;
using RuleDataAchieve;
//*************************************************************************【声   明】
//【本类简介】费用判定数据操作类
//*************************************************************************

namespace RuleDataAchieve.Charges
{
   public class RDAHSPRFeesOffSet
    {

       #region 字段定义
      /// <summary>
      /// Shared by Item and GetFilterFields. A null assigned through Item makes both methods throw
      /// on their first field read.
      /// </summary>
      private TbHSPRFeesOffSet mItem = null;
      #endregion
       #region 构造函数
          public RDAHSPRFeesOffSet()
          {
             Item = new TbHSPRFeesOffSet();
          }
       #endregion

       #region 属性 
          /// <summary>
          /// 公共变量类
          /// </summary>
        public TbHSPRFeesOffSet Item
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

            // Only the procedure name and name list depend on Type. The fifteen field parameters
            // below are added in every case. UpdateState and unlisted types leave CommandText
            // unset.
            switch (Type)               
            {
                case DbParamtersEnum.Insert:
                    mSQLParamters.CommandText = "Proc_HSPR_FeesOffSet_Insert";
                    mSQLParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update name exactly the fifteen fields added below, with IID
                    // first.
                    mSQLParamters.ProcParamters = "@IID,@CommID,@CheckMonth,@CheckMonth1,@CheckMonth2,@CheckMonth3,@CheckMonth4,@CheckMonth5,@CheckMonth6,@CheckMonth7,@CheckMonth8,@CheckMonth9,@CheckMonth10,@CheckMonth11,@CheckMonth12";
                    break;
                case DbParamtersEnum.Update:
                    mSQLParamters.CommandText = "Proc_HSPR_FeesOffSet_Update";
                    mSQLParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mSQLParamters.ProcParamters = "@IID,@CommID,@CheckMonth,@CheckMonth1,@CheckMonth2,@CheckMonth3,@CheckMonth4,@CheckMonth5,@CheckMonth6,@CheckMonth7,@CheckMonth8,@CheckMonth9,@CheckMonth10,@CheckMonth11,@CheckMonth12";
                    break;

                case DbParamtersEnum.Delete:
                    mSQLParamters.CommandText = "Proc_HSPR_FeesOffSet_Delete";
                    mSQLParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete names only @IID, though every field is still added below.
                    mSQLParamters.ProcParamters = "@IID";  
                    break;
                case DbParamtersEnum.Filter:
                    mSQLParamters.CommandText = "Proc_HSPR_FeesOffSet_Filter";
                    mSQLParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mSQLParamters.ProcParamters = "@SQLEx";
                    mStrFilterFields = GetFilterFields();
                    mSQLParamters.Add("SQLEx", mStrFilterFields, 1000);
                    break;
                // ListFilter differs from Filter only in the procedure it names. Both get the same
                // SQLEx text from GetFilterFields.
                case DbParamtersEnum.ListFilter:
                    mSQLParamters.CommandText = "Proc_HSPR_FeesOffSet_ListFilter";
                    mSQLParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mSQLParamters.ProcParamters = "@SQLEx";
                    mStrFilterFields = GetFilterFields();
                    mSQLParamters.Add("SQLEx", mStrFilterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
          }

            // Every field here is Int except IID, which is BigInt, so each CheckMonth value must
            // fit a 32-bit integer.
            mSQLParamters.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
            mSQLParamters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            mSQLParamters.Add("CheckMonth", Item.CheckMonth, System.Data.SqlDbType.Int);
            mSQLParamters.Add("CheckMonth1", Item.CheckMonth1, System.Data.SqlDbType.Int);
            mSQLParamters.Add("CheckMonth2", Item.CheckMonth2, System.Data.SqlDbType.Int);
            mSQLParamters.Add("CheckMonth3", Item.CheckMonth3, System.Data.SqlDbType.Int);
            mSQLParamters.Add("CheckMonth4", Item.CheckMonth4, System.Data.SqlDbType.Int);
            mSQLParamters.Add("CheckMonth5", Item.CheckMonth5, System.Data.SqlDbType.Int);
            mSQLParamters.Add("CheckMonth6", Item.CheckMonth6, System.Data.SqlDbType.Int);
            mSQLParamters.Add("CheckMonth7", Item.CheckMonth7, System.Data.SqlDbType.Int);
            mSQLParamters.Add("CheckMonth8", Item.CheckMonth8, System.Data.SqlDbType.Int);
            mSQLParamters.Add("CheckMonth9", Item.CheckMonth9, System.Data.SqlDbType.Int);
            mSQLParamters.Add("CheckMonth10", Item.CheckMonth10, System.Data.SqlDbType.Int);
            mSQLParamters.Add("CheckMonth11", Item.CheckMonth11, System.Data.SqlDbType.Int);
            mSQLParamters.Add("CheckMonth12", Item.CheckMonth12, System.Data.SqlDbType.Int);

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
            // A zero IID adds no id condition. Unlike the history class, the number is not quoted:
            // IID 7 with SQLEx null gives " And IID=7".
            if (mItem.IID != 0)
            {
                mStrTemp.Append(" And IID=" + mItem.IID.ToString() );

            }
            // SQLEx is appended after the id condition exactly as it stands. For IID 7 and SQLEx "
            // And CommID=2" the text becomes " And IID=7 And CommID=2".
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
