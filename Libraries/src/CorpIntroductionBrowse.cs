/*
 * Manages corporation introduction records: add, update and delete of single records, plus a paged
 * search. Add and update map the first row onto the model, take the content from the "xxgg" column
 * and set CorpID from the login. Search builds an organ-scoped filter over
 * view_Common_CommonInfo_Filter. It returns EasyUI grid JSON, while the other operations return
 * "true" or "false" with every exception swallowed.
 */
using System;
using System.Data;
using DBComTables;
using BusinessRule;
using Common;
using DBComTables.Corp;

namespace Libraries
{
    public class CorpIntroductionBrowse : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string xresult = "";//返回值
            DataSet xds = new DataSet();//存放一个表数据
            DataRow xdr = Data.Rows[0];//获取TABLE

            System.Text.StringBuilder msg = new System.Text.StringBuilder();

            int pageCount = 0;
            int recordCount = 0;
            string id = "";
            // InfoID is optional. Without it, delete passes whatever AppGlobal.StrToLong returns
            // for "".
            if (Data.Columns.Contains("InfoID"))
            {
                id = xdr["InfoID"].ToString();
            }

            TbCorpIntroduction model = new TbCorpIntroduction();

            if (OpType == "add" || OpType == "update")
            {
                model = BaseModel<TbCorpIntroduction>.ToModel(xdr);
                // The content comes from the "xxgg" column, not from a field mapped by name. This
                // indexing is outside the try blocks, so a row without that column throws out of
                // Operate.
                model.InfoContent = xdr["xxgg"].ToString();
                model.CorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            }
            switch (OpType)
            {
                case "add":
                    //执行新增逻辑成功执行后返回true，否则false
                    try
                    {
                        VelneRo busiBRule = new VelneRo();
                        busiBRule.Corp_Introduction_Base_Insert(ref model);
                        xresult = "true";
                    }
                    catch
                    {
                        xresult = "false";
                    }
                    break;
                case "update":
                    try
                    {
                        VelneRo busiBRule = new VelneRo();
                        busiBRule.Corp_Introduction_Base_Update(ref model);
                        xresult = "true";
                    }
                    catch
                    {
                        xresult = "false";
                    }
                    break;
                case "delete":
                    try
                    {
                        VelneRo busiBRule = new VelneRo();
                        busiBRule.Corp_Introduction_Base_Delete(AppGlobal.StrToLong(id));
                        xresult = "true";
                    }
                    catch
                    {
                        xresult = "false";
                    }
                    break;
                case "search":

                    string organCode = Bp.LoginOrganCode;
                    // An empty login organ code falls back to the bloc code, so the search is
                    // always limited to a single organ.
                    if (organCode == "")
                    {
                        organCode = TypeRule.GardaLio.BlocCode;
                    }
                    msg.Append(" and OrganCode = '" + organCode + "' ");

                    if (xdr.Table.Columns.Contains("TypeCode") && xdr["TypeCode"].ToString() != "")
                    {
                        // TypeCode is an exact match, while Title below is a substring match
                        // through LIKE.
                        msg.Append(" And TypeCode = '" + AppGlobal.ChkStr(xdr["TypeCode"].ToString()) + "' ");
                    }

                    if (xdr.Table.Columns.Contains("Title") && xdr["Title"].ToString() != "")
                    {
                        msg.Append(" And Title like '%" + AppGlobal.ChkStr(xdr["Title"].ToString()) + "%'");
                    }

                    string pageTableName = "view_Common_CommonInfo_Filter";
                    // Reads page and rows from the row, sorts on IssueDate with the flag 0 (the
                    // community lists pass 1), and uses IID as the key.
                    xds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, msg.ToString(),
                                              Convert.ToInt32(xdr["page"]), Convert.ToInt32(xdr["rows"].ToString()),
                                              "IssueDate", 0, pageTableName, "IID");

                    xresult = JSONHelper.ToEasyUiGrid(xds);//列表

                    break;
            }

            return xresult;
        }
    }
}
