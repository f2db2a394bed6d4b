/*
 * Builds stored-procedure call descriptions for shift-type dictionary rows, which are keyed by the
 * string DictionaryCode rather than a number. SQLParamters sets the Proc_Personnel_ClassRoleName_*
 * procedure and its parameter name list by operation, then adds the six values from Item. For
 * Filter it first adds a SQLEx clause built by GetFilterFields from Item's DictionaryCode and
 * SQLEx.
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
    /// 考勤班制 业务逻辑层 自动生成
    /// </summary>
    public class RDAPersonnelClassRoleName
    {
        ///<summary>
        ///  考勤班制   业务对象实体
        ///</summary>
        private TbPersonnelClassRoleName mItem;
        public RDAPersonnelClassRoleName()
        {
            // Item starts as an empty entity because both methods dereference it without a null
            // check.
            Item = new TbPersonnelClassRoleName();
        }
        ///<summary>
        ///  考勤班制   业务对象实体  属性
        ///</summary>
        public TbPersonnelClassRoleName Item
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
            string sqlFilter = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    paramters.CommandText = "Proc_Personnel_ClassRoleName_Insert";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update share the same six names, in the order of the Add calls
                    // below.
                    paramters.ProcParamters = "@DictionaryCode,@DictionaryName,@DictionaryOrderId,@DictionaryMemo,@DictionarySign,@RoleTypeCode";
                    break;
                case DbParamtersEnum.Update:
                    paramters.CommandText = "Proc_Personnel_ClassRoleName_Update";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@DictionaryCode,@DictionaryName,@DictionaryOrderId,@DictionaryMemo,@DictionarySign,@RoleTypeCode";
                    break;
                case DbParamtersEnum.Delete:
                    paramters.CommandText = "Proc_Personnel_ClassRoleName_Delete";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete is keyed on the string @DictionaryCode.
                    paramters.ProcParamters = "@DictionaryCode";
                    break;
                case DbParamtersEnum.Filter:
                    paramters.CommandText = "Proc_Personnel_ClassRoleName_Filter";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@SQLEx";
                    sqlFilter = GetFilterFields();
                    paramters.Add("SQLEx", sqlFilter, 1000);
                    break;
                // The values below are still added although this case sets no procedure or name
                // list.
                case DbParamtersEnum.UpdateState:
                    break;
            }
            //主键
            paramters.Add("DictionaryCode", Item.DictionaryCode, 20);
            // Only DictionaryOrderId is typed, as Int. The other five use the overload that takes
            // a number, with 1000 for the memo.
            paramters.Add("DictionaryName", Item.DictionaryName, 50);
            paramters.Add("DictionaryOrderId", Item.DictionaryOrderId, DbType.Int);
            paramters.Add("DictionaryMemo", Item.DictionaryMemo, 1000);
            paramters.Add("DictionarySign", Item.DictionarySign, 20);
            paramters.Add("RoleTypeCode", Item.RoleTypeCode, 50);
            return paramters;
        }
        /// <summary>
        /// 获取筛选条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strB = new StringBuilder("");
            // The key is a string, so it is tested for null rather than for 0. Each single quote
            // is doubled so the value stays one T-SQL literal, so "A'B" gives " And
            // Tb_Personnel_ClassRoleName.DictionaryCode='A''B'".
            if (mItem.DictionaryCode != null)
                strB.Append(" And Tb_Personnel_ClassRoleName.DictionaryCode='" + mItem.DictionaryCode.ToString().Replace("'", "''") + "'");
            // Any SQLEx text is appended unchanged after the key clause.
            if (mItem.SQLEx != null) strB.Append(mItem.SQLEx.ToString());
            return strB.ToString();
        }
    }
}
