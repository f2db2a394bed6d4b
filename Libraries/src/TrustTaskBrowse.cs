/*
 * Maps the first row of the DataTable to a TbCommonTrustTask, taking its Content from the xxgg
 * column. It passes the model to VelneRo's Common_TrustTask_Base_Insert and returns true or false
 * depending on whether that call throws.
 */
namespace Libraries
{
    using BusinessRule;
    using DBComTables.Common;
    using KernelDev;
    using System.Data;
    using System.Text;

    public class TrustTaskBrowse : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string str = "";
            EasyUiTree tree = new EasyUiTree();
            DataSet set = new DataSet();
            string taskIID = "";
            DataRow row = Data.Rows[0];
            StringBuilder builder = new StringBuilder();
            OpType = "update";
            TbCommonTrustTask model = new TbCommonTrustTask();
            if ((OpType == "add") || (OpType == "update"))
            {
                // The row must carry the columns ToModel reads, plus xxgg, or the indexer throws.
                // Content is assigned after mapping, which replaces any value ToModel set.
                model = TbCommonTrustTask.ToModel(row);
                model.Content = row["xxgg"].ToString();
            }
            switch (OpType)
            {
                case "add":
                    // Any exception from the database call is swallowed and reported only as
                    // false, with no message text.
                    try
                    {
                        new VelneRo(Bp.LoginSQLConnStr).Common_TrustTask_Base_Insert(ref model);
                        taskIID = model.IID.ToString();
                        str = "true";
                    }
                    catch
                    {
                        str = "false";
                    }
                    break;

                case "update":
                    try
                    {
                        taskIID = row["iid"].ToString();
                        new VelneRo(Bp.LoginSQLConnStr).Common_TrustTask_Base_Insert(ref model);
                        str = "true";
                    }
                    catch
                    {
                        str = "false";
                    }
                    break;
            }
            return str;
        }
    }
}
