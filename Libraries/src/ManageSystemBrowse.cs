/*
 * Handles create, update, delete and paged search for rule-and-regulation records, picking the
 * branch from the operation text and reading its inputs from the first row of the table passed in.
 * For add and update, the code builds a record from that row, adds the logged-in department and
 * user, and saves it through the data-access object opened on the login connection string.
 * Uploaded attachments arrive as a JSON fragment in FileURL. They are parsed into a list and then
 * written by SaveAdjunct after the main record is saved, so that a new record already has its IID.
 * Search builds a filter string and returns the page as an EasyUI grid JSON string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using BusinessRule;
using TypeRule;
using System.Data.SqlClient;
using DBComTables.Common;
namespace Libraries
{
    /// <summary>
    /// 规章制度
    /// </summary>
    public class ManageSystemBrowse : PubInfo
    {
        #region literal 公用变量
        /// <summary>
        /// Supplies the login values this class reads on every call: connection string, department,
        /// user name, user code and organisation code.
        /// </summary>
        BasePage Bp = new BasePage();

        #endregion
        #region 操作

        /// <summary>
        /// Returns "true" or "false" for add, update and delete, grid JSON for search, and an empty
        /// string for any other operation text.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string Result = "";

            EasyUiTree EUT = new EasyUiTree();
            DataSet DS = new DataSet();
            int pageCount, recordCount;
            string sid = "";
            string tit = "";
            // Only the first row is read, so an empty table makes this line throw before any
            // branch runs.
            DataRow Dr = Data.Rows[0];
            StringBuilder sb = new StringBuilder();
            #region
            // For update and delete, sid comes from the IID column. The add branch replaces it
            // with the identity produced by the insert.
            if (Data.Columns.Contains("IID"))
            {
                sid = Dr["IID"].ToString();
            }
            if (Data.Columns.Contains("Title"))
            {
                tit = Dr["Title"].ToString();
            }
            List<UpLoadFileInfo> LstUpLoadFile = new List<UpLoadFileInfo>(); //在线上传附件所在地方


            string PhyPath = AppGlobal.RoomFilePath + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + "\\";

            if (Data.Columns.Contains("FileURL"))
            {
                string FileURL = Dr["FileURL"].ToString();
                if (FileURL != "")
                {
                    // Drops the first character and wraps the rest in brackets to form a JSON
                    // array, e.g. ",{..},{..}" becomes "[{..},{..}]". A one-character value
                    // becomes "[]", which parses to an empty list.
                    FileURL = "[" + FileURL.Substring(1, FileURL.Length - 1) + "]";
                    System.Web.Script.Serialization.JavaScriptSerializer jss = new System.Web.Script.Serialization.JavaScriptSerializer();
                    LstUpLoadFile = jss.Deserialize<List<UpLoadFileInfo>>(FileURL);
                    LstUpLoadFile.ForEach(i => { i.FilPath = i.FilPath; });
                }
            }
            #endregion

            TbCommonManageSystem TbMansys = new TbCommonManageSystem();
            if (OpType == "add" || OpType == "update")
            {
                // Maps matching columns onto the model, then overwrites fields from the form's own
                // column names. These indexers sit outside any try block, so a missing column such
                // as HdReadDepart throws out of Operate instead of returning "false".
                TbMansys = BaseModel<TbCommonManageSystem>.ToModel(Dr);
                TbMansys.DepCode = Bp.LoginDepCode;
                TbMansys.UserName = Bp.LoginUserName;
                TbMansys.TypeCode = Dr["TypeCode"].ToString();

                TbMansys.Title = Dr["Title"].ToString();
                TbMansys.IssueDate = Dr["IssueDate"].ToString();
                TbMansys.ReadDepartCode = Dr["HdReadDepart"].ToString();
                TbMansys.ReadDepartName = Dr["TxtReadDepart"].ToString();
                TbMansys.ReadUserName = Dr["TxtNoticeUserList"].ToString();
                TbMansys.ReadUserCode = Dr["OperatorTxt"].ToString();
                TbMansys.Content = Dr["xxgg"].ToString();
            }

            switch (OpType)
            {
                case "add":
                    try
                    {
                        // The model is passed by ref so the insert can write back the new IID.
                        // That IID keys the attachments saved next. If saving attachments fails,
                        // the result is "false", but the main record stays inserted.
                        new VelneRo(Bp.LoginSQLConnStr).Common_ManageSystem_Base_Insert(ref TbMansys);
                        sid = TbMansys.IID.ToString();
                        SaveAdjunct(sid, LstUpLoadFile);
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
                        new VelneRo(Bp.LoginSQLConnStr).Common_ManageSystem_Base_Update(ref TbMansys);
                        // Attachments are replaced only when FileURL is present and non-empty.
                        // Otherwise the existing attachment rows for this record are left
                        // untouched.
                        if (Data.Columns.Contains("FileURL"))
                        {
                            if (Dr["FileURL"].ToString() != "")
                            {
                                SaveAdjunct(sid, LstUpLoadFile);
                            }
                        }
                        Result = "true";
                    }
                    catch
                    {
                        Result = "false"; ;
                    }
                    break;
                case "delete":
                    try
                    {
                        new VelneRo(Bp.LoginSQLConnStr).Common_ManageSystem_Base_Delete(AppGlobal.StrToLong(sid));
                        Result = "true";
                    }
                    catch
                    {
                        Result = "false"; ;
                    }
                    break;
                case "search":
                    string OrganCode = Bp.LoginOrganCode;
                    if (OrganCode == "")
                    {
                        OrganCode = GardaLio.BlocCode;
                    }
                    
                    // Each filter begins with " And " because it is appended to a condition that
                    // already has a base clause. Values go through AppGlobal.ChkStr before being
                    // placed inside quotes, and the title is matched anywhere in the text with
                    // %…%.
                    if ((Dr.Table.Columns.Contains("TypeCode")) && Dr["TypeCode"].ToString() != "")
                    {
                        sb.Append(" And TypeCode = '" + AppGlobal.ChkStr(Dr["TypeCode"].ToString()) + "' ");
                    }
                    if ((Dr.Table.Columns.Contains("Title")) && Dr["Title"].ToString() != "")
                    {
                        sb.Append(" And Title like '%" + AppGlobal.ChkStr(Dr["Title"].ToString()) + "%'");
                    }

                    string EntityName = "view_Common_ManageSystem_Filter";
               // The page and rows columns must exist and convert to integers. Rows are ordered by
               // IssueDate, with IID passed as the key column of the view.
               DS =  BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sb.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString())
                        , "IssueDate", 0, EntityName, "IID");
                       

                    Result = JSONHelper.ToEasyUiGrid(DS);
                    break;
            }
            return Result;
        }
        


        /// <summary>
        /// Replaces the whole attachment set for a record. It first deletes every attachment under
        /// this IID with type code "1001", then inserts one row per file. An empty list therefore
        /// leaves the record with no attachments.
        /// </summary>
        private void SaveAdjunct(string nIID, List<UpLoadFileInfo> listFile)
        {
            new VelneRo(Bp.LoginSQLConnStr).OAPublicWork_FilesAdjunct_DeleteFilter(AppGlobal.StrToInt(nIID), "1001");
            listFile.ForEach(i =>
            {
                TbCommonFilesAdjunct TFA = new TbCommonFilesAdjunct();
                TFA.IID = AppGlobal.StrToInt(nIID);
                TFA.TypeCode = "1001";
                TFA.AdjunctName = i.AdjunctName;
                TFA.UserFilesCode = Bp.LoginUserCode.ToString();
                TFA.FilPath = i.FilPath;
                // The extension keeps the text from the last dot, including the dot:
                // "plan.v2.docx" gives ".docx", and a name with no dot gives "".
                TFA.FileExName = i.AdjunctName.LastIndexOf('.') >= 0 ? i.AdjunctName.Substring(i.AdjunctName.LastIndexOf('.')) : "";
                new VelneRo(Bp.LoginSQLConnStr).Common_FilesAdjunct_Base_Insert(ref TFA);
            });

        }



        #endregion
    }
}
