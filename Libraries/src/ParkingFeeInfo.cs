/*
 * Dispatches parking fee requests by operation name, taking all inputs from the first row of the
 * given table. "Insert" sends that row to the private Insert, which adds under a new GUID when
 * ParkChargeID is empty and updates otherwise. "deletes" removes by ParkChargeID, and both report
 * "true" or "false". "GetList" builds a where-clause that can bound IssueDate, fetches one page
 * sorted by IssueDate, stores the clause on Bp and returns grid JSON. Unknown names return an
 * empty string.
 */
using ELBELIA.BLL.HSPR;
using ELBELIA.Model.HSPR;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace Libraries
{
    public class ParkingFeeInfo: PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string ret = "";
            // An empty table makes Rows[0] throw before the operation name is examined.
            DataRow dr = Data.Rows[0];
            DataSet ds = new DataSet();
            int recordCount = 0;
            int pageCount = 0;
            StringBuilder strWhere = new StringBuilder();
            string ParkChargeID = string.Empty;
            string CommIds = string.Empty;
            string CertificateName = string.Empty;
            string IssueDate = string.Empty;
            // Absent optional columns stay empty; an absent CommIds is not "0", so a community
            // filter is still added when listing.
            if (Data.Columns.Contains("CommIds"))
            {
                CommIds = dr["CommIds"].ToString();
            }
            if (Data.Columns.Contains("ParkChargeID"))
            {
                ParkChargeID = dr["ParkChargeID"].ToString();
            }
            if (Data.Columns.Contains("CertificateName"))
            {
                CertificateName = dr["CertificateName"].ToString();
            }
            if (Data.Columns.Contains("IssueDate"))
            {
                IssueDate = dr["IssueDate"].ToString();
            }
            switch (OpType)
            {
                case "GetList":
                    // GetList is the only case that exits the switch; the rest return from inside
                    // it.
                    break;
                case "Insert":
                    if (Insert(dr) > 0)
                    {
                        ret = "true";
                    }
                    else
                    {
                        ret = "false";
                    }
                    return ret;
                case "deletes":
                    try
                    {
                        // Exceptions are swallowed here and turned into "false".
                        new Bll_Tb_HSPR_ParkingFeeInfo().Delete(ParkChargeID);
                        ret = "true";
                    }
                    catch
                    {
                        ret = "false";
                    }
                    return ret;
                default:
                    return ret;
            }
            // Columns carry no table alias, unlike the other lists; each clause starts with " and"
            // so they chain, and a null IsDelete counts as not deleted.
            strWhere.Append(" and isnull(IsDelete,0)!=1");
            if (CommIds != "0")
            {
                strWhere.Append(" and CommID = " + AppGlobal.StrToInt(CommIds).ToString());
            }
            // Organ code "01" skips the organ filter; any other code restricts rows to it.
            if (Bp.LoginOrganCode != "01")
            {
                strWhere.Append(" and OrganCode = '" + Bp.LoginOrganCode + "'");
            }
            if (!string.IsNullOrEmpty(CertificateName.Trim()))
            {
                strWhere.Append(" And CertificateName like '%" + AppGlobal.ChkStr(CertificateName.ToString().Trim()) + "%'");
            }
            // A non-empty IssueDate keeps records issued on or before it, after passing through
            // ChkStr and StrToDate before being quoted into the clause.
            if (!string.IsNullOrEmpty(IssueDate.Trim()))
            {
                strWhere.Append(" And IssueDate <= '" + AppGlobal.StrToDate(AppGlobal.ChkStr( IssueDate)).ToString() + "' ");
            }
            // The page and rows columns must exist and be numeric; record and page counts come
            // back by ref.
            ds = new Bll_Tb_HSPR_ParkingFeeInfo().GetList(ref recordCount, ref pageCount, strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IssueDate", 1);
            Bp.LoginExcelSQL = strWhere.ToString();
            ret = JSONHelper.ToEasyUiGrid(ds);
            return ret;
        }
        /// <summary>
        /// Returns 1 unless Add or Update throws, in which case 0.
        /// </summary>
        private int Insert(DataRow Row)
        {
            int ret = 1;
            Tb_HSPR_ParkingFeeInfo model = new Tb_HSPR_ParkingFeeInfo();
            model = BaseModel<Tb_HSPR_ParkingFeeInfo>.ToModel(Row);
            // An empty ID means adding: a new GUID key plus organ code and CommID from the login,
            // replacing row values.
            if (string.IsNullOrEmpty(model.ParkChargeID))
            {
                model.ParkChargeID = Guid.NewGuid().ToString();
                model.OrganCode = Bp.LoginOrganCode;
                model.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                try
                {
                    new Bll_Tb_HSPR_ParkingFeeInfo().Add(model);
                }
                catch (Exception)
                {
                    ret = 0;
                }
            }
            else
            {
                // A present ID updates the row as mapped, keeping its own organ code and CommID.
                try
                {
                    new Bll_Tb_HSPR_ParkingFeeInfo().Update(model);
                }
                catch
                {
                    ret = 0;
                }
            }
            return ret;
        }
    }
}
