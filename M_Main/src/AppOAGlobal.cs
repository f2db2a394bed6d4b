/*
 * Keeps the OA attachment table in the current ASP.NET session so it lasts across requests.
 */
using System.Data;
using System.Web;

namespace M_Main
{
    /// <summary>
    /// OA 页面之间在一次会话中传递的数据
    /// </summary>
    public static class AppOAGlobal
    {
        /// <summary>
        /// 正在编辑的 OA 申请表的附件列表(按会话保存)
        /// </summary>
        public static DataTable Tb_OAPublicWork_FilesAdjunct
        {
            // Null when nothing is stored yet or the entry is not a DataTable.
            get { return HttpContext.Current.Session["Tb_OAPublicWork_FilesAdjunct"] as DataTable; }
            set { HttpContext.Current.Session["Tb_OAPublicWork_FilesAdjunct"] = value; }
        }
    }
}
