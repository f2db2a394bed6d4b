/*
 * Dispatches plan requests by operation name, using the first row of the given table as input.
 * "Insert" adds a plan under a new GUID when PlanID is empty, or updates it, and answers with a
 * result and message joined by a pipe. "deletes" removes the plan and then its plan files.
 * "GetList" filters by community, organ code and PlanArea, fetches one page sorted by PlanID,
 * stores the clause on Bp and returns grid JSON. Any other name returns an empty string.
 */
using ELBELIA.BLL.HSPR;
using ELBELIA.Model.HSPR;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace Libraries
{
    public class PlanInfo : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string ret = "";            
            // An empty table makes Rows[0] throw before any operation is chosen.
            DataRow dr = Data.Rows[0];
            DataSet ds = new DataSet();
            int PageTotal;
            int RecordCount;
            string PlanID = string.Empty;
            StringBuilder strWhere = new StringBuilder();
            string CommIds = string.Empty;
            string PlanArea = string.Empty;

            if (Data.Columns.Contains("PlanID"))
            {
                PlanID = dr["PlanID"].ToString();
            }
            if (Data.Columns.Contains("CommIds"))
            {
                CommIds = dr["CommIds"].ToString();
            }
            if (Data.Columns.Contains("PlanArea"))
            {
                PlanArea = dr["PlanArea"].ToString();
            }
            switch (OpType)
            {
                case "GetList":
                    // Only GetList falls through to the filter building below; other cases return
                    // inside the switch.
                    break;
                case "Insert":
                    if (Insert(dr) > 0)
                    {
                        // Insert answers carry a message after a pipe, unlike the bare
                        // "true"/"false" from deletes.
                        ret = "true|保存成功";
                    }
                    else
                    {
                        ret = "false|保存失败";
                    }
                    return ret;
                case "deletes":
                    try
                    {
                        new Bll_Tb_HSPR_PlanInfo().Delete(PlanID);
                        // The plan's files are deleted after the plan; if the first delete throws
                        // the second is skipped, and either failure gives "false".
                        new Bll_Tb_HSPR_PlanFile().DeleteByPlanInfoID(PlanID);
                        ret = "true";
                    }
                    catch (Exception)
                    {
                        ret = "false";
                    }
                    return ret;
                default:
                    return ret;
            }
            // Clauses start with " and" so they chain; a null IsDelete counts as not deleted, and
            // CommIds "0" skips the community filter.
            strWhere.Append(" and isnull(P.IsDelete,0)!=1");
            if (CommIds != "0")
            {
                strWhere.Append(" and P.CommID = " + AppGlobal.StrToInt(CommIds).ToString());
            }
            if (Bp.LoginOrganCode != "01")
            {
                strWhere.Append(" and P.OrganCode = '" + Bp.LoginOrganCode + "'");
            }
            // A non-blank PlanArea is trimmed and matched anywhere in the column.
            if (PlanArea.Trim() != "")
            {
                strWhere.Append(" And P.PlanArea like '%" + AppGlobal.ChkStr(PlanArea.ToString().Trim()) + "%'");
            }
            // The page and rows columns must be present and numeric.
            ds = new Bll_Tb_HSPR_PlanInfo().GetList(out PageTotal, out RecordCount, strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "PlanID", 1);
            Bp.LoginExcelSQL = strWhere.ToString();
            ret = JSONHelper.ToEasyUiGrid(ds);
            return ret;
        }        
        /// <summary>
        /// Returns whatever Add or Update returns, or 0 if they throw, so Operate reports success
        /// only when that result is above zero.
        /// </summary>
        private int Insert(DataRow Row)
        {
            int ret = 0;
            Tb_HSPR_PlanInfo model = new Tb_HSPR_PlanInfo();
            model = BaseModel<Tb_HSPR_PlanInfo>.ToModel(Row);
            // An empty PlanID means adding under a new GUID, with organ code and CommID taken from
            // the login; otherwise the mapped row is updated unchanged.
            if (string.IsNullOrEmpty(model.PlanID))
            {
                model.PlanID = Guid.NewGuid().ToString();
                model.OrganCode = Bp.LoginOrganCode;
                model.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                try
                {
                    ret = new Bll_Tb_HSPR_PlanInfo().Add(model);
                }
                catch (Exception)
                {
                    ret = 0;
                }
            }
            else
            {
                try
                {
                    ret = new Bll_Tb_HSPR_PlanInfo().Update(model);
                }
                catch (Exception)
                {
                    ret = 0;
                }
            }
            return ret;
        }
    }
}
