/*
 * Builds stored-procedure call descriptions for check report rows, which are keyed by ID rather
 * than IID. SQLParamters sets the Proc_Personnel_CheckReport_* procedure name and parameter name
 * list for the given operation. It then adds the twenty-four values from Item: ID, UserCode,
 * CommID, Item1 to Item20 and RepUser. The Filter case adds a SQLEx clause from GetFilterFields
 * ahead of them.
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
    public class RDAPersonnelCheckReport
    {
        ///<summary>
        ///  人员考勤统计   业务对象实体
        ///</summary>
        private TbPersonnelCheckReport mItem;
        public RDAPersonnelCheckReport()
        {
            // The empty entity keeps Item non-null, which both methods need because they read it
            // without a null check.
            Item = new TbPersonnelCheckReport();
        }
        ///<summary>
        ///  人员考勤统计   业务对象实体  属性
        ///</summary>
        public TbPersonnelCheckReport Item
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
                    paramters.CommandText = "Proc_Personnel_CheckReport_Insert";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // There are 24 names, in the same order as the Add calls below, and Update
                    // sends the identical list.
                    paramters.ProcParamters ="@ID,@UserCode,@CommID,@Item1,@Item2,@Item3,@Item4,@Item5,@Item6,@Item7,@Item8,@Item9,@Item10,@Item11,@Item12,@Item13,@Item14,@Item15,@Item16,@Item17,@Item18,@Item19,@Item20,@RepUser";
                    break;
                case DbParamtersEnum.Update:
                    paramters.CommandText = "Proc_Personnel_CheckReport_Update";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@ID,@UserCode,@CommID,@Item1,@Item2,@Item3,@Item4,@Item5,@Item6,@Item7,@Item8,@Item9,@Item10,@Item11,@Item12,@Item13,@Item14,@Item15,@Item16,@Item17,@Item18,@Item19,@Item20,@RepUser";
                    break;
                case DbParamtersEnum.Delete:
                    paramters.CommandText = "Proc_Personnel_CheckReport_Delete";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete is keyed on @ID, matching the ID parameter added below.
                    paramters.ProcParamters = "@ID";
                    break;
                case DbParamtersEnum.Filter:
                    paramters.CommandText = "Proc_Personnel_CheckReport_Filter";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Filtering passes only the SQLEx clause, which carries the ID condition as
                    // text.
                    paramters.ProcParamters = "@SQLEx";
                    sqlFilter = GetFilterFields();
                    paramters.Add("SQLEx", sqlFilter, 1000);
                    break;
                // The values are still added, though no procedure or name list is set.
                case DbParamtersEnum.UpdateState:
                    break;
            }

            //主键
            paramters.Add("ID", Item.ID, DbType.BigInt);
            paramters.Add("UserCode",Item.UserCode, 20);
            paramters.Add("CommID", Item.CommID, DbType.Int);
            // All twenty Item values are sent as Int. UserCode and RepUser use the overload that
            // takes a number.
            paramters.Add("Item1", Item.Item1, DbType.Int);
            paramters.Add("Item2", Item.Item2, DbType.Int);
            paramters.Add("Item3", Item.Item3, DbType.Int);
            paramters.Add("Item4", Item.Item4, DbType.Int);
            paramters.Add("Item5", Item.Item5, DbType.Int);
            paramters.Add("Item6", Item.Item6, DbType.Int);
            paramters.Add("Item7", Item.Item7, DbType.Int);
            paramters.Add("Item8", Item.Item8, DbType.Int);
            paramters.Add("Item9", Item.Item9, DbType.Int);
            paramters.Add("Item10", Item.Item10, DbType.Int);
            paramters.Add("Item11", Item.Item11, DbType.Int);
            paramters.Add("Item12", Item.Item12, DbType.Int);
            paramters.Add("Item13", Item.Item13, DbType.Int);
            paramters.Add("Item14", Item.Item14, DbType.Int);
            paramters.Add("Item15", Item.Item15, DbType.Int);
            paramters.Add("Item16", Item.Item16, DbType.Int);
            paramters.Add("Item17", Item.Item17, DbType.Int);
            paramters.Add("Item18", Item.Item18, DbType.Int);
            paramters.Add("Item19", Item.Item19, DbType.Int);
            paramters.Add("Item20", Item.Item20, DbType.Int);
            paramters.Add("RepUser", Item.RepUser, 20);            
            return paramters;
        }
        /// <summary>
        /// 获取筛选条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strB = new StringBuilder("");
            // An ID of 0 adds no clause. A nonzero ID is quoted, so ID 15 with SQLEx " And
            // CommID=2" gives " And ID='15' And CommID=2".
            if (mItem.ID != 0)
                strB.Append(" And ID='" + mItem.ID.ToString() + "'");
            if (mItem.SQLEx != null) strB.Append(mItem.SQLEx.ToString());
            return strB.ToString();
        } 
    }
}
