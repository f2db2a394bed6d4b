/*
 * Lists, saves and deletes rows of Tb_HSPR_PreCostSetting, selected by OpType. Save and delete
 * build SQL text from the first row of Data, run it through DbHelperSQLP on Bp.LoginSQLConnStr,
 * and return true or false with any exception caught. The list pages the table with
 * BaseGetData.GetList and returns EasyUI grid JSON.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.Model.HSPR;
using ELBELIA.BLL.HSPR;
using ELBELIA.DBUtility;
using System.Transactions;
using ELBELIA.Model;

namespace Libraries
{
    #region 拆迁欠收设置

    public class PreCostSetting : PubInfo
    {
        /// <summary>
        ///  拆迁欠收设置
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string Result = "";
            DataRow Rows = Data.Rows[0];
            switch (OpType)
            {
                case "GetPreCostSettingList":       //查询列表
                    Result = GetPreCostSettingList(Data);
                    break;
                case "SavePreCostSettingList":       //保存列表
                    Result = SavePreCostSettingList(Data);
                    break;
                case "DeLPreCostSettingList":
                    Result = DeLPreCostSettingList(Data);
                    break;
                default:
                    break;
            }
            return Result;
        }

        /// <summary>
        /// 删除拆迁欠收设置
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string DeLPreCostSettingList(DataTable Data)
        {
            try
            {
                DataRow dataRow = Data.Rows[0];
                string _ID = dataRow["ID"].ToString();
                // Single quotes in ID are doubled before it is placed inside the quoted literal.
                string _strSql = "DELETE FROM [dbo].[Tb_HSPR_PreCostSetting] WHERE ID='" + _ID.Replace("'", "''") + "'";
                DbHelperSQLP _DbHelperSQLP = new DbHelperSQLP(Bp.LoginSQLConnStr);
                _DbHelperSQLP.ExecuteSql(_strSql);
                return "true";
            }
            catch
            {
                return "false";
            }
        }


        /// <summary>
        ///  拆迁欠收设置保存信息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SavePreCostSettingList(DataTable Data)
        {
            try
            {
                using (SqlConnection Conn = new SqlConnection(Bp.LoginSQLConnStr))
                {
                    DataRow dataRow = Data.Rows[0];
                    // CommID passes through StrToInt, and Amount through an invariant-culture
                    // decimal parse, so both reach the SQL as bare numbers. For example, Amount
                    // 12.50 stays 12.50, while an amount that cannot be parsed throws and the
                    // method returns false.
                    string _CommID = AppGlobal.StrToInt(dataRow["CommID"].ToString()).ToString();
                    string _OpType = dataRow["OpType"].ToString();
                    string _ID = dataRow["ID"].ToString().Replace("'", "''");
                    string _Amount = decimal.Parse(dataRow["Amount"].ToString(), System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture);
                    string _nYear1 = dataRow["nYear1"].ToString();
                    string _nMonth1 = dataRow["nMonth1"].ToString();
                    string _nDay1 = dataRow["nDay1"].ToString();
                    string _strSql = "";
                    // The date is assembled from separate columns, e.g. 2023, 5 and 9 give
                    // 2023-5-9, which StrToDate turns into 2023-05-09.
                    string _StartTime = AppGlobal.StrToDate(_nYear1 + "-" + _nMonth1 + "-" + _nDay1).ToString("yyyy-MM-dd");
                    // Any OpType other than insert (compared case-insensitively) updates the row
                    // with the given ID, and CommID is written only on insert.
                    if (_OpType.ToLower() != "insert")
                    {
                        _strSql = @"
                        UPDATE [dbo].[Tb_HSPR_PreCostSetting]
                           SET [StartTime] = '" + _StartTime + @"'
                              ,[Amount] =" + _Amount + @"
                         WHERE [ID]='" + _ID + "'";
                    }
                    else
                    {
                        // NEWID() generates the ID on the server, so the row's ID column is
                        // ignored on insert.
                        _strSql = @"INSERT INTO [dbo].[Tb_HSPR_PreCostSetting]
                                   ([ID],[CommID],[StartTime],[Amount])
                             VALUES
                                   (NEWID()," + _CommID + ",'" + _StartTime + "'," + _Amount + ")";
                    }
                    DbHelperSQLP _DbHelperSQLP = new DbHelperSQLP(Bp.LoginSQLConnStr);
                    _DbHelperSQLP.ExecuteSql(_strSql);
                    return "true";
                }
            }
            catch
            {
                return "false";
            }
        }


        /// <summary>
        /// 查询拆迁欠收设置
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string GetPreCostSettingList(DataTable Data)
        {
            //数据行
            DataRow Row = Data.Rows[0];

            string where = "";
            string Result = "";

            string InPopedom = "";
            // InPopedom is optional. When it is absent or empty, no CommID filter applies and rows
            // for every CommID are listed.
            if (Data.Columns.Contains("InPopedom"))
            {
                InPopedom = Row["InPopedom"].ToString();
            }
            if (InPopedom != "")
            {
                where = where + " and CommID =" + AppGlobal.StrToInt(InPopedom).ToString();
            }

            //开始查询数据库
            int pageCount;
            int recordCount;

            string TableName = "Tb_HSPR_PreCostSetting";

            // CommID is passed as the sort field with flag 0 and ID as the key. The page and rows
            // columns are required.
            DataSet dt = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, where.ToString(), AppGlobal.StrToInt(Row["page"].ToString()), AppGlobal.StrToInt(Row["rows"].ToString()), "CommID", 0, TableName, "ID");
            Result = JSONHelper.ToEasyUiGrid(dt);
            return Result;
        }
    }

    #endregion
}
