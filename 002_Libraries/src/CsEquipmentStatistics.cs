using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using BusinessRule;
using HM.DBUtility;
using System.Web.Configuration;
using DataTable = System.Data.DataTable;
using DataSet = System.Data.DataSet;
using HM.Model.wuye;
using HM.BLL.wuye;
using Newtonsoft.Json;
using System.Dynamic;
using HM.BLL.Project;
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
