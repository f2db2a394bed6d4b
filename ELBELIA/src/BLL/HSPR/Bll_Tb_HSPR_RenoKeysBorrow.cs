// ELBELIA BLL class : the methods on table Tb_HSPR_RenoKeysBorrow through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.HSPR;

namespace ELBELIA.BLL.HSPR
{
    public partial class Bll_Tb_HSPR_RenoKeysBorrow
    {
        public Bll_Tb_HSPR_RenoKeysBorrow() { }

        public bool Delete(string BorrowId)
        {
            // Removes the borrow record by BorrowId. Returns false when no row matched.
            return TableSql.Delete<Tb_HSPR_RenoKeysBorrow>("BorrowId", BorrowId) > 0;
        }

        public Tb_HSPR_RenoKeysBorrow GetModel(string BorrowId)
        {
            // Reads the borrow record by its BorrowId column through TableSql.GetModel.
            return TableSql.GetModel<Tb_HSPR_RenoKeysBorrow>("BorrowId", BorrowId);
        }
    }
}
