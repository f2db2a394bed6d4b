/*
 * Imports ID and NAME pairs from an uploaded Excel workbook. A click on the import button runs
 * btnImport_Onclick, which stores the file through SaveAsFile and reads it into a DataTable with
 * Comm.AsposeCellHelper. Each complete row is then passed to
 * VelneRo.FENLEREX_NCVoucher_AccountBody_Insert, and one startup script reports either the per-row
 * errors or the success count. Rows are inserted as they are read, so good rows stay saved when
 * others fail validation.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data;
using System.IO;
using System.Text;
using System.Configuration;
using RuleDataAchieve;
using BusinessRule;

namespace M_Main.UFLJTH_NCVoucher
{
    public partial class FENLEREX_NCAccountBodyExcelInput : Libraries.BasePage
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
            // Attaching the handler before base.OnInit lets the import button's postback run
            // btnImport_Onclick.
            this.btnImport.ServerClick += new System.EventHandler(this.btnImport_Onclick);
            base.OnInit(e);
        }

        //======导入记录
        protected void btnImport_Onclick(Object sender, EventArgs e)
        {
            long ID = 0;
            string UnitID = LoginOrganCorp;
            int UserID = AppGlobal.StrToInt(LoginCommID);
            string strLoginSQLConnStr = LoginSQLConnStr;

            DataTable dt = new DataTable();
            string SheetName = "";
            // An empty path from SaveAsFile means the extension was not .xls or .xlsx, so the user
            // is prompted and nothing is parsed.
            string strFileUrl = SaveAsFile();
            if (strFileUrl == "")
            {
                string onnotexcel = "<script>javascript:HDialog.Info('请选择Excel文件！');</script>";
                ClientScript.RegisterStartupScript(ClientScript.GetType(), "onnotexist", onnotexcel);
                return;
            }
            Comm.AsposeCellHelper.ExcelFileToDataTableSec(strFileUrl, out dt, out SheetName);
            // The helper reports a missing sheet through a non-empty SheetName, which ends the
            // import before any row is touched.
            if (!string.IsNullOrEmpty(SheetName))
            {
                string onnotexist = "<script>javascript:HDialog.Info('工作表不存在！请重新输入。');</script>";
                ClientScript.RegisterStartupScript(ClientScript.GetType(), "onnotexist", onnotexist);
                return;
            }

            StringBuilder msg = new StringBuilder();

            bool haserror = false;
            int sucessCount = 0;
            if (dt.Rows.Count > 0 && dt != null)
            {
                string ID1 = "";
                string NAME = "";

                int i = 0;
                foreach (DataRow r in dt.Rows)
                {
                    // i is 1 for the first row of dt and the messages print i + 1, so that row
                    // appears as row 2.
                    i++;

                    ID1 = r["Column1"].ToString();
                    NAME = r["Column2"].ToString();

                    // Both columns must be non-empty; a valid row is inserted immediately with ID
                    // 0, the login unit and the login user, using a new VelneRo.
                    if (ID1 != "" && NAME != "")
                    {
                        new BusinessRule.VelneRo(strLoginSQLConnStr).FENLEREX_NCVoucher_AccountBody_Insert(ID,UnitID, UserID, ID1, NAME);
                        sucessCount++;
                    }
                    else
                    {
                        // Rows blank in both columns are skipped silently. A row with only one
                        // value gets a line listing each missing field; for example, the second
                        // row of dt with an empty ID is reported as row 3.
                        if (ID1 != "" || NAME != "")
                        {
                            msg.Append(string.Format("第{0}行：", i + 1));
                            if (ID1 == "")
                            {
                                haserror = true;
                                msg.Append(" ID不能为空！&nbsp;&nbsp;");
                            }
                            if (NAME == "")
                            {
                                haserror = true;
                                msg.Append(" NAME不能为空！&nbsp;&nbsp;");
                            }

                            msg.Append("<br/>");
                        }
                    }
                }

                // haserror is set only by half-filled rows. Then the dialog shows the count
                // already imported and #Error receives the list; otherwise ImportSuccess gets the
                // count.
                if (haserror == true)
                {
                    string onnotexist = "<script>javascript:HDialog.Info('数据格式有错误，请改正后重新导入！已导入数据" + sucessCount + "条');" +
                        "$('#Error').html('<span style=\"font-weight:600;font-size:16px;color: red\">错误提示：</span><br/>" + msg.ToString() + "');" +
                        "</script>";

                    ClientScript.RegisterStartupScript(ClientScript.GetType(), "onnotexist", onnotexist);
                }
                else
                {
                    string onnotexist = "<script>javascript:ImportSuccess(" + sucessCount + ")</script>";
                    ClientScript.RegisterStartupScript(ClientScript.GetType(), "onnotexist", onnotexist);
                }
            }

            dt.Dispose();
        }
        /// <summary>
        /// Saves the upload and returns its physical path, or an empty string when the extension,
        /// compared in upper case, is not .XLS or .XLSX.
        /// </summary>
        public string SaveAsFile()
        {
            string newfilename = "";
            string extfilename = "";
            string newextfilename = "";


            string fileUrl = "";
            double fileSize = 0;
            string filepath = @"\UploadFiles\InputUF\";

            try
            {
                // The OutSetBrowseImportUrl app setting overrides the default folder, and a
                // failure while reading it is ignored.
                filepath = System.Configuration.ConfigurationSettings.AppSettings["OutSetBrowseImportUrl"];
            }
            catch { }

            newfilename = new BusinessRule.VelneRo().BulidAutoDateCode(3);


            newextfilename = Path.GetExtension(file.PostedFile.FileName).ToUpper();
            if (newextfilename != ".XLS" && newextfilename != ".XLSX")
            {
                return "";
            }
            // The path appends the year and the month padded to two digits, so a May upload lands
            // in a 05 folder under the application root.
            extfilename = filepath + DateTime.Now.Year.ToString() + @"\" + DateTime.Now.Month.ToString().PadLeft(2, '0') + @"\";
            fileSize = file.PostedFile.ContentLength / 1024d;

            fileUrl = Server.UrlDecode(Server.MapPath(Request.ApplicationPath) + extfilename);
            // The directory is created when missing so that PostedFile.SaveAs can write the file.
            if (!Directory.Exists(fileUrl))
            {
                Directory.CreateDirectory(fileUrl);
            }
            fileUrl = Server.UrlDecode(Server.MapPath(Request.ApplicationPath) + extfilename + newfilename + newextfilename);

            file.PostedFile.SaveAs(fileUrl);
            return fileUrl;
        }
    }

}
