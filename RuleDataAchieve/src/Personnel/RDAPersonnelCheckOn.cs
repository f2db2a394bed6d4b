/*
 * Builds the command description for the personnel check-on stored procedures from the one entity
 * held in Item. A caller fills Item and then calls SQLParamters with an operation. The switch
 * chooses the procedure name and its comma-separated parameter list. The same eleven entity values
 * are then added for every operation. For Filter, GetFilterFields turns Item's IID and SQLEx into
 * one clause string, which is sent as an extra SQLEx parameter.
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
    /// 人员考勤 业务逻辑层 自动生成
    /// </summary>
    public class RDAPersonnelCheckOn
    {
        ///<summary>
        ///  人员考勤   业务对象实体
        ///</summary>
        private TbPersonnelCheckOn mItem;
        public RDAPersonnelCheckOn()
        {
            // Item starts out as an empty entity so that SQLParamters and GetFilterFields, which
            // read it without a null check, can run at once. Setting Item to null afterwards makes
            // both of them throw NullReferenceException.
            Item = new TbPersonnelCheckOn();
        }
        ///<summary>
        ///  人员考勤   业务对象实体  属性
        ///</summary>
        public TbPersonnelCheckOn Item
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
                    paramters.CommandText = "Proc_Personnel_CheckOn_Insert";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@IID,@CheckItemCode,@CheckClassCode,@UserFilesCode,@CheckTime,@Checker,@Ext1,@Ext2,@Ext3,@Ext4,@Ext5" ;
                    break;
                case DbParamtersEnum.Update:
                    paramters.CommandText = "Proc_Personnel_CheckOn_Update";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@IID,@CheckItemCode,@CheckClassCode,@UserFilesCode,@CheckTime,@Checker,@Ext1,@Ext2,@Ext3,@Ext4,@Ext5";
                    break;
                case DbParamtersEnum.Delete:
                    paramters.CommandText = "Proc_Personnel_CheckOn_Delete";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    paramters.CommandText = "Proc_Personnel_CheckOn_Filter";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Only this list names CheckTime next to SQLEx, so the CheckTime value added
                    // after the switch also reaches the filter procedure.
                    paramters.ProcParamters = "@SQLEx,@CheckTime";
                    sqlFilter = GetFilterFields();
                    paramters.Add("SQLEx", sqlFilter, 1000);
                    break;
                // UpdateState, and any value with no case, leaves CommandText, CommandType and
                // ProcParamters as a new DbParamters has them, yet the entity values below are
                // still added.
                case DbParamtersEnum.UpdateState:
                    break;
            }

            //主键
            paramters.Add("IID", Item.IID, DbType.BigInt);
            // These calls run for every operation, so even Delete carries all eleven values; only
            // ProcParamters tells the cases apart.
            paramters.Add("CheckItemCode",Item.CheckItemCode,DbType.UniqueIdentifier);
            paramters.Add("CheckClassCode",Item.CheckClassCode, DbType.UniqueIdentifier);
            paramters.Add("UserFilesCode",Item.UserFilesCode,20);
            paramters.Add("CheckTime",Item.CheckTime,DbType.DateTime);
            paramters.Add("Checker",Item.Checker,20);
            paramters.Add("Ext1",Item.Ext1,50);
            paramters.Add("Ext2",Item.Ext2,50);
            paramters.Add("Ext3",Item.Ext3,50);
            paramters.Add("Ext4",Item.Ext4,50);
            paramters.Add("Ext5",Item.Ext5,50);            
            return paramters;
        }
        /// <summary>
        /// 获取筛选条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strB = new StringBuilder("");
            // An IID of 0 adds no key clause, and a nonzero IID is written without quotes. For
            // example, IID 42 with SQLEx " And Checker='x'" gives " And IID=42 And Checker='x'",
            // while 0 with a null SQLEx gives an empty string.
            if (mItem.IID != 0)
                strB.Append(" And IID=" + mItem.IID.ToString());
            if (mItem.SQLEx != null)    strB.Append(mItem.SQLEx.ToString());
            return strB.ToString();
        }
    }
}
