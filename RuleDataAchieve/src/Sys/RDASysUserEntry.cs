/*
 * Builds stored-procedure parameters for one user entry record, which links a UserCode to an
 * EntryID of some EntryType within an OrganCode. SQLParamters picks the procedure and @-name list
 * from the operation type, then adds all five fields. For Filter, it first adds the SQLEx
 * condition that GetFilterFields derives from EntryCode and any extra SQLEx text.
 */
using RuleDataAchieve.Sys;
using System;
using System.Text;
using KernelDev.DataAccess;
using System.Data.SqlClient;
using System.Data;

namespace RuleDataAchieve.Sys
{
    /// <summary>
    ///数据表规则实现
    /// </summary>
    public class RDASysUserEntry
    {
        /// <summary>
        /// Shared by both methods: GetFilterFields reads it directly, and SQLParamters reads it
        /// through Item.
        /// </summary>
        private DBComTables.Sys.TbSysUserEntry mItem;


        public RDASysUserEntry()
        {
            // An empty record, so parameters can be built before the caller sets its own.
            Item = new DBComTables.Sys.TbSysUserEntry();
        }


        //类属性
        public DBComTables.Sys.TbSysUserEntry Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        #region "数据库操作参数"
        public KernelDev.DataAccess.DbParamters SQLParamters(RuleDataAchieve.DbParamtersEnum Type)
        {
            StringBuilder bql = new StringBuilder("");
            KernelDev.DataAccess.DbParamters sqlPara = new DbParamters();
            string strTemp = "";

            //根据参数类型确定执行存储过程
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    sqlPara.CommandText = "Proc_Sys_UserEntry_Insert";
                    sqlPara.CommandType = System.Data.CommandType.StoredProcedure;
                    // The Insert and Update lists match each other and the order of the Add calls
                    // after the switch.
                    sqlPara.ProcParamters = "@EntryCode,@UserCode,@EntryID,@EntryType,@OrganCode";

                    break;

                case DbParamtersEnum.Update:
                    sqlPara.CommandText = "Proc_Sys_UserEntry_Update";
                    sqlPara.CommandType = System.Data.CommandType.StoredProcedure;
                    sqlPara.ProcParamters = "@EntryCode,@UserCode,@EntryID,@EntryType,@OrganCode";

                    break;

                case DbParamtersEnum.Delete:
                    sqlPara.CommandText = "Proc_Sys_UserEntry_Delete";
                    sqlPara.CommandType = System.Data.CommandType.StoredProcedure;
                    sqlPara.ProcParamters = "@EntryCode";

                    break;

                // SQLEx is added first, from the current record's filter text.
                case DbParamtersEnum.Filter:
                    sqlPara.CommandText = "Proc_Sys_UserEntry_Filter";
                    sqlPara.CommandType = System.Data.CommandType.StoredProcedure;
                    sqlPara.ProcParamters = "@SQLEx";

                    strTemp = GetFilterFields();
                    sqlPara.Add("SQLEx", strTemp, 1000);

                    break;
                // UpdateState sets no procedure, so only the shared field parameters are returned.
                case DbParamtersEnum.UpdateState:

                    break;
            }

            // Added for every operation. EntryCode and UserCode take 20, EntryID is Int and
            // EntryType is SmallInt.
            sqlPara.Add("EntryCode", Item.EntryCode, 20);
            sqlPara.Add("UserCode", Item.UserCode, 20);
            sqlPara.Add("EntryID", Item.EntryID, System.Data.SqlDbType.Int);
            sqlPara.Add("EntryType", Item.EntryType, System.Data.SqlDbType.SmallInt);
            sqlPara.Add("OrganCode", Item.OrganCode, 20);

            return sqlPara;
        }
        #endregion
        #region "方法"
        /// <summary>
        /// Quotes EntryCode with its single quotes doubled, then appends SQLEx unchanged. For
        /// example, EntryCode "E1" with SQLEx " And EntryType=2" gives " And EntryCode='E1' And
        /// EntryType=2".
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder bql = new StringBuilder("");

            //根据对象的各字段值组成SQL

            if (mItem.EntryCode != null)
            {
                bql.Append(" And EntryCode='" + mItem.EntryCode.ToString().Replace("'", "''") + "'");
            }

            if (mItem.SQLEx != null)
            {
                bql.Append(mItem.SQLEx.ToString());
            }

            //返回条件语句
            return bql.ToString();
        }
        #endregion
    }
}
