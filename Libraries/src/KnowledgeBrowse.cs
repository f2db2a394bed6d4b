/*
 * Handles knowledge-base entries. For add and update, a TbSysKnowledge model is built from the
 * request row, specific fields are overwritten from form columns, and UserCode is taken from the
 * login. add, update and delete call VelneRo and report "true" or "false". search filters by name,
 * organisation category prefix and general type, then returns a page of view_Sys_Knowledge_Filter
 * as EasyUI grid JSON.
 */
using System.Data;
using System.Web.Script.Serialization;
using System.Text;
using System;

namespace Libraries
{
    public class KnowledgeBrowse : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string strData = "";
            EasyUiTree mTree = new EasyUiTree();
            DataSet ds = new DataSet();
            DataRow dr = Data.Rows[0];
            StringBuilder sb = new StringBuilder();
            int pageCount, recordCount;
            string KnowID = "";

            //取得KnowID
            if (Data.Columns.Contains("KnowID"))
            {
                // KnowID is the delete key and is converted with StrToLong.
                KnowID = dr["KnowID"].ToString();
            }
            DBComTables.Sys.TbSysKnowledge Model = new DBComTables.Sys.TbSysKnowledge();
            //赋值
            if (OpType == "add" || OpType == "update")
            {
                // OrganCode, KnowDate, CommID and KnowName must all exist as columns, along with
                // xxgg, which supplies KnowContent. A missing column throws outside the try
                // blocks.
                Model = BaseModel<DBComTables.Sys.TbSysKnowledge>.ToModel(dr);
                Model.OrganCode = dr["OrganCode"].ToString();
                Model.KnowDate = dr["KnowDate"].ToString();
                // CommID is converted from text with StrToInt, not taken as mapped by ToModel.
                Model.CommID = AppGlobal.StrToInt(dr["CommID"].ToString());
                Model.KnowName = dr["KnowName"].ToString();
                Model.KnowContent = dr["xxgg"].ToString();
                // UserCode comes from the login session, so the request cannot set who owns the
                // entry.
                Model.UserCode = Bp.LoginUserCode;
                Model.KnowDate = dr["KnowDate"].ToString();
            }
            switch (OpType)
            {
                //添加
                case "add":
                    try
                    {
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Sys_Knowledge_Base_Insert(ref Model);
                        strData = "true";
                    }
                    catch
                    {
                        strData = "false";
                    }
                    break;
                //更新
                case "update":
                    try
                    {
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Sys_Knowledge_Base_Update(ref Model);
                        strData = "true";
                    }
                    catch
                    {
                        strData = "false";
                    }
                    break;
                //删除
                case "delete":
                    try
                    {
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Sys_Knowledge_Base_Delete(AppGlobal.StrToLong(KnowID));
                        strData = "true";
                    }
                    catch
                    {
                        strData = "false";
                    }
                    break;
                //查询
                case "search":
                    {
                        //机构节点
                        string sOrganCode = Bp.LoginOrganCode;
                        if (sOrganCode == "")
                        {
                            sOrganCode = TypeRule.GardaLio.BlocCode;
                        }
                        //关键字
                        if (dr.Table.Columns.Contains("KnowName") && dr["KnowName"].ToString() != "")
                        {
                            // KnowName is a contains match on both sides of the value.
                            sb.Append(" And KnowName like '%" + AppGlobal.ChkStr(dr["KnowName"].ToString()) + "%'");
                        }
                        //机构知识分类
                        if (dr.Table.Columns.Contains("KnowTypeCode") && dr["KnowTypeCode"].ToString() != "")
                        {
                            // KnowTypeCode is a prefix match. For example, "01" selects codes such
                            // as "01" and "0105", but not "1001".
                            sb.Append(" And KnowTypeCode like '" + AppGlobal.ChkStr(dr["KnowTypeCode"].ToString()) + "%'");
                        }
                        //通用知识分类
                        if (dr.Table.Columns.Contains("TypeCode") && dr["TypeCode"].ToString() != "")
                        {
                            // The value is converted to an integer, and ISNULL treats a missing
                            // TypeCode as 0. A request TypeCode that converts to 0 therefore also
                            // selects entries that have no type.
                            sb.Append(" And Isnull(TypeCode,0)= " + AppGlobal.StrToInt(dr["TypeCode"].ToString()));
                        }

                        string name = "view_Sys_Knowledge_Filter";
                        // The sort string combines KnowTypeCode ascending with KnowDate. The key
                        // column is KnowID.
                        ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sb.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "KnowTypeCode ASC,KnowDate ", 1, name, "KnowID");
                        strData = JSONHelper.ToEasyUiGrid(ds);
                    }
                    break;
            }
            return strData;
        }
    }
}
