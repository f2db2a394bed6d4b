/*
 * Manages corp news entries through add, update, delete, a recommend toggle and a paged search
 * that returns a reduced column set. The first row is mapped to a TbCorpInfoDynamic with CorpID
 * taken from LoginCorpID. That model drives every case, including the lookup for recommend and the
 * TypeCode filter for search. Recommend reloads a record through the filter call and flips its
 * Recommended flag before saving it back. Search builds its JSON from seven columns and the
 * query's total.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using ELBELIA.DBUtility;
using System.DirectoryServices;
using System.Web.Services.Description;



namespace Libraries
{
    /// <summary>
    /// 企业动态-企业资讯
    /// </summary>
    public class CorpInfoDynamic : PubInfo
    {

        public override string Operate(string OpType, DataTable Data)
        {

            string strReturn = String.Empty;
            EasyUiTree tree = new EasyUiTree();
            DataSet DS = new DataSet();
            DataRow Dr = Data.Rows[0];
            StringBuilder strWhere = new StringBuilder();
            string Heading = String.Empty;
            string InfoID = String.Empty;
            int pageCount = 0;
            int total = 0;
            string Recommended = String.Empty;

            if (Data.Columns.Contains("InfoID"))
            {
                InfoID = Dr["InfoID"].ToString();
            }
            if (Data.Columns.Contains("Heading"))
            {
                Heading = Dr["Heading"].ToString();
            }
            // Recommended is kept only when the column exists and is non-empty, and it is used
            // solely as a search filter.
            if (Data.Columns.Contains("Recommended"))
            {
                if (Dr["Recommended"].ToString() != String.Empty)
                {
                    Recommended = Dr["Recommended"].ToString();
                }
            }

            DBComTables.Corp.TbCorpInfoDynamic Mo = new DBComTables.Corp.TbCorpInfoDynamic();
            Mo = BaseModel<DBComTables.Corp.TbCorpInfoDynamic>.ToModel(Data.Rows[0]);


            // CorpID always comes from the login, so saves and the search scope follow the
            // caller's corp.
            Mo.CorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
           

            switch (OpType)
            {
                case "add":
                    try
                    {
                        new BusinessRule.VelneRo().Corp_InfoDynamic_Base_Insert(ref Mo);
                        strReturn = "true";
                    }
                    catch
                    {
                        strReturn = "false";
                    }
                    break;
                case "update":
                    try
                    {
                        new BusinessRule.VelneRo().Corp_InfoDynamic_Base_Update(ref Mo);
                        strReturn = "true";
                    }
                    catch
                    {
                        strReturn = "false";
                    }
                    break;
                case "delete":
                    try
                    {
                        new BusinessRule.VelneRo().Corp_InfoDynamic_Base_Delete(AppGlobal.StrToLong( InfoID) );
                        strReturn = "true";
                    }
                    catch
                    {
                        strReturn = "false";
                    }
                    break;
                case "recommend":
                    // The first row the filter returns is loaded into a fresh model, so the update
                    // below saves the values read back rather than the request row.
                    DataTable dt = new BusinessRule.VelneRo().Corp_InfoDynamic_Base_Filter(ref Mo);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        DBComTables.Corp.TbCorpInfoDynamic model = new DBComTables.Corp.TbCorpInfoDynamic();
                        model = BaseModel<DBComTables.Corp.TbCorpInfoDynamic>.ToModel(dt.Rows[0]);
                        // A stored 0 becomes 1; 1, or any other value, becomes 0.
                        model.Recommended = model.Recommended == 0 ? 1 : 0;
                        try
                        {
                            new BusinessRule.VelneRo().Corp_InfoDynamic_Base_Update(ref model);
                            strReturn = "true";
                        }
                        catch
                        {
                            strReturn = "false";
                        }
                    }
                    else
                    {
                        // A null or empty filter result gives "false" without any update.
                        strReturn = "false";
                    }
                    break;
                case "search":
                    
                    strWhere.Append(String.Format(" AND CorpID = {0} ", Mo.CorpID));
                    // TypeCode is always part of the search filter, taken from the mapped model
                    // rather than a separate column check.
                    strWhere.Append(String.Format(" AND TypeCode = '{0}' ", AppGlobal.ChkStr(Mo.TypeCode)));
                    if (Recommended.Trim() != String.Empty)
                    {
                        // Recommended goes through StrToInt, so it is placed unquoted as a number.
                        strWhere.Append(String.Format(" AND Recommended = {0} ", AppGlobal.StrToInt(Recommended)));
                    }
                    if (Heading.Trim() != String.Empty)
                    {
                        strWhere.Append(" AND Heading like '%" + AppGlobal.ChkStr(Heading.ToString().Trim()) + "%'");
                    }
                    Mo.SQLEx = strWhere.ToString();
                    string FunID = "View_Corp_InfoDynamic_Filter";
                    // page and rows must convert to integers; rows are ordered on IssueDate with
                    // InfoID as key.
                    DS = BaseGetData.GetList(KernelDev.AppKDev.AppWebSettings("SQLContionString").ToString(), out pageCount, out total, strWhere.ToString(), Convert.ToInt32(Dr["page"])
                        , Convert.ToInt32(Dr["rows"].ToString())
                        , "IssueDate", 1, FunID, "InfoID");

                    strReturn = JSONHelper.ToEasyUiGrid(DS);

                    // Only the first table of the result is read; each row is copied as strings
                    // into a seven-column table, so other view columns are not sent to the client.
                    DataTable dtCorpInfo = DS.Tables[0];
                    var content = new DataTable();
                    content.Columns.Add("InfoID", typeof(string));
                    content.Columns.Add("CorpID", typeof(string));
                    content.Columns.Add("Heading", typeof(string));
                    content.Columns.Add("IssueDate", typeof(string));
                    content.Columns.Add("InfoSource", typeof(string));
                    content.Columns.Add("Recommended", typeof(string));
                    content.Columns.Add("HitCount", typeof(string));

                    foreach (DataRow row in dtCorpInfo.Rows)
                    {
                        var datarow = content.NewRow();
                        datarow["InfoID"] = row["InfoID"].ToString();
                        datarow["CorpID"] = row["CorpID"].ToString();
                        datarow["Heading"] = row["Heading"].ToString();
                        datarow["IssueDate"] = row["IssueDate"].ToString();
                        datarow["InfoSource"] = row["InfoSource"].ToString();
                        datarow["Recommended"] = row["Recommended"].ToString();
                        datarow["HitCount"] = row["HitCount"].ToString();
                        content.Rows.Add(datarow);
                    }
                    // The total from GetList is passed alongside, so the grid can page over the
                    // whole match count rather than just this page's rows.
                    strReturn = JSONHelper.DataTableToEasyUiJson(total, content);

                    break;
                default:
                    break;
            }

            return strReturn;
        }

    }

}
