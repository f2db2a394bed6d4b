using System.Web;

namespace Libraries
{
    /// <summary>
    /// BasePage 的页面选项：是否要求在顶层窗口中打开，选客户时传来的客户名称
    /// </summary>
    public partial class BasePage
    {
        /// <summary>
        /// 顶层窗口检查的开关：页面设为 false 时不要求在顶层窗口中打开（本代码中没有读它的检查）
        /// </summary>
        public bool CheckTop { get; set; } = true;

        /// <summary>
        /// 选客户时传来的客户名称（请求参数 CustName）
        /// </summary>
        public string OptCustName
        {
            get { return HttpContext.Current == null ? "" : (HttpContext.Current.Request["CustName"] ?? ""); }
        }
    }
}
