using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_PersonDemandVice (see TableSql).</summary>
    public class Bll_Tb_Pm_PersonDemandVice
    {
        public bool Add(Tb_Pm_PersonDemandVice model) { return TableSql.Insert(model) > 0; }
    }
}
