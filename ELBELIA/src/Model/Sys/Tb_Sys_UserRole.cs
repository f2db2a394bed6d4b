/*
 * Links a RoleCode to a UserCode; UserRoleCode is a non-nullable Guid, so it is never null even
 * before it is assigned.
 */
using System;

namespace ELBELIA.Model.Sys
{
    /// <summary>A row of table Tb_Sys_UserRole.</summary>
    [Serializable]
    public class Tb_Sys_UserRole
    {
        public Guid UserRoleCode { get; set; }
        public string RoleCode { get; set; }
        public string UserCode { get; set; }
    }
}
