/*
 * Dispatches owner vacant discount requests by operation name, reading every input from the first
 * row of the given table. "Insert" passes that row to the private Insert, which adds a record
 * under a new GUID when no ID is given and updates it otherwise. "deletes" removes a record by ID,
 * and both answer "true" or "false". "GetList" builds a where-clause, fetches one sorted page,
 * stores the clause on Bp and returns the page as EasyUI grid JSON. Any other name returns an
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
    public class OwnerVacantDiscountInfo : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string ret = "";          
            // An empty table makes Rows[0] throw before the operation name is checked, so callers
            // must send at least one row.
            DataRow dr = Data.Rows[0];
            DataSet ds = new DataSet();
            int PageTotal;
            int RecordCount;

            string OwnerVacantDiscountID = string.Empty;
            StringBuilder strWhere = new StringBuilder();
            string CommIds = string.Empty;
            string CollectProportion = string.Empty;

            // Absent optional columns stay empty strings; an absent CommIds is therefore not "0"
            // and still adds a community filter when listing.
            if (Data.Columns.Contains("CommIds"))
            {
                CommIds = dr["CommIds"].ToString();
            }
            if (Data.Columns.Contains("OwnerVacantDiscountID"))
            {
                OwnerVacantDiscountID = dr["OwnerVacantDiscountID"].ToString();
            }
            if (Data.Columns.Contains("CollectProportion"))
            {
                CollectProportion = dr["CollectProportion"].ToString();
            }            
            switch (OpType)
            {
                case "GetList":
                    // Only GetList leaves the switch; every other case returns inside it, so the
                    // filter below is built for listing alone.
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
                        // Any exception from the delete is swallowed, and the text "false" is the
                        // only failure signal.
                        new Bll_Tb_HSPR_OwnerVacantDiscountInfo().Delete(OwnerVacantDiscountID);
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
            // Each clause opens with " and" so clauses can be chained; a null IsDelete counts as
            // not deleted.
            strWhere.Append(" and isnull(O.IsDelete,0)!=1");            
            if (CommIds != "0")
            {
                strWhere.Append(" and O.CommID = " + AppGlobal.StrToInt(CommIds).ToString());
            }
            // Organ code "01" adds no organ filter; any other code, e.g. "03", adds " and
            // O.OrganCode = '03'".
            if (Bp.LoginOrganCode != "01")
            {
                strWhere.Append(" and O.OrganCode = '" + Bp.LoginOrganCode + "'");
            }
            if (CollectProportion.Trim() != "")
            {
                strWhere.Append(" And O.CollectProportion like '%" + AppGlobal.ChkStr(CollectProportion.ToString().Trim()) + "%'");
            }
            // The page and rows columns must be present and numeric; rows are sorted by
            // CollectProportion.
            ds = new Bll_Tb_HSPR_OwnerVacantDiscountInfo().GetList(out PageTotal, out RecordCount, strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "CollectProportion", 1);
            Bp.LoginExcelSQL = strWhere.ToString();
            ret = JSONHelper.ToEasyUiGrid(ds);
            return ret;
        }
        /// <summary>
        /// Returns 1 unless Add or Update throws, then 0; the BLL calls' own results are not read.
        /// </summary>
        private int Insert(DataRow Row)
        {
            int ret = 1;
            Tb_HSPR_OwnerVacantDiscountInfo model = new Tb_HSPR_OwnerVacantDiscountInfo();
            model = BaseModel<Tb_HSPR_OwnerVacantDiscountInfo>.ToModel(Row);
            // A missing ID selects adding: a fresh GUID becomes the key, and organ code and CommID
            // come from the login, overriding the row.
            if (string.IsNullOrEmpty(model.OwnerVacantDiscountID))
            {
                model.OwnerVacantDiscountID = Guid.NewGuid().ToString();
                model.OrganCode = Bp.LoginOrganCode;
                model.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                try
                {
                    new Bll_Tb_HSPR_OwnerVacantDiscountInfo().Add(model);
                }
                catch (Exception)
                {
                    ret = 0;
                }
            }
            else
            {
                // With an ID present the mapped row is updated as it stands, without restamping
                // organ code or CommID.
                try
                {
                    new Bll_Tb_HSPR_OwnerVacantDiscountInfo().Update(model);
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
