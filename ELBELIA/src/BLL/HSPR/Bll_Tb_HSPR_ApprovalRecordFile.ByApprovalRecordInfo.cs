// ELBELIA BLL: attachments of a record
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.DBUtility;
using ELBELIA.Model.HSPR;

namespace ELBELIA.BLL.HSPR
{
    public partial class Bll_Tb_HSPR_ApprovalRecordFile
    {
        /// <summary>
        /// Deletes every attachment row whose ApprovalRecordInfoID equals the argument; false when
        /// TableSql reports zero, for example when the record had no attachments.
        /// </summary>
        public bool DeleteByApprovalRecordInfoID(string ApprovalRecordInfoID) { return TableSql.Delete<Tb_HSPR_ApprovalRecordFile>("ApprovalRecordInfoID", ApprovalRecordInfoID) > 0; }
    }
}
