/*
 * Builds the stored-procedure call description for monthly check-on statistics rows. The object
 * keeps one TbPersonnelCheckOnCalStat in Item. SQLParamters sets the
 * Proc_Personnel_CheckOnCalStat_* procedure and its name list for the requested operation, then
 * adds all forty-seven entity values. For Filter it first adds a SQLEx string built by
 * GetFilterFields from Item's IID and SQLEx text.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Personnel;
using DbType = System.Data.SqlDbType;

namespace RuleDataAchieve.Personnel
{
    /// <summary>
    /// 人员考勤统计 业务逻辑层 自动生成
    /// </summary>
    public class RDAPersonnelCheckOnCalStat
    {
        ///<summary>
        ///  人员考勤统计   业务对象实体
        ///</summary>
        private TbPersonnelCheckOnCalStat mItem;
        public RDAPersonnelCheckOnCalStat()
        {
            // Item is created here so that it is non-null before the first call. SQLParamters and
            // GetFilterFields both dereference it directly, so assigning null later makes them
            // throw.
            Item = new TbPersonnelCheckOnCalStat();
        }
        ///<summary>
        ///  人员考勤统计   业务对象实体  属性
        ///</summary>
        public TbPersonnelCheckOnCalStat Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        /// <summary>
        /// 参数生成
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder strB = new StringBuilder("");
            DbParamters paramters = new DbParamters();
            string sqlFilter="";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    paramters.CommandText = "Proc_Personnel_CheckOnCalStat_Insert";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // The list has 47 names: IID, year, month, user and organ codes, twenty
                    // numbered Times/Amount pairs, then AllTimes and AllAmount. It follows the
                    // same order as the Add calls after the switch.
                    paramters.ProcParamters ="@IID,@StatYear,@StatMonth,@UserFilesCode,@OrganCode,@Times1,@Amount1,@Times2,@Amount2,@Times3,@Amount3,@Times4,@Amount4,@Times5,@Amount5,@Times6,@Amount6,@Times7,@Amount7,@Times8,@Amount8,@Times9,@Amount9,@Times10,@Amount10,@Times11,@Amount11,@Times12,@Amount12,@Times13,@Amount13,@Times14,@Amount14,@Times15,@Amount15,@Times16,@Amount16,@Times17,@Amount17,@Times18,@Amount18,@Times19,@Amount19,@Times20,@Amount20,@AllTimes,@AllAmount" ;
                    break;
                case DbParamtersEnum.Update:
                    paramters.CommandText = "Proc_Personnel_CheckOnCalStat_Update";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Update sends exactly the same names as Insert. Adding or renaming a column
                    // therefore means editing both strings and the matching Add call.
                    paramters.ProcParamters ="@IID,@StatYear,@StatMonth,@UserFilesCode,@OrganCode,@Times1,@Amount1,@Times2,@Amount2,@Times3,@Amount3,@Times4,@Amount4,@Times5,@Amount5,@Times6,@Amount6,@Times7,@Amount7,@Times8,@Amount8,@Times9,@Amount9,@Times10,@Amount10,@Times11,@Amount11,@Times12,@Amount12,@Times13,@Amount13,@Times14,@Amount14,@Times15,@Amount15,@Times16,@Amount16,@Times17,@Amount17,@Times18,@Amount18,@Times19,@Amount19,@Times20,@Amount20,@AllTimes,@AllAmount";
                    break;
                case DbParamtersEnum.Delete:
                    paramters.CommandText = "Proc_Personnel_CheckOnCalStat_Delete";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete lists only @IID, although every entity value is still added below.
                    paramters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    paramters.CommandText = "Proc_Personnel_CheckOnCalStat_Filter";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // The filter procedure receives only the clause text. The IID test is
                    // expressed inside that text, not as a separate @IID entry.
                    paramters.ProcParamters = "@SQLEx";
                    sqlFilter = GetFilterFields();
                    paramters.Add("SQLEx", sqlFilter, 1000);
                    break;
                // This case sets no procedure or name list. The entity values are still added.
                case DbParamtersEnum.UpdateState:
                    break;
            }

            //主键
            paramters.Add("IID", Item.IID, DbType.BigInt);
            // Year and month go in as SmallInt. The person and organ codes use the overload that
            // takes a number instead of a SqlDbType.
            paramters.Add("StatYear", Item.StatYear, DbType.SmallInt);
            paramters.Add("StatMonth", Item.StatMonth, DbType.SmallInt);
            // The parameter is named UserFilesCode to match the procedure list, but its value
            // comes from the entity's UserFileCode property.
            paramters.Add("UserFilesCode", Item.UserFileCode, 20);
            paramters.Add("OrganCode", Item.OrganCode,20);
            // Every Times and Amount value, up to and including AllTimes and AllAmount, is passed
            // as Decimal.
            paramters.Add("Times1", Item.Times1,DbType.Decimal);
            paramters.Add("Amount1", Item.Amount1, DbType.Decimal);
            paramters.Add("Times2", Item.Times2, DbType.Decimal);
            paramters.Add("Amount2", Item.Amount2, DbType.Decimal);
            paramters.Add("Times3", Item.Times3, DbType.Decimal);
            paramters.Add("Amount3", Item.Amount3, DbType.Decimal);
            paramters.Add("Times4", Item.Times4, DbType.Decimal);
            paramters.Add("Amount4", Item.Amount4, DbType.Decimal);
            paramters.Add("Times5", Item.Times5, DbType.Decimal);
            paramters.Add("Amount5", Item.Amount5, DbType.Decimal);
            paramters.Add("Times6", Item.Times6, DbType.Decimal);
            paramters.Add("Amount6", Item.Amount6, DbType.Decimal);
            paramters.Add("Times7", Item.Times7, DbType.Decimal);
            paramters.Add("Amount7", Item.Amount7, DbType.Decimal);
            paramters.Add("Times8", Item.Times8, DbType.Decimal);
            paramters.Add("Amount8", Item.Amount8, DbType.Decimal);
            paramters.Add("Times9", Item.Times9, DbType.Decimal);
            paramters.Add("Amount9", Item.Amount9, DbType.Decimal);
            paramters.Add("Times10", Item.Times10, DbType.Decimal);
            paramters.Add("Amount10", Item.Amount10, DbType.Decimal);
            paramters.Add("Times11", Item.Times11, DbType.Decimal);
            paramters.Add("Amount11", Item.Amount11, DbType.Decimal);
            paramters.Add("Times12", Item.Times12, DbType.Decimal);
            paramters.Add("Amount12", Item.Amount12, DbType.Decimal);
            paramters.Add("Times13", Item.Times13, DbType.Decimal);
            paramters.Add("Amount13", Item.Amount13, DbType.Decimal);
            paramters.Add("Times14", Item.Times14, DbType.Decimal);
            paramters.Add("Amount14", Item.Amount14, DbType.Decimal);
            paramters.Add("Times15", Item.Times15, DbType.Decimal);
            paramters.Add("Amount15", Item.Amount15, DbType.Decimal);
            paramters.Add("Times16", Item.Times16, DbType.Decimal);
            paramters.Add("Amount16", Item.Amount16, DbType.Decimal);
            paramters.Add("Times17", Item.Times17, DbType.Decimal);
            paramters.Add("Amount17", Item.Amount17, DbType.Decimal);
            paramters.Add("Times18", Item.Times18, DbType.Decimal);
            paramters.Add("Amount18", Item.Amount18, DbType.Decimal);
            paramters.Add("Times19", Item.Times19, DbType.Decimal);
            paramters.Add("Amount19", Item.Amount19, DbType.Decimal);
            paramters.Add("Times20", Item.Times20, DbType.Decimal);
            paramters.Add("Amount20", Item.Amount20, DbType.Decimal);
            paramters.Add("AllTimes", Item.AllTimes, DbType.Decimal);
            paramters.Add("AllAmount", Item.AllAmount, DbType.Decimal);            
            return paramters;
        }
        /// <summary>
        /// 获取筛选条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strB = new StringBuilder("");
            // An IID of 0 adds no clause. Otherwise the value is wrapped in single quotes, so IID
            // 7 with a null SQLEx gives " And IID='7'".
            if (mItem.IID != 0)
                strB.Append(" And IID='" + mItem.IID.ToString() + "'");
            // Any SQLEx text is appended after the key clause as given, so it should begin with
            // its own " And".
            if (mItem.SQLEx != null) strB.Append(mItem.SQLEx.ToString());
            return strB.ToString();
        } 
    }
}
