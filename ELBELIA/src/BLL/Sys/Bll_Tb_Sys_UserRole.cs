using System;
using ELBELIA.Common;
using ELBELIA.Model.Sys;

namespace ELBELIA.BLL.Sys
{
    /// <summary>Rows of table Tb_Sys_UserRole (see TableSql).</summary>
    public class Bll_Tb_Sys_UserRole
    {
        public Tb_Sys_UserRole GetModel(Guid UserRoleCode) { return TableSql.GetModel<Tb_Sys_UserRole>("UserRoleCode", UserRoleCode); }
        /// <summary>Inserts the row; a new row without a code gets one of its own.</summary>
        public bool Add(Tb_Sys_UserRole model)
        {
            if (model.UserRoleCode == Guid.Empty) model.UserRoleCode = Guid.NewGuid();
            return TableSql.Insert(model) > 0;
        }
        public bool Update(Tb_Sys_UserRole model) { return TableSql.Update(model, "UserRoleCode") > 0; }
        public bool Delete(Guid UserRoleCode) { return TableSql.Delete<Tb_Sys_UserRole>("UserRoleCode", UserRoleCode) > 0; }
    }
}
