// ELBELIA BLL class : the methods on table Tb_HSPR_RenoKeys through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.HSPR;

namespace ELBELIA.BLL.HSPR
{
    public partial class Bll_Tb_HSPR_RenoKeys
    {
        public Bll_Tb_HSPR_RenoKeys() { }

        public bool Delete(string KeyId)
        {
            // Removes the key row by KeyId. Returns false when no row matched.
            return TableSql.Delete<Tb_HSPR_RenoKeys>("KeyId", KeyId) > 0;
        }

        public Tb_HSPR_RenoKeys GetModel(string KeyId)
        {
            // GetModel and Update both key on KeyId, so a model read here can be changed and
            // written back with Update.
            return TableSql.GetModel<Tb_HSPR_RenoKeys>("KeyId", KeyId);
        }

        public bool Update(Tb_HSPR_RenoKeys model)
        {
            return TableSql.Update(model, "KeyId") > 0;
        }
    }
}
