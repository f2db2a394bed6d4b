/*
 * Serves a paged grid of exception scan records. Operate picks the handler by OpType and passes it
 * the first data row. GetExceptionScannedList turns that row into a filter and pages
 * Tb_CP_TaskPoint_ExceptionScanned_Safe through BaseGetData.GetList, returning EasyUI grid JSON.
 */
using System;
using System.Data;
namespace Libraries
{
    public class ExceptionScanned : PubInfo
    {

        public override string Operate(string OpType, DataTable Data)
        {
            string r = "";
            EasyUiTree E_Tree = new EasyUiTree();
            DataSet ds = new DataSet();
            // Only the first row is read, and an empty Data table makes this index throw.
            DataRow Row = Data.Rows[0];
            // Any OpType other than "GetExceptionScannedList" returns an empty string.
            switch (OpType)
            {
                case "GetExceptionScannedList":
                    r = GetExceptionScannedList(Row);
                    break;
                case "":
                    r = "";
                    break;
            }
            return r;
        }

        public string GetExceptionScannedList(DataRow row)
        {

            string query = Help.QuerySplitSql(row, new string[,] { { "CommName", "like" } });

            // Limits results to the whole calendar day of ScanDate: from midnight, inclusive, up
            // to midnight of the next day, exclusive.
            if (!string.IsNullOrWhiteSpace(row["ScanDate"].ToString()))
            {
                query += " and ScanDate>='"+ Convert.ToDateTime(row["ScanDate"]).Date.ToString() + "' and ScanDate<'"+ Convert.ToDateTime(row["ScanDate"]).Date.AddDays(1).ToString() + "'";
            }

            Bp.LoginExcelSQL = query.ToString();
            //获取连接
            int recordCount = 0;
            int pageCount = 0;

            string connectionString = "";
            connectionString = Bp. GetBurstConnection(Bp.LoginCommID, "Safe", "Read");

            DataSet totalDataSet = new DataSet();
            if(!string.IsNullOrEmpty(connectionString))
            {
                // page and rows from the request choose the page, ordered by ScanDate, with id as
                // the key.
                totalDataSet = BaseGetData.GetList(
           connectionString, out pageCount, out recordCount, query,
           Convert.ToInt32(row["page"]),
           Convert.ToInt32(row["rows"].ToString()),
           "ScanDate", 1, "Tb_CP_TaskPoint_ExceptionScanned_Safe", "id"

           );
            }
            else
            {
                // Without a connection string the grid shows as empty instead of failing.
                return "{\"total\":0,\"rows\":[]}";
            }
            return JSONHelper.ToEasyUiGrid(totalDataSet);
        }
    }

}
