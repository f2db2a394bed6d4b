// ELBELIA BLL class : the methods on table Tb_Dict_Dictionary through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.Material;

namespace ELBELIA.BLL.Material
{
    public partial class Bll_Tb_Dict_Dictionary
    {
        public Bll_Tb_Dict_Dictionary() { }

        public bool Add(Tb_Dict_Dictionary model)
        {
            // True when the insert reported at least one row.
            return TableSql.Insert(model) > 0;
        }

        public bool Delete(string Id)
        {
            // Removes the dictionary entry by Id. Returns false when no row matched.
            return TableSql.Delete<Tb_Dict_Dictionary>("Id", Id) > 0;
        }

        public bool Update(Tb_Dict_Dictionary model)
        {
            // Matches on Id, so the model must carry the Id of an existing entry.
            return TableSql.Update(model, "Id") > 0;
        }
    }
}
