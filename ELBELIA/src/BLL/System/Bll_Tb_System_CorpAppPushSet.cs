// ELBELIA BLL class : the methods on table Tb_System_CorpAppPushSet through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.System;

namespace ELBELIA.BLL.System
{
    public partial class Bll_Tb_System_CorpAppPushSet
    {
        public Bll_Tb_System_CorpAppPushSet() { }

        /// <summary>
        /// Null properties are skipped, so only the set columns appear in the INSERT; true when a
        /// row was added.
        /// </summary>
        public bool Add(Tb_System_CorpAppPushSet model)
        {
            return TableSql.Insert(model) > 0;
        }

        public bool Update(Tb_System_CorpAppPushSet model)
        {
            // Matches the row on IID and writes every other public property that can be read and
            // written, nulls included.
            return TableSql.Update(model, "IID") > 0;
        }
    }
}
