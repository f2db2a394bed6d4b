/*
 * Creates or updates a corp record from the first row of Data, returning "true" when the VelneRo
 * call completes and "false" when it throws. The row is mapped to a TbSystemCorp only for add and
 * update. There is no search case, so any OpType other than add, update or delete returns the
 * empty string.
 */
using System.Text;
using System.Data;
using ELBELIA.DBUtility;

namespace Libraries
{
    public class CorpBrowse : PubInfo
    {

        public override string Operate(string OpType, DataTable Data)
        {

            string strReturn = "";

            DataSet DS = new DataSet();
            DataRow Dr = Data.Rows[0];
            StringBuilder strWhere = new StringBuilder();

            DBComTables.Corp.TbSystemCorp Mo = new DBComTables.Corp.TbSystemCorp();

            if (OpType == "add" || OpType == "update")
            {
                // Other operations skip the mapping and keep the blank model created above.
                Mo = BaseModel<DBComTables.Corp.TbSystemCorp>.ToModel(Dr);
            }

            switch (OpType)
            {
                case "add":
                    try
                    {
                        // VelneRo is built with its parameterless constructor here, unlike the
                        // info-type and community classes that pass LoginSQLConnStr.
                        new BusinessRule.VelneRo().System_Corp_Base_Insert(ref Mo);
                        strReturn = "true";
                    }
                    catch
                    {
                        strReturn = "false";
                    }
                    break;
                case "update":
                    try
                    {
                        new BusinessRule.VelneRo().System_Corp_Base_Update(ref Mo );
                        strReturn = "true";
                    }
                    catch
                    {
                        strReturn = "false";
                    }
                    break;
                case "delete":
                    try
                    {
                        strReturn = "true";
                    }
                    catch
                    {
                        strReturn = "false";
                    }
                    break;
                default:
                    break;
            }

            return strReturn;
        }

    }

}
