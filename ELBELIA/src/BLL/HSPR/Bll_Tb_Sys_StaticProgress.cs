// ELBELIA BLL class : the methods on table Tb_Sys_StaticProgress through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.HSPR;

namespace ELBELIA.BLL.HSPR
{
    public class Bll_Tb_Sys_StaticProgress
    {
        public bool Add(Tb_Sys_StaticProgress model) { return TableSql.Insert(model) > 0; }

        public bool Update(Tb_Sys_StaticProgress model) { return TableSql.Update(model, "IID") > 0; }

        /// <summary>Removes the progress rows of a user (the callers pass the user code).</summary>
        public bool Delete(string UserCode) { return TableSql.Delete<Tb_Sys_StaticProgress>("UserCode", UserCode) > 0; }

        public List<Tb_Sys_StaticProgress> GetModelList(string strWhere) { return TableSql.ModelList<Tb_Sys_StaticProgress>(strWhere); }
    }
}
