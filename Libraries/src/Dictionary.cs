/*
 * Maintains dictionary entries kept in per-sort tables named Tb_Dictionary_ plus the sort name.
 * Operate routes list, save and delete requests using the first posted row. Save maps the row onto
 * a TbDictionarySort model and picks update or insert from the row's OpType column. For the
 * CityCompany sort it first rejects a DictionarySign that another entry already holds. Listing
 * pages through the chosen table with an optional name filter and returns EasyUI grid JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ELBELIA.DBUtility;
using System.Data;
using System.Data.SqlClient;
using BusinessRule;
using Common;
using System.Web;
using System.Text.RegularExpressions;

namespace Libraries
{
    /// <summary>
    /// 字典管理
    /// </summary>
    public class Dictionary : PubInfo
    {
        private BasePage Bp = new BasePage();

        public override string Operate(string OpType, DataTable Data)
        {
            string rData = "";
            EasyUiTree EasyTree = new EasyUiTree();
            DataSet ds = new DataSet();
            DataRow dr = Data.Rows[0];
            StringBuilder sb = new StringBuilder();
            switch (OpType)
            {
                case "DictionaryList":
                    rData = DictionaryList(Data);
                    break;
                case "Save":
                    rData = Save(Data);
                    break;
                case "Del":
                    rData = Del(Data);
                    break;

            }

            return rData;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string Del(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            // The delete is keyed by code plus sort name, and "true" comes back without any check
            // of the outcome.
            new VelneRo(Bp.LoginSQLConnStr).Dictionary_Sort_Base_Delete(dr["DictionaryCode"].ToString(), dr["DListDictionarySort"].ToString());
            return "true";
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string Save(DataTable Data)
        {
            DataRow dt = Data.Rows[0];
            DBComTables.Sys.TbDictionarySort data = new DBComTables.Sys.TbDictionarySort();
            data = BaseModel<DBComTables.Sys.TbDictionarySort>.ToModel(dt);
            if (data.DictionarySort == "CityCompany")
            {
                string sql = "select * from Tb_Dictionary_CityCompany";
                // A null value stays null and concatenates as empty text, so the filter then
                // compares against ''.
                string sign = data.DictionarySign == null ? null : data.DictionarySign.Replace("'", "''");
                string code = data.DictionaryCode == null ? null : data.DictionaryCode.Replace("'", "''");
                // On edit, the entry's own code is excluded, so saving an unchanged sign is not a
                // conflict. On add, any row with that sign conflicts.
                if (dt["OpType"].ToString() == "edit")
                {
                    sql += @" where DictionarySign='" + sign + "' and DictionaryCode <> '" + code + @"'";
                }
                else
                {
                    sql += @" where DictionarySign='" + sign + "' ";
                }

                DataTable cityCompany = new ELBELIA.DBUtility.DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sql).Tables[0];
                if (cityCompany.Rows.Count > 0)
                {
                    // The message is returned in place of "true", and nothing is written.
                    return "城市公司【" + data.DictionaryName + "】的字典编码已存在，请修改";
                }


            }

            // The posted row's OpType column, not Operate's OpType parameter, decides the action;
            // any value other than "edit" inserts.
            if (dt["OpType"].ToString() == "edit")
            {
                new VelneRo(Bp.LoginSQLConnStr).Dictionary_Sort_Base_Update(ref data);


            }
            else
            {
                new VelneRo(Bp.LoginSQLConnStr).Dictionary_Sort_Base_Insert(ref data);


            }
            return "true";
        }

        /// <summary>
        /// 查询列表
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string DictionaryList(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            string waitSql = "";

            if (dr["DictionaryName"].ToString() != "")
            {
                // The name filter is a substring match on the trimmed input after FilteSQLStr.
                waitSql += @" And DictionaryName like '%" + DataSecurity.FilteSQLStr(dr["DictionaryName"].ToString().Trim()) + "%'";
            }

            int pageCount;
            int totalCount;
            // Removing non-word characters leaves only letters, digits and underscores in the
            // table name, e.g. "City-Company" becomes "CityCompany".
            string dictionarySort = Regex.Replace(dr["DListDictionarySort"].ToString(), @"[^\w]", "");
            // Pages by the page and rows columns, with DictionaryCode as key and DictionaryOrderId
            // for ordering.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out totalCount, waitSql.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "DictionaryCode", 0, @"Tb_Dictionary_" + dictionarySort, "DictionaryOrderId");
            string filterData = JSONHelper.ToEasyUiGrid(ds);
            return filterData;
        }
    }
}
