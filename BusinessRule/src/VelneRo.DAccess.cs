/*
 * Creates the one shared data-access object, from a configured connection string, that the other
 * methods here run their commands on.
 */
using KernelDev.DataAccess;
namespace BusinessRule
{
    /// <summary>
    /// 物管业务处理
    /// </summary>
    public partial class VelneRo
    {
        private DataAccess DAccess = new DataAccess(Properties.Settings.Default.CooperPublicSQLString);
    }
}
