/*
 * Builds the stored-procedure call for one acceptance record held in Item and linked through
 * RenoID. SQLParamters picks the insert, update, delete, filter, GetMaxNum or GetSNum procedure,
 * then attaches all ten Item fields as typed parameters. Filter and GetMaxNum also send a
 * condition from GetFilterFields, built from IID and SQLEx.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.TELTEVIA;
namespace RuleDataAchieve.HSPR
{
public  class RDAHSPRRenoCustAccept
{
    private TbHSPRRenoCustAccept mItem;
    public RDAHSPRRenoCustAccept()
    {
        Item = new TbHSPRRenoCustAccept();
    }
    public TbHSPRRenoCustAccept Item
    {
        set { mItem = value; }
        get { return mItem; }
    }

    #region Parmter SQL Object
    public DbParamters SQLParamters(DbParamtersEnum Type)
    {
        StringBuilder SQLStr = new StringBuilder("");
        DbParamters dParam = new DbParamters();
        string FilterValue = "";
        // This switch has no UpdateState case. UpdateState and any other value without a case pass
        // through with no CommandText set by this method, and still get all field parameters.
        switch (Type)
        {
            case DbParamtersEnum.Insert:
                dParam.CommandText = "Proc_HSPR_RenoCustAccept_Insert";
                dParam.CommandType = System.Data.CommandType.StoredProcedure;
                dParam.ProcParamters = "@IID,@CommID,@RenoID,@AcceptDep,@AcceptMan,@AcceptDate,@AcceptViews,@Memo,@AcceptSNum,@IsQualified";
                break;
            case DbParamtersEnum.Update:
                dParam.CommandText = "Proc_HSPR_RenoCustAccept_Update";
                dParam.CommandType = System.Data.CommandType.StoredProcedure;
                dParam.ProcParamters = "@IID,@CommID,@RenoID,@AcceptDep,@AcceptMan,@AcceptDate,@AcceptViews,@Memo,@AcceptSNum,@IsQualified";
                break;
            case DbParamtersEnum.Delete:
                dParam.CommandText = "Proc_HSPR_RenoCustAccept_Delete";
                dParam.CommandType = System.Data.CommandType.StoredProcedure;
                dParam.ProcParamters = "@IID";
                break;
            case DbParamtersEnum.Filter:
                dParam.CommandText = "Proc_HSPR_RenoCustAccept_Filter";
                dParam.CommandType = System.Data.CommandType.StoredProcedure;
                dParam.ProcParamters = "@SQLEx";
                FilterValue = GetFilterFields();
                dParam.Add("SQLEx", FilterValue, 1000);
                break;
            case DbParamtersEnum.GetMaxNum:
                 dParam.CommandText = "Proc_HSPR_RenoCustAccept_GetMaxNum";
                 dParam.CommandType = System.Data.CommandType.StoredProcedure;
                 dParam.ProcParamters = "@CommID,@SQLEx";
                 FilterValue = GetFilterFields();
                 dParam.Add("SQLEx", FilterValue, 1000);
                break;
            // GetSNum names @CommID and @RenoID and adds no @SQLEx. It depends only on those two
            // Item fields, not on GetFilterFields.
            case DbParamtersEnum.GetSNum:
                 dParam.CommandText = "Proc_HSPR_RenoCustAccept_GetSNum";
                 dParam.CommandType = System.Data.CommandType.StoredProcedure;
                 dParam.ProcParamters = "@CommID,@RenoID";
                break;

            
           
        }
     
        
        // Added from Item for every operation. IID and CommID go as Int, and RenoID as BigInt.
        dParam.Add("IID", Item.IID, System.Data.SqlDbType.Int);
        dParam.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
        dParam.Add("RenoID", Item.RenoID, System.Data.SqlDbType.BigInt);
        dParam.Add("AcceptDep", Item.AcceptDep, 20);
        dParam.Add("AcceptMan", Item.AcceptMan, 20);
        dParam.Add("AcceptDate", Item.AcceptDate, System.Data.SqlDbType.DateTime);
        dParam.Add("AcceptViews", Item.AcceptViews, 100);
        dParam.Add("Memo", Item.Memo, 100);
        dParam.Add("AcceptSNum", Item.AcceptSNum, System.Data.SqlDbType.Int);
        dParam.Add("IsQualified", Item.IsQualified, System.Data.SqlDbType.Int);
        return dParam;
    }

    /// <summary>
    /// Adds an IID clause for a non-zero IID, so IID 5 gives " And IID='5'". SQLEx is then appended
    /// as written. IID 0 with a null SQLEx gives an empty string.
    /// </summary>
    private  string GetFilterFields()
    {
        StringBuilder SQLStr = new StringBuilder("");

        if (mItem.IID != 0)
        {
            SQLStr.Append(" And IID='" + mItem.IID.ToString() + "'");
        }

        if (mItem.SQLEx != null)
        {
            SQLStr.Append(mItem.SQLEx.ToString());
        }
  

        return SQLStr.ToString();
    }
    #endregion
}
}
