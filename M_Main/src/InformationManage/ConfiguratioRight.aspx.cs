/*
 * On the first request, copies four request values into hidden fields, storing null for any that
 * are absent, and fills the department and title lists.
 */
using System;

using Libraries;

namespace M_Main.InformationManage
{
    public partial class ConfiguratioRight : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                CommID.Value = Request["CommID"];
                OrganCode.Value = Request["OrganCode"];
                CostID.Value = Request["CostID"];
                CorpCostID.Value = Request["CorpCostID"];
                
                AppGlobal.FillDepartment(ref DepartmentName, true, LoginSQLConnStr);//科室
                AppGlobal.FillTitle(ref Title, true, LoginSQLConnStr);
            }
        }
    }
}
