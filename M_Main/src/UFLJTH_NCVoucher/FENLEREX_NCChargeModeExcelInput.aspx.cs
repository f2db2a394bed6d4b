/*
 * Imports charge mode rows from an uploaded spreadsheet. On the import click, btnImport_Onclick
 * checks the extension and SaveAsFile stores the upload under a year and month folder.
 * AsposeCellHelper then reads it into a DataTable, and each row with ID, code and name all filled
 * is inserted immediately. Rows missing only some of those go into an HTML error list, while blank
 * rows are ignored. A single startup script reports errors with the imported count or calls
 * ImportSuccess.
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
using System.Linq;

namespace M_Main.UFLJTH_NCVoucher
{
public class FENLEREX_NCChargeModeExcelInput : Libraries.BasePage
{
    protected System.Web.UI.HtmlControls.HtmlInputButton btnImport;

    protected System.Web.UI.HtmlControls.HtmlInputFile file;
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

        // The extension is uppercased because IsExcelFileType matches only uppercase values. A
        // file with no extension yields an empty string and is refused before anything is saved.
        if (!IsExcelFileType(System.IO.Path.GetExtension(file.PostedFile.FileName).ToUpper()))
        {
            string strTypeScript = "<script>javascript:HDialog.Info('文件格式不正确！请选择Excel文件。');</script>";
            ClientScript.RegisterStartupScript(ClientScript.GetType(), "onnotexist", strTypeScript);
            return;
        }

        DataTable dtCheck = new DataTable();
        string strSheetName = "";
        // Parsing happens only after SaveAsFile has stored the upload. A non-empty strSheetName
        // from the helper is handled as a missing worksheet.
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
            string sID = "";
            string sCode = "";
            string sName = "";
            int i = 0;
            // i is the 1-based data row count, and messages print i + 1, so the first data row is
            // reported as row 2.
            foreach (DataRow dr in dtCheck.Rows)
            {
                i += 1;
   
                // An empty or DBNull cell reads as an empty string. Values are not trimmed, so
                // spaces alone count as filled.
                sID = dr["Column1"].ToString();
                sCode = dr["Column2"].ToString();
                sName = dr["Column3"].ToString();
                
                //ID、CODE、NAME不能为空
                if (sID != "" && sCode != "" && sName != "")
                {
                    // Inserts happen row by row and are kept even if later rows fail. The
                    // arguments are code, name, ID, which is a different order from the sheet's
                    // ID, code, name.
                    VelneRo _VelneRo = new VelneRo(strSQLConnStr);
                    _VelneRo.FENLEREX_NCVoucher_ChargeMode_Insert(lCorpArchivesID, strOrganCorp, iCommID, sCode, sName, sID);

                    iImpCount += 1;
                }
                else
                {
                    //前三列都是空的是空行不管
                    if (!(sID == "" && sCode == "") || !(sName == ""))
                    {
                        //-------显示错误信息开始------
                        sbErr.Append(string.Format("第{0}行：", i + 1));
                        // This block is entered only if at least one of the three cells is filled.
                        // A row with just an ID, for example, gets the CODE and NAME messages.
                        if (sID == "")
                        {
                            blErr = true;
                            sbErr.Append(" ID不能为空！&nbsp;&nbsp;");
                        }
                        if (sCode == "")
                        {
                            blErr = true;
                            sbErr.Append(" CODE不能为空！&nbsp;&nbsp;");
                        }
                        if (sName == "")
                        {
                            blErr = true;
                            sbErr.Append(" NAME不能为空！&nbsp;&nbsp;");
                        }
                        sbErr.Append("<br/>");
                        //-------显示错误信息结束------
                    }
                }
            }

            // The accumulated messages are fixed text and numbers without single quotes, so they
            // fit inside the quoted $('#Error').html argument. Cell values added there could break
            // it.
            if (blErr == true)
            {
                string strScript = "<script>javascript:HDialog.Info('数据格式有错误，请改正后重新导入！" +
                    "已导入数据" + iImpCount.ToString() + "条')" +
                    ";$('#Error').html('<span style=\"font-weight:600;font-size:16px;color: red\">错误提示：</span><br/>"  + sbErr.ToString() + "');</script>";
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
          // A failed settings read keeps the default folder. A missing key returns null, which
          // concatenates as empty, so the folder begins at the year.
          try
    	  {
              phyPath = System.Configuration.ConfigurationSettings.AppSettings["OutSetBrowseImportUrl"];//浏览导入文件Url路径
          }
          catch
          {

          }
          strAutoFileName = new BusinessRule.VelneRo().BulidAutoDateCode(3);
          strFileType = System.IO.Path.GetExtension(file.PostedFile.FileName).ToUpper();
          // This throw is not reachable from btnImport_Onclick, which rejects other extensions
          // first.
          if (!IsExcelFileType(strFileType))
          {
              throw new InvalidOperationException("文件格式不正确，请选择Excel文件。");
          }
          // The folder is the base path, the current year, and the month padded to two digits, for
          // example "05" for month 5. It is created with any missing parents before SaveAs writes
          // into it.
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
