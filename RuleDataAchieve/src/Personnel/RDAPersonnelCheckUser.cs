/*
 * Builds stored-procedure call descriptions for check-on user rows, which link a department code
 * to a user files code under an IID. SQLParamters chooses a Proc_Personnel_CheckUser_* procedure
 * and parameter name list by operation, then adds the three values from Item. For Filter it first
 * adds a SQLEx clause from GetFilterFields.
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
    public class RDAPersonnelCheckUser
    {
        ///<summary>
        ///  人员考勤统计   业务对象实体
        ///</summary>
        private TbPersonnelCheckUser mItem;
        public RDAPersonnelCheckUser()
        {
            // Item starts non-null because SQLParamters and GetFilterFields read it without a null
            // check.
            Item = new TbPersonnelCheckUser();
        }
        ///<summary>
        ///  人员考勤统计   业务对象实体  属性
        ///</summary>
        public TbPersonnelCheckUser Item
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
                    paramters.CommandText = "Proc_Personnel_CheckUser_Insert";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update name the same three parameters, in the same order as the
                    // Add calls below.
                    paramters.ProcParamters ="@IID,@DepCode,@UserFilesCode";
                    break;
                case DbParamtersEnum.Update:
                    paramters.CommandText = "Proc_Personnel_CheckUser_Update";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@IID,@DepCode,@UserFilesCode";
                    break;
                case DbParamtersEnum.Delete:
                    paramters.CommandText = "Proc_Personnel_CheckUser_Delete";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete names only @IID, though all three values are still added.
                    paramters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    paramters.CommandText = "Proc_Personnel_CheckUser_Filter";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@SQLEx";
                    sqlFilter = GetFilterFields();
                    paramters.Add("SQLEx", sqlFilter, 1000);
                    break;
                // This case sets no procedure or name list, but the values below are still added.
                case DbParamtersEnum.UpdateState:
                    break;
            }

            //主键
            paramters.Add("IID", Item.IID, DbType.BigInt);
            // Both codes use the overload that takes a number, and the key goes in as BigInt.
            paramters.Add("DepCode",Item.DepCode, 20);
            paramters.Add("UserFilesCode", Item.UserFilesCode, 20);           
            return paramters;
        }
        /// <summary>
        /// 获取筛选条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strB = new StringBuilder("");
            // A nonzero IID becomes a quoted clause, so IID 4 gives " And IID='4'". With 0, only
            // the SQLEx text, if any, is returned.
            if (mItem.IID != 0)
                strB.Append(" And IID='" + mItem.IID.ToString() + "'");
            if (mItem.SQLEx != null) strB.Append(mItem.SQLEx.ToString());
            return strB.ToString();
        } 
    }
}
