using System.Data;

namespace Dapper
{
    /// <summary>
    /// 把 Dapper 的 ExecuteReader 结果读成 DataSet，每个结果集一个 DataTable
    /// </summary>
    public static class DataConversion
    {
        public static DataSet ToDataSet(IDataReader reader)
        {
            DataSet ds = new DataSet();
            using (reader)
            {
                // DataTable.Load moves to the next result set itself and closes the reader after the last.
                while (!reader.IsClosed)
                {
                    DataTable dt = new DataTable();
                    dt.Load(reader);
                    ds.Tables.Add(dt);
                }
            }
            return ds;
        }
    }
}
