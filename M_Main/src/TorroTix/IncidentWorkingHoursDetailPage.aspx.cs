/*
 * Serves an incident detail page with two jobs. On the first request it reads IncidentID, finds a
 * related message-history InfoId, and handles the Method query value. DeleteFile, GetFiles and
 * DoLoadFiles each answer with a bare response and then end it. On postback, the print button
 * records the print time and stores report print parameters in a hidden field. Every handler uses
 * IncidentID and LoginCommID from the request and login context, and the attachment queries share
 * the OfLoginCommunity filter.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using ELBELIA.DBUtility;
using BusinessRule;
using DBComTables.TELTEVIA;
using System.Data;
using System.Data.SqlClient;

namespace M_Main.TorroTix
{
    public partial class IncidentWorkingHoursDetailPage : Libraries.BasePage
    {
        /// <summary>
        /// 附件查询条件：只取登录小区（@CommID）的报事
        /// </summary>
        private const string OfLoginCommunity = " AND IncidentID IN (SELECT IncidentID FROM Tb_HSPR_IncidentAccept WHERE CommID = @CommID)";

        /// <summary>
        /// Everything here runs only on the first request; postbacks skip it and go to the button
        /// handler instead.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request.QueryString["SearchType"] != null)
                {
                    SearchType = Request.QueryString["SearchType"];
                }
                // Request["..."] looks in the query string, form, cookies and server variables, so
                // IncidentID can come from any of them.
                if (Request["IncidentID"] != null)
                {
                    this.IncidentID.Value = Request["IncidentID"].ToString();

                    //处理日志
                    string incIid = "已处理未回访_" + this.IncidentID.Value.Replace("'", "''") + "_未处理";
                    // Matches messages of sendtype 1 whose sendcontent contains the marker; for
                    // IncidentID 123 the marker is 已处理未回访_123_未处理. Quotes were doubled on the line
                    // above so the marker can sit inside the SQL literal.
                    string sqlWh = " and sendtype=1 and CHARINDEX('" + incIid + "',sendcontent)>0 ";
                    DataTable dtincid = new VelneRo(LoginSQLConnStr).HK_MessageHis_Filter(sqlWh);
                    // Only the first matching row is used; with no match InfoId keeps the value it
                    // has in the markup.
                    if (dtincid.Rows.Count > 0)
                    {
                        this.InfoId.Value = dtincid.Rows[0]["InfoId"].ToString();
                    }
                }

                //删除图片
                if (Request.QueryString["Method"] != null && Request.QueryString["Method"] == "DeleteFile")
                {
                    // The three Method checks are separate ifs, but each handler that writes
                    // output calls Response.End, which stops the request there.
                    DeleteIncidentImg();
                }
                //获取图片
                if (Request.QueryString["Method"] != null && Request.QueryString["Method"] == "GetFiles")
                {
                    GetIncidentImg();
                }
                //下载图片
                if (Request.QueryString["Method"] != null && Request.QueryString["Method"] == "DoLoadFiles")
                {
                    // If the download finds no row or no file, nothing is written and the page
                    // goes on to render normally.
                    DoIncidentFile();
                }
            }
        }

        /// <summary>
        /// 删除图片
        /// </summary>
        private void DeleteIncidentImg()
        {
            // Replies with plain text, not JSON, despite the variable name.
            string strjson = "";
            try
            {
                string id = Request["IncidentID"].ToString();

                string fileName = Request.QueryString["FileName"];

                // StrToLong turns the id into a number before it goes into the SQL. Doubled quotes
                // keep FileName inside its literal, and OfLoginCommunity limits matches to
                // incidents accepted in the login community.
                string sql = " SELECT * FROM Tb_HSPR_IncidentAdjunct WHERE  IncidentID = " + AppGlobal.StrToLong(id) + " AND AdjunctCode = '" + (fileName ?? "").Replace("'", "''") + "'"
                    + OfLoginCommunity;
                DataSet ds = new DbHelperSQLP(this.LoginSQLConnStr).Query(sql, new SqlParameter("@CommID", AppGlobal.StrToLong(this.LoginCommID)));
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    string filePath = ds.Tables[0].Rows[0]["FilPath"].ToString();
                    string fileExName = ds.Tables[0].Rows[0]["FileExName"].ToString();
                    // The physical path is the application root, then FilPath, then the requested
                    // code, then the extension; for example root + "/upload/" + "abc" + ".jpg".
                    string deletePath = Server.MapPath(Request.ApplicationPath) + filePath + fileName + fileExName;
                    // A file that is already missing on disk is skipped, and the database record
                    // is still deleted.
                    if (System.IO.File.Exists(deletePath))
                    {
                        System.IO.File.Delete(deletePath);
                    }
                    //数据库中删除记录
                    new VelneRo(this.LoginSQLConnStr).HSPR_IncidentAdjunct_Delete(fileName);
                }
                // This message is also sent when no row matched and nothing was deleted.
                strjson = "删除成功";
            }
            catch (Exception ex)
            {
                // On failure the full exception text is returned to the caller.
                strjson = "出现错误" + ex.ToString();
            }
            Response.Write(strjson);
            // Ending the response keeps the page markup out of the reply, so the client receives
            // only strjson.
            Response.End();
        }

        /// <summary>
        /// 获取图片
        /// </summary>
        private void GetIncidentImg()
        {
            string strjson = "";
            try
            {
                // Starts with an empty table that has the adjunct columns, so AddRow still has a
                // target if the query returns no DataSet. Otherwise the query's own table replaces
                // it, and AddRow then appends to that table.
                DataTable dtImgs = CreteDataTable();

                string id = Request["IncidentID"].ToString();
                // Only attachments whose name contains 图片 are listed.
                string sql = " SELECT * FROM Tb_HSPR_IncidentAdjunct WHERE   IncidentID=" + AppGlobal.StrToLong(id) + " AND AdjunctName like '%图片%' "
                    + OfLoginCommunity;
                DataSet ds = new DbHelperSQLP(this.LoginSQLConnStr).Query(sql, new SqlParameter("@CommID", AppGlobal.StrToLong(this.LoginCommID)));
                if (ds != null)
                {
                    dtImgs = ds.Tables[0];
                }

                // Both values are converted to numbers first, so they are placed straight into the
                // SQL.
                string sql2 = " SELECT IncidentImgs,ProcessIncidentImgs FROM Tb_HSPR_IncidentAccept WHERE CommID=" + AppGlobal.StrToLong(this.LoginCommID) + " AND IncidentID =" + AppGlobal.StrToLong(id);
                DataSet ds2 = new DbHelperSQLP(this.LoginSQLConnStr).Query(sql2);
                if (ds2 != null && ds2.Tables[0].Rows.Count > 0)
                {
                    string incidentImgs = ds2.Tables[0].Rows[0]["IncidentImgs"].ToString();
                    if (!string.IsNullOrEmpty(incidentImgs))
                    {
                        // Each column holds a comma-separated list of image URLs. The title passed
                        // to AddRow marks where each list came from.
                        string[] incidentImgsArr = incidentImgs.Split(',');
                        AddRow(dtImgs, incidentImgsArr, "app受理");
                    }
                    string processIncidentImgs = ds2.Tables[0].Rows[0]["ProcessIncidentImgs"].ToString();
                    if (!string.IsNullOrEmpty(processIncidentImgs))
                    {
                        string[] processIncidentImgsArr = processIncidentImgs.Split(',');
                        AddRow(dtImgs, processIncidentImgsArr, "app处理");
                    }
                }
               
                string json = "";
                if (dtImgs.Rows.Count > 0)
                {
                    for (int i = 0; i < dtImgs.Rows.Count; i++)
                    {
                        string fileTitle = dtImgs.Rows[i]["AdjunctName"].ToString();
                        string filePath = dtImgs.Rows[i]["FilPath"].ToString();
                        string fileId = dtImgs.Rows[i]["AdjunctCode"].ToString();
                        string fileExName = dtImgs.Rows[i]["FileExName"].ToString();
                        string showFilePath = "";
                        string showFileName = "";
                        // App rows are labelled with their title. Database rows are labelled with
                        // the first 8 characters of AdjunctCode and the first 2 of AdjunctName;
                        // for example code ABCDEFGH12 with name 图片一 gives ABCDEFGH(图片). Shorter
                        // values make Substring throw, and the catch then returns the error text.
                        if (fileTitle == "app处理" || fileTitle == "app受理")
                        {
                            showFileName = fileTitle;
                            showFilePath = filePath;
                        }
                        else
                        {
                            showFileName = fileId.Substring(0, 8) + "(" + fileTitle.Substring(0, 2) + ")";
                            showFilePath = filePath;
                        }
                        // Each image becomes a fixed 71px tile whose src is the stored path as is.
                        // A double-click passes the code to the client-side ImageBlclick function.
                        json = json + "<div class=\"addpicdiv\" style=\"width: 71px; height: 71px; float: left; margin-right: 15px; position: relative;text-align:center;\" ondblclick=\"ImageBlclick('" + fileId + "')\"> "
                            + "<img src=\"" + showFilePath + "\" style=\"width: 71px; height: 71px;\" /> "
                            + " <label style=\"font-size:8px;top: -5px;position: relative;\">" + showFileName + "</label> </div>";
                    }
                }
                strjson = json;
            }
            catch (Exception ex)
            {
                strjson = "出现错误" + ex.ToString();
            }
            Response.Write(strjson);
            Response.End();
        }

        /// <summary>
        /// 文件下载
        /// </summary>
        private void DoIncidentFile()
        {
            // Uses the same lookup as the delete, so only attachments of the login community's
            // incidents can be downloaded.
            string fileName = Request.QueryString["FileName"];
            string id = Request["IncidentID"].ToString();

            string sql = " SELECT * FROM Tb_HSPR_IncidentAdjunct WHERE  IncidentID = " + AppGlobal.StrToLong(id) + " AND AdjunctCode = '" + (fileName ?? "").Replace("'", "''") + "'"
                + OfLoginCommunity;
            DataSet ds = new DbHelperSQLP(this.LoginSQLConnStr).Query(sql, new SqlParameter("@CommID", AppGlobal.StrToLong(this.LoginCommID)));
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                string filePath = ds.Tables[0].Rows[0]["FilPath"].ToString();
                string fileExName = ds.Tables[0].Rows[0]["FileExName"].ToString();
                string downloadPath = Server.MapPath(Request.ApplicationPath) + filePath + fileName + fileExName;
                // The client sees the download as 报事处理文件 plus the stored extension.
                DownLoadold(downloadPath, "报事处理文件" + fileExName);
            }
        }

        /// <summary>
        /// Sends the whole file as an attachment, with Content-Length taken from the file on disk.
        /// With buffering off the bytes go out as they are written, and End stops any further page
        /// output. Nothing is written when the file does not exist.
        /// </summary>
        public void DownLoadold(string FileName, string name)
        {
            string downPath = FileName;
            if (System.IO.File.Exists(downPath))
            {
                System.IO.FileInfo downFile = new System.IO.FileInfo(downPath);
                HttpContext.Current.Response.Clear();
                HttpContext.Current.Response.ClearHeaders();
                HttpContext.Current.Response.Buffer = false;
                HttpContext.Current.Response.AppendHeader("Content-Disposition", "attachment;filename=" + name);
                HttpContext.Current.Response.AppendHeader("Content-Length", downFile.Length.ToString());
                HttpContext.Current.Response.ContentType = "application/octet-stream";
                HttpContext.Current.Response.WriteFile(downPath);
                HttpContext.Current.Response.Flush();
                HttpContext.Current.Response.End();
            }
        }

        /// <summary>
        /// 图片src存储datatable
        /// </summary>
        /// <returns></returns>
        private DataTable CreteDataTable()
        {
            // The column names and types match what GetIncidentImg and AddRow read and write.
            DataTable dt = new DataTable("Datas");
            //图片
            dt.Columns.Add("AdjunctCode", Type.GetType("System.String"));
            dt.Columns.Add("IncidentID", Type.GetType("System.String"));
            dt.Columns.Add("AdjunctName", Type.GetType("System.String"));
            dt.Columns.Add("FilPath", Type.GetType("System.String"));
            dt.Columns.Add("FileExName", Type.GetType("System.String"));
            dt.Columns.Add("FileSize", Type.GetType("System.Decimal"));
            return dt;
        }
        /// <summary>
        /// Turns image URLs into rows shaped like database attachments. AdjunctCode is the file
        /// name without its folder or extension, so /upload/img01.jpg gives img01. An entry needs a
        /// '.' after its last '/', otherwise the Substring length is negative and it throws.
        /// </summary>
        private void AddRow(DataTable dt, string[] strProArr, string title)
        {
            for (int i = 0; i < strProArr.Length; i++)
            {
                if (!string.IsNullOrWhiteSpace(strProArr[i]))
                {
                    int startPos = strProArr[i].LastIndexOf('/');
                    int endPos = strProArr[i].LastIndexOf('.');
                    string ss = strProArr[i].Substring(startPos + 1, endPos - startPos - 1);
                    DataRow dr = dt.NewRow();
                    dr["AdjunctCode"] = ss;
                    dr["IncidentID"] = Request["IncidentID"].ToString();
                    dr["AdjunctName"] = title;
                    // The full URL is stored as FilPath, so GetIncidentImg can use it directly as
                    // the image src; FileExName stays empty.
                    dr["FilPath"] = strProArr[i];
                    dr["FileExName"] = "";
                    dr["FileSize"] = 0;
                    dt.Rows.Add(dr);
                }

            }
        }

        /// <summary>
        /// Set from the query string on the first request; otherwise it stays empty.
        /// </summary>
        public string SearchType = "";

        protected HtmlForm frmForm;
        /// <summary>
        /// Keeps the incident id across postbacks so AssignmentPrint can read it.
        /// </summary>
        protected HtmlInputHidden IncidentID;
        /// <summary>
        /// Holds the message-history id found in Page_Load, if one was found.
        /// </summary>
        protected HtmlInputHidden InfoId;

        protected HtmlTable TablePrint;

        protected HtmlInputButton btnAssignmentPrint;
        protected void btnAssignmentPrint_ServerClick(object sender, EventArgs e)
        {
            AssignmentPrint();
        }
        private void AssignmentPrint()
        {
            try
            {
                //更改打印时间
                VelneRo twb = new VelneRo(LoginSQLConnStr);
                // The print time is written before the report is built, so it is recorded even if
                // report building fails afterwards.
                twb.HSPR_Incident_UpdatePrintTime(AppGlobal.StrToLong(IncidentID.Value), AppGlobal.StrToInt(LoginCommID), LoginUserName);

                // The DataSet carries only one empty table. The page's real inputs reach the
                // report through strRulesArg.
                System.Data.DataSet ds = new System.Data.DataSet();

                System.Data.DataTable dt = new System.Data.DataTable();

                ds.Tables.Add(dt);

                // Packs the login context, application root and IncidentID into the attributes of
                // one XML element for the report object.
                string strRulesArg = "<Attribute "
                            + "LoginSQLConnStr=\"" + this.LoginSQLConnStr.ToString() + "\" "
                            + "LoginCommID=\"" + this.LoginCommID.ToString() + "\" "
                            + "LoginCorpID=\"" + this.LoginCorpID.ToString() + "\" "
                            + "LoginCorpRegionCode=\"" + this.LoginCorpRegionCode.ToString() + "\" "
                            + "LoginUserCode=\"" + this.LoginUserCode.ToString() + "\" "
                            + "LoginUserName=\"" + this.LoginUserName.ToString() + "\" "
                            + "ApplicationPath=\"" + Server.MapPath(Request.ApplicationPath) + "\" "
                            + "IncidentID=\"" + this.IncidentID.Value + "\" "
                            + "LoginImgLogo1=\"" + this.LoginImgLogo1.ToString() + "\" "
                            + "/>";

                // Report selection depends on the login corporation and community.
                ReportSuper.Report repObj = (new ReportSuper.ReportContext()).IncidentReportContextInstance(LoginCorpID.ToString(), LoginCommID.ToString());

                // The generated print data goes into a hidden field for the client page to read.
                this.PrintParms.Value = repObj.GetReportData(ds, strRulesArg);
            }
            catch
            {
                // Any failure, including one in report building, shows this same print-time
                // message. The script text is also used as its registration key.
                string strjs = "<script>HDialog.Close('更新派工单打印时间失败');</script>";
                this.ClientScript.RegisterStartupScript(this.ClientScript.GetType(), strjs, strjs);
            }
        }
        //委外费用
        protected HtmlInputHidden hiIsFees;
        //报事日期
        protected HtmlInputText IncidentDate;
        //受理人
        protected HtmlInputText AdmiMan;
        //派工人
        protected HtmlInputText DispMan;
        //派工单时间
        protected HtmlInputText DispDate;
        //打印串
        protected HtmlInputHidden PrintParms;
    }
}
