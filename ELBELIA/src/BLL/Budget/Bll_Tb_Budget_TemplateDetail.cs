// ELBELIA BLL class : the methods on table Tb_Budget_TemplateDetail through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.Budget;

namespace ELBELIA.BLL.Budget
{
    public partial class Bll_Tb_Budget_TemplateDetail
    {
        public Bll_Tb_Budget_TemplateDetail() { }

    }
}
