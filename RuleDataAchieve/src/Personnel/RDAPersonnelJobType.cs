/*
 * Creates stored-procedure parameters for a job-type record held in Item. SQLParamters supports
 * insert, update, delete, filter and a fifth case, GetMaxNum, which calls its own procedure. Both
 * filter and GetMaxNum take a condition string from GetFilterFields, built from IID and SQLEx.
 * After the switch, five field parameters from Item are always added.
 */
using System;
using System.Data;
using System.Text;
using DBComTables.Personnel;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Personnel
{
    /// <summary>
    /// 规则类：员工职务类型
    /// </summary>
    public class RDAPersonnelJobType
    {
        /// <summary>
        /// The one record that SQLParamters and GetFilterFields both read.
        /// </summary>
        private TbPersonnelJobType mItem;
        /// <summary>
        /// 构造函数
        /// </summary>
        public RDAPersonnelJobType()
        {
            // Starts from a blank record; setting Item to null later makes the field reads throw.
            Item = new TbPersonnelJobType();
        }

        /// <summary>
        /// 获取或设置 TbPersonnelJobType项
        /// </summary>
        public TbPersonnelJobType Item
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
                    Paramters.CommandText = "Proc_Personnel_JobType_Insert";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update pass IID, organ code, job type code, name and number.
                    Paramters.ProcParamters = "@IID,@OrganCode,@JobTypeCode,@JobTypeName,@JobTypeNo";
                    break;
                case DbParamtersEnum.Update:
                    Paramters.CommandText = "Proc_Personnel_JobType_Update";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@IID,@OrganCode,@JobTypeCode,@JobTypeName,@JobTypeNo";
                    break;
                case DbParamtersEnum.Delete:
                    Paramters.CommandText = "Proc_Personnel_JobType_Delete";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    // Delete is keyed by @JobTypeCode even though the filter below keys on IID.
                    Paramters.ProcParamters = "@JobTypeCode";
                    break;
                case DbParamtersEnum.Filter:
                    Paramters.CommandText = "Proc_Personnel_JobType_Filter";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx";
                    Fields = GetFilterFields();
                    Paramters.Add("SQLEx", Fields, 1000);
                    break;
                // GetMaxNum builds its SQLEx exactly like Filter; only the procedure name differs.
                case DbParamtersEnum.GetMaxNum:
                    Paramters.CommandText = "Proc_Personnel_JobType_GetMaxNum";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx";
                    // Evaluated against the current Item, so IID and SQLEx must already be set.
                    Fields = GetFilterFields();
                    Paramters.Add("SQLEx", Fields, 1000);
                    break;
                // UpdateState and other values add parameters but set no command.
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }
            // Every operation, including GetMaxNum, carries all five field values.
            Paramters.Add("IID", Item.IID, SqlDbType.BigInt);
            Paramters.Add("OrganCode", Item.OrganCode, 20);
            Paramters.Add("JobTypeCode", Item.JobTypeCode, 20);
            Paramters.Add("JobTypeName", Item.JobTypeName, 40);
            Paramters.Add("JobTypeNo", Item.JobTypeNo, 20);
            return Paramters;
        }

        /// <summary>
        /// 获取筛选字段信息
        /// </summary>
        /// <returns>SQL表达式</returns>
        private string GetFilterFields()
        {
            StringBuilder SQLString = new StringBuilder("");
            // Zero IID adds no key clause.
            if (mItem.IID != 0)
            {
                // IID 3 gives " And IID='3'"; the " And " prefix lets SQLEx be concatenated
                // straight after it.
                SQLString.Append(" And IID='" + mItem.IID + "'");
            }
            if (mItem.SQLEx != null)
            {
                // SQLEx is appended unchanged.
                SQLString.Append(mItem.SQLEx.ToString());
            }
            // Returns an empty string when IID is 0 and SQLEx is null.
            return SQLString.ToString();
        }
    }
}
