/*
 * Maintains flow type records and mirrors the file-sharing type handler. add, update and delete
 * act on a single model and return "true" or "false". InsUpdate applies a JSON array of changed
 * rows, updating rows that have a TypeCode and inserting the rest, and stops at the first failure.
 * search returns every Tb_Common_FlowType row for the requested page as EasyUI grid JSON.
 */
using System.Data;
using System.Web.Script.Serialization;
using System.Text;
using System;

namespace Libraries
{
    public class FlowTypeManage : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string strData = "";
            DataSet ds = new DataSet();
            DataRow dr = Data.Rows[0];
            StringBuilder sb = new StringBuilder();
            int pageCount, recordCount;
            string TypeCode = "";
            //取得TypeCode
            if (Data.Columns.Contains("TypeCode"))
            {
                // The TypeCode string is the delete key and is passed through unchanged.
                TypeCode = dr["TypeCode"].ToString();
            }
            DBComTables.Common.TbCommonFlowType Model = new DBComTables.Common.TbCommonFlowType();
           

            if (OpType == "add" || OpType == "update")
            {
                // Only add and update map the request row. The delete, search and InsUpdate
                // branches do not read Model.
                Model = BaseModel<DBComTables.Common.TbCommonFlowType>.ToModel(dr);
                
            }
            switch (OpType)
            {
                    //批量更新
                case "InsUpdate":
                    // The changeRows column must exist in the request row. Each parsed row is
                    // converted to a model on its own.
                    DataTable dtJosn = JSONHelper.JsonToDataTable(dr["changeRows"].ToString());
                    foreach(DataRow row in dtJosn.Rows)
                    {
                        try
                        {
                            DBComTables.Common.TbCommonFlowType modelTemp = new DBComTables.Common.TbCommonFlowType();
                            modelTemp = BaseModel<DBComTables.Common.TbCommonFlowType>.ToModel(row);

                            // An empty TypeCode marks a new type to insert. Any other value is
                            // treated as an existing row to update.
                            if (modelTemp.TypeCode.AsString() != "")
                            {
                                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Common_FlowType_Base_Update(ref modelTemp);
                            }
                            else
                            {
                                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Common_FlowType_Base_Insert(ref modelTemp);
                            }
                            // The result reflects the last row processed, and an empty parsed
                            // table leaves it empty.
                            strData = "true";
                        }
                        catch
                        {
                            strData = "false";
                            // After a failure the loop stops: earlier rows remain saved, later
                            // rows are skipped, and the result is "false".
                            break;
                        }
                    }
                    break;
                //添加
                case "add":
                    try
                    {
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Common_FlowType_Base_Insert(ref Model);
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
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Common_FlowType_Base_Update(ref Model);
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
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Common_FlowType_Base_Delete(TypeCode);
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

                        string name = "Tb_Common_FlowType";
                        // No conditions are added to sb, so all rows are paged. The query is
                        // ordered and keyed on TypeCode, with flag 0.
                        ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sb.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "TypeCode", 0, name, "TypeCode");

                        strData = JSONHelper.ToEasyUiGrid(ds);
                    }
                    break;
            }
            
            return strData;
        }
    }
}
