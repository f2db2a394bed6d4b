/*
 * Sends a point-import template to the browser as an Excel download. This happens only on the
 * first request, and only when an ItemCode parameter is present. A one-row query supplies the
 * column headers, then ExcelHelper turns the table into a workbook and streams it under a name
 * stamped with today's date.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ELBELIA.BLL.Qm;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using ELBELIA.Model;
using ELBELIA.DBUtility;

namespace M_Main.QualityManage
{
    public class QmPointExcelDetail : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Only the presence of ItemCode is checked; its value is not used in the query.
                if (Request.Params["ItemCode"] != null)
                {
                    // Every column except PointCode is an empty literal, so the query matters
                    // mainly for its aliased headers; TOP 1 limits the result to at most one row.
                    string Sql = "SELECT TOP 1 '' as 项目名称, '' as 点位名称, PointCode as 点位编号,'' as 地址,'' as 地图坐标 FROM Tb_Qm_TaskParameterSetting ";
                    DataTable dt =new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(Sql).Tables[0];                
                    // The yyyy-MM-dd stamp gives each day's download a different file name.
                    string strFileName = "品质点位导入模板" + DateTime.Now.ToString("yyyy-MM-dd") + ".xls";
                    ExcelHelper.RenderToBrowser_Chinese(ExcelHelper.RenderToExcel(dt), this.Context, strFileName);
                }
            }
        }
    }
}
