/*
 * Builds stored-procedure parameters for a user–role link record, which pairs UserCode with
 * RoleCode under a UserRoleCode key. The caller fills Item, then calls SQLParamters with an
 * operation type. That method picks the procedure and its @-name list, then adds the three fields.
 * DeleteMain lists only @UserCode. Filter passes condition text from GetFilterFields as SQLEx.
 */
using RuleDataAchieve.Sys;
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Sys
{
    /// <summary>
    ///数据表规则实现
    /// </summary>
    public class RDASysUserRole
    {
        /// <summary>
        /// Field behind Item. GetFilterFields reads it directly.
        /// </summary>
        private DBComTables.Sys.TbSysUserRole mItem;


        public RDASysUserRole()
        {
            // Gives an empty record so field reads do not hit a null Item.
            Item = new DBComTables.Sys.TbSysUserRole();
        }


        //类属性
        public DBComTables.Sys.TbSysUserRole Item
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
                    sqlPara.CommandText = "Proc_Sys_UserRole_Insert";
                    sqlPara.CommandType = System.Data.CommandType.StoredProcedure;
                    // One list serves both Insert and Update, in the same order as the Add calls
                    // below.
                    sqlPara.ProcParamters = "@UserRoleCode,@RoleCode,@UserCode";

                    break;

                case DbParamtersEnum.Update:
                    sqlPara.CommandText = "Proc_Sys_UserRole_Update";
                    sqlPara.CommandType = System.Data.CommandType.StoredProcedure;
                    sqlPara.ProcParamters = "@UserRoleCode,@RoleCode,@UserCode";

                    break;

                case DbParamtersEnum.Delete:
                    sqlPara.CommandText = "Proc_Sys_UserRole_Delete";
                    sqlPara.CommandType = System.Data.CommandType.StoredProcedure;
                    sqlPara.ProcParamters = "@UserRoleCode";

                    break;

                // Unlike Delete, which lists the link key, DeleteMain lists only @UserCode.
                case DbParamtersEnum.DeleteMain:
                    sqlPara.CommandText = "Proc_Sys_UserRole_DeleteMain";
                    sqlPara.CommandType = System.Data.CommandType.StoredProcedure;
                    sqlPara.ProcParamters = "@UserCode";

                    break;

                case DbParamtersEnum.Filter:
                    sqlPara.CommandText = "Proc_Sys_UserRole_Filter";
                    sqlPara.CommandType = System.Data.CommandType.StoredProcedure;
                    sqlPara.ProcParamters = "@SQLEx";

                    // The condition text is added as SQLEx before the three shared parameters.
                    strTemp = GetFilterFields();
                    sqlPara.Add("SQLEx", strTemp, 1000);

                    break;
                // UpdateState selects no procedure, so only the field parameters are returned.
                case DbParamtersEnum.UpdateState:

                    break;
            }

            // The key goes as UniqueIdentifier, while RoleCode and UserCode go with the numeric
            // argument 20.
            sqlPara.Add("UserRoleCode", Item.UserRoleCode, System.Data.SqlDbType.UniqueIdentifier);
            sqlPara.Add("RoleCode", Item.RoleCode, 20);
            sqlPara.Add("UserCode", Item.UserCode, 20);

            return sqlPara;
        }
        #endregion
        #region "方法"
        /// <summary>
        /// Wraps the key's text in quotes with its single quotes doubled, then appends SQLEx
        /// unchanged. For example, a key text "r'1" with null SQLEx gives " And
        /// UserRoleCode='r''1'".
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder bql = new StringBuilder("");

            //根据对象的各字段值组成SQL

            if (mItem.UserRoleCode != null)
            {
                bql.Append(" And UserRoleCode='" + mItem.UserRoleCode.ToString().Replace("'", "''") + "'");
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
