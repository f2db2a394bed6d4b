/*
 * Serves dictionary-sort requests by sending an operation name to one of three readers. Each
 * reader takes only the first row of the incoming DataTable and returns its result rows as JSON
 * through JSONHelper.FromDataTable. List maps that row onto a TbDictionarySort model and lets a
 * VelneRo business rule filter it. The other two readers build a SELECT from the row's TbName
 * value and run it on the login connection string.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Model;
using BusinessRule;
using System.Data;

namespace Libraries
{
    public class DictionarySortBase : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string rtnStr = string.Empty;
            // An OpType other than the three listed leaves rtnStr empty, so the caller gets an
            // empty string rather than an error.
            switch (OpType)
            {
                case "List":
                    rtnStr = List(Data);
                    break;
                case "SplicingList":
                    rtnStr = SplicingList(Data);
                    break;
                case "TbToList":
                    rtnStr = TbToList(Data);
                    break;
            }
            return rtnStr;

        }

        public  string List(DataTable Data)
        {
            // Only the first row is read, and this line sits outside the try block, so an empty
            // table throws to the caller instead of returning an empty string.
            DataRow row = Data.Rows[0];
            string rowstr = string.Empty;
            try
            {
                DBComTables.Sys.TbDictionarySort model = new DBComTables.Sys.TbDictionarySort();
                model = BaseModel<DBComTables.Sys.TbDictionarySort>.ToModel(row);
                VelneRo businrule=new VelneRo(Bp.LoginSQLConnStr);
                // The model is passed by ref, so the filter call may change or replace it; only
                // the returned table is serialized.
                DataTable dtUser = businrule.Dictionary_Sort_Base_Filter(ref model);
                string rtn = JSONHelper.FromDataTable(dtUser);
                return rtn;

            }
            catch (Exception ex)
            {
                // Any failure in mapping, filtering or serializing is turned into an empty string.
                return rowstr;
            }

        }

        /// <summary>
        /// 拼接查询视图表格
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string SplicingList(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            // TbName may hold only word characters and dots, such as Region or dbo.Region;
            // anything else, including an empty or DBNull value, returns an empty string before
            // any query is built.
            if (!Regex.IsMatch(Convert.ToString(row["TbName"]), @"^[\w.]+$"))
            {
                return string.Empty;
            }
            // TbName is only a suffix here: Region gives SELECT * FROM dbo.Tb_Dictionary_Region.
            string tablename=string.Format("SELECT * FROM dbo.Tb_Dictionary_{0}", row["TbName"]);
            DataTable dtUser = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).Query(tablename.ToString()).Tables[0];
            return JSONHelper.FromDataTable(dtUser);

        }
        /// <summary>
        /// 数据库视图表转换成集合
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string TbToList(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            if (!Regex.IsMatch(Convert.ToString(row["TbName"]), @"^[\w.]+$"))
            {
                return string.Empty;
            }
            // Here TbName is the whole object name, so the full name (for example
            // dbo.Tb_Dictionary_Region) must be passed.
            string tbname = String.Format("SELECT * FROM {0}", row["TbName"]);
            DataTable dtUser = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr.ToString()).Query(tbname.ToString()).Tables[0];
            return JSONHelper.FromDataTable(dtUser);
        }
       
    }
}
