/*
 * Builds a header-only .xls template for importing point objects and streams it as an attachment.
 * It runs on the first request that carries ItemCode. The points of that project are queried, but
 * only the query's column captions reach the sheet: project name, point name, point code, serial
 * number and object name.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using ELBELIA.BLL.Qm;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using ELBELIA.Model;
using ELBELIA.DBUtility;

namespace M_Main.QualityManage
{
    public class QmPointObjectExcelDetail : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            
            if (!IsPostBack)
            {
                if (Request.Params["ItemCode"] != null)
                {
                    // Single quotes in ItemCode are doubled so the value stays inside its quoted
                    // literal, e.g. it's becomes it''s.
                    string Sql = "SELECT PROJECTNAME as 项目名称, PointName as 点位名称, PointCode as 点位编号,'' as 序号,'' as 对象名称 FROM TB_QM_POINT WHERE ProjectCode = '"+Request.Params["ItemCode"].Trim().Replace("'", "''")+"'";
                    DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(Sql).Tables[0];
                    string strFileName = "POINTOBJECT.xls";
                    MemoryStream ns = new MemoryStream();
                    using (dt)
                    {
                        //生成表格
                        IWorkbook wb = new HSSFWorkbook();
                        ISheet sheet = wb.CreateSheet("Sheet1");        //创建一个名称为Sheet1的表
                        IRow REowone = sheet.CreateRow(0);//标题
                        // Only row 0 is filled; the data rows returned by the query are not copied
                        // into the sheet.
                        foreach (DataColumn item in dt.Columns)
                            REowone.CreateCell(item.Ordinal).SetCellValue(item.Caption);
                        wb.Write(ns);
                        ns.Flush();
                        ns.Position = 0;
                        // IE gets the name URL-decoded before it is encoded again; for an ASCII
                        // name like POINTOBJECT.xls both steps leave it unchanged.
                        if (Request.Browser.Browser == "IE")
                            strFileName = System.Web.HttpUtility.UrlDecode(strFileName);
                        Response.AddHeader("Content-Disposition", "attachment;fileName=" + System.Web.HttpUtility.UrlEncode(strFileName));
                        Response.BinaryWrite(ns.ToArray());
                        // Response.End stops further page rendering, so only the workbook bytes
                        // reach the client.
                        Response.End();
                    }
                }
            }
        }
    }
}
