/*
 * Adds, updates or deletes corporation contact records. Add and update map the first row onto the
 * model and set CorpID from the login. Delete uses only the ContractID column. Every exception is
 * swallowed and reported as "false", so callers get no detail, and an unknown OpType returns "".
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using DBComTables;
using BusinessRule;
using Common;
using DBComTables.Corp;

namespace Libraries
{
    public class CorpContactBrowse : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string xresult = "";//返回值
            DataSet xds = new DataSet();//存放一个表数据
            DataRow xdr = Data.Rows[0];//获取TABLE

            System.Text.StringBuilder msg = new System.Text.StringBuilder();

            string id = "";
            // ContractID is optional. Without it, id stays "" and delete passes whatever
            // AppGlobal.StrToInt returns for the empty string.
            if (Data.Columns.Contains("ContractID"))
            {
                id = xdr["ContractID"].ToString();
            }


            TbCorpContact model = new TbCorpContact();


            // Only add and update need the full row mapped, so a delete request can carry just the
            // ID.
            if (OpType == "add" || OpType == "update")
            {
                model = BaseModel<TbCorpContact>.ToModel(xdr);
                // CorpID always comes from the login, overriding any CorpID column in the row.
                model.CorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            }
            switch (OpType)
            {
                case "add":
                    //执行新增逻辑成功执行后返回true，否则false
                    try
                    {
                        // These VelneRo calls pass no connection string, unlike the community
                        // handlers, which pass Bp.LoginSQLConnStr.
                        VelneRo m_BusinRule = new VelneRo();
                        m_BusinRule.Corp_Contact_Insert(ref model);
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
                        VelneRo m_BusinRule = new VelneRo();
                        m_BusinRule.Corp_Contact_Update(ref model);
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
                        VelneRo m_BusinRule = new VelneRo();
                        m_BusinRule.Corp_Contact_Delete(AppGlobal.StrToInt(id));
                        xresult = "true";
                    }
                    catch
                    {
                        xresult = "false";
                    }
                    break;
            }
            return xresult;
        }
    }
}
