/*
 * Builds the stored-procedure call for one HSPR pass record held in Item. A caller fills Item,
 * then calls SQLParamters with an operation. The switch picks the procedure name and its
 * parameter-name list, and all of Item's fields are then attached as typed parameters. For Filter
 * and GetMaxNum, GetFilterFields turns Item's PassID and SQLEx into a condition string sent as
 * @SQLEx.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
namespace RuleDataAchieve.HSPR
{
public class RDAHSPRPass
{
    private DBComTables.TELTEVIA.TbHSPRPass mItem;
    public RDAHSPRPass()
    {
        Item = new DBComTables.TELTEVIA.TbHSPRPass();
    }
    public DBComTables.TELTEVIA.TbHSPRPass Item
    {
        get { return mItem; }
        set { mItem = value; }
    }


    #region Parmter SQL Object
    /// <summary>
    /// Only the switch varies by operation; the field Add calls after it run for every case.
    /// UpdateState, and any value with no case, gets no CommandText or ProcParamters from this
    /// method but still gets every field parameter.
    /// </summary>
    public DbParamters SQLParamters(DbParamtersEnum Type)
    {
        StringBuilder SQLStr = new StringBuilder("");
        DbParamters dParam = new DbParamters();
        string FilterValue = "";
        switch (Type)
        {
            case DbParamtersEnum.Insert:
                dParam.CommandText = "Proc_HSPR_Pass_Insert";
                dParam.CommandType = System.Data.CommandType.StoredProcedure;
                dParam.ProcParamters = "@PassID,@RenoID,@CommID,@PassSign,@RenoPermitSign,@PassMan,@Sex,@PaperSign,@PassName,@AttnName,@PassDate,@PassStartDate,@PassEndDate,@PassSubject,@Memo,@PaperAddress,@Statue";
                break;
            case DbParamtersEnum.Update:
                dParam.CommandText = "Proc_HSPR_Pass_Update";
                dParam.CommandType = System.Data.CommandType.StoredProcedure;
                dParam.ProcParamters = "@PassID,@RenoID,@CommID,@PassSign,@RenoPermitSign,@PassMan,@Sex,@PaperSign,@PassName,@AttnName,@PassDate,@PassStartDate,@PassEndDate,@PassSubject,@Memo,@PaperAddress,@Statue";
                break;
            case DbParamtersEnum.Delete:
                dParam.CommandText = "Proc_HSPR_Pass_Delete";
                dParam.CommandType = System.Data.CommandType.StoredProcedure;
                dParam.ProcParamters = "@PassID";
                break;
            case DbParamtersEnum.Filter:
                dParam.CommandText = "Proc_HSPR_Pass_Filter";
                dParam.CommandType = System.Data.CommandType.StoredProcedure;
                dParam.ProcParamters = "@SQLEx";
                // For example, PassID 42 with SQLEx null yields " And PassID='42'" as the @SQLEx
                // value, passed with length 1000.
                FilterValue = GetFilterFields();
                dParam.Add("SQLEx", FilterValue, 1000);
                break;
            case DbParamtersEnum.GetMaxNum:
                 dParam.CommandText = "Proc_HSPR_Pass_GetMaxNum";
                 dParam.CommandType = System.Data.CommandType.StoredProcedure;
                 // Uses CommID from the field parameters below, together with the same filter text
                 // that Filter builds.
                 dParam.ProcParamters = "@CommID,@SQLEx";
                 FilterValue = GetFilterFields();
                 dParam.Add("SQLEx", FilterValue, 1000);
                break;
            case DbParamtersEnum.UpdateState:
                break;
        }
     
        
        // Item must be non-null here because every field is read. Each string field is passed with
        // a length and each other field with its SqlDbType.
        dParam.Add("PassID", Item.PassID, System.Data.SqlDbType.BigInt);
        dParam.Add("RenoID", Item.RenoID, System.Data.SqlDbType.BigInt);
        dParam.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
        dParam.Add("PassSign", Item.PassSign, 30);
        dParam.Add("RenoPermitSign", Item.RenoPermitSign, 30);
        dParam.Add("PassMan", Item.PassMan, 20);
        dParam.Add("Sex", Item.Sex, System.Data.SqlDbType.SmallInt);
        dParam.Add("PaperSign", Item.PaperSign, 30);
        dParam.Add("PassName", Item.PassName, 20);
        dParam.Add("AttnName", Item.AttnName, 20);
        dParam.Add("PassDate", Item.PassDate, System.Data.SqlDbType.DateTime);
        dParam.Add("PassStartDate", Item.PassStartDate, System.Data.SqlDbType.DateTime);
        dParam.Add("PassEndDate", Item.PassEndDate, System.Data.SqlDbType.DateTime);
        dParam.Add("PassSubject", Item.PassSubject, 30);
        dParam.Add("Memo", Item.Memo, 100);
        dParam.Add("PaperAddress", Item.PaperAddress, 100);
        dParam.Add("Statue", Item.Statue, 100);

        return dParam;
    }

    /// <summary>
    /// Returns an empty string when PassID is 0 and SQLEx is null. SQLEx is appended with no
    /// separator, so PassID 7 with SQLEx " And CommID=3" gives " And PassID='7' And CommID=3".
    /// SQLEx must therefore carry its own leading space and connective.
    /// </summary>
    private  string GetFilterFields()
    {
        StringBuilder SQLStr = new StringBuilder("");

        if (mItem.PassID != 0)
        {
            SQLStr.Append(" And PassID='" + mItem.PassID.ToString() + "'");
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
