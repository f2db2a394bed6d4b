/*
 * Data access for role permissions. Insert, update and filter go through RDASystemRolePope, while
 * the whole-role permission queries and the delete call stored procedures directly with RoleCode,
 * length 20. Each public method runs one database call and then this.Dispose(). Returned tables
 * are not disposed, so the caller owns them.
 */
using System.Data;
using KernelDev;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.BackSys;
using DBComTables.BackSys;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 系统角色权限表基本功能
        /// <summary>
        /// 新增系统角色权限表
        /// </summary>
        /// <param name="Item">系统角色权限表集合</param>
        public void System_RolePope_Base_Insert(ref DBComTables.BackSys.TbSystemRolePope Item)
        {
            RDASystemRolePope _RDA = new RDASystemRolePope();
            _RDA.Item = Item;
            // Every field of the passed Item is available to the Insert command; no key is
            // generated here.
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(_dbParamter);
            this.Dispose();
        }

        /// <summary>
        /// 更新系统角色权限表
        /// </summary>
        /// <param name="Item">系统角色权限表集合</param>
        public void System_RolePope_Base_Update(ref DBComTables.BackSys.TbSystemRolePope Item)
        {
            RDASystemRolePope _RDA = new RDASystemRolePope();
            _RDA.Item = Item;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(_dbParamter);
            this.Dispose();
        }

        /// <summary>
        /// 增查系统角色权限表
        /// </summary>
        /// <param name="Item">系统角色权限表集合</param>
        public DataTable System_RolePope_Base_Filter(ref DBComTables.BackSys.TbSystemRolePope Item)
        {

            RDASystemRolePope _RDA = new RDASystemRolePope();
            _RDA.Item = Item;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.Filter);
            // The table is returned undisposed for the caller.
            DataTable _dt = DAccess.DataTable(_dbParamter);
            this.Dispose();
            return _dt;

        }

        #endregion
        #region 系统角色权限表扩展功能

        /// <summary>
        /// 增查系统角色权限表
        /// </summary>
        /// <param name="RoleCode">角色编号</param>
        public DataTable System_RolePopeGetAllNodesPope(string RoleCode)
        {
            DbParamters _dbParamter = new DbParamters();
            _dbParamter.CommandText = "Proc_System_RolePope_GetAllNodesPope";
            _dbParamter.CommandType = CommandType.StoredProcedure;
            _dbParamter.ProcParamters = "@RoleCode";
            // Only RoleCode is sent; the procedure decides which nodes and permission values come
            // back.
            _dbParamter.Add("RoleCode", RoleCode, 20);
            DataTable _dt = DAccess.DataTable(_dbParamter);
            this.Dispose();
            return _dt;

        }
        /// <summary>
        /// 角色权限表得功能项数据
        /// </summary>
        /// <param name="RoleCode">角色编号</param>
        /// <param name="PNodeCode">上级节点编号</param>
        public DataTable System_RolePopeGetAllFunctions(string RoleCode, string PNodeCode)
        {
            DbParamters _dbParamter = new DbParamters();
            _dbParamter.CommandText = "Proc_System_RolePope_GetAllFunctions";
            _dbParamter.CommandType = CommandType.StoredProcedure;
            _dbParamter.ProcParamters = "@RoleCode,@PNodeCode";
            _dbParamter.Add("RoleCode", RoleCode, 20);
            // Both RoleCode and PNodeCode go as strings of length 20, so the result is narrowed by
            // both the role and the parent node code.
            _dbParamter.Add("PNodeCode", PNodeCode, 20);
            DataTable _dt = DAccess.DataTable(_dbParamter);
            this.Dispose();
            return _dt;

        }
        public void System_RolePope_Ex_DeletePopes(string RoleCode)
        {
            DbParamters _dbParamter = new DbParamters();
            // There is no delete through RDASystemRolePope in this file; this procedure call,
            // filtered by RoleCode, is the only delete here.
            _dbParamter.CommandText = "Proc_System_RolePope_DeletePopes";
            _dbParamter.CommandType = CommandType.StoredProcedure;
            _dbParamter.ProcParamters = "@RoleCode";
            _dbParamter.Add("RoleCode", RoleCode, 20);
            DAccess.Excute(_dbParamter);
            this.Dispose();
        }
        
        #endregion
    }
}
