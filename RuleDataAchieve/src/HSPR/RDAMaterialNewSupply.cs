/*
 * Builds the stored-procedure call for one supplier record held in Item, with company name,
 * contact, address and similar fields. SQLParamters maps each operation to a
 * Proc_Material_NewSupply procedure, then attaches all ten Item fields. Filter and the
 * max-SupplyID lookup also send a condition from GetFilterFields, built from SupplyID and SQLEx.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
namespace RuleDataAchieve.HSPR
{
public  class RDAMaterialNewSupply
{
    private DBComTables.TELTEVIA.TbMaterialNewSupply mItem;
    public RDAMaterialNewSupply()
    {
        Item = new DBComTables.TELTEVIA.TbMaterialNewSupply();
    }
    public DBComTables.TELTEVIA.TbMaterialNewSupply Item
    {
        get { return mItem; }
        set { mItem = value; }
    }

    #region Parmter SQL Object
    public DbParamters SQLParamters(DbParamtersEnum Type)
    {
        StringBuilder SQLStr = new StringBuilder("");
        DbParamters dParam = new DbParamters();
        string FilterValue = "";
        // UpdateState breaks with nothing set. As with any value lacking a case, only the field
        // parameters below are present.
        switch (Type)
        {
            case DbParamtersEnum.Insert:
                dParam.CommandText = "Proc_Material_NewSupply_Insert";
                dParam.CommandType = System.Data.CommandType.StoredProcedure;
                dParam.ProcParamters = "@SupplyID,@CommID,@CorpName,@CorpProperty,@Linkman,@Telephone,@Address,@Production,@Appraise,@Memo";
                break;
            case DbParamtersEnum.Update:
                dParam.CommandText = "Proc_Material_NewSupply_Update";
                dParam.CommandType = System.Data.CommandType.StoredProcedure;
                dParam.ProcParamters = "@SupplyID,@CommID,@CorpName,@CorpProperty,@Linkman,@Telephone,@Address,@Production,@Appraise,@Memo";
                break;
            case DbParamtersEnum.Delete:
                dParam.CommandText = "Proc_Material_NewSupply_Delete";
                dParam.CommandType = System.Data.CommandType.StoredProcedure;
                dParam.ProcParamters = "@SupplyID";
                break;
            case DbParamtersEnum.Filter:
                dParam.CommandText = "Proc_Material_NewSupply_Filter";
                dParam.CommandType = System.Data.CommandType.StoredProcedure;
                dParam.ProcParamters = "@SQLEx";
                FilterValue = GetFilterFields();
                dParam.Add("SQLEx", FilterValue, 1000);
                break;
            case DbParamtersEnum.GetMaxNum:
                 // In this class, the GetMaxNum operation maps to a procedure ending in
                 // GetMaxSupplyID, so the enum value and the procedure name differ.
                 dParam.CommandText = "Proc_Material_NewSupply_GetMaxSupplyID";
                 dParam.CommandType = System.Data.CommandType.StoredProcedure;
                 dParam.ProcParamters = "@CommID,@SQLEx";
                 FilterValue = GetFilterFields();
                 dParam.Add("SQLEx", FilterValue, 1000);
                break;
            case DbParamtersEnum.UpdateState:
                break;
        }
     
        
        // Every field is added for every operation. The seven text fields from CorpName to
        // Appraise share length 50, and Memo has 200.
        dParam.Add("SupplyID", Item.SupplyID, System.Data.SqlDbType.BigInt);
        dParam.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
        dParam.Add("CorpName", Item.CorpName, 50);
        dParam.Add("CorpProperty", Item.CorpProperty, 50);
        dParam.Add("Linkman", Item.Linkman, 50);
        dParam.Add("Telephone", Item.Telephone, 50);
        dParam.Add("Address", Item.Address, 50);
        dParam.Add("Production", Item.Production, 50);
        dParam.Add("Appraise", Item.Appraise, 50);
        dParam.Add("Memo", Item.Memo, 200);

        return dParam;
    }

    /// <summary>
    /// SupplyID 0 adds no clause, while SupplyID 300 adds " And SupplyID='300'". SQLEx follows
    /// verbatim, so with both absent the result is an empty string.
    /// </summary>
    private  string GetFilterFields()
    {
        StringBuilder SQLStr = new StringBuilder("");

        if (mItem.SupplyID != 0)
        {
            SQLStr.Append(" And SupplyID='" + mItem.SupplyID.ToString() + "'");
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
