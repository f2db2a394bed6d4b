/*
 * Generates a standard-detail import template as an .xls download on the first load: a
 * seven-column header row plus dropdown validation on three columns. createExcel builds the header
 * from a DataTable's column captions, then calls setCellDropdownlist to attach the lists, writes
 * the workbook to the response and ends it. The check-frequency and task-level lists are read from
 * the quality dictionary and task-level tables at request time. Their contents therefore follow
 * whatever undeleted rows exist at that moment.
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
using ELBELIA.Model.Qm;
using NPOI.SS.Util;

namespace M_Main.QualityManage
{
    public class QmStandDetailExcelDetail : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Postbacks produce no file; only the initial GET triggers the download.
                createExcel();
            }
        }

        /// <summary>
        /// 创建Excel
        /// </summary>
        private void createExcel()
        {
            string strFileName = "StandDetail.xls";
            MemoryStream ns = new MemoryStream();
            // The table only provides column captions and never gets rows; the Add order fixes the
            // column indices used for validation below.
            DataTable dt = new DataTable();
            dt.Columns.Add("标准代码");
            dt.Columns.Add("序号");
            dt.Columns.Add("任务级别");
            dt.Columns.Add("责任岗位");
            dt.Columns.Add("点位覆盖率");
            dt.Columns.Add("核查频率");
            dt.Columns.Add("是否控制间隔时间");

            using (dt)
            {
                //生成表格
                IWorkbook wb = new HSSFWorkbook();
                ISheet sheet = wb.CreateSheet("Sheet1");        //创建一个名称为Sheet1的表
                IRow REowone = sheet.CreateRow(0);//标题
                foreach (DataColumn item in dt.Columns)
                    REowone.CreateCell(item.Ordinal).SetCellValue(item.Caption);
                // Must run before wb.Write, because the sheet is serialised there and later
                // changes would not reach the download.
                setCellDropdownlist(sheet);
                //写入sheet
                wb.Write(ns);
                ns.Flush();
                ns.Position = 0;
                // For an ASCII name like StandDetail.xls, decoding and then encoding both leave it
                // unchanged.
                if (Request.Browser.Browser == "IE")
                    strFileName = System.Web.HttpUtility.UrlDecode(strFileName);
                Response.AddHeader("Content-Disposition", "attachment;fileName=" + System.Web.HttpUtility.UrlEncode(strFileName));
                Response.BinaryWrite(ns.ToArray());
                // Ends the response so no page markup is appended after the workbook bytes.
                Response.End();
            } 
        }

        /// <summary>
        /// 设置 单元格 下拉框
        /// </summary>
        /// <param name="sheet">工作表</param>
        private void setCellDropdownlist(ISheet sheet)
        {
            Libraries.BasePage bp = new Libraries.BasePage();

            //内容选择 开始
            CellRangeAddressList CProblemcontent = new CellRangeAddressList(0, 65535, 6, 6);
            DVConstraint cons = DVConstraint.CreateExplicitListConstraint(new string[] { "是", "否" });
            HSSFDataValidation CProblemSetting = new HSSFDataValidation(CProblemcontent, cons);
            // Excel shows this error box when a typed value is not in the list.
            CProblemSetting.CreateErrorBox("输入不合法", "请输入下拉列表中的值。");
            CProblemSetting.ShowPromptBox = true;
            sheet.AddValidationData(CProblemSetting);
            //内容选择 结束

            //核查频率选择 开始
            CellRangeAddressList Checkcontent = new CellRangeAddressList(0, 65535, 5, 5);
            Bll_Tb_QM_Dictionary bl = new Bll_Tb_QM_Dictionary();
            // Only dictionary rows of the check-frequency type that are not flagged deleted are
            // listed.
            DataTable dtCheck = bl.GetList(" DType='核查频率' and  ISNULL(IsDelete,0)=0 ").Tables[0];
            // With no matching rows, no validation is added and the column accepts free text.
            if (dtCheck.Rows.Count > 0)
            {
                // At most 31 names are used: the array holds min(count, 31) entries and the loop
                // breaks after index 30. For example, 45 rows fill indices 0..30 and the rest are
                // dropped.
                string[] str = new string[Math.Min(dtCheck.Rows.Count, 31)];
                for (int idc = 0; idc < dtCheck.Rows.Count; idc++)
                {
                    str[idc] = dtCheck.Rows[idc]["Name"].ToString();
                    if (idc == 30)
                    {
                        break;
                    }
                }
                DVConstraint consCheck = DVConstraint.CreateExplicitListConstraint(str);
                HSSFDataValidation CCheckSetting = new HSSFDataValidation(Checkcontent, consCheck);
                CCheckSetting.CreateErrorBox("输入不合法", "请输入下拉列表中的值。");
                CCheckSetting.ShowPromptBox = true;
                sheet.AddValidationData(CCheckSetting);
            }
            //核查频率选择 结束


            //任务级别选择 开始
            CellRangeAddressList TaskLevelcontent = new CellRangeAddressList(0, 65535, 2, 2);
            Bll_Tb_Qm_TaskLevel taskLevel = new Bll_Tb_Qm_TaskLevel();
            DataTable dtTaskLevel = taskLevel.GetList("   ISNULL(IsDelete,0)=0 ").Tables[0];
            if (dtTaskLevel.Rows.Count > 0)
            {
                // Capped at 40 names; for example, 55 undeleted levels give a 40-entry list taken
                // from the first 40 rows in query order.
                int dLen= dtTaskLevel.Rows.Count;
                if (dLen > 40)
                {
                    dLen = 40;
                }
                string[] str = new string[dLen];
                for (int idc = 0; idc < dLen; idc++)
                {
                    str[idc] = dtTaskLevel.Rows[idc]["TaskLevelName"].ToString();
                }
                DVConstraint consLevel = DVConstraint.CreateExplicitListConstraint(str);
                HSSFDataValidation HCheckSetting = new HSSFDataValidation(TaskLevelcontent, consLevel);
                HCheckSetting.CreateErrorBox("输入不合法", "请输入下拉列表中的值。");
                HCheckSetting.ShowPromptBox = true;
                sheet.AddValidationData(HCheckSetting);
            }
            //任务级别选择 结束

        }
    }
}
