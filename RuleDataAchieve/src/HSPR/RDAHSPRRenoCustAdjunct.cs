/*
 * Builds the stored-procedure call for one file record held in Item: name, path, extension and
 * size, keyed by the string AdjunctCode and linked through RenoID. SQLParamters supports Insert,
 * Update, Delete by AdjunctCode, DeleteMain by RenoID, and Filter. All seven Item fields are
 * attached for every operation. GetFilterFields builds the filter condition from AdjunctCode and
 * SQLEx.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.TELTEVIA;
namespace RuleDataAchieve.HSPR
{
public  class RDAHSPRRenoCustAdjunct
{
    private TbHSPRRenoCustAdjunct mItem;
    public RDAHSPRRenoCustAdjunct()
    {
        Item = new TbHSPRRenoCustAdjunct();
    }
    public TbHSPRRenoCustAdjunct Item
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
        // This switch has no GetMaxNum case. Like UpdateState, GetMaxNum leaves CommandText
        // unassigned by this method.
        switch (Type)
        {
            case DbParamtersEnum.Insert:
                dParam.CommandText = "Proc_HSPR_RenoCustAdjunct_Insert";
                dParam.CommandType = System.Data.CommandType.StoredProcedure;
                dParam.ProcParamters = "@AdjunctCode,@CommID,@RenoID,@AdjunctName,@FilPath,@FileExName,@FileSize";
                break;
            case DbParamtersEnum.Update:
                dParam.CommandText = "Proc_HSPR_RenoCustAdjunct_Update";
                dParam.CommandType = System.Data.CommandType.StoredProcedure;
                dParam.ProcParamters = "@AdjunctCode,@CommID,@RenoID,@AdjunctName,@FilPath,@FileExName,@FileSize";
                break;
            case DbParamtersEnum.Delete:
                dParam.CommandText = "Proc_HSPR_RenoCustAdjunct_Delete";
                dParam.CommandType = System.Data.CommandType.StoredProcedure;
                dParam.ProcParamters = "@AdjunctCode";
                break;
            // DeleteMain names @RenoID rather than @AdjunctCode, so this call is keyed by
            // Item.RenoID.
            case DbParamtersEnum.DeleteMain:
                dParam.CommandText = "Proc_HSPR_RenoCustAdjunct_DeleteMain";
                dParam.CommandType = System.Data.CommandType.StoredProcedure;
                dParam.ProcParamters = "@RenoID";
                break;
            case DbParamtersEnum.Filter:
                dParam.CommandText = "Proc_HSPR_RenoCustAdjunct_Filter";
                dParam.CommandType = System.Data.CommandType.StoredProcedure;
                dParam.ProcParamters = "@SQLEx";
                FilterValue = GetFilterFields();
                dParam.Add("SQLEx", FilterValue, 1000);
                break;
            case DbParamtersEnum.UpdateState:
                break;
        }
     
        
        dParam.Add("AdjunctCode", Item.AdjunctCode, 20);
        dParam.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
        dParam.Add("RenoID", Item.RenoID, System.Data.SqlDbType.BigInt);
        dParam.Add("AdjunctName", Item.AdjunctName, 100);
        dParam.Add("FilPath", Item.FilPath, 300);
        dParam.Add("FileExName", Item.FileExName, 10);
        // FileSize goes as Decimal. FileExName is passed with length 10 and FilPath with 300.
        dParam.Add("FileSize", Item.FileSize, System.Data.SqlDbType.Decimal);
        return dParam;
    }

    /// <summary>
    /// AdjunctCode is checked for null rather than zero. Single quotes in it are doubled, so the
    /// code AB'1 becomes 'AB''1', and the column is qualified with Tb_HSPR_RenoCustAdjunct. SQLEx
    /// is appended afterwards, unchanged.
    /// </summary>
    private  string GetFilterFields()
    {
        StringBuilder SQLStr = new StringBuilder("");

        if (mItem.AdjunctCode != null)
        {
            SQLStr.Append(" And Tb_HSPR_RenoCustAdjunct.AdjunctCode='" + mItem.AdjunctCode.ToString().Replace("'", "''") + "'");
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
