/*
 * Provides two read helpers for month-account statistics. One runs
 * Proc_HSPR_FeesMonthStatist_Filter with a caller-supplied SQLEx string and then calls Dispose().
 * The other pages the table Tb_HSPR_FeesMonthAccount directly through GetProcCutPages, keyed and
 * sorted by StatID.
 */
using System.Data;
using System.Data.OleDb;
using KernelDev.DataAccess;
namespace BusinessRule
{
public partial class VelneRo
{

    public DataTable HSPR_FeesMonthAccount_Base_Filter(string SQLEx)
    {
        DbParamters Dbparam = new DbParamters();
        Dbparam.CommandText = "Proc_HSPR_FeesMonthStatist_Filter";
        Dbparam.CommandType = System.Data.CommandType.StoredProcedure;
        Dbparam.ProcParamters = "@SQLEx";
        Dbparam.Add("SQLEx",SQLEx, 1000);
        DataTable dt = DAccess.DataTable(Dbparam);
        Dispose();
        return dt;
    }

    /// <summary>
    /// Pages the table Tb_HSPR_FeesMonthAccount rather than a view. Condition is one space plus
    /// SQLEx, and no Dispose() follows the call.
    /// </summary>
    public DataTable HSPR_FeesMonthAccount_Search_CutPage(out int pageCount, out int Counts, string SQLEx,int PageNo,int PageSize)
    {
    	DataTable dt = null;
    	

    	string ViewName="Tb_HSPR_FeesMonthAccount";
    	string Fields = "*";


    	string KeyField="StatID";
    	int OrderType = 0 ;

    	string Condition= "";
    	string OrderField="StatID";//排序字段

    	
        int ConditionType = 0;	

    	Condition=" ";
    	Condition += SQLEx;

		
    	dt=this.GetProcCutPages(out Counts, out pageCount, ViewName, Fields, PageSize, PageNo, KeyField, OrderType, Condition, OrderField, ConditionType);
    	
        return dt;
    }

}
}
