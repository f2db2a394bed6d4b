/*
 * Overrides PubInfo.Operate so that every operation type and data table gets back an empty string,
 * and nothing is computed.
 */
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using BusinessRule;
using ELBELIA.DBUtility;
using System.Web.Configuration;
using DataTable = System.Data.DataTable;
using DataSet = System.Data.DataSet;
using Newtonsoft.Json;
using System.Dynamic;
using System.Transactions;
namespace Libraries
{
    public class CsEquipmentStatistics : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            return "";
        }
    }
}
