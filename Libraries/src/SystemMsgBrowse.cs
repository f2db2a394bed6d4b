/*
 * Maintains and searches desktop information entries in a single Operate method. It first reads
 * whichever of the InfoID, Title, InfoContent, IssueDate, Heading, xxgg and InfoSource columns
 * exist in the first row. It then fills a TbSysInfoDesktop with them, CorpID from Bp.LoginCorpID
 * and the InfoType xtgg, and only after that branches on OpType. The add, update and delete
 * branches call the matching VelneRo method and return true or false. The search branch builds a
 * filter and falls through to the paged query at the end, and any other OpType returns an empty
 * string.
 */
namespace Libraries
{
    using BusinessRule;
    using DBComTables.Sys;
    using KernelDev;
    using System;
    using System.Data;
    using System.Text;

    public class SystemMsgBrowse : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            int pageCount;
            int totalCount;
            string str = "";
            EasyUiTree tree = new EasyUiTree();
            DataSet set = new DataSet();
            DataRow row = Data.Rows[0];
            StringBuilder builder = new StringBuilder();
            string infoID = "";
            string title = "";
            // Each optional column is checked with Columns.Contains first, so a missing column
            // leaves its value empty instead of making the DataRow indexer throw.
            if (Data.Columns.Contains("InfoID"))
            {
                infoID = row["InfoID"].ToString();
            }
            if (Data.Columns.Contains("Title"))
            {
                title = row["Title"].ToString();
            }
            string infoContent = "";
            if (Data.Columns.Contains("InfoContent"))
            {
                infoContent = row["InfoContent"].ToString();
            }
            string issueDate = "";
            if (Data.Columns.Contains("IssueDate"))
            {
                issueDate = row["IssueDate"].ToString();
            }
            TbSysInfoDesktop desktop = new TbSysInfoDesktop
            {
                CorpID = AppGlobal.StrToInt(Bp.LoginCorpID)
            };

            if (Data.Columns.Contains("Heading"))
            {
                desktop.Heading = row["Heading"].ToString().Trim();
            }
            if (Data.Columns.Contains("xxgg"))
            {
                // The stored content comes from the xxgg column, not from InfoContent.
                desktop.InfoContent = row["xxgg"].ToString();
            }
            desktop.InfoType = "xtgg";
            desktop.IssueDate = issueDate.ToString();
            desktop.InfoID = AppGlobal.StrToLong(infoID.ToString());
            if (Data.Columns.Contains("InfoSource"))
            {
                desktop.InfoSource = row["InfoSource"].ToString();
            }
            // The model is built for every OpType. Only add and update pass it on, delete uses
            // just the InfoID parsed with StrToLong, and search uses none of it.
            switch (OpType)
            {
                case "add":
                    try
                    {
                        new VelneRo(Bp.LoginSQLConnStr).Sys_InfoDesktop_Base_Insert(ref desktop);
                        str = "true";
                    }
                    catch
                    {
                        str = "false";
                    }
                    return str;

                case "update":
                    try
                    {
                        new VelneRo(Bp.LoginSQLConnStr).Sys_InfoDesktop_Base_Update(ref desktop);
                        str = "true";
                    }
                    catch
                    {
                        str = "false";
                    }
                    return str;

                case "delete":
                    try
                    {
                        new VelneRo(Bp.LoginSQLConnStr).Sys_InfoDesktop_Base_Delete(AppGlobal.StrToLong(infoID));
                        str = "true";
                    }
                    catch
                    {
                        str = "false";
                    }
                    return str;

                case "search":
                    // The search is scoped by Bp.LoginCorpID and matches the Title value as a
                    // contains-search against InfoContent. For example, Title ab adds And
                    // InfoContent like '%ab%' if ChkStr leaves it unchanged.
                    builder.Append("  and CorpID=" + Bp.LoginCorpID);
                    if (row.Table.Columns.Contains("Title") && (row["Title"].ToString() != ""))
                    {
                        builder.Append(" And InfoContent like '%" + AppGlobal.ChkStr(row["Title"].ToString()) + "%'");
                    }
                    break;

                default:
                    return str;
            }
            string viewName = "view_Sys_InfoDesktop_Filter";
            // Only search reaches this point. The page and rows columns must be present and
            // convertible to int, and the answer is EasyUI grid JSON.
            set = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out totalCount, builder.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "InfoID", 1, viewName, "InfoID");
            str = JSONHelper.ToEasyUiGrid(set);
            return str;
        }
    }
}
