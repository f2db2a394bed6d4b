// ELBELIA BLL class : the methods on table Tb_HSPR_LicenseInfo through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.HSPR;

namespace ELBELIA.BLL.HSPR
{
    public partial class Bll_Tb_HSPR_LicenseInfo
    {
        /// <summary>
        /// Holds no state.
        /// </summary>
        public Bll_Tb_HSPR_LicenseInfo() { }

        public int Add(Tb_HSPR_LicenseInfo model)
        {
            // Returns TableSql's raw int, unlike Delete, which maps its result to a bool.
            return TableSql.Insert(model);
        }

        public bool Delete(string LicenseID)
        {
            // Deletes by LicenseID; true only for a positive result.
            return TableSql.Delete<Tb_HSPR_LicenseInfo>("LicenseID", LicenseID) > 0;
        }

        public Tb_HSPR_LicenseInfo GetModel(string LicenseID)
        {
            // Loads the one license whose LicenseID equals the argument.
            return TableSql.GetModel<Tb_HSPR_LicenseInfo>("LicenseID", LicenseID);
        }

        public int Update(Tb_HSPR_LicenseInfo model)
        {
            // Matches on LicenseID and returns the raw int.
            return TableSql.Update(model, "LicenseID");
        }
    }
}
