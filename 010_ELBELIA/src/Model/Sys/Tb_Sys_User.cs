using System;

namespace ELBELIA.Model.Sys
{
    /// <summary>A row of table Tb_Sys_User.</summary>
    [Serializable]
    public class Tb_Sys_User
    {
        public string UserCode { get; set; }
        public int? IsDelete { get; set; }
        public DateTime? JoinTime { get; set; }
        public string LoginCode { get; set; }
        public string PassWord { get; set; }
    }
}
