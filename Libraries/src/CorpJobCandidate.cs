/*
 * Handles resume submissions for the logged-in corp through add, update, delete and a paged search
 * on the zwgw column. The first row is mapped to a TbCorpJobCandidate and given the caller's
 * CorpID, which the search filter reuses. Write cases return "true" or "false" depending on
 * whether the VelneRo call threw, and search returns EasyUI grid JSON.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using ELBELIA.DBUtility;


namespace Libraries
{
    /// <summary>
    /// 企业动态-企业招贤-个人投递简历
    /// </summary>
    public class CorpJobCandidate : PubInfo
    {

        public override string Operate(string OpType, DataTable Data)
        {

            string strReturn = String.Empty;
            EasyUiTree tree = new EasyUiTree();
            DataSet DS = new DataSet();
            DataRow Dr = Data.Rows[0];
            StringBuilder strWhere = new StringBuilder();
            string zwgw = String.Empty;
            string IID = String.Empty;
            int pageCount = 0;
            int total = 0;

            // IID and zwgw are optional; a missing column leaves an empty string, which delete or
            // search then uses as it is.
            if (Data.Columns.Contains("IID"))
            {
                IID = Dr["IID"].ToString();
            }
            if (Data.Columns.Contains("zwgw"))
            {
                zwgw = Dr["zwgw"].ToString();
            }

            DBComTables.Corp.TbCorpJobCandidate Mo = new DBComTables.Corp.TbCorpJobCandidate();
            // Mapping runs for every OpType, though delete uses only IID.
            Mo = BaseModel<DBComTables.Corp.TbCorpJobCandidate>.ToModel(Data.Rows[0]);

            Mo.CorpID = AppGlobal.StrToInt(Bp.LoginCorpID);

            switch (OpType)
            {
                case "add":
                    try
                    {
                        new BusinessRule.VelneRo().Corp_JobCandidate_Insert(ref Mo);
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
                        new BusinessRule.VelneRo().Corp_JobCandidate_Update(ref Mo);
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
                        // The key is passed as a ChkStr-processed string, not converted to a
                        // number as in the corp news handlers.
                        new BusinessRule.VelneRo().Corp_JobCandidate_Delete(AppGlobal.ChkStr(IID) );
                        strReturn = "true";
                    }
                    catch
                    {
                        strReturn = "false";
                    }
                    break;
                case "search":
                    // A non-blank zwgw adds a trimmed contains match on top of the CorpID scope.
                    strWhere.Append(String.Format(" AND CorpID = {0} ", Mo.CorpID));
                    if (zwgw.Trim() != String.Empty)
                    {
                        strWhere.Append(" AND zwgw like '%" + AppGlobal.ChkStr(zwgw.ToString().Trim()) + "%'");
                    }
                    Mo.SQLEx = strWhere.ToString();
                    string FunID = "Tb_Corp_JobCandidate";

                    // page and rows must be present and numeric; Convert.ToInt32 throws otherwise,
                    // outside any try, so the exception leaves Operate.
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
