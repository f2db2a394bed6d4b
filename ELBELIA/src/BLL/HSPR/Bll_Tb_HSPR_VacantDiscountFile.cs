// ELBELIA BLL class : the methods on table Tb_HSPR_VacantDiscountFile through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.HSPR;

namespace ELBELIA.BLL.HSPR
{
    public partial class Bll_Tb_HSPR_VacantDiscountFile
    {
        public Bll_Tb_HSPR_VacantDiscountFile() { }

    }
}
