/*
 * Manages cooperation entries for the logged-in corp through add, update, a checked delete and a
 * paged name search. The first row is always mapped to a TbCorpCooperate, and its CorpID is
 * overwritten from LoginCorpID. That CorpID also scopes both delete and search. Delete first
 * counts matching rows in Tb_Corp_Cooperate for the IID within that corp and removes the entry
 * only when one is found. Write cases return "true" or "false", and search returns EasyUI grid
 * JSON.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using ELBELIA.DBUtility;


namespace Libraries
{
    /// <summary>
    /// 企业动态-企业合作
    /// </summary>
    public class CorpCooperate : PubInfo
    {

        public override string Operate(string OpType, DataTable Data)
        {

            string strReturn = String.Empty;
            EasyUiTree tree = new EasyUiTree();
            DataSet DS = new DataSet();
            DataRow Dr = Data.Rows[0];
            StringBuilder strWhere = new StringBuilder();
            string CooperateName = String.Empty;
            string IID = String.Empty;
            int pageCount = 0;
            int total = 0;

            if (Data.Columns.Contains("IID"))
            {
                IID = Dr["IID"].ToString();
            }
            if (Data.Columns.Contains("CooperateName"))
            {
                CooperateName = Dr["CooperateName"].ToString();
            }

            DBComTables.Corp.TbCorpCooperate Mo = new DBComTables.Corp.TbCorpCooperate();
            // Mapping happens for every OpType, so delete and search can read Mo.CorpID below.
            Mo = BaseModel<DBComTables.Corp.TbCorpCooperate>.ToModel(Data.Rows[0]);
            
            Mo.CorpID = AppGlobal.StrToInt(Bp.LoginCorpID);

            switch (OpType)
            {
                case "add":
                    try
                    {
                        new BusinessRule.VelneRo().Corp_Cooperate_Insert(ref Mo);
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
                        new BusinessRule.VelneRo().Corp_Cooperate_Update(ref Mo);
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
                        // A one-row page (page 1, size 1) is enough, since only the total count is
                        // used.
                        DS = BaseGetData.GetList(KernelDev.AppKDev.AppWebSettings("SQLContionString").ToString(), out pageCount, out total
                            , String.Format(" AND CorpID = {0} AND IID = {1} ", Mo.CorpID, AppGlobal.StrToLong(IID)), 1, 1
                            , "IID", 1, "Tb_Corp_Cooperate", "IID");
                        // A total of 0 means no row with this IID under the caller's CorpID, so
                        // the delete is skipped and "false" returned.
                        if (total > 0)
                        {
                            new BusinessRule.VelneRo().Corp_Cooperate_Delete(AppGlobal.StrToLong( IID) );
                            strReturn = "true";
                        }
                        else
                        {
                            strReturn = "false";
                        }
                    }
                    catch
                    {
                        strReturn = "false";
                    }
                    break;
                case "search":
                    // Search always limits results to the caller's corp, and a non-blank
                    // CooperateName adds a trimmed contains match.
                    strWhere.Append(String.Format(" AND CorpID = {0} ", Mo.CorpID));
                    if (CooperateName.Trim() != String.Empty)
                    {
                        strWhere.Append(" AND CooperateName like '%" + AppGlobal.ChkStr(CooperateName.ToString().Trim()) + "%'");
                    }
                    Mo.SQLEx = strWhere.ToString();
                    string FunID = "Tb_Corp_Cooperate";
                    // page and rows must convert to integers or the exception leaves Operate; IID
                    // is both order and key column.
                    DS = BaseGetData.GetList(KernelDev.AppKDev.AppWebSettings("SQLContionString").ToString(), out pageCount,out total, strWhere.ToString(), Convert.ToInt32(Dr["page"])
                        , Convert.ToInt32(Dr["rows"].ToString())
                        , "IID", 1, FunID, "IID");

                    strReturn = JSONHelper.ToEasyUiGrid(DS);
                    break;
                default:
                    break;
            }

            return strReturn;
        }
    }
}
