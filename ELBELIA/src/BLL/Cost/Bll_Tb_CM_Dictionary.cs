// ELBELIA BLL class : the methods on table Tb_CM_Dictionary through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.Cost;

namespace ELBELIA.BLL.Cost
{
    public partial class Bll_Tb_CM_Dictionary
    {
        public Bll_Tb_CM_Dictionary() { }

        /// <summary>
        /// True only for an Insert count above zero, so a count of 1 gives true.
        /// </summary>
        public bool Add(Tb_CM_Dictionary model)
        {
            return TableSql.Insert(model) > 0;
        }

        /// <summary>
        /// Removes rows by Id and maps a Delete count of 0 to false.
        /// </summary>
        public bool Delete(string Id)
        {
            return TableSql.Delete<Tb_CM_Dictionary>("Id", Id) > 0;
        }

        /// <summary>
        /// Passes strWhere to TableSql.Select as given.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return TableSql.Select<Tb_CM_Dictionary>(strWhere);
        }

        /// <summary>
        /// Keys on Id, as Delete does; any count above zero gives true.
        /// </summary>
        public bool Update(Tb_CM_Dictionary model)
        {
            return TableSql.Update(model, "Id") > 0;
        }
    }
}
