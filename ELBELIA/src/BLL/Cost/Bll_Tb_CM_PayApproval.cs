// ELBELIA BLL class : the methods on table Tb_CM_PayApproval through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.Cost;

namespace ELBELIA.BLL.Cost
{
    public partial class Bll_Tb_CM_PayApproval
    {
        public Bll_Tb_CM_PayApproval() { }

        /// <summary>
        /// Removes rows by PayId and is true only when TableSql.Delete counts more than zero rows.
        /// </summary>
        public bool Delete(string PayId)
        {
            return TableSql.Delete<Tb_CM_PayApproval>("PayId", PayId) > 0;
        }

        /// <summary>
        /// Reads by PayId, the same key column that Delete and Update use.
        /// </summary>
        public Tb_CM_PayApproval GetModel(string PayId)
        {
            return TableSql.GetModel<Tb_CM_PayApproval>("PayId", PayId);
        }

        /// <summary>
        /// Gives true for any Update count above zero and false for a count of 0.
        /// </summary>
        public bool Update(Tb_CM_PayApproval model)
        {
            return TableSql.Update(model, "PayId") > 0;
        }
    }
}
