// ELBELIA BLL class : the methods on table Tb_CM_ContractFiles through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.Cost;

namespace ELBELIA.BLL.Cost
{
    public partial class Bll_Tb_CM_ContractFiles
    {
        public Bll_Tb_CM_ContractFiles() { }

        /// <summary>
        /// Succeeds only when TableSql.Insert returns a count above zero; a count of 0 comes back
        /// as false.
        /// </summary>
        public bool Add(Tb_CM_ContractFiles model)
        {
            return TableSql.Insert(model) > 0;
        }

        public Tb_CM_ContractFiles GetModel(string CFilesId)
        {
            return TableSql.GetModel<Tb_CM_ContractFiles>("CFilesId", CFilesId);
        }

        /// <summary>
        /// CFilesId is the key for both this update and GetModel, so renaming the column means
        /// changing both strings.
        /// </summary>
        public bool Update(Tb_CM_ContractFiles model)
        {
            return TableSql.Update(model, "CFilesId") > 0;
        }
    }
}
