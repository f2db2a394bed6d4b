using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_DepartSalarySubmit_Detail (see TableSql).</summary>
    public class Bll_Tb_Pm_DepartSalarySubmit_Detail
    {
    }
}
