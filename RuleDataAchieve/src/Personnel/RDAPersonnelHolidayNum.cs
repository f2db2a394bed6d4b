/*
 * Prepares the stored-procedure call for one TbPersonnelHolidayNum record held in Item. The switch
 * fixes the procedure name and the declared parameter names for each operation, and afterwards
 * IID, HYear, UserFilesCode and HNum are added for every operation. For Filter, GetFilterFields
 * builds the @SQLEx clause from IID and SQLEx. Item is read by both methods, so it is filled
 * before SQLParamters is called.
 */
using DBComTables.Personnel;
using KernelDev.DataAccess;
using System;
using System.Linq;
using System.Text;

namespace RuleDataAchieve.Personnel
{
    /// <summary>
    /// 功能概述：Personnel_人事假期统计辅助类  
    /// 作成日期：2015/8/2 7:38:37
    /// </summary>
    public class RDAPersonnelHolidayNum
    {

        #region 当前操作数据
        /// <summary>
        /// Backing field shared by both methods. A null assigned through Item makes either method
        /// throw NullReferenceException.
        /// </summary>
        private TbPersonnelHolidayNum mItem = null;
        //构造函数
        public RDAPersonnelHolidayNum()
         {
            // An empty record keeps Item usable straight after construction.
            Item = new TbPersonnelHolidayNum();
         }
        /// <summary>
        /// 当前操作数据
        /// </summary>
        public TbPersonnelHolidayNum Item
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

        /// <summary>
        /// 参数集合(Add@")
        /// </summary>
        /// <returns>参数集合</returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder strSQL = new StringBuilder("");
            DbParamters paramters = new DbParamters();
            string Fields = "";
            // Insert and Update declare the four fields in their Add order, and Delete declares
            // only @IID. UpdateState, or an unmatched Type, sets no command text or type.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    paramters.CommandText = "Proc_Personnel_HolidayNum_Insert";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@IID,@HYear,@UserFilesCode,@HNum";
                    break;
                case DbParamtersEnum.Update:
                    paramters.CommandText = "Proc_Personnel_HolidayNum_Update";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@IID,@HYear,@UserFilesCode,@HNum";
                    break;
                case DbParamtersEnum.Delete:
                    paramters.CommandText = "Proc_Personnel_HolidayNum_Delete";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    paramters.CommandText = "Proc_Personnel_HolidayNum_Filter";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@SQLEx";
                    Fields = GetFilterFields();
                    // Placed ahead of the shared block, so @SQLEx leads the collection while the
                    // four field parameters still follow.
                    paramters.Add("SQLEx", Fields, 1000);
                    break;
                    case DbParamtersEnum.UpdateState:
                    break;
            }

            // ======== 列出字典对象所有字段（Item.)
            paramters.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
            // Every operation reaches these Adds. HYear goes as Int, HNum as Decimal, and
            // UserFilesCode with size 20.
            paramters.Add("HYear", Item.HYear, System.Data.SqlDbType.Int);
            paramters.Add("UserFilesCode", Item.UserFilesCode, 20);
            paramters.Add("HNum", Item.HNum, System.Data.SqlDbType.Decimal);
            return paramters;
        }


        /// <summary>
        /// 返回过滤条件语句
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strSQL = new StringBuilder("");
            // An IID of zero means no key clause. An IID of 42 gives " And IID='42'", with no
            // quote doubling on the numeric value.
            if (mItem.IID != 0)
            {
                strSQL.Append(" And IID='" + mItem.IID.ToString() + "'");
            }
            if (mItem.SQLEx != null )
            {
                // Appended verbatim with no separator, so SQLEx supplies its own " And ". With a
                // zero IID and no SQLEx, the method returns an empty string.
                strSQL.Append(mItem.SQLEx.ToString());
            }
            return strSQL.ToString();
        }


    }
}
