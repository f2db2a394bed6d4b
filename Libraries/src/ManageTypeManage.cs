/*
 * Maintains the list of rule-and-regulation types, keyed by TypeCode, reading every input from the
 * first row of the table passed in. Single add, update and delete calls each report "true" or
 * "false". Batch editing goes through InsUpdate, which applies a JSON list of changed grid rows
 * one at a time. Search returns all types, unfiltered and in pages, as EasyUI grid JSON. Data
 * access goes through the object opened on the login connection string from Bp.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using BusinessRule;
using TypeRule;

namespace Libraries
{
    /// <summary>
    /// 制度类型管理
    /// </summary>
    public class ManageTypeManage : PubInfo
    {
        #region 操作

        public override string Operate(string OpType, DataTable Data)
        {
            string Result = "";
            
            DataSet DS = new DataSet();
            int pageCount, recordCount;
            
            DataRow Dr = Data.Rows[0];
            StringBuilder sb = new StringBuilder();
            string code = "";
            // The type code keys the delete branch. It stays empty when the column is absent, and
            // that empty code is still passed to the delete call.
            if (Data.Columns.Contains("TypeCode"))
            {
                code = Dr["TypeCode"].ToString();
            }
            DBComTables.Common.TbCommonManageSystemType TbMantype = new DBComTables.Common.TbCommonManageSystemType();
            if (OpType == "add" || OpType == "update")
            {
                TbMantype = BaseModel<DBComTables.Common.TbCommonManageSystemType>.ToModel(Dr);
                
            }
            
            switch (OpType)
            {
                case "InsUpdate":
                    // The changeRows column holds a JSON array of edited grid rows, turned into a
                    // table with one row per changed type. If the array is empty, no loop runs and
                    // Result stays "".
                    DataTable dtUpTypes = JSONHelper.JsonToDataTable(Dr["changeRows"].ToString());
                    foreach (DataRow dr in dtUpTypes.Rows)
                    {
                        try
                        {
                            DBComTables.Common.TbCommonManageSystemType TbM = new DBComTables.Common.TbCommonManageSystemType();
                            TbM = BaseModel<DBComTables.Common.TbCommonManageSystemType>.ToModel(dr);
                            // A row that already carries a TypeCode updates the existing type. A
                            // row with a blank code is treated as new and inserted.
                            if (TbM.TypeCode.AsString() != "")
                            {
                                //修改前
                                new VelneRo(Bp.LoginSQLConnStr).Common_ManageSystemType_Base_Update(ref TbM);
                            }
                            else
                            {
                                new VelneRo(Bp.LoginSQLConnStr).Common_ManageSystemType_Base_Insert(ref TbM);
                            }
                            Result = "true";
                        }
                        catch
                        {
                            // Stops at the first failing row and returns "false" at once. Rows
                            // processed before it are already saved and are not rolled back.
                            Result = "false";
                            return Result;
                        }
                    }
                    break;

                case "add":
                    try
                    {
                        new VelneRo(Bp.LoginSQLConnStr).Common_ManageSystemType_Base_Insert(ref TbMantype);
                        Result = "true";
                    }
                    catch
                    {
                        Result = "false";
                    }

                    break;
                case "update":
                    try
                    {
                        new VelneRo(Bp.LoginSQLConnStr).Common_ManageSystemType_Base_Update(ref TbMantype);
                        Result = "true";
                    }
                    catch
                    {
                        Result = "false";
                    }
                    break;
                case "delete":
                    try
                    {
                        new VelneRo(Bp.LoginSQLConnStr).Common_ManageSystemType_Base_Delete(code);
                        Result = "true";
                    }
                    catch
                    {
                        Result = "false";
                    }
                    break;
                case "search":
                    string OrganCode = Bp.LoginOrganCode;
                    if (OrganCode == "")
                    {
                        OrganCode = GardaLio.BlocCode;
                    }
                    
                        
               
                    string EntityName = "Tb_Common_ManageSystemType";
                    // The filter builder is never appended to in this class, so the condition is
                    // empty and every type is listed, sorted on TypeCode.
                    DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sb.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString())
                          , "TypeCode", 0, EntityName, "TypeCode");

                    
                    Result = JSONHelper.ToEasyUiGrid(DS);
                    break;

            }
            return Result;
        }

        #endregion
    }
}
