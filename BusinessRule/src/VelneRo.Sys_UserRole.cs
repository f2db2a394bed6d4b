/*
 * Grants and revokes roles for system users. Insert, update, delete by UserRoleCode, delete of all
 * of one user's roles, and filter go through RDASysUserRole with matching DbParamtersEnum values.
 * Removing a single user-role pair and the insert-or-update grant call stored procedures directly.
 * Every method except the insert ends with Dispose.
 */
using DBComTables;
using DBComTables.Sys;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.Sys;
using System.Data;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 用户授权 
        /// </summary>
        /// <param name="Item">  角色操作员授权业务实体</param>
        public void Sys_UserRole_Base_Insert(DBComTables.Sys.TbSysUserRole Item)
        {
            // Item is taken by value rather than by ref, and nothing is generated for it before
            // the write. The method ends right after Excute.
            RDASysUserRole rda = new RDASysUserRole();
            rda.Item = Item;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(param);
        }

        /// <summary>
        /// 修改用户授权 
        /// </summary>
        /// <param name="Item">  角色操作员授权业务实体</param>
        public void Sys_UserRole_Base_Update(ref DBComTables.Sys.TbSysUserRole Item)
        {
            RDASysUserRole rda = new RDASysUserRole();
            rda.Item = Item;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(param);
            Dispose();
        }

        /// <summary>
        ///  删除用户授权
        /// </summary>
        /// <param name="UserRoleCode">用户授权代码</param>
        public void Sys_UserRole_Base_Delete(string UserRoleCode)
        {
            RDASysUserRole rda = new RDASysUserRole();
            // Only UserRoleCode is set, so the Delete statement is built from that single code.
            rda.Item.UserRoleCode = UserRoleCode;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(param);
            Dispose();

        }

        /// <summary>
        /// 删除用户的所有角色
        /// </summary>
        /// <param name="UserCode"> 操作员代码</param>
        public void Sys_UserRole_Base_DeleteMain(string UserCode)
        {
            RDASysUserRole rda = new RDASysUserRole();
            // Only UserCode is set, and DeleteMain selects the statement that removes by user
            // rather than by UserRoleCode.
            rda.Item.UserCode = UserCode;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.DeleteMain);
            DAccess.Excute(param);
            Dispose();
        }

        /// <summary>
        /// 返回系统用户角色表查询结果集
        /// </summary>
        /// <param name="Item">系统用户角色表结构体实体</param>
        /// <returns></returns>
        public DataTable Sys_UserRole_Base_Filter(ref DBComTables.Sys.TbSysUserRole Item)
        {
            RDASysUserRole rda = new RDASysUserRole();
            rda.Item = Item;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(param);
            Dispose();
            return dt;
        }
        #region 其他
        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="UserCode"> 操作员代码</param>
        /// <param name="RoleCode">  角色代码</param>
        public void Sys_UserRole_DeleteEx(string UserCode, string RoleCode)
        {
            KernelDev.DataAccess.DbParamters param = new KernelDev.DataAccess.DbParamters();
            // Targets one user and role pair by their two codes, both sized by
            // SqlStringLength.nvarchar20, rather than by UserRoleCode as Sys_UserRole_Base_Delete
            // does.
            param.CommandText = "Proc_Sys_UserRole_DeleteEx";
            param.CommandType = System.Data.CommandType.StoredProcedure;
            param.ProcParamters = "@UserCode,@RoleCode";
            param.Add("UserCode", UserCode, (int)SqlStringLength.nvarchar20);
            param.Add("RoleCode", RoleCode, (int)SqlStringLength.nvarchar20);
            DAccess.Excute(param);
            Dispose();
        }


        /// <summary>
        /// 用户授权 修改
        /// </summary>
        public void Sys_UserRole_InsUpdate(string RoleCode, string UserCode)
        {
            // Whether the pair is inserted or updated is decided inside
            // Proc_Sys_UserRole_InsUpdate, not by this code.
            KernelDev.DataAccess.DbParamters param = new KernelDev.DataAccess.DbParamters();
            param.CommandText = "Proc_Sys_UserRole_InsUpdate";
            param.CommandType = System.Data.CommandType.StoredProcedure;
            // ProcParamters lists RoleCode before UserCode, the same order as this method's
            // arguments and the reverse of Sys_UserRole_DeleteEx. The Add calls follow that list.
            param.ProcParamters = "@RoleCode,@UserCode";
            param.Add("RoleCode", RoleCode, (int)SqlStringLength.nvarchar20);
            param.Add("UserCode", UserCode, (int)SqlStringLength.nvarchar20);
            DAccess.Excute(param);
            Dispose();
        }
        #endregion
    }
}
