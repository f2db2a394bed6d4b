/*
 * Imports rows from an uploaded spreadsheet that link a fee item, found by its name, to the IDs in
 * the other three columns. On the import click, btnImport_Onclick checks the extension, SaveAsFile
 * stores the upload under a year and month folder, and AsposeCellHelper reads it into a DataTable.
 * Each row with a fee name and a third-column ID leads to a lookup of the fee's CorpCostID and, if
 * one is found, an immediate insert. Unknown fees and partly filled rows are listed as errors,
 * blank rows are skipped, and one startup script reports the outcome.
 */
using System;
using BusinessRule;
using Comm;
using System.IO;
using System.Text;
using System.Timers;
using System.Data;
using Aspose.Cells;
using System.Configuration;
using DBComTables.Charges;
using System.Linq;

namespace M_Main.UFLJTH_NCVoucher
{
public class FENLEREX_NCConfigSetAccountItemExcelInput : Libraries.BasePage
{
    protected System.Web.UI.HtmlControls.HtmlInputButton btnImport;

    protected System.Web.UI.HtmlControls.HtmlInputFile file;

    /// <summary>
    /// 页面加载
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {

        }
    }

    protected override void OnInit(EventArgs e)
    {

        this.btnImport.ServerClick += new System.EventHandler(this.btnImport_Onclick);
        base.OnInit(e);
    }

    /// <summary>
    /// 导入数据
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnImport_Onclick(object sender, System.EventArgs e)
    {
        long lCorpArchivesID = 0;
        string strOrganCorp = this.LoginOrganCorp;//组织
        int iCommID = AppGlobal.StrToInt(this.LoginCommID);//物业公司
        string strSQLConnStr = this.LoginSQLConnStr;

        // IsExcelFileType matches only uppercase extensions, so the extension is uppercased here.
        // A name without an extension gives an empty string and is rejected before saving.
        if (!IsExcelFileType(System.IO.Path.GetExtension(file.PostedFile.FileName).ToUpper()))
        {
            string strTypeScript = "<script>javascript:HDialog.Info('文件格式不正确！请选择Excel文件。');</script>";
            ClientScript.RegisterStartupScript(ClientScript.GetType(), "onnotexist", strTypeScript);
            return;
        }

        DataTable dtCheck = new DataTable();
        string strSheetName = "";
        // The upload is stored on disk by SaveAsFile before parsing. A non-empty strSheetName is
        // treated as a missing worksheet.
        AsposeCellHelper.ExcelFileToDataTableSec(SaveAsFile(), out dtCheck, out strSheetName);

        if (!string.IsNullOrEmpty(strSheetName))
        {
            string strScript = "<script>javascript:HDialog.Info('工作表不存在！请重新输入。');</script>";
            ClientScript.RegisterStartupScript(ClientScript.GetType(), "onnotexist", strScript);
            return;
        }

        StringBuilder sbErr = new StringBuilder();
        bool blErr = false;
        int iImpCount = 0;
        if (dtCheck.Rows.Count > 0 && dtCheck != null)
        {
            long lFeeItemID = 0;
            string sFeeName = "";
            string sProjID = "";

            string sBusinID = "";
            string sCentionID = "";

            int i = 0;
            // i counts data rows from 1, and messages print i + 1, so the first data row appears
            // as row 2.
            foreach (DataRow dr in dtCheck.Rows)
            {
                i += 1;

                // The column order is fee name, business ID, project ID, then the fourth ID. Only
                // the fee name and the project ID are required, so columns 2 and 4 may be blank.
                // Blank or DBNull cells read as empty strings and are not trimmed.
                sFeeName = dr["Column1"].ToString();
                sBusinID = dr["Column2"].ToString();
                sProjID = dr["Column3"].ToString();
                sCentionID = dr["Column4"].ToString();
                //费用、收支项目不能为空
                if (sFeeName != "" && sProjID != "" )
                {
                    //-------通过费用名称查费用ID开始-------
                    TbHSPRCorpCostItem _TbHSPRCorpCostItem = new TbHSPRCorpCostItem();
                    // Single quotes in the fee name are doubled so the name stays inside the
                    // quoted SQL literal. Only items with IsDelete = 0 are matched, and the name
                    // must match exactly.
                    _TbHSPRCorpCostItem.SQLEx = " and CostName = '" + sFeeName.Replace("'", "''") + "' and IsDelete = 0 ";
                    DataTable dtFEEItem = new VelneRo(strSQLConnStr).HSPR_CorpCostItem_Base_Filter(ref _TbHSPRCorpCostItem);
                    // If several fee items share the name, the first returned row supplies
                    // CorpCostID. The insert then takes the fee ID followed by the three sheet IDs
                    // in sheet order.
                    if (dtFEEItem.Rows.Count > 0)
                    {
                        DataRow row = dtFEEItem.Rows[0];
                        lFeeItemID = AppGlobal.StrToLong(row["CorpCostID"].ToString());

                        VelneRo _VelneRo = new VelneRo(strSQLConnStr);
                        _VelneRo.FENLEREX_NCVoucher_ConfigAccountItem_Insert(strOrganCorp, iCommID, lFeeItemID,
                            sBusinID, sProjID, sCentionID);
                        iImpCount += 1;
                    }
                    else
                    {
                        // An unknown fee name marks the import as failed with its own message.
                        // Rows already inserted are not undone, and later rows are still
                        // processed.
                        blErr = true;
                        sbErr.Append(string.Format("第{0}行： 费用不存在！&nbsp;&nbsp;<br/>", i + 1));
                    }
                    dtFEEItem.Dispose();
                    //-------通过费用名称查费用ID结束-------

                }
                else
                {
                    //费用和收支项目都是空的是空行不管
                    if (!(sFeeName == "") || !(sProjID == ""))
                    {
                        //-------显示错误信息开始------
                        sbErr.Append(string.Format("第{0}行：", i + 1));
                        // This block is reached only when exactly one of fee name and project ID
                        // is blank. A row with both blank is skipped as empty, even if columns 2
                        // or 4 hold values.
                        if (sFeeName == "")
                        {
                            blErr = true;
                            sbErr.Append(" 费用不能为空！&nbsp;&nbsp;");
                        }
                        if (sProjID == "")
                        {
                            blErr = true;
                            sbErr.Append(" 收支项目不能为空！&nbsp;&nbsp;");
                        }

                        sbErr.Append("<br/>");
                        //-------显示错误信息结束------
                    }
                }
            }

            // The error text holds only fixed phrases and numbers, with no single quotes, so it
            // stays inside the quoted $('#Error').html argument. The fee name is not echoed, so a
            // quote in it cannot end that string.
            if (blErr == true)
            {
                string strScript = "<script>javascript:HDialog.Info('数据格式有错误，请改正后重新导入！" +
                    "已导入数据" + iImpCount.ToString() + "条')" +
                    ";$('#Error').html('<span style=\"font-weight:600;font-size:16px;color: red\">错误提示：</span><br/>" + sbErr.ToString() + "');</script>";
                ClientScript.RegisterStartupScript(ClientScript.GetType(), "onnotexist", strScript);
            }
            else
            {
                string s = "<script>javascript:ImportSuccess(" + iImpCount.ToString() + ")</script>";
                ClientScript.RegisterStartupScript(ClientScript.GetType(), "onnotexist", s);
            }
        }
        dtCheck.Dispose();

    }

