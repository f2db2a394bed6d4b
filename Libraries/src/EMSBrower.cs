/*
 * Handles the mail-company table Tb_Hspr_MailCompanyManage by operation name: a paged grid query,
 * a save that inserts or updates, a lookup by Id and a delete by Id. Operate takes only the first
 * row of the passed table and routes it to the matching branch. Queries return JSON, while save
 * and delete return an empty string. The model in M_Dictionary is a single field that each save
 * refills from the incoming row.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using ELBELIA.DBUtility;
using ELBELIA.Model.HSPR;
using ELBELIA.BLL.HSPR;

namespace Libraries
{
    /// <summary>
    /// 数据库表浏览器逻辑层.
    /// </summary>
    public class EMSBrower : PubInfo
    {
        BasePage bp=new BasePage();
        Tb_Hspr_MailCompanyManage M_Dictionary = new Tb_Hspr_MailCompanyManage();
        Bll_Tb_Hspr_MailCompanyManage B_Dictionary = new Bll_Tb_Hspr_MailCompanyManage();
        private int PageCount; 
        private int Counts;

        /// <summary>
        /// 业务方法挂接处.
        /// </summary>
        /// <param name="OpType">接口类型</param>
        /// <param name="Data">Data,用于传递参数的DataTable[0]:Model数据[1]:子Model数据</param>
        /// <returns>处理结果</returns>
        override public string Operate(string OpType, DataTable Data)
        {
            string Rtn = "";

            DataSet Ds = new DataSet();
            // Only the first row carries parameters, so an empty table throws here before any
            // branch runs.
            DataRow Row = Data.Rows[0];

            switch (OpType)
            {
                case "PatrolDictionariesQuery":
                    Rtn = PatrolDictionariesQuery(Row);
                    break;

                case "SaveDictionary":
                    Rtn = SaveDictionary(Row);
                    break;
                case "SelDictionary":
                    // The Id is passed through AppGlobal.ChkStr before being quoted into the
                    // filter, and the matching rows come back as a JSON array.
                    System.Data.DataTable AddsTable = B_Dictionary.GetList("Id='" + AppGlobal.ChkStr(Row["Id"].ToString()) + "'").Tables[0];
                    Rtn = JSONHelper.FromDataTable(AddsTable);
                    break;
                case "DelDictionary":
                    // Delete produces no result text, so Rtn stays empty for this case.
                    B_Dictionary.Delete(Row["Id"].ToString());
                    break;
            }

            // An OpType that matches no case also returns the empty string.
            return Rtn;
        }

        #region 获取字典表
        /// <summary>
        /// 表格列表查询
        /// </summary>
        /// <param name="Row">传入参数</param>
        /// <returns>查询结果</returns>
        public string PatrolDictionariesQuery(System.Data.DataRow Row)
        {
            // The clause starts as a single space and each filter is appended with a leading And,
            // so Sort=2 with Name=ab gives "  And Sort='2' and Name LIKE '%ab%'".
            string strWhere = " ";
            if (Row.Table.Columns.Contains("Sort") && !string.IsNullOrEmpty(Row["Sort"].ToString()))
            {
                // Doubling single quotes keeps the value inside its SQL literal, so O'Hara becomes
                // O''Hara.
                strWhere += " And Sort='" + Row["Sort"].ToString().Replace("'", "''") + "'";
            }
            if (Row.Table.Columns.Contains("Name") && !string.IsNullOrEmpty(Row["Name"].ToString()))
            {
                strWhere += " and Name LIKE '%" + Row["Name"].ToString().Replace("'", "''") + "%'";
            }
            string TableName = "Tb_Hspr_MailCompanyManage";
            // The page number and page size come from the row's page and rows columns, and results
            // are sorted ascending by Sort with Id as the key. The total page and record counts
            // are written into the PageCount and Counts fields.
            DataSet labDataSet = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Sort", (int)EasyUISortType.ASC, TableName, "Id");
            string JsonDicts = JSONHelper.ToEasyUiGrid(labDataSet);
            return JsonDicts;
        }
        #endregion

        #region 保存字典表
        public string SaveDictionary(DataRow Row)
        {
            string Rtn = "";
            // Row columns are copied onto the shared model, so the Id used by Update is whatever
            // the row supplies.
            AppGlobal.FillModel(Row, M_Dictionary);
            DataTable dt = new DataTable();


            // The comparison is exact and case-sensitive, so any OpType other than "insert" takes
            // the update path.
            if (Row["OpType"].ToString() == "insert")
            {
                // A fresh GUID string becomes the key, so an insert ignores any Id sent in the
                // row.
                M_Dictionary.Id =Guid.NewGuid().ToString();
                B_Dictionary.Add(M_Dictionary);
            }
            else
            {
                B_Dictionary.Update(M_Dictionary);
            }
             return Rtn;

        }
        #endregion
    }
}
