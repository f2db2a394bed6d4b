/*
 * Handles add, update, delete and search requests for automatic fee settings, and OpType picks the
 * branch. The first row of Data is mapped onto a TbHSPRAutoFeeSet model. Its CommID is then
 * overwritten with Bp.LoginCommID, so the login's community replaces whatever CommID the row
 * carried. The three write branches answer the text "true" or "false", depending only on whether
 * the VelneRo call threw. Search answers EasyUI grid JSON, and an OpType that matches no case
 * answers an empty string.
 */
using BusinessRule;
using Common;
using DBComTables.Charges;
using System.Data;
using System.Text;
using TWTools;

namespace Libraries
{
public  class AutoFeeSet: PubInfo
{
    public override string Operate(string OpType, DataTable Data)
    {
        string Result = "";
        EasyUiTree tree = new EasyUiTree();
        DataSet ds = new DataSet();
        // Data must hold at least one row. An empty table throws here, before any try block is
        // reached.
        DataRow rvm = Data.Rows[0];
        StringBuilder stb = new System.Text.StringBuilder();
        int intPageCount, intTotalCount;
        TbHSPRAutoFeeSet tbFeeSet = new TbHSPRAutoFeeSet();
        // ToModel builds the model from the row's columns, so the instance created on the line
        // above is discarded by this assignment.
        tbFeeSet = BaseModel<TbHSPRAutoFeeSet>.ToModel(rvm);
        tbFeeSet.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
        switch (OpType)
        {
            case "add"://新增
                 try
                {
                    // Insert and update use a different connection string from delete and search.
                    // The model is passed by ref, so the call may write values back into tbFeeSet.
                    new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_AutoFeeSet_Base_Insert(ref tbFeeSet);
                    Result = "true"; 
                }
                 catch 
                {                    
                    // The exception is swallowed, and the caller sees only "false", never the
                    // cause.
                    Result = "false";
                }
                break;
            case "update"://更新
                 try
                {
                    new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_AutoFeeSet_Base_Update(ref tbFeeSet);                   
                    Result = "true";
                }
                catch
                {                    
                    Result = "false";
                }
                 
                break;
            case "delete": //删除
                try
                {
                    // No key from the request row is used here; the login's community id is the
                    // only argument given to the delete.
                    new VelneRo(Bp.LoginSQLConnStr).HSPR_AutoFeeSet_Base_Delete(AppGlobal.StrToInt(Bp.LoginCommID));                    
                    Result = "true";
                } 
                catch 
                {                    
                    Result = "false";                    
                }
                break;
            case "search"://查询记录
                int CommId = AppGlobal.StrToInt(Bp.LoginCommID);
                // The fragment starts with " and " so it can be joined to other conditions; for
                // example, community 12 gives " and CommID = 12 ".
                stb.Append(" and CommID = " + CommId + " ");
                string viewName = "view_HSPR_AutoFeeSet_Filter";
                // Page number and page size come from the row's page and rows columns. A missing
                // or non-numeric value throws, because this case has no try block.
                ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out intPageCount, out intTotalCount, stb.ToString(), System.Convert.ToInt32(rvm["page"]), int.Parse(rvm["rows"].ToString()),"CommID",0,viewName,"SetID");
                Result = JSONHelper.ToEasyUiGrid(ds);
                break;
        }
        return Result;
    }
}
}
