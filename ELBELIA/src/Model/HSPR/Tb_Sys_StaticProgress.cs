// ELBELIA Model class: a row of Tb_Sys_StaticProgress; BaseRunProcProcess.cs names it MobileSoft.Model.HSPR.Tb_Sys_StaticProgress
using System;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_Sys_StaticProgress: progress of a static-resource build run.</summary>
    [Serializable]
    public class Tb_Sys_StaticProgress
    {
        public string IID { get; set; }
        public int CommID { get; set; }
        public int CorpID { get; set; }
        public DateTime BeginTime { get; set; }
        public DateTime EndTime { get; set; }
        public string ProcName { get; set; }
        public string Remark { get; set; }
        public string UserCode { get; set; }
        public int TimeConsuming { get; set; }
        public int IsDelete { get; set; }
    }
}
