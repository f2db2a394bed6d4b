using KernelDev;
using BusinessRule;

namespace Libraries
{
    /// <summary>
    /// 接待业务
    /// </summary>
    public partial class Reception : PubInfo
    {
        /// <summary>
        /// Data-access handle kept per instance for reading and writing reception records.
        /// </summary>
        private KernelDev.DataAccess.DataAccess DAccess;
    }
}
