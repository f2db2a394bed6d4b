/*
 * Builds stored-procedure call descriptions for attendance scheduling rows, keyed by InfoId.
 * SQLParamters sets the Proc_Personnel_ClassRole_* procedure and its six-name list for the
 * requested operation. It then adds InfoId, RoleClassName, Num, ClassDays, OrganCode and CommID
 * from Item. For Filter it first adds a SQLEx clause that GetFilterFields builds from Item's
 * InfoId and SQLEx.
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
    /// 考勤人员排班 业务逻辑层 自动生成
    /// </summary>
    public class RDAPersonnelClassRole
    {
        ///<summary>
        ///  考勤人员排班   业务对象实体
        ///</summary>
        private TbPersonnelClassRole mItem;
        public RDAPersonnelClassRole()
        {
            // The entity is created here so that Item is non-null for both methods, which read it
            // directly.
            Item = new TbPersonnelClassRole();
        }
        ///<summary>
        ///  考勤人员排班   业务对象实体  属性
        ///</summary>
        public TbPersonnelClassRole Item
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
                    paramters.CommandText = "Proc_Personnel_ClassRole_Insert";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update list the same six names in the order the values are added
                    // below.
                    paramters.ProcParamters = "@InfoId,@RoleClassName,@Num,@ClassDays,@OrganCode,@CommID" ;
                    break;
                case DbParamtersEnum.Update:
                    paramters.CommandText = "Proc_Personnel_ClassRole_Update";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters ="@InfoId,@RoleClassName,@Num,@ClassDays,@OrganCode,@CommID";
                    break;
                case DbParamtersEnum.Delete:
                    paramters.CommandText = "Proc_Personnel_ClassRole_Delete";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete names only @InfoId.
                    paramters.ProcParamters = "@InfoId";
                    break;
                case DbParamtersEnum.Filter:
                    paramters.CommandText = "Proc_Personnel_ClassRole_Filter";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@SQLEx";
                    sqlFilter = GetFilterFields();
                    paramters.Add("SQLEx", sqlFilter, 1000);
                    break;
                // No procedure or name list is set here, but the six values are still added.
                case DbParamtersEnum.UpdateState:
                    break;
            }

            //主键
            paramters.Add("InfoId", Item.InfoId, DbType.BigInt);
            paramters.Add("RoleClassName", Item.RoleClassName, 20);
            // Num and ClassDays go in as Int. RoleClassName, OrganCode and CommID go through the
            // overload taking the number 20 instead of a SqlDbType.
            paramters.Add("Num", Item.Num,DbType.Int);
            paramters.Add("ClassDays",Item.ClassDays,DbType.Int);
            paramters.Add("OrganCode",Item.OrganCode,20);
            paramters.Add("CommID", Item.CommID,20);
            return paramters;
        }
        /// <summary>
        /// 获取筛选条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strB = new StringBuilder("");
            // An InfoId of 0 adds no clause. Otherwise the value is written unquoted against the
            // column name IID, so InfoId 12 gives " And IID=12", followed by any SQLEx text.
            if (mItem.InfoId != 0)
                strB.Append(" And IID=" + mItem.InfoId.ToString());
            if (mItem.SQLEx != null) strB.Append(mItem.SQLEx.ToString());
            return strB.ToString();
        } 
    }
}
