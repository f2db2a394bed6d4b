// ELBELIA BLL class : the methods on table Tb_HSPR_RefundFeesApply through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.HSPR;

namespace ELBELIA.BLL.HSPR
{
    public partial class Bll_Tb_HSPR_RefundFeesApply
    {
        public Bll_Tb_HSPR_RefundFeesApply() { }

        public Tb_HSPR_RefundFeesApply GetModel(string ID)
        {
            // Fetches the application by its ID column through TableSql. The detail and attachment
            // methods of this class take a connection string instead.
            return TableSql.GetModel<Tb_HSPR_RefundFeesApply>("ID", ID);
        }

        public bool Update(Tb_HSPR_RefundFeesApply model)
        {
            // True when a row with the model's ID was updated.
            return TableSql.Update(model, "ID") > 0;
        }
    }
}
