// ELBELIA BLL class : the methods on table Tb_HSPR_BasicInfo through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.HSPR;

namespace ELBELIA.BLL.HSPR
{
    public partial class Bll_Tb_HSPR_BasicInfo
    {
        /// <summary>
        /// Holds no state; the partial class adds paging and the community-region update.
        /// </summary>
        public Bll_Tb_HSPR_BasicInfo() { }

        public bool Delete(string BasicsID)
        {
            // Deletes by BasicsID; true only when TableSql returns a positive number.
            return TableSql.Delete<Tb_HSPR_BasicInfo>("BasicsID", BasicsID) > 0;
        }

        public DataSet GetList(string strWhere)
        {
            // strWhere is passed through unchanged.
            return TableSql.Select<Tb_HSPR_BasicInfo>(strWhere);
        }
    }
}
