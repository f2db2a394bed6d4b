/*
 * Manages paper types through the same Operate entry point, reading the request from the first row
 * of Data. Besides single add, update and delete, InsUpdate takes a JSON batch in changeRows and
 * decides row by row whether to update or insert, depending on whether TypeCode is filled. Search
 * pages Tb_Common_PaperType ordered by TypeCode and returns EasyUI grid JSON, while write
 * operations answer "true" or "false".
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using Newtonsoft.Json;
using BusinessRule;
using DBComTables.Common;
using System.Web.SessionState;

namespace Libraries
{
    public class PaperTypeManage : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string txt = "";
            DataSet easyNdItem = new DataSet();

            DataRow easyrow = Data.Rows[0];

            StringBuilder strWhere = new StringBuilder();//where条件

            int pages, records;

            string typecode = "";
            // typecode is read only by the delete branch and stays empty when the column is
            // absent.
            if (Data.Columns.Contains("TypeCode"))
            {
                typecode = easyrow["TypeCode"].ToString();
            }

            TbCommonPaperType ptype = new TbCommonPaperType();
            // Only add and update build ptype from the row; the batch path builds its own models
            // per row.
            if (OpType == "add" || OpType == "update")
            {
                ptype = TbCommonPaperType.ToModel(easyrow);

            }
            switch (OpType)
            {
                case "InsUpdate":
                    // changeRows must be present, otherwise reading it throws outside any try
                    // block.
                    DataTable modifyDataTable = JSONHelper.JsonToDataTable(easyrow["changeRows"].ToString());

                    // Rows are written in order, each with its own VelneRo. The first exception
                    // sets "false" and stops the loop, so earlier rows stay written: with three
                    // rows where the second fails, only the first is saved. An empty batch leaves
                    // txt as "".
                    foreach (DataRow row in modifyDataTable.Rows)
                    {
                        try
                        {
                            TbCommonPaperType p = new TbCommonPaperType();
                            p = TbCommonPaperType.ToModel(row);
                            // A filled TypeCode marks an existing type to update, and a blank one
                            // marks a new type to insert.
                            if (p.TypeCode.AsString() != "") //修改                            
                            {
                                VelneRo busin = new VelneRo(Bp.LoginSQLConnStr);
                                busin.Common_PaperType_Base_Update(ref p);
                            }
                            else //新增
                            {
                                VelneRo busin = new VelneRo(Bp.LoginSQLConnStr);
                                busin.Common_PaperType_Base_Insert(ref p);
                            }
                            txt = "true";
                        }
                        catch
                        {
                            txt = "false";
                            break;
                        }
                    }
                    break;
                case "add"://新增
                    #region
                    try
                    {
                        VelneRo busin = new VelneRo(Bp.LoginSQLConnStr);
                        busin.Common_PaperType_Base_Insert(ref ptype);
                        txt = "true";
                    }
                    catch
                    {
                        txt = "false";
                    }
                    #endregion
                    break;
                case "update"://更新
                    #region
                    try
                    {
                        VelneRo busin = new VelneRo(Bp.LoginSQLConnStr);
                        busin.Common_PaperType_Base_Update(ref ptype);
                        txt = "true";
                    }
                    catch
                    {
                        txt = "false";
                    }
                    #endregion
                    break;
                case "delete":
                    #region
                    try
                    {
                        VelneRo busin = new VelneRo(Bp.LoginSQLConnStr);
                        // Deletion is keyed by TypeCode alone.
                        busin.Common_PaperType_Base_Delete(typecode);
                        txt = "true";
                    }
                    catch
                    {
                        txt = "false";
                    }
                    #endregion
                    break;
                case "search":
                    #region 自定义sql实现查询

                    string nIID = Bp.LoginOrganCode;
                    if (nIID == "")
                        nIID = TypeRule.GardaLio.BlocCode;

                    String strsql = "Tb_Common_PaperType";
                    // strWhere is still empty here, so every type is listed; the page and rows
                    // columns pick the page, and TypeCode serves as both sort field and key.
                    easyNdItem = BaseGetData.GetList(Bp.LoginSQLConnStr, out pages, out records, strWhere.ToString(), Convert.ToInt32(easyrow["page"]), Convert.ToInt32(easyrow["rows"].ToString()), "TypeCode", 0, strsql, "TypeCode");
                    txt = JSONHelper.ToEasyUiGrid(easyNdItem);
                    #endregion
                    break;
            }

            return txt;
        }
    }
}
