// ELBELIA BLL class : the methods on table Tb_Bill_ValueAddedTax through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.Bill;

namespace ELBELIA.BLL.Bill
{
    public partial class Bll_Tb_Bill_ValueAddedTax
    {
        public Bll_Tb_Bill_ValueAddedTax() { }

        public bool Add(Tb_Bill_ValueAddedTax model)
        {
            return TableSql.Insert(model) > 0;
        }
    }
}
