/*
 * Imports receivers from an uploaded Excel sheet. A button postback saves the upload through
 * SaveAsFile, and the Aspose helper reads it into a DataTable. Each row with a MID, a name and a
 * type is inserted through VelneRo together with its bank and card values. Rows missing only some
 * of those three required fields produce lines in an HTML error list, while blank rows are
 * ignored. A startup script finally shows that list with the count already inserted, or calls
 * ImportSuccess with the count.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using BusinessRule;
namespace M_Main.UFLJTH_NCVoucher
{
    /// <summary>
    /// FENLEREX_NCReceiverExcelInput 的摘要说明
    /// </summary>
    public class FENLEREX_NCReceiverExcelInput : Libraries.BasePage
    {
        protected HtmlInputFile file;
        protected HtmlInputButton btnImport;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
            }
        }

        protected override void OnInit(EventArgs e)
        {
            // Hooking the click handler during init, before base.OnInit, ensures it is registered
            // before postback events fire.
            this.btnImport.ServerClick += new System.EventHandler(this.btnImport_Onclick);
            base.OnInit(e);
        }

        /// <summary>
        /// 单击按钮后导入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnImport_Onclick(object sender, System.EventArgs e)
        {
            long StationID = 0;
            string OrganCode = LoginOrganCorp;
            int CommID = AppGlobal.StrToInt(LoginCommID);
            string LoginSQLConnStr = this.LoginSQLConnStr;
            DataTable dt = new DataTable();
            string ErrMsg = "";
            // SaveAsFile always stores the upload and returns its path, because unknown extensions
            // are renamed rather than refused. An error from the helper is reported only as a
            // missing sheet.
            Comm.AsposeCellHelper.ExcelFileToDataTableSec(SaveAsFile(), out dt, out ErrMsg);
            if (!string.IsNullOrEmpty(ErrMsg))
            {
                string script = "<script>javascript:HDialog.Info('工作表不存在！请重新输入。');</script>";
                ClientScript.RegisterStartupScript(ClientScript.GetType(), "onnotexist", script);
            }
            else
            {
                StringBuilder strWrong = new StringBuilder();
                bool isError = false;
                int recordcount = 0;
                if (dt.Rows.Count > 0 && dt != null)
                {
                    string ReceiverMID = "";
                    string ReceiverName = "";
                    string ReceiverType = "";
                    string ReceiverBank = "";
                    string ReceiverCard = "";
                    int i = 0;
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Rows are counted from 1 and printed as i + 1, so the first DataTable row
                        // appears as row 2 in messages.
                        i++;
                        // Columns are read by position: Column1 is the type, Column2 the MID,
                        // Column3 the name, Column4 the bank and Column5 the card. Bank and card
                        // are stored as read, even when empty.
                        ReceiverMID = dr["Column2"].ToString();
                        ReceiverName = dr["Column3"].ToString();
                        ReceiverType = dr["Column1"].ToString();
                        ReceiverBank = dr["Column4"].ToString();
                        ReceiverCard = dr["Column5"].ToString();
                        // Only MID, name and type decide whether a row is inserted. StationID is
                        // fixed at 0 and OrganCode comes from LoginOrganCorp.
                        if (ReceiverMID != "" && ReceiverName != "" && ReceiverType != "")
                        {
                            VelneRo rule = new VelneRo(LoginSQLConnStr);
                            rule.FENLEREX_NCVoucher_Receiver_Insert(
                                StationID, 
                                OrganCode, 
                                CommID, 
                                ReceiverMID, 
                                ReceiverName, 
                                ReceiverType,
                                ReceiverBank,
                                ReceiverCard
                            );
                            recordcount++;
                        }
                        else
                        {
                            // Rows with MID, name and type all blank are skipped silently.
                            // Otherwise one line lists each missing field; for example, a first
                            // row with only a type gives 第2行： followed by the ID and NAME
                            // messages.
                            if (!(ReceiverMID == "" && ReceiverName == "" && ReceiverType == ""))
                            {
                                strWrong.Append(string.Format("第{0}行：", i + 1));
                                if (ReceiverMID == "")
                                {
                                    isError = true;
                                    strWrong.Append(" ID不能为空！&nbsp;&nbsp;");
                                }
                                if (ReceiverName == "")
                                {
                                    isError = true;
                                    strWrong.Append(" NAME不能为空！&nbsp;&nbsp;");
                                }
                                if (ReceiverType == "")
                                {
                                    isError = true;
                                    strWrong.Append(" 类别不能为空！&nbsp;&nbsp;");
                                }
                                strWrong.Append("<br/>");
                            }
                        }
                    }
                    // Earlier inserts are kept when a later row fails, which is why the message
                    // includes the count already imported. No script is registered when the sheet
                    // has no rows.
                    if (isError)
                    {
                        string script = "<script>javascript:HDialog.Info('数据格式有错误，请改正后重新导入！已导入数据" + recordcount.ToString() + "条');$('#Error').html('<span style=\"font-weight:600;font-size:16px;color: red\">错误提示：</span><br/>" + strWrong.ToString() + "');</script>";
                        ClientScript.RegisterStartupScript(ClientScript.GetType(), "onnotexist", script);
                    }
                    else
                    {
                        string str = "<script>javascript:ImportSuccess(" + recordcount.ToString() + ")</script>";
                        ClientScript.RegisterStartupScript(ClientScript.GetType(), "onnotexist", str);
                    }
                }
                dt.Dispose();
            }
        }
        /// <summary>
        /// 保存上传的文件并返回保存路径
        /// </summary>
        /// <returns></returns>
        public string SaveAsFile()
        {
            // Combines the application's physical root, the configured folder, the year, the
            // two-digit month, a generated code and the normalised extension. It creates the
            // folder when it does not exist, saves the upload and returns the resulting physical
            // path.
            string newfilename = "";
            string path = "";
            string strexc = "";
            string fldpath = "";
            double filesize = 0;
            //获取导入文件保存的根目录
            string strRootPath = "\\UploadFiles\\InputUF\\";
            try
            {
                 // A readable setting always replaces the default folder; the default survives
                 // only if reading the setting throws.
                 strRootPath = System.Configuration.ConfigurationSettings.AppSettings["OutSetBrowseImportUrl"];
            }
            catch { }
            //保存文件名的随机码
            newfilename = new VelneRo().BulidAutoDateCode(3);
            strexc = System.IO.Path.GetExtension(file.PostedFile.FileName).ToUpper();
            // Only spreadsheet extensions are kept; any other file is stored as .XLS.
            if (!new[] { ".XLS", ".XLSX", ".CSV" }.Contains(strexc))
                strexc = ".XLS";
            
            // PadLeft gives two-digit months, for example 03 for March.
            path = strRootPath + DateTime.Now.Year.ToString() + "\\" + DateTime.Now.Month.ToString().PadLeft(2, '0') + "\\";
            
            filesize = file.PostedFile.ContentLength / 1024d;
            
            fldpath = Server.UrlDecode(Server.MapPath(this.Request.ApplicationPath) + path);
            if (!System.IO.Directory.Exists(fldpath))
                System.IO.Directory.CreateDirectory(fldpath);
            // For example, a .csv upload keeps .CSV, while a .txt upload is saved under the
            // generated name with .XLS.
            fldpath = Server.UrlDecode(Server.MapPath(this.Request.ApplicationPath) + path + newfilename + strexc);
            file.PostedFile.SaveAs(fldpath);
            return fldpath;
        }
    }
}
