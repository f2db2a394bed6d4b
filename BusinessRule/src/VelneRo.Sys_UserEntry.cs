/*
 * Reads a user's menu shortcuts through RDASysUserEntry and changes them through three stored
 * procedures: setting a default, clearing a default and deleting a shortcut. The procedure calls
 * share one shape: text codes sized by SqlStringLength.nvarchar20 through the int-length Add
 * overload, an Int EntryID, then Excute and Dispose.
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
        /// 用户菜单快捷方式 
        /// </summary>
        /// <param name="Item"> (菜单快捷方式)系统用户菜单快捷方式实体</param>
        public DataTable Sys_UserEntry_Base_Filter(ref DBComTables.Sys.TbSysUserEntry Item)
        {
            // The filter runs whatever Filter statement RDASysUserEntry builds from the given
            // Item. The table goes back to the caller undisposed.
            RDASysUserEntry rda = new RDASysUserEntry();
            rda.Item = Item;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(param);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 设置默认模块快捷方式
        /// </summary>
        /// <param name="UserCode">用户代码</param>
        /// <param name="OrganCode">单位代码</param>
        /// <param name="EntryID">快捷方式ID</param>
        public void Sys_UserEntry_UpdateDefault(string UserCode, string OrganCode, int EntryID)
        {
            KernelDev.DataAccess.DbParamters param = new KernelDev.DataAccess.DbParamters();
            param.CommandText = "Proc_Sys_UserEntry_UpdateDefault";
            param.CommandType = System.Data.CommandType.StoredProcedure;
            param.ProcParamters = "@UserCode,@OrganCode,@EntryID";
            // Setting a default also sends OrganCode, which the two removal procedures below do
            // not take.
            param.Add("UserCode", UserCode, (int)SqlStringLength.nvarchar20);
            param.Add("OrganCode", OrganCode, (int)SqlStringLength.nvarchar20);
            param.Add("EntryID", EntryID, SqlDbType.Int);
            DAccess.Excute(param);
            Dispose();
        }

        /// <summary>
        /// 取消默认模块快捷方式
        /// </summary>
        /// <param name="UserCode">用户代码</param>
        /// <param name="EntryID">快捷方式ID</param>
        public void Sys_UserEntry_DeleteDefault(string UserCode, int EntryID)
        {
            // Sends the same two parameters as Sys_UserEntry_DeleteEx; only the procedure name
            // separates clearing a default from deleting the shortcut.
            KernelDev.DataAccess.DbParamters param = new KernelDev.DataAccess.DbParamters();
            param.CommandText = "Proc_Sys_UserEntry_DeleteDefault";
            param.CommandType = System.Data.CommandType.StoredProcedure;
            param.ProcParamters = "@UserCode,@EntryID";
            param.Add("UserCode", UserCode, (int)SqlStringLength.nvarchar20);
            param.Add("EntryID", EntryID, SqlDbType.Int);
            DAccess.Excute(param);
            Dispose();
        }

        /// <summary>
        /// 删除菜单快捷方式
        /// </summary>
        /// <param name="UserCode"> 操作员代码</param>
        public void Sys_UserEntry_DeleteEx(string UserCode, int EntryID)
        {
            KernelDev.DataAccess.DbParamters param = new KernelDev.DataAccess.DbParamters();
            param.CommandText = "Proc_Sys_UserEntry_DeleteEx";
            param.CommandType = System.Data.CommandType.StoredProcedure;
            // The parameter list names UserCode before EntryID, matching the order of the Add
            // calls that follow.
            param.ProcParamters = "@UserCode,@EntryID";
            param.Add("UserCode", UserCode, (int)SqlStringLength.nvarchar20);
            param.Add("EntryID", EntryID, SqlDbType.Int);
            DAccess.Excute(param);
            Dispose();
        }
    }
}
