/*
 * Data access for the link between operators and roles, plus one stored-procedure query that takes
 * a role list and condition text. Record operations fill an RDASystemManagerRole's Item, build a
 * DbParamters of the needed kind, and run it through DAccess. Two deletes exist: one filled with a
 * single ManagerRoleCode, and one filled with ManagerCode using the DeleteMain kind. Each public
 * method calls this.Dispose() after its call.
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
        #region 操作员角色表基本功能
        public DataTable System_Manager_PopePowerNode(string ManagerRoles, string SQLEx)
        {
            DbParamters _dbParamter = new DbParamters();

            _dbParamter.CommandText = "Proc_System_Manager_PopePowerNode";
            _dbParamter.CommandType = CommandType.StoredProcedure;
            _dbParamter.ProcParamters = "@ManagerRoles,@SQLEx";
            // Both ManagerRoles and SQLEx go to the procedure as string parameters of length 1000,
            // so how they are used is up to the procedure. The table is returned undisposed.
            _dbParamter.Add("ManagerRoles", ManagerRoles, 1000);
            _dbParamter.Add("SQLEx", SQLEx, 1000);
            DataTable _dt = DAccess.DataTable(_dbParamter);
            this.Dispose();
            return _dt;
        }
        /// <summary>
        /// 新增操作员角色表
        /// </summary>
        /// <param name="Item">操作员角色表集合</param>
        public void System_ManagerRole_Base_Insert(DBComTables.BackSys.TbSystemManagerRole Item)
        {
            // Item is taken without ref, unlike Update and Filter, and nothing is written back to
            // it here.
            RDASystemManagerRole _RDA = new RDASystemManagerRole();
            _RDA.Item = Item;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(_dbParamter);
            this.Dispose();
        }

        /// <summary>
        /// 更新操作员角色表
        /// </summary>
        /// <param name="Item">操作员角色表集合</param>
        public void System_ManagerRole_Base_Update(ref DBComTables.BackSys.TbSystemManagerRole Item)
        {
            RDASystemManagerRole _RDA = new RDASystemManagerRole();
            _RDA.Item = Item;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(_dbParamter);
            this.Dispose();
        }
        public void System_ManagerRole_Base_Delete(string ManagerRoleCode)
        {
            RDASystemManagerRole _RDA = new RDASystemManagerRole();
            // Only ManagerRoleCode is set before the Delete command is built.
            _RDA.Item.ManagerRoleCode = ManagerRoleCode;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(_dbParamter);
            this.Dispose();
        }
        public void System_ManagerRole_Base_DeleteMain(string ManagerCode)
        {
            RDASystemManagerRole _RDA = new RDASystemManagerRole();
            // This delete fills ManagerCode instead of ManagerRoleCode and uses the DeleteMain
            // kind, separate from the single-code Delete above.
            _RDA.Item.ManagerCode = ManagerCode;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.DeleteMain);
            DAccess.Excute(_dbParamter);
            this.Dispose();
        }
        /// <summary>
        /// 增查操作员角色表
        /// </summary>
        /// <param name="Item">操作员角色表集合</param>
        public DataTable System_ManagerRole_Base_Filter(ref DBComTables.BackSys.TbSystemManagerRole Item)
        {

            RDASystemManagerRole _RDA = new RDASystemManagerRole();
            _RDA.Item = Item;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.Filter);
            // The table is returned undisposed for the caller.
            DataTable _dt = DAccess.DataTable(_dbParamter);
            this.Dispose();
            return _dt;

        }

        #endregion
    }
}
