/*
 * Handles one request for corporate survey records. The first incoming row is mapped onto a
 * TbCorpSurvey model whose CorpID is forced to the logged-in corporation, and OpType selects the
 * action. add, update and delete call VelneRo and return "true" or "false" depending on whether
 * the call threw. search returns one page of Tb_Corp_Survey as EasyUI grid JSON. An unrecognised
 * OpType returns an empty string.
 */
using System.Data;
using System.Text;
using System.Web.Script.Serialization;
using System;

namespace Libraries
{
    public class CorpSurvey : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string strData = string.Empty;
            EasyUiTree mTree = new EasyUiTree();
            DataSet ds = new DataSet();
            // An empty Data table throws at Rows[0] before any branch runs.
            DataRow dr = Data.Rows[0];
            StringBuilder sb = new StringBuilder();
            string txtKeyWord = string.Empty, nSurveyID = string.Empty;

            if (Data.Columns.Contains("SurveyID"))
            {
                // The survey key is kept as a string and, unlike the IID handlers, is passed to
                // the delete call without numeric conversion.
                nSurveyID = dr["SurveyID"].ToString();
            }
            
            if (Data.Columns.Contains("SurveyHeading"))
            {
                txtKeyWord = dr["SurveyHeading"].ToString();
            }
            
            DBComTables.TELTEVIA.TbCorpSurvey Model = new DBComTables.TELTEVIA.TbCorpSurvey();

            Model = BaseModel<DBComTables.TELTEVIA.TbCorpSurvey>.ToModel(Data.Rows[0]);
            // CorpID is taken from the login, not from the request row. Writes and searches are
            // therefore scoped to the caller's corporation.
            Model.CorpID = AppGlobal.StrToInt(Bp.LoginCorpID);

            switch (OpType)
            {
                #region 添加
                case "add":
                    // The business-rule call runs inside a catch-all, so the caller only sees
                    // "false" for any failure.
                    try
                    {
                        new BusinessRule.VelneRo().Corp_Survey_Insert(ref Model);
                        strData = "true";
                    }
                    catch
                    {
                        strData = "false";
                    }
                    break;
                #endregion

                #region 更新
                case "update":
                    try
                    {
                        new BusinessRule.VelneRo().Corp_Survey_Update(ref Model);
                        strData = "true";
                    }
                    catch
                    {
                        strData = "false";
                    }
                    break;
                #endregion

                #region 删除
                case "delete":
                    try
                    {
                        // An empty nSurveyID is passed when the request has no SurveyID column.
                        new BusinessRule.VelneRo().Corp_Survey_Delete(nSurveyID);
                        strData = "true";
                    }
                    catch
                    {
                        strData = "false";
                    }
                    break;
                #endregion

                #region 查询
                case "search":
                    // Rows with SurveyID 0 are excluded, and the rest are limited to the logged-in
                    // corporation. Each clause begins with AND so they can be appended together.
                    sb.Append(string.Format(" and SurveyID <> 0 AND CorpID = {0} ", Model.CorpID));
                    
                    if (txtKeyWord.Trim() != string.Empty)
                        sb.Append(" AND SurveyHeading like '%" + AppGlobal.ChkStr(txtKeyWord.ToString().Trim()) + "%'");

                    Model.SQLEx = sb.ToString();
                    int pageCount, recordCount;
                    string name = "Tb_Corp_Survey";
                    // page and rows must be present and numeric. Convert.ToInt32 runs outside a
                    // try block, so a bad value throws to the caller. Paging is ordered and keyed
                    // on SurveyID.
                    ds = BaseGetData.GetList(KernelDev.AppKDev.AppWebSettings("SQLContionString").ToString(), out pageCount, out recordCount, sb.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "SurveyID", 1, name, "SurveyID");
                    strData = JSONHelper.ToEasyUiGrid(ds);
                    break;
                #endregion

            }
            return strData;

        }
    }
}
