/*
 * Builds the stored-procedure call for one HSPR audit record held in Item and linked through
 * RenoID. SQLParamters chooses the insert, update, delete, filter or max-number procedure, then
 * adds all eight Item fields as typed parameters. Filter and GetMaxNum also get @SQLEx from
 * GetFilterFields.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.TELTEVIA;
namespace RuleDataAchieve.HSPR
{
public  class RDAHSPRRenoCustAudit
{
    private TbHSPRRenoCustAudit mItem;
    public RDAHSPRRenoCustAudit()
    {
        Item = new TbHSPRRenoCustAudit();
    }
    public TbHSPRRenoCustAudit Item
    {
        set { mItem = value; }
        get { return mItem; }
    }

    #region Parmter SQL Object
    /// <summary>
    /// UpdateState has an empty case. Like any unlisted value, it returns a descriptor holding only
    /// the field parameters, with no procedure name set here.
    /// </summary>
    public DbParamters SQLParamters(DbParamtersEnum Type)
    {
        StringBuilder SQLStr = new StringBuilder("");
        DbParamters dParam = new DbParamters();
        string FilterValue = "";
        switch (Type)
        {
            case DbParamtersEnum.Insert:
                dParam.CommandText = "Proc_HSPR_RenoCustAudit_Insert";
                dParam.CommandType = System.Data.CommandType.StoredProcedure;
                dParam.ProcParamters = "@IID,@CommID,@RenoID,@AuditDep,@AuditMan,@AuditDate,@AuditViews,@Memo";
                break;
            case DbParamtersEnum.Update:
                dParam.CommandText = "Proc_HSPR_RenoCustAudit_Update";
                dParam.CommandType = System.Data.CommandType.StoredProcedure;
                dParam.ProcParamters = "@IID,@CommID,@RenoID,@AuditDep,@AuditMan,@AuditDate,@AuditViews,@Memo";
                break;
            case DbParamtersEnum.Delete:
                dParam.CommandText = "Proc_HSPR_RenoCustAudit_Delete";
                dParam.CommandType = System.Data.CommandType.StoredProcedure;
                dParam.ProcParamters = "@IID";
                break;
            case DbParamtersEnum.Filter:
                dParam.CommandText = "Proc_HSPR_RenoCustAudit_Filter";
                dParam.CommandType = System.Data.CommandType.StoredProcedure;
                dParam.ProcParamters = "@SQLEx";
                FilterValue = GetFilterFields();
                dParam.Add("SQLEx", FilterValue, 1000);
                break;
            case DbParamtersEnum.GetMaxNum:
                 dParam.CommandText = "Proc_HSPR_RenoCustAudit_GetMaxNum";
                 dParam.CommandType = System.Data.CommandType.StoredProcedure;
                 // Needs CommID from Item, which is named here and added below with the other
                 // fields.
                 dParam.ProcParamters = "@CommID,@SQLEx";
                 FilterValue = GetFilterFields();
                 dParam.Add("SQLEx", FilterValue, 1000);
                break;
            case DbParamtersEnum.UpdateState:
                break;
        }
     
        
        // Added after the switch for every operation, so Item must be non-null.
        dParam.Add("IID", Item.IID, System.Data.SqlDbType.Int);
        dParam.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
        dParam.Add("RenoID", Item.RenoID, System.Data.SqlDbType.BigInt);
        dParam.Add("AuditDep", Item.AuditDep, 20);
        dParam.Add("AuditMan", Item.AuditMan, 20);
        dParam.Add("AuditDate", Item.AuditDate, System.Data.SqlDbType.DateTime);
        dParam.Add("AuditViews", Item.AuditViews, 100);
        dParam.Add("Memo", Item.Memo, 100);

        return dParam;
    }

    /// <summary>
    /// IID 0 is treated as no key, so only SQLEx, appended unchanged, remains, and a null SQLEx
    /// then gives an empty string. IID 12 gives " And IID='12'" before any SQLEx text.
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
