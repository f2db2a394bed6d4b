// ELBELIA BLL class : the methods on table Tb_Hspr_MailCompanyManage through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.HSPR;

namespace ELBELIA.BLL.HSPR
{
    public partial class Bll_Tb_Hspr_MailCompanyManage
    {
        public Bll_Tb_Hspr_MailCompanyManage() { }

        public bool Add(Tb_Hspr_MailCompanyManage model)
        {
            // True when the insert reported at least one row.
            return TableSql.Insert(model) > 0;
        }

        public bool Delete(string Id)
        {
            // Removes the row by its Id column. Returns false when no row matched.
            return TableSql.Delete<Tb_Hspr_MailCompanyManage>("Id", Id) > 0;
        }

        public DataSet GetList(string strWhere)
        {
            // Returns the rows matching the filter as a DataSet through TableSql.Select.
            return TableSql.Select<Tb_Hspr_MailCompanyManage>(strWhere);
        }

        public bool Update(Tb_Hspr_MailCompanyManage model)
        {
            // Matches on Id, so the model must carry the Id of an existing row. True when a row
            // was updated.
            return TableSql.Update(model, "Id") > 0;
        }
    }
}