    private static bool IsExcelFileType(string strFileType)
    {
        return strFileType == ".XLS" || strFileType == ".XLSX" || strFileType == ".XLSM"
            || strFileType == ".XLSB" || strFileType == ".CSV";
    }


    #region 保存 保存上载的文件
    /// <summary>
    /// 保存 保存上载的文件
    /// </summary>
    public string SaveAsFile()
    {

        string strAutoFileName = "";
        string strYMDPath = "";
        string strFileType = "";
        string strFilePath = "";
        double deFileSize = 0;
        string phyPath = "\\UploadFiles\\InputUF\\";
        // If reading the setting throws, the default folder stays. A missing key returns null,
        // which concatenates as empty, so the folder then starts with the year.
        try
        {
            phyPath = System.Configuration.ConfigurationSettings.AppSettings["OutSetBrowseImportUrl"];//浏览导入文件Url路径
        }
        catch
        {

        }
        strAutoFileName = new BusinessRule.VelneRo().BulidAutoDateCode(3);
        strFileType = System.IO.Path.GetExtension(file.PostedFile.FileName).ToUpper();
        // This throw is not reached from btnImport_Onclick, which has already rejected other
        // extensions.
        if (!IsExcelFileType(strFileType))
        {
            throw new InvalidOperationException("文件格式不正确，请选择Excel文件。");
        }
        // The folder is the base path, the year, and the month padded to two digits, so month 9
        // becomes "09". It is created with any missing parents before SaveAs writes the file
        // there.
        strYMDPath = phyPath + System.DateTime.Now.Year.ToString() + "\\" + System.DateTime.Now.Month.ToString().PadLeft(2, '0') + "\\";
        deFileSize = file.PostedFile.ContentLength / 1024d;
        strFilePath = Server.UrlDecode(Server.MapPath(Request.ApplicationPath) + strYMDPath);
        if (!System.IO.Directory.Exists(strFilePath))
        {
            System.IO.Directory.CreateDirectory(strFilePath);
        }
        strFilePath = Server.UrlDecode(Server.MapPath(Request.ApplicationPath) + strYMDPath + strAutoFileName + strFileType);
        file.PostedFile.SaveAs(strFilePath);
        return strFilePath;//返回保存完整的路径名(带文件名)


    }

    #endregion
}
}
