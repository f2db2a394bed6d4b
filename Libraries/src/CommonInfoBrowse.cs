/*
 * Handles add, update, delete and search of common information records, answering "true", "false"
 * or an EasyUI grid JSON string. Operate first pulls the optional IID, Title and attachment JSON
 * from the first input row. For add and update it fills a TbCommonCommonInfo model from the row
 * and the logged-in user, and the switch then runs the matching business call. SaveAdjunct
 * replaces all attachments of a record: it deletes those that match the record and type, then
 * inserts one row per uploaded file.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Web.Script.Serialization;

namespace Libraries
{
    public class CommonInfoBrowse : PubInfo
    {
        /// <summary>
        /// Add, update and delete catch any exception and answer "false", but search does not
        /// catch, so its errors reach the caller. An unknown OpType returns an empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string json = "";
            DataSet ds = new DataSet();
            DataRow Dr = Data.Rows[0];
            StringBuilder strWhere = new StringBuilder();
            int PageCount = 0, Counts = 0;

            // IID stays empty when the column is absent. For update and delete it is the key of
            // the record to change, while add replaces it with the key assigned on insert.
            string IID="";//对应的公告表的主键iid
            string Title="";//公告表标题
            if (Data.Columns.Contains("IID")) {
                IID= Dr["IID"].ToString();
            }
            if (Data.Columns.Contains("Title"))
            {
                Title = Dr["Title"].ToString();
            }
            

            //编辑框上传的附件列表
            List<UpLoadFileInfo> listUpLoadFile = new List<UpLoadFileInfo>();
            string strPath = AppGlobal.RoomFilePath + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + "\\";
            if (Data.Columns.Contains("FileURL")) {
                //filepath\1.ldf,test1.doc,ddd.ldf
                string SsqlUpLoadFile = Dr["FileURL"].ToString();
                if (SsqlUpLoadFile != "") {
                    // Drops the first character of FileURL and wraps the rest in brackets to form
                    // a JSON array, so ,{...},{...} becomes [{...},{...}]. A one-character value
                    // becomes [].
                    SsqlUpLoadFile = "[" + SsqlUpLoadFile.Substring(1, SsqlUpLoadFile.Length - 1) + "]";
                    JavaScriptSerializer jsonUpLoadFile = new JavaScriptSerializer();
                    // Each array element maps onto an UpLoadFileInfo. Malformed JSON throws here,
                    // before the try block of any branch.
                    listUpLoadFile = jsonUpLoadFile.Deserialize<List<UpLoadFileInfo>>(SsqlUpLoadFile);
                    listUpLoadFile.ForEach(i => { i.FilPath = i.FilPath; } );
                }    
            }


            DBComTables.Common.TbCommonCommonInfo model = new DBComTables.Common.TbCommonCommonInfo();

            if (OpType == "add" || OpType == "update")
            {
                // Copies matching columns into the model, and the assignments below then set
                // fields whose input columns have other names or come from the session. A missing
                // TypeCode, Title, IssueDate, HdReadDepart, TxtReadDepart, TxtNoticeUserList,
                // OperatorTxt, Type or xxgg column throws.
                model = BaseModel<DBComTables.Common.TbCommonCommonInfo>.ToModel(Dr);

                model.DepCode = this.Bp.LoginDepCode;
                string organCode = this.Bp.LoginOrganCode;
                // An empty login organ code falls back to TypeRule.GardaLio.BlocCode. The search
                // branch applies the same fallback, so saved and searched records use the same
                // code.
                if (organCode == ""){
                    organCode = TypeRule.GardaLio.BlocCode;
                }

                model.OrganCode = organCode;
                model.UserName = this.Bp.LoginUserName;
                model.TypeCode = Dr["TypeCode"].ToString();            
                model.Title = Dr["Title"].ToString();
                model.IssueDate = Dr["IssueDate"].ToString();

                // The reader fields come from differently named form columns: HdReadDepart feeds
                // the department codes, TxtReadDepart the department names, and OperatorTxt feeds
                // ReadUserCode.
                model.ReadDepartCode = Dr["HdReadDepart"].ToString();
                model.ReadDepartName = Dr["TxtReadDepart"].ToString();
                model.ReadUserName = Dr["TxtNoticeUserList"].ToString();
                model.ReadUserCode = Dr["OperatorTxt"].ToString();

                model.Type = Dr["Type"].ToString();

                model.Content= Dr["xxgg"].ToString();
            }
            switch (OpType)
            {
                case "add":
                    try
                    {
                        new BusinessRule.VelneRo(this.Bp.LoginSQLConnStr).Common_CommonInfo_Base_Insert(ref model);
                        // The insert call fills model.IID through the ref parameter, and that new
                        // key links the attachments saved next.
                        IID = model.IID.ToString();

                        SaveAdjunct(IID,listUpLoadFile,Dr["Type"].ToString());
                        json = "true";
                    }
                    catch
                    {
                        // A failure in the insert or in SaveAdjunct is reported only as "false".
                        json = "false";
                    }
                    break;
                case "update":
                    try
                    {
                        new BusinessRule.VelneRo(this.Bp.LoginSQLConnStr).Common_CommonInfo_Base_Update(ref model);

                        //无论附件修改与否 先全部删除后全部添加
                        if (Data.Columns.Contains("FileURL"))
                        {
                            if (Dr["FileURL"].ToString()!="")
                            {
                                // Attachments are replaced only when FileURL is present and
                                // non-empty; otherwise the existing files stay as they are.
                                SaveAdjunct(IID, listUpLoadFile, Dr["Type"].ToString());
                            }
                        }
                        json = "true";
                    }
                    catch
                    {
                        json = "false";
                    }
                    break;
                case "delete":
                    try
                    {
                        // AppGlobal.StrToLong converts the IID text taken from the input row into
                        // the key for the delete.
                        new BusinessRule.VelneRo(this.Bp.LoginSQLConnStr).Common_CommonInfo_Base_Delete(AppGlobal.StrToLong(IID));
                        json = "true";
                    }
                    catch
                    {
                        json = "false";
                    }
                    break;
                case "search":
                    string searchOrganCode = this.Bp.LoginOrganCode;
                    if (searchOrganCode == "")
                    {
                        searchOrganCode = TypeRule.GardaLio.BlocCode;
                    }
                    // Results are limited to the caller's organization, and isnull makes NULL
                    // codes compare as empty text.
                    strWhere.Append(" and isnull(OrganCode,'') = '" + searchOrganCode + "'");

                    // Each optional filter is added only when its column exists and is non-empty,
                    // and its value passes through AppGlobal.ChkStr first.
                    if (Dr.Table.Columns.Contains("TypeCode") && Dr["TypeCode"].ToString() != "")
                    {
                        strWhere.Append(" And TypeCode = '" + AppGlobal.ChkStr(Dr["TypeCode"].ToString()) + "' ");
                    }

                    if (Dr.Table.Columns.Contains("Type") && Dr["Type"].ToString() != "")
                    {
                        strWhere.Append(" And Type = '" + AppGlobal.ChkStr(Dr["Type"].ToString()) + "' ");
                    }

                    if (Dr.Table.Columns.Contains("Title") && Dr["Title"].ToString() != "")
                    {
                        strWhere.Append(" And Title like '%" + AppGlobal.ChkStr(Dr["Title"].ToString()) + "%'");
                    }

                    string TabName = "view_Common_CommonInfo_Filter";

                    // Pages the filter view by the page and rows columns, ordered on IssueDate and
                    // keyed on IID.
                    ds = BaseGetData.GetList(this.Bp.LoginSQLConnStr, out PageCount, out Counts, strWhere.ToString()
                        , Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "IssueDate", 1, TabName, "IID");

                    json = JSONHelper.ToEasyUiGrid(ds);
                    break;
            }
            return json;
        }


        /// <summary>
        /// 保存附件
        /// </summary>
        /// <param name="nIID"></param>
        /// <param name="listFile">上传附件</param>
        /// <param name="sType">类型0001 应急信息15 法律法规等</param>
        private void SaveAdjunct(string nIID,List<UpLoadFileInfo> listFile,string sType) {
            //公共删除
            new BusinessRule.VelneRo(this.Bp.LoginSQLConnStr).OAPublicWork_FilesAdjunct_DeleteFilter(AppGlobal.StrToInt(nIID), sType);

            // Runs after the delete above, so the record ends with the files in listFile, and an
            // empty list just clears them.
            listFile.ForEach(i => {
                DBComTables.Common.TbCommonFilesAdjunct modelFile = new DBComTables.Common.TbCommonFilesAdjunct();
                modelFile.IID= AppGlobal.StrToInt(nIID);
                modelFile.TypeCode = sType;
                modelFile.AdjunctName = i.AdjunctName;
                //20160918 增加上传者code
                modelFile.UserFilesCode = this.Bp.LoginUserCode.ToString();
                modelFile.FilPath = i.FilPath;
                // The extension keeps the dot and is taken from the last dot: report.v2.doc gives
                // .doc, and a name without a dot gives an empty string.
                modelFile.FileExName = i.AdjunctName.LastIndexOf('.') >= 0 ? i.AdjunctName.Substring(i.AdjunctName.LastIndexOf('.')) : "";
                    
                //修改时先删除然后再增加
                
                new BusinessRule.VelneRo(this.Bp.LoginSQLConnStr).Common_FilesAdjunct_Base_Insert(ref modelFile);
            
            });
        }
    }
}
