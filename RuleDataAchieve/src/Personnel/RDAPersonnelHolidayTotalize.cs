/*
 * Builds the parameter set for one stored-procedure call on holiday-total records, and takes every
 * value from the single Item that the caller fills first. SQLParamters chooses the procedure name
 * for insert, update, delete or filter. It then adds the same six field parameters whatever the
 * operation. For a filter it first calls GetFilterFields, which turns Item's IID and SQLEx into a
 * condition string that travels in an extra SQLEx parameter.
 */
using System;
using System.Data;
using System.Text;
using DBComTables.Personnel;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Personnel
{
    /// <summary>
    /// 规则类：休假统计表
    /// </summary>
    public class RDAPersonnelHolidayTotalize
    {
        /// <summary>
        /// Backing field for Item, which GetFilterFields also reads, so both work on the same
        /// record.
        /// </summary>
        private TbPersonnelHolidayTotalize mItem;
        /// <summary>
        /// 构造函数
        /// </summary>
        public RDAPersonnelHolidayTotalize()
        {
            // Starts with a blank record so SQLParamters can read fields before the caller assigns
            // one; if null is assigned later, the first field read throws NullReferenceException.
            Item = new TbPersonnelHolidayTotalize();
        }

        /// <summary>
        /// 获取或设置 TbPersonnelHolidayTotalize项
        /// </summary>
        public TbPersonnelHolidayTotalize Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// 获取数据库参数
        /// </summary>
        /// <param name="Type">类型</param>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            DbParamters Paramters = new DbParamters();
            string Fields = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Paramters.CommandText = "Proc_Personnel_HolidayTotalize_Insert";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update list the same six names; Delete lists only @IID, yet all
                    // six are still added after the switch.
                    Paramters.ProcParamters = "@IID,@UserFilesCode,@HTimes,@HNums,@BeginDate,@EndDate";
                    break;
                case DbParamtersEnum.Update:
                    Paramters.CommandText = "Proc_Personnel_HolidayTotalize_Update";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@IID,@UserFilesCode,@HTimes,@HNums,@BeginDate,@EndDate";
                    break;
                case DbParamtersEnum.Delete:
                    Paramters.CommandText = "Proc_Personnel_HolidayTotalize_Delete";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    Paramters.CommandText = "Proc_Personnel_HolidayTotalize_Filter";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx";
                    // The condition text is built from Item as it stands at this call, so Item
                    // must be filled before SQLParamters runs.
                    Fields = GetFilterFields();
                    Paramters.Add("SQLEx", Fields, 1000);
                    break;
                // UpdateState and any other value set no command text or type, so only the field
                // parameters are returned.
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }
            // Runs for every operation, so a filter call carries IID and the other fields
            // alongside SQLEx.
            Paramters.Add("IID", Item.IID, SqlDbType.BigInt);
            Paramters.Add("UserFilesCode", Item.UserFilesCode, 20);
            Paramters.Add("HTimes", Item.HTimes, SqlDbType.Int);
            Paramters.Add("HNums", Item.HNums, SqlDbType.Decimal);
            Paramters.Add("BeginDate", Item.BeginDate, SqlDbType.DateTime);
            Paramters.Add("EndDate", Item.EndDate, SqlDbType.DateTime);
            return Paramters;
        }

        /// <summary>
        /// 获取筛选字段信息
        /// </summary>
        /// <returns>SQL表达式</returns>
        private string GetFilterFields()
        {
            StringBuilder SQLString = new StringBuilder("");
            // An IID of zero adds no key clause, leaving only SQLEx, if it is set.
            if (mItem.IID != 0)
            {
                // The value is quoted: IID 42 gives " And IID='42'". Each clause begins with " And
                // " so that pieces join by plain concatenation.
                SQLString.Append(" And IID='" + mItem.IID + "'");
            }
            if (mItem.SQLEx != null)
            {
                SQLString.Append(mItem.SQLEx.ToString());
            }
            // Returns an empty string when IID is 0 and SQLEx is null.
            return SQLString.ToString();
        }
    }
}
