using ELBELIA.Common;
using ELBELIA.Model.Qm;

namespace ELBELIA.BLL.Qm
{
    /// <summary>Rows of table Tb_Qm_TaskPoint (see TableSql).</summary>
    public class Bll_Tb_Qm_TaskPoint
    {
    }
}
