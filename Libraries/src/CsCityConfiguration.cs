/*
 * Answers "Search" requests by listing the regions one level below a given province or city as
 * JSON, while other operation types return an empty string. Operate reads the incoming row and
 * hands the value to getCity, which builds a filter string for the matching table.
 */
using System;
using System.Linq;
using System.Data;
using KernelDev;
using ELBELIA.BLL.Pm;
namespace Libraries
{
    public class CsCityConfiguration : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string json = "";
            EasyUiTree eut = new EasyUiTree();
            DataSet ds = new DataSet();
            // Only the first row is read, so the table must hold at least one row.
            DataRow dr = Data.Rows[0];
            switch (OpType)
            {
                case "Save":
                    break;
                case "Search":
                    // Province wins when both are filled, and whitespace-only values count as
                    // absent, leaving json empty.
                    if (Data.Columns.Contains("Province") && dr["Province"].ToString().Trim() != "")
                    {
                        json = getCity("Province", dr["Province"].ToString().Trim());
                    }
                    else if (Data.Columns.Contains("City") && dr["City"].ToString().Trim() != "")
                    {
                        json = getCity("City", dr["City"].ToString().Trim());
                    }
                    break;
                case "Edit":
                    break;
                case "Delete":
                    break;
            }
            return json;
        }

        public string getCity(string type, string value)
        {
            DataTable dt = new DataTable();
            // Doubling quotes keeps a value like O'Hara inside the literal as O''Hara.
            string safeValue = value == null ? null : value.Replace("'", "''");
            switch (type)
            {
                case "Province":
                    // A province name filters cities, while a city name filters districts.
                    dt = new Bll_Tb_City().GetList("ProName='" + safeValue + "'").Tables[0];
                    break;
                case "City":
                    dt = new Bll_Tb_District().GetList("CityName='" + safeValue + "'").Tables[0];
                    break;
            }
            // An unmatched type serializes the empty table created above.
            return JSONHelper.FromDataTable(dt);
        }
    }
}
