/*
 * On the first request only, copies ContractID and DiscountDays from the request into hidden
 * fields. It then fills the CostItem dropdown with each distinct cost item on that contract's
 * non-deleted fee detail rows. On postbacks Page_Load does nothing, so the list is built once per
 * first load.
 */
using System;
using System.Data;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace M_Main.Renting.Contract.Register
{
    public partial class CalcDaysDiscount : Libraries.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request["ContractID"] != null)
                {
                    ContractID.Value = Request["ContractID"].ToString();
                }

                if (Request["DiscountDays"] != null)
                {
                    DiscountDays.Value = Request["DiscountDays"].ToString();
                }

                // Single quotes in the id are doubled before it is spliced into the string
                // literal. GROUP BY collapses repeated fee rows so each cost appears once. The
                // LEFT JOIN keeps costs that have no matching CostItem row; their CostName comes
                // back null and shows as empty option text.
                string sql = @"SELECT A.CostID,
                                       b.CostName
                                FROM dbo.Tb_Renting_ContractFeesDetail A
                                    LEFT JOIN dbo.Tb_HSPR_CostItem b
                                        ON A.CommID = b.CommID
                                           AND A.CostID = b.CostID
                                WHERE ContractID = '" + ContractID.Value.Replace("'", "''") + @"'
                                      AND ISNULL(A.IsDelete, 0) = 0
                                GROUP BY A.CostID,
                                         b.CostName;";

                var dtData = new ELBELIA.DBUtility.DbHelperSQLP(LoginSQLConnStr).Query(sql).Tables[0];
                foreach (DataRow row in dtData.Rows)
                {
                    // The option's visible text is the cost name and its value is the CostID.
                    CostItem.Items.Add(new System.Web.UI.WebControls.ListItem(row["CostName"].ToString(), row["CostID"].ToString()));
                }
            }
        }
    }
}
