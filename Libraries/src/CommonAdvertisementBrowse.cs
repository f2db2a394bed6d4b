/*
 * Maintains advertisement records for the logged-in corporation. Operate maps the first row of the
 * incoming table onto an advertisement model, forces its CorpID to the login corporation and its
 * AdvsType to 1001, then dispatches by operation name. "add", "update" and "delete" go through the
 * business rule and report "true" unless the call throws. "search" pages the advertisement table
 * as grid JSON. "getImg" returns up to 20 non-deleted rows for one corporation as plain table
 * JSON, taking the corporation from the request when no one is logged in.
 */
using System;
using System.Data;
using System.Text;
using DBComTables.Common;

using KernelDev;

namespace Libraries
{
    /// <summary>
    ///在此通过Operate对相应方法进行封装
    /// </summary>
    class CommonAdvertisementBrowse:PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            int  PageCount ;
            int RecordCount ;
            string ReturnString = string.Empty ;
            EasyUiTree Tempdata = new EasyUiTree();
            DataSet _ds = new DataSet();
            // Only the first row is used, and an empty table throws here.
            DataRow Row = Data.Rows[0]; ;
            StringBuilder Filter = new StringBuilder();
            string AdvsID = string.Empty;
            string AdvsName = string.Empty;
            if (Data.Columns.Contains("AdvsID"))
            {
                AdvsID = Row["AdvsID"].ToString();
            }
            if (Data.Columns.Contains("AdvsName")) 
            {
                AdvsName = Row["AdvsName"].ToString();
            }
           
            // The model is built for every operation, though search and getImg never read it.
            TbCommonAdvertisement a=new TbCommonAdvertisement();
            a = BaseModel<TbCommonAdvertisement>.ToModel(Data.Rows[0]);
            a.CorpID =  AppGlobal.StrToInt(Bp.LoginCorpID);
            a.AdvsType = "1001";
            switch (OpType)
            {
                case "add":
                    try
                    {
                        new BusinessRule.VelneRo().Common_Advertisement_Base_Insert(ref a);
                        ReturnString = "true";
                    }
                    catch { ReturnString = "false"; }
                    break;
                case "update":
                    try
                    {
                        new BusinessRule.VelneRo().Common_Advertisement_Base_Update(ref a);
                        ReturnString = "true";
                    }
                    catch { ReturnString = "false"; }
                    break;
                case "delete":
                    try
                    {
                        // Deletion uses only AdvsID, and the mapped model is ignored.
                        new BusinessRule.VelneRo().Common_Advertisement_Base_Delete(AppGlobal.StrToLong(AdvsID));
                        ReturnString = "true";
                    }
                    catch { ReturnString = "false"; }
                    break;
                case "search":
                    // Search is always limited to the login corporation and matches a given name
                    // as a substring. Unlike getImg, it adds no IsDelete condition.
                    Filter.Append(string.Format(" AND CorpID = {0} ", this.Bp.LoginCorpID));
                      //获得搜索筛选条件
                    if (AdvsName.ToString().Trim() != string.Empty)
                    {
                        Filter.Append(" And AdvsName like '%" + AppGlobal.ChkStr(AdvsName.ToString().Trim()) + "%'");
                    }
                    string str = "Tb_Common_Advertisement";
                    // page and rows must be present and numeric. Rows are sorted by the sort
                    // column and keyed by AdvsID.
                    _ds = BaseGetData.GetList(AppKDev.AppWebSettings("SQLContionString").ToString(), out PageCount, out RecordCount, Filter.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "sort", 0, str, "AdvsID");
                    ReturnString = JSONHelper.ToEasyUiGrid(_ds);
                    break;
                    case "getImg":
                    string Currentid = "";
                    // With no login corporation, the request's CorpID is parsed to an int, and 0
                    // is used if the column is absent. For example, a CorpID of "12" gives the
                    // filter CorpID = 12.
                    if (this.Bp.LoginCorpID== "")
                    {
                        if (Data.Columns.Contains("CorpID"))
                        {
                            Currentid = AppGlobal.StrToInt(Row["CorpID"].ToString()).ToString();
                        }
                        else 
                        {
                            Currentid = "0";
                        }
                    }
                    else 
                    {
                        Currentid = this.Bp.LoginCorpID;
                    }
                    Filter.Append(string.Format(" AND CorpID = {0} ", Currentid));
                    Filter.Append(" AND ISNULL(ISDELETE,0)=0 ");
                    // Fixed at page 1 with 20 rows, so at most 20 advertisements come back.
                    _ds = BaseGetData.GetList(AppKDev.AppWebSettings("SQLContionString").ToString(), out PageCount, out RecordCount, Filter.ToString(), 1, 20, "sort", 0, "Tb_Common_Advertisement", "AdvsID");
                    // Returns the first table as a plain array rather than in the grid shape that
                    // search produces.
                    ReturnString = JSONHelper.FromDataTable(_ds.Tables[0]);

                    break;

                default:
                    break;
            }
            return ReturnString;

        }


    }
}
