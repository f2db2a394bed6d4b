// ELBELIA BLL class : the methods on table Tb_CM_FundManagement through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.Cost;

namespace ELBELIA.BLL.Cost
{
    public partial class Bll_Tb_CM_FundManagement
    {
        public Bll_Tb_CM_FundManagement() { }

    }
}
