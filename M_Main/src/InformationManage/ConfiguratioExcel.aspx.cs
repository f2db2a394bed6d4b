/*
 * Exports the Tb_Configuratio_Info table as an Excel file sent to the browser. On the first
 * request only, it builds a SELECT that gives each column a Chinese header and appends the filter
 * text from LoginExcelSQL. It then runs the query and hands the first result table to
 * NPOIHelper.ExportByWeb under a date-stamped file name.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Libraries;
using System.Text;
using System.Data;

namespace M_Main.InformationManage
{
    public partial class ConfiguratioExcel : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                // The stamp is yyyyMMdd, so every export made on the same day gets the same name:
                // the fixed prefix, eight digits and .xlsx.
                string DateTimeOn = System.DateTime.Now.ToString("yyyyMMdd");
                string FileName = "rkdjmx" + DateTimeOn + ".xlsx";
                ELBELIA.DBUtility.DbHelperSQL.ConnectionString = LoginSQLConnStr;
                StringBuilder strSql = new StringBuilder();
                strSql.Append("SELECT ");
                strSql.Append(" CompanyName as 公司名称,");
                strSql.Append(" AreaName as 区域名称,");
                strSql.Append(" EntryName as 项目名称,");
                strSql.Append(" DepartmentName as 部门名称,");
                strSql.Append(" Title as 职务名称,");
                strSql.Append(" CustomerName as 客户姓名,");
                strSql.Append(" IdentificationNumber as 证件号码,");
                strSql.Append(" Sex as 性别,");
                strSql.Append(" Age as 年龄,");
                strSql.Append(" ContactNumber as 联系电话,");
                strSql.Append(" CurrentAddress as 所在城市,");
                strSql.Append(" PresentAddress as 现住地址,");
                strSql.Append(" HouseAddress as 房屋地址,");
                strSql.Append(" OnlineState as 在职状态,");
                strSql.Append(" RegistrationTime as 登记时间,");
                strSql.Append(" Remarks as 备注");
                strSql.Append("  FROM  Tb_Configuratio_Info  ");
                // 1>0 is always true and filters nothing by itself; any row filtering comes from
                // the clause text that LoginExcelSQL appends next.
                strSql.Append(" where 1>0 ");
                strSql.Append(new Libraries.BasePage().LoginExcelSQL);
                // The query runs through DbHelperSQLP on PubConstant.PrivateConnectionString, and
                // only the first result table is exported.
                DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(strSql.ToString()).Tables[0];
                global::Common.NPOIHelper.ExportByWeb(dt, "人口登记明细", FileName, this.LoginUserCode, false);
            }
        }
    }
}
