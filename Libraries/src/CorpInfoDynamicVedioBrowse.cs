/*
 * Manages video and document news entries for the logged-in corp with the same operations as the
 * plain news handler: add, update, delete, a recommend toggle and a paged search. The first row is
 * mapped to a TbCorpInfoDynamicVedio whose CorpID is replaced by LoginCorpID before any case runs.
 * Recommend reloads a record through the filter call and flips its Recommended flag. Search,
 * unlike the plain news handler, has no TypeCode condition and returns the grid JSON of the whole
 * dataset.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using ELBELIA.DBUtility;


namespace Libraries
{
    /// <summary>
    /// 企业动态-视频/文档资讯
    /// </summary>
    public class CorpInfoDynamicVedioBrowse : PubInfo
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
            // Recommended is kept only when present and non-empty, and is then used solely as a
            // search filter.
            if (Data.Columns.Contains("Recommended"))
            {
                if (Dr["Recommended"].ToString() != String.Empty)
                {
                    Recommended = Dr["Recommended"].ToString();
                }
            }

            DBComTables.Corp.TbCorpInfoDynamicVedio Mo = new DBComTables.Corp.TbCorpInfoDynamicVedio();
            Mo = BaseModel<DBComTables.Corp.TbCorpInfoDynamicVedio>.ToModel(Data.Rows[0]);
            // Overwriting CorpID here gives inserts, updates and the search filter the caller's
            // corp, and passes it into the recommend lookup.
            Mo.CorpID = AppGlobal.StrToInt(Bp.LoginCorpID);

            switch (OpType)
            {
                case "add":
                    try
                    {
                        new BusinessRule.VelneRo().Corp_InfoDynamicVedio_Base_Insert(ref Mo);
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
                        new BusinessRule.VelneRo().Corp_InfoDynamicVedio_Base_Update(ref Mo);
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
                        new BusinessRule.VelneRo().Corp_InfoDynamicVedio_Base_Delete(AppGlobal.StrToLong( InfoID) );
                        strReturn = "true";
                    }
                    catch
                    {
                        strReturn = "false";
                    }
                    break;
                case "recommend":
                    // The lookup uses the mapped request model; a null or empty result yields
                    // "false" with no update.
                    DataTable dt = new BusinessRule.VelneRo().Corp_InfoDynamicVedio_Base_Filter(ref Mo);
                    if (dt !=null && dt.Rows.Count > 0)
                    {
                        DBComTables.Corp.TbCorpInfoDynamicVedio model = new DBComTables.Corp.TbCorpInfoDynamicVedio();
                        model = BaseModel<DBComTables.Corp.TbCorpInfoDynamicVedio>.ToModel(dt.Rows[0]);
                        // For example, a stored flag of 0 is saved as 1, while 1, or any other
                        // value, is saved as 0.
                        model.Recommended = model.Recommended == 0 ? 1 : 0;
                        try
                        {
                            // Saving the reloaded model means columns absent from the request keep
                            // the values the filter read back.
                            new BusinessRule.VelneRo().Corp_InfoDynamicVedio_Base_Update(ref model);
                            strReturn = "true";
                        }
                        catch
                        {
                            strReturn = "false";
                        }
                    }
                    else
                    {
                        strReturn = "false";
                    }
                    break;
                case "search":
                    // Results are limited to the caller's corp, optionally narrowed by an exact
                    // Recommended value and a trimmed Heading contains match.
                    strWhere.Append(String.Format(" AND CorpID = {0} ", Mo.CorpID));
                    if (Recommended.Trim() != String.Empty)
                    {
                        strWhere.Append(String.Format(" AND Recommended = {0} ", AppGlobal.StrToInt(Recommended)));
                    }
                    if (Heading.Trim() != String.Empty)
                    {
                        strWhere.Append(" AND Heading like '%" + AppGlobal.ChkStr(Heading.ToString().Trim()) + "%'");
                    }
                    Mo.SQLEx = strWhere.ToString();
                    string FunID = "Tb_Corp_InfoDynamicVedio";
                    // Reads Tb_Corp_InfoDynamicVedio ordered on IssueDate with InfoID as key; page
                    // and rows must be present and numeric or Convert.ToInt32 throws out of
                    // Operate.
                    DS = BaseGetData.GetList(KernelDev.AppKDev.AppWebSettings("SQLContionString").ToString(), out pageCount, out total, strWhere.ToString(), Convert.ToInt32(Dr["page"])
                        , Convert.ToInt32(Dr["rows"].ToString())
                        , "IssueDate", 1, FunID, "InfoID");

                    strReturn = JSONHelper.ToEasyUiGrid(DS);
                    break;
                default:
                    break;
            }

            return strReturn;
        }

    }
}
