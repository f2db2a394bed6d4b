/*
 * Produces a Word inspection report for one task. The TaskID request value goes to
 * Proc_Supervision_GetRectificationInfo_LT on a connection chosen by CommID, and its result sets,
 * read strictly by position 0 to 14, fill Template.docx. Table 0 drives the bookmarks and tables 1
 * to 5 the check-item and scoring tables; the rest become text, images and HTML written at
 * bookmarks Three, Four and Five. Template tables are found by document index, so each removal
 * shifts the index of the following ones and the steps must run in this order. WebClientAspose
 * downloads pictures with a bounded wait.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Security.Policy;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.Linq;
using Aspose.Words;
using Aspose.Words.Tables;
using Table = Aspose.Words.Tables.Table;
using ELBELIA.DBUtility;
namespace M_Main.Supervision
{
    public partial class GenerateReport : Libraries.BasePage
    {
        /// <summary>
        /// Builds the inspection Word report from Template.docx, filling bookmarks and tables from
        /// the result sets of one stored procedure. Any exception is logged and a short message is
        /// written to the response instead of a file.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first GET builds the report; a postback falls through and writes nothing.
            if (!IsPostBack)
            {
                try
                {

                    var filePath = AppDomain.CurrentDomain.BaseDirectory;
                    var filename = "DocxWord";
                    // The template is resolved under the site's ~/Supervision/ExcelTemplate folder
                    // and must exist there, or the Document constructor throws and the generic
                    // error message is written.
                    filename = Server.MapPath("~/Supervision/ExcelTemplate/");
                    var assetFileName = "Template.docx";
                    var filepath2 = Path.Combine(filename, assetFileName); //文档路径
                    // CommID only selects the database connection, while TaskID is the sole
                    // procedure parameter.
                    var commCode = Request.Params["CommID"];

                    var taskCode = Request.Params["TaskID"];
                    var sqlParams = new[]
                    {
                        new SqlParameter("@TaskID", taskCode)
                    };

                    var comString = this.GetBurstConnection(commCode, "Supervision", "Main");
                    var dbHelper = new DbHelperSQLP(comString);

                    var strsql = "Proc_Supervision_GetRectificationInfo_LT";
                    // Every later step indexes ds.Tables by number, so the procedure must keep
                    // returning at least fifteen result sets in the same order.
                    var ds = dbHelper.RunProcedure(strsql, sqlParams, "ds");
                    var doc = new Document(filepath2);

                    //替换书签内容开始********************************************************************（begin）
                    var dt = ds.Tables[0];
                    // Table 0 must have a row; an empty set throws here and the report falls back
                    // to the error message.
                    var dr = dt.Rows[0];

                    var bookmarkcol = doc.Range.Bookmarks;
                    // A bookmark receives a column's value when its name contains the column name,
                    // not only when it equals it. When several columns match, the last in column
                    // order wins: with columns Name then CommName, both match bookmark CommName,
                    // and CommName is written last.
                    foreach (Bookmark flagbookmark in bookmarkcol)
                    {
                        for (var i = 0; i < dt.Columns.Count; i++)
                        {
                            if (flagbookmark.Name.Contains(dt.Columns[i].ColumnName))
                            {
                                flagbookmark.Text = dr[dt.Columns[i].ColumnName].ToString();
                            }
                        }
                    }

                    //替换书签内容结束********************************************************************（end）

                    // //检查项目开始*************************************************************（begin）
                    var table2 = (Table)doc.GetChild(NodeType.Table, 0, true);

                    dt = ds.Tables[1];
                    foreach (DataRow r in dt.Rows)
                    {
                        var row2 = (Row)table2.Rows[1].Clone(true);
                        var cells = row2.Cells;
                        // Text is appended to the clone's first paragraph, so any text already in
                        // the pattern row's cells stays in front of the value.
                        cells[0].FirstParagraph.AppendChild(new Run(doc, r["ScoreItem"].ToString()));
                        cells[1].FirstParagraph.AppendChild(new Run(doc, r["CheckUserName"].ToString()));
                        table2.AppendChild(row2);
                    }

                    //删除原行
                    table2.Rows[1].Remove();
                    //检查项目结束*************************************************************（end）

                    //检查评分项目（begin）***********************************************************
                    dt = ds.Tables[2];
                    dr = dt.Rows[0];
                    // CheckMethod fixes which scoring result set fills each section: 1 gives
                    // tables 3, 4, 5 and 2 gives 4, 3, 5. Any other value starts from table 5, and
                    // the later branches leave dt on table 5. A non-numeric value throws.
                    var iCheckMethod = int.Parse(dr["CheckMethod"].ToString());
                    var methodName = dr["CheckMethodName"].ToString();
                    if (iCheckMethod == 1)
                    {
                        dt = ds.Tables[3];
                    }
                    else if (iCheckMethod == 2)
                    {
                        dt = ds.Tables[4];
                    }
                    else
                    {
                        dt = ds.Tables[5];
                    }
                    // Document index of the next scoring table. A section with rows keeps its
                    // table and moves the index on. A section without rows removes its table, so
                    // the following table slides into the same index and the counter stays.
                    var itableNum = 1;
                    var table3 = (Table)doc.GetChild(NodeType.Table, 1, true);
                 
                    var allScore = 0M;
                    if (dt.Rows.Count > 0)
                    {
                        allScore = 0;
                        foreach (DataRow r in dt.Rows)
                        {
                            var row3 = (Row)table3.Rows[1].Clone(true);
                            var cells = row3.Cells;
                            // GetScore must parse as a decimal in every row, otherwise the report
                            // fails.
                            allScore += decimal.Parse(r["GetScore"].ToString());
                            cells[0].FirstParagraph.AppendChild(new Run(doc, r["ScoreItemName"].ToString()));
                            cells[1].FirstParagraph.AppendChild(new Run(doc, r["ItemScore"].ToString()));
                            cells[2].FirstParagraph.AppendChild(new Run(doc, r["GetScoreRate"].ToString()));
                            cells[3].FirstParagraph.AppendChild(new Run(doc, r["GetScore"].ToString()));
                            cells[4].FirstParagraph.AppendChild(new Run(doc, r["DiscardNum"].ToString()));
                            cells[5].FirstParagraph.AppendChild(new Run(doc, r["DeductPointsScore"].ToString()));
                            cells[6].FirstParagraph.AppendChild(new Run(doc, r["BonusPointsNum"].ToString()));
                            cells[7].FirstParagraph.AppendChild(new Run(doc, r["Problem"].ToString()));
                            table3.AppendChild(row3);
                        }
                        table3.Rows[1].Remove();
                        // The overall score is the plain mean of GetScore: rows scoring 80 and 90
                        // give 170 / 2 = 85. The section name comes from the first row's Name
                        // column.
                        doc.Range.Bookmarks["CheckMethodName1"].Text = string.Format("1、{0}整体得分:{1}\r\n2、{2}评分项目得分表:", dt.Rows[0]["Name"], allScore / dt.Rows.Count, dt.Rows[0]["Name"]);
                        itableNum++;
                    }
                    else
                    {
                        // Without rows, the heading bookmark is cleared and the table removed,
                        // which shifts every later table's index down by one.
                        doc.Range.Bookmarks["CheckMethodName1"].Text ="";
                       table3.Remove();
                    }
                    if (iCheckMethod == 1)
                    {
                        dt = ds.Tables[4];
                    }
                    else if (iCheckMethod == 2)
                    {
                        dt = ds.Tables[3];
                    }
                    // Uses itableNum rather than a fixed 2 because the first scoring table may
                    // have been removed.
                    table3 = (Table)doc.GetChild(NodeType.Table, itableNum, true);
                    if (dt.Rows.Count > 0)
                    {
                        // Incremented only when rows exist, since only then does this table stay
                        // in the document.
                        itableNum++;
                        allScore = 0;
                        foreach (DataRow r in dt.Rows)
                        {
                            allScore += decimal.Parse(r["GetScore"].ToString());
                            var row3 = (Row)table3.Rows[1].Clone(true);
                            var cells = row3.Cells;
                            cells[0].FirstParagraph.AppendChild(new Run(doc, r["ScoreItemName"].ToString()));
                            cells[1].FirstParagraph.AppendChild(new Run(doc, r["ItemScore"].ToString()));
                            cells[2].FirstParagraph.AppendChild(new Run(doc, r["GetScoreRate"].ToString()));
                            cells[3].FirstParagraph.AppendChild(new Run(doc, r["GetScore"].ToString()));
                            cells[4].FirstParagraph.AppendChild(new Run(doc, r["DiscardNum"].ToString()));
                            cells[5].FirstParagraph.AppendChild(new Run(doc, r["DeductPointsScore"].ToString()));
                            cells[6].FirstParagraph.AppendChild(new Run(doc, r["BonusPointsNum"].ToString()));
                            cells[7].FirstParagraph.AppendChild(new Run(doc, r["Problem"].ToString()));
                            table3.AppendChild(row3);
                        }
                        table3.Rows[1].Remove();
                        doc.Range.Bookmarks["CheckMethodName2"].Text = string.Format("1、{0}整体得分:{1}\r\n2、{2}评分项目得分表:", dt.Rows[0]["Name"], allScore / dt.Rows.Count, dt.Rows[0]["Name"]);
                    }
                    else
                    {
                        doc.Range.Bookmarks["CheckMethodName2"].Text = "";
                        table3.Remove();
                    }

                    // Both branches and the fall-through leave dt on table 5, so the third section
                    // always renders table 5.
                    if (iCheckMethod == 1)
                    {
                        dt = ds.Tables[5];
                    }
                    else if (iCheckMethod == 2)
                    {
                        dt = ds.Tables[5];
                    }
                    table3 = (Table)doc.GetChild(NodeType.Table, itableNum, true);
                    if (dt.Rows.Count > 0)
                    {
                        allScore = 0;
                        foreach (DataRow r in dt.Rows)
                        {
                            allScore += decimal.Parse(r["GetScore"].ToString());
                            var row3 = (Row)table3.Rows[1].Clone(true);
                            var cells = row3.Cells;
                            cells[0].FirstParagraph.AppendChild(new Run(doc, r["ScoreItemName"].ToString()));
                            cells[1].FirstParagraph.AppendChild(new Run(doc, r["ItemScore"].ToString()));
                            cells[2].FirstParagraph.AppendChild(new Run(doc, r["GetScoreRate"].ToString()));
                            cells[3].FirstParagraph.AppendChild(new Run(doc, r["GetScore"].ToString()));
                            cells[4].FirstParagraph.AppendChild(new Run(doc, r["DiscardNum"].ToString()));
                            cells[5].FirstParagraph.AppendChild(new Run(doc, r["DeductPointsScore"].ToString()));
                            cells[6].FirstParagraph.AppendChild(new Run(doc, r["BonusPointsNum"].ToString()));
                            cells[7].FirstParagraph.AppendChild(new Run(doc, r["Problem"].ToString()));
                            table3.AppendChild(row3);
                        }
                        table3.Rows[1].Remove();
                        doc.Range.Bookmarks["CheckMethodName3"].Text = string.Format("1、{0}整体得分:{1}\r\n2、{2}评分项目得分表:", dt.Rows[0]["Name"], allScore / dt.Rows.Count, dt.Rows[0]["Name"]);
                    }
                    else
                    {
                        doc.Range.Bookmarks["CheckMethodName3"].Text = "";
                        table3.Remove();
                    }
                    //检查评分项目（end）***********************************************************

                    //一、巡更统计*************************************************（begin）
                    var builder = new DocumentBuilder(doc);

                    // Inspection counts are written at bookmark Three in bold 14-point text with
                    // 19-point line spacing. The builder stays at the end of what it writes, so
                    // the rectification items below continue from here.
                    builder.MoveToBookmark("Three");
                    builder.Font.ClearFormatting();
                    builder.Font.Bold = true;
                    builder.Font.Name = "宋体(正文)";
                    builder.Font.Size = 14;
                    builder.ParagraphFormat.ClearFormatting();
                    builder.ParagraphFormat.LineSpacing = 19;

                    // Table 6 holds the total and table 7 the per-item counts. Rows (A,2) and
                    // (B,3) build ',A:2项,B:3项', which the Trim and brackets turn into
                    // '(A:2项,B:3项)'.
                    dt = ds.Tables[6];
                    var strPoint = "";
                    if (dt.Rows.Count > 0)
                    {
                        builder.Writeln(string.Format("本次检查共计:{0}项", dt.Rows[0]["num"]));
                        dt = ds.Tables[7];
                        foreach (DataRow r in dt.Rows)
                        {
                            strPoint += string.Format(",{0}:{1}项", r["ItemName"], r["num"]);
                        }
                        if (strPoint.Length > 0)
                        {
                            strPoint = strPoint.Trim(',');
                            strPoint = '(' + strPoint + ')';
                        }
                        builder.Font.Bold = false;
                        // The breakdown is not bold and forms the paragraph after the total,
                        // closed by the Writeln below.
                        builder.Write(strPoint);
                    }
                    // Runs even when table 6 is empty, so a blank paragraph is always left.
                    builder.Writeln(" ");

                    dt = ds.Tables[8];
                    strPoint = "";
                    // Bold is restored because the count branch may have switched it off. Tables 8
                    // and 9 give the total and per-item deductions in the same pattern.
                    builder.Font.Bold = true;
                    if (dt.Rows.Count > 0)
                    {
                        builder.Writeln(string.Format("扣分:{0}分", dt.Rows[0]["Score"]));
                        dt = ds.Tables[9];
                        foreach (DataRow r in dt.Rows)
                        {
                            strPoint += string.Format(",{0}:{1}分", r["ItemName"], r["Score"]);
                        }
                        if (strPoint.Length > 0)
                        {
                            strPoint = strPoint.Trim(',');
                            strPoint = '(' + strPoint + ')';
                        }
                        builder.Font.Bold = false;
                        builder.Write(strPoint);
                    }
                    builder.Writeln(" ");
                    builder.Writeln(" ");
                    //一、巡更统计*************************************************（end）

                    //二、提醒整改*************************************************************（begin）
                    dt = ds.Tables[10];
                    // Table 12 holds pictures for both the rectification and the commended items,
                    // linked through KeyId to each item's TaskDeductionItemId.
                    var dtPic = ds.Tables[12];
                    var filePath1 = string.Empty;
                    // One client with a 10000 ms limit is reused for every picture download in
                    // both sections.
                    var wc = new WebClientAspose(10000); // timeout 10秒，单位：毫秒

                    foreach (DataRow r3 in dt.Rows)
                    {
                        builder.Font.ClearFormatting();
                        builder.Font.Bold = true;
                        builder.Font.Name = "宋体(正文)";
                        builder.Font.Size = 14;
                        builder.ParagraphFormat.ClearFormatting();
                        builder.ParagraphFormat.LineSpacing = 19;
                        // Items are numbered from 1 by their position in table 10.
                        builder.Writeln(string.Format("{0}、{1}", dt.Rows.IndexOf(r3) + 1, r3["ItemNameAll"]));

                        builder.Font.ClearFormatting();
                        builder.Font.Bold = false;
                        builder.Font.Name = "宋体(正文)";
                        builder.Font.Size = 14;
                        builder.ParagraphFormat.ClearFormatting();
                        builder.ParagraphFormat.LineSpacing = 19;

                        builder.Writeln(string.Format("检查地点：{0}", r3["CheckPlace"]));
                        builder.Writeln(string.Format("内容描述：{0}", r3["ItemNameAll"]));
                        builder.Writeln(string.Format("加扣分数：{0}", r3["DeductionScore"]));
                        // RectificationTimeLimit must parse as a date; a null or invalid value
                        // fails the whole report.
                        builder.Writeln(string.Format("整改时限：{0}", DateTime.Parse(r3["RectificationTimeLimit"].ToString()).ToString("yyyy-MM-dd")));
                        builder.Writeln(string.Format("检查图片："));

                        var drs = dtPic.Select(string.Format("KeyId='{0}'", r3["TaskDeductionItemId"]));
                        for (var i = 0; i < drs.Length; i++)
                        {
                            filePath1 = drs[i]["FilePath"].ToString();
                            try
                            {
                                // Each picture is inserted at 150 by 200 points. If the download
                                // or insertion fails for any reason, the address is written as
                                // text instead, so the rest of the report still builds.
                                builder.InsertImage(wc.DownloadData(new Uri(filePath1)), 150, 200);
                                builder.Write(" ");
                            }
                            catch (Exception e1)
                            {
                                builder.Writeln(filePath1);
                            }
                        }
                        builder.Writeln(" ");
                    }
                    //二、提醒整改*************************************************************（end）

                    //二、4)优秀事迹*************************************************************（begin）
                    builder.MoveToBookmark("Four");
                    dt = ds.Tables[11];
                    foreach (DataRow r2 in dt.Rows)
                    {
                        builder.Font.ClearFormatting();
                        builder.Font.Bold = true;
                        builder.Font.Name = "宋体(正文)";
                        builder.Font.Size = 14;
                        builder.ParagraphFormat.ClearFormatting();
                        builder.ParagraphFormat.LineSpacing = 19;
                        builder.Writeln(string.Format("{0}、{1}", dt.Rows.IndexOf(r2) + 1, r2["ItemNameAll"]));

                        builder.Font.ClearFormatting();
                        builder.Font.Bold = false;
                        builder.Font.Name = "宋体(正文)";
                        builder.Font.Size = 14;
                        builder.ParagraphFormat.ClearFormatting();
                        builder.ParagraphFormat.LineSpacing = 19;
                        builder.Writeln(string.Format("事迹描述：{0}", r2["Content"]));

                        builder.Writeln(string.Format("图片："));

                        var drs = dtPic.Select(string.Format("KeyId='{0}'", r2["TaskDeductionItemId"]));
                        for (var i = 0; i < drs.Length; i++)
                        {
                            filePath1 = drs[i]["FilePath"].ToString();
                            try
                            {
                                builder.InsertImage(wc.DownloadData(new Uri(filePath1)), 150, 200);
                                builder.Write(" ");
                            }
                            catch (Exception e1)
                            {
                                builder.Writeln(filePath1);
                            }
                        }

                        builder.Writeln(" ");
                    }
                    //二、4)优秀事迹*************************************************************（end）

                    //三、下一步重要检查事项*************************************************************（begin）阶段目标
                    dt = ds.Tables[13];
                    foreach (DataRow r2 in dt.Rows)
                    {
                        builder.Writeln(" ");
                        builder.Writeln(" ");
                        builder.InsertHtml(r2["Content"].ToString());
                    }
                    //三、下一步重要检查事项*************************************************************（end）阶段目标

                    //三、下一步重要检查事项*************************************************************（begin）阶段西点
                    dt = ds.Tables[14];
                    // Table 14 HTML is inserted at bookmark Five with no separating paragraphs.
                    builder.MoveToBookmark("Five");
                    foreach (DataRow r2 in dt.Rows)
                    {
                        builder.InsertHtml(r2["Content"].ToString());
                    }
                    //三、下一步重要检查事项*************************************************************（end）

                    var mem = new MemoryStream();
                    // The document is built fully in memory and sent as .docx; nothing is written
                    // to disk.
                    doc.Save(mem, Aspose.Words.Saving.SaveOptions.CreateSaveOptions(Aspose.Words.SaveFormat.Docx));
                    // The download name carries a millisecond timestamp and is UTF-8 URL-encoded
                    // so the Chinese prefix survives the header.
                    Response.AddHeader("Content-Disposition", "attachment; filename=" + HttpUtility.UrlEncode("督查报告_" + DateTime.Now.ToString("yyyyMMddHHmmssfff"), System.Text.Encoding.UTF8) + ".docx");
                    Response.BinaryWrite(mem.ToArray());
                    // Response.End raises ThreadAbortException, which the first catch rethrows so
                    // a successful download is not logged as an error.
                    Response.End();
                }
                catch (System.Threading.ThreadAbortException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    // Any other failure is logged with the request path, and only a short message
                    // reaches the client.
                    AppGlobal.LogError(ex, Request.Path);
                    Response.Write("错误信息:生成报告失败");
                }
            }
        }
    }

    /// <summary>
    /// A WebClient whose requests use one limit, in milliseconds, both for obtaining the response
    /// and for reading its body.
    /// </summary>
    public class WebClientAspose : WebClient
    {
        public int Timeout { get; set; }

        public WebClientAspose(int timeout) : base()
        {
            this.Timeout = timeout;
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            // Timeout bounds the wait for the response and ReadWriteTimeout bounds each read of
            // the body, so a stalled picture server holds the report for at most the limit per
            // step.
            var result = base.GetWebRequest(address) as HttpWebRequest;
            result.Timeout = Timeout;
            result.ReadWriteTimeout = Timeout;
            return result;
        }
    }
}
