/*
 * Data access for system roles, which are stored as tree nodes identified by RoleCode. Insert
 * treats the incoming Item.RoleCode as the parent: it asks the private helper for the largest
 * child code under it, builds the next code with BulidTreeNumNext, and writes that code into both
 * Item and the out parameter before inserting. Other operations fill an RDASystemRole and run its
 * DbParamters through DAccess. Every public method ends with this.Dispose().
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
        #region 系统管理角色基本功能
        /// <summary>
        /// 新增系统管理角色
        /// </summary>
        /// <param name="Item">系统管理角色集合</param>
        public void System_Role_Base_Insert(ref DBComTables.BackSys.TbSystemRole Item, out string strRoleCode)
        {
            // The helper looks up the largest existing child code under the parent Item.RoleCode;
            // BulidTreeNumNext then derives the next code from that child and the parent.
            string _RoleCode = System_Role_GetTreeNodeMaxChildNum(Item.RoleCode);
            
            strRoleCode = "";
            strRoleCode = BulidTreeNumNext(_RoleCode, Item.RoleCode);
            // After this, the caller's by-ref Item holds the new child code, not the parent code
            // it passed in; strRoleCode carries the same value.
            Item.RoleCode = strRoleCode;

            RDASystemRole _RDA = new RDASystemRole();
            _RDA.Item = Item;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(_dbParamter);
            this.Dispose();
        }
        /// <summary>
        /// 更新系统管理角色
        /// </summary>
        /// <param name="Item">系统管理角色集合</param>
        public void System_Role_Base_Update(ref DBComTables.BackSys.TbSystemRole Item)
        {
            RDASystemRole _RDA = new RDASystemRole();
            _RDA.Item = Item;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(_dbParamter);
            this.Dispose();
        }
        public void System_Role_Base_Delete(string RoleCode)
        {
            RDASystemRole _RDA = new RDASystemRole();
            _RDA.Item.RoleCode = RoleCode;
            // Only RoleCode is set before the Delete command is built.
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(_dbParamter);
            this.Dispose();
        }
        /// <summary>
        /// 增查系统管理角色
        /// </summary>
        /// <param name="Item">系统管理角色集合</param>
        public DataTable System_Role_Base_Filter(ref DBComTables.BackSys.TbSystemRole Item)
        {

            RDASystemRole _RDA = new RDASystemRole();
            _RDA.Item = Item;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.Filter);
            // The table is returned undisposed for the caller.
            DataTable _dt = DAccess.DataTable(_dbParamter);
            this.Dispose();
            return _dt;

        }

        
       
        
        #endregion
        #region 系统管理角色扩展功能

        /// <summary>
        /// Returns the first cell of the first row as a string, or an empty string when there is no
        /// row. This result goes straight into BulidTreeNumNext. The helper does not dispose this
        /// instance.
        /// </summary>
        private string System_Role_GetTreeNodeMaxChildNum(string RoleCode)
        {
            string _ReturnValue = "";
            RDASystemRole _RDA = new RDASystemRole();
            _RDA.Item.RoleCode = RoleCode;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.GetTreeNodeMaxChildNum);
            DataTable _dt = DAccess.DataTable(_dbParamter);
            if (_dt.Rows.Count > 0)
            {
                _ReturnValue = _dt.Rows[0][0].ToString();
            }
            _dt.Dispose();

            return _ReturnValue;
        }
        #endregion
    }
}
