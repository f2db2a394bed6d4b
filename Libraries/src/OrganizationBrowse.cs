/*
 * Saves the organisation settings form: it reads the first row of the table passed in, maps it
 * onto an organisation model and stores its xxgg column as the content. The operation text is
 * replaced before the branch is chosen, so every call follows the same path. That path returns
 * "true" when the save call completes and "false" when it throws.
 */
using System.Text;
using System.Data;
using BusinessRule;
using Model;
using TypeRule;

namespace Libraries
{
    /// <summary>
    /// 单位设置
    /// </summary>
    public class OrganizationBrowse : PubInfo
    {

        #region 操作

        public override string Operate(string OpType, DataTable Data)
        {
            string Result = "";

            EasyUiTree EUT = new EasyUiTree();
            DataSet DS = new DataSet();
            string nIID = "";
            DataRow Dr = Data.Rows[0];
            StringBuilder sb = new StringBuilder();
            // Whatever the caller passed, OpType becomes "update". The model is always built, and
            // the add branch is never reached.
            OpType = "update";
            DBComTables.Common.TbCommonOrganization TbChannel = new DBComTables.Common.TbCommonOrganization();
            if (OpType == "add" || OpType == "update")
            {

                TbChannel = BaseModel<DBComTables.Common.TbCommonOrganization>.ToModel(Dr);
                // The xxgg column must exist, or this line throws before the try block.
                TbChannel.Content = Dr["xxgg"].ToString();


            }
            
            switch (OpType)
            {
                case "add":
                    try
                    {
                        new VelneRo(Bp.LoginSQLConnStr).Common_Organization_Base_Insert(ref TbChannel);       
                        nIID = TbChannel.IID.ToString();
                        Result = "true";
                    }
                    catch
                    {
                        Result = "false"; ;
                    }

                    break;
                case "update":
                    try
                    {
                        // Reads the iid column first, so a request without it fails inside the try
                        // block and returns "false".
                        nIID = Dr["iid"].ToString();
                        new VelneRo(Bp.LoginSQLConnStr).Common_Organization_Base_Insert(ref TbChannel);
                       
                        Result = "true";
                    }
                    catch
                    {
                        Result = "false"; ;
                    }
                    break;

            }
            return Result;
        }

        #endregion
    }
}
