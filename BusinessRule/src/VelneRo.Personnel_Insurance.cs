/*
 * Sends personnel records to the database and reads them back: file attachments, handover types
 * and handovers, check items and check users, dimissions, changes, entry info, insurance, check-on
 * records, holiday quotas and holiday records. Most methods follow one pattern. Each creates a
 * fresh RDA object for its entity, puts the caller's entity (or, for deletes, just its key) into
 * that object's Item, and asks SQLParamters for an Insert, Update, JoinUpdate, Delete or Filter
 * command. The command then runs through DAccess.Excute or DAccess.DataTable, followed by Dispose
 * on this instance. The other methods build a DbParamters by hand for a named stored procedure, or
 * call the class's paging helpers with a view, a sort order, a key column and a caller-supplied
 * condition, returning page and row totals through out parameters.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using RuleDataAchieve.Personnel;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region TbPersonnelUserFilesAdjunct

        /// <summary>
        /// 插入一条TbPersonnelUserFilesAdjunct
        /// </summary>
        /// <param name="Item">TbPersonnelUserFilesAdjunct实体对象</param>
        public void Personnel_UserFilesAdjunct_Base_Insert( DBComTables.Personnel.TbPersonnelUserFilesAdjunct Item )
        {
            // A new RDA object per call carries nothing over from earlier operations. Every value
            // the insert needs must already be set on the entity before this method is called,
            // because the entity is handed over whole through Item.
            RDAPersonnelUserFilesAdjunct RDPersonnelUserFilesAdjunct = new RDAPersonnelUserFilesAdjunct();

            RDPersonnelUserFilesAdjunct.Item = Item;

            // The enum value alone selects the kind of command. The same RDA type serves Insert,
            // Update, Delete and Filter, and the entity in Item supplies the values.
            DbParamters dbParam = RDPersonnelUserFilesAdjunct.SQLParamters( RuleDataAchieve.DbParamtersEnum.Insert );

            // Excute is called as a statement, so anything it might return is discarded. If it
            // throws, the Dispose call below is not reached, because there is no try/finally.
            DAccess.Excute( dbParam );

            // Dispose is called on this VelneRo instance, not on the RDA object. The same close
            // follows every SQLParamters-based command in this file.
            Dispose();
        }

        /// <summary>
        /// 更新一条TbPersonnelUserFilesAdjunct
        /// </summary>
        /// <param name="Item">TbPersonnelUserFilesAdjunct实体对象</param>
        public void Personnel_UserFilesAdjunct_Base_Update( ref DBComTables.Personnel.TbPersonnelUserFilesAdjunct Item )
        {
            // Item is taken by ref but never reassigned, so the caller's variable refers to the
            // same entity afterwards. Ref only obliges the caller to pass an assignable variable
            // rather than an expression.
            RDAPersonnelUserFilesAdjunct RDPersonnelUserFilesAdjunct = new RDAPersonnelUserFilesAdjunct();

            RDPersonnelUserFilesAdjunct.Item = Item;
            DbParamters dbParam = RDPersonnelUserFilesAdjunct.SQLParamters( RuleDataAchieve.DbParamtersEnum.Update );

            // No row count reaches the caller, so an update that matches no row looks the same as
            // one that does.
            DAccess.Excute( dbParam );

            Dispose();
        }

        /// <summary>
        /// 用于根据UserAdjunctCode删除一条TbPersonnelUserFilesAdjunct
        /// </summary>
        /// <param name="UserAdjunctCode">用戶附件编码</param>
        public void Personnel_UserFilesAdjunct_Base_Delete( string UserAdjunctCode )
        {
            // Only the key is supplied by the caller. The rest of the entity is whatever the new
            // RDA object starts with.
            RDAPersonnelUserFilesAdjunct RDPersonnelUserFilesAdjunct = new RDAPersonnelUserFilesAdjunct();

            // This writes into the RDA object's own Item instead of assigning one, so it relies on
            // that object creating a non-null Item. If Item were null, this line would throw
            // NullReferenceException.
            RDPersonnelUserFilesAdjunct.Item.UserAdjunctCode = UserAdjunctCode;
            // The Delete command is built from the otherwise untouched entity, so UserAdjunctCode
            // is the only caller value it can carry. A null or empty code is passed on unchecked.
            DbParamters dbParam = RDPersonnelUserFilesAdjunct.SQLParamters( RuleDataAchieve.DbParamtersEnum.Delete );
            DAccess.Excute( dbParam );

            Dispose();
        }

        /// <summary>
        /// 用于条件查询TbPersonnelUserFilesAdjunct
        /// </summary>
        /// <param name="Item">TbPersonnelUserFilesAdjunct实体对象</param>
        public System.Data.DataTable Personnel_UserFilesAdjunct_Base_Filter( ref DBComTables.Personnel.TbPersonnelUserFilesAdjunct Item )
        {
            // The caller's entity doubles as the search criteria. Whatever fields are set on it
            // are what SQLParamters has to build the Filter command from.
            RDAPersonnelUserFilesAdjunct RDPersonnelUserFilesAdjunct = new RDAPersonnelUserFilesAdjunct();

            RDPersonnelUserFilesAdjunct.Item = Item;
            DbParamters dbParam = RDPersonnelUserFilesAdjunct.SQLParamters( RuleDataAchieve.DbParamtersEnum.Filter );

            // DAccess.DataTable runs the query and hands back the rows. They are held in dt so
            // they can still be returned after Dispose runs.
            DataTable dt = DAccess.DataTable( dbParam );

            Dispose();

            return dt;
        }

        /// <summary>
        /// 根据档案信息删除附件
        /// </summary>
        public void Personnel_UserFilesAdjunct_DeleteMain(string UserFilesCode)
        {
            RDAPersonnelUserFilesAdjunct RDPersonnelUserFilesAdjunct = new RDAPersonnelUserFilesAdjunct();

            RDPersonnelUserFilesAdjunct.Item.UserFilesCode = UserFilesCode;

            // The command here is built by hand rather than by SQLParamters. CommandType
            // StoredProcedure plus CommandText name the procedure, so a procedure with exactly
            // this name has to exist in the database.
            DbParamters dbParam =  new DbParamters();
            dbParam.CommandType = CommandType.StoredProcedure;
            dbParam.CommandText = "Proc_Personnel_UserFilesAdjunct_DeleteMain";
            // ProcParamters lists the names with their @ prefix, while Add registers each value
            // without it. The two lists must name the same parameters in the same order.
            dbParam.ProcParamters = "@UserFilesCode";

            // The value is added with size 20, the same size UserFilesCode gets in
            // Personnel_Insurance_UpdateNum and Personnel_Insurance_GetUpdateNum.
            dbParam.Add("UserFilesCode", UserFilesCode, 20);

            // A single stored-procedure call keyed by UserFilesCode. By contrast,
            // Personnel_UserFilesAdjunct_Base_Delete is keyed by one UserAdjunctCode.
            DAccess.Excute(dbParam);
        }


        #endregion

        #region TbPersonnelHandoverType

        /// <summary>
        /// 插入一条TbPersonnelHandoverType
        /// </summary>
        /// <param name="Item">TbPersonnelHandoverType实体对象</param>
        public void Personnel_HandoverType_Base_Insert( ref DBComTables.Personnel.TbPersonnelHandoverType Item )
        {
            // Same insert steps as the attachment insert, but Item is taken by ref. It is not
            // reassigned, so the caller keeps the same entity.
            RDAPersonnelHandoverType RDPersonnelHandoverType = new RDAPersonnelHandoverType();

            RDPersonnelHandoverType.Item = Item;

            DbParamters dbParam = RDPersonnelHandoverType.SQLParamters( RuleDataAchieve.DbParamtersEnum.Insert );

            DAccess.Excute( dbParam );

            Dispose();
        }

        /// <summary>
        /// 更新一条TbPersonnelHandoverType
        /// </summary>
        /// <param name="Item">TbPersonnelHandoverType实体对象</param>
        public void Personnel_HandoverType_Base_Update( ref DBComTables.Personnel.TbPersonnelHandoverType Item )
        {
            RDAPersonnelHandoverType RDPersonnelHandoverType = new RDAPersonnelHandoverType();

            RDPersonnelHandoverType.Item = Item;
            // The Update command is drawn from the full entity now in Item. Callers should load
            // the record, change fields and pass it back, rather than pass a partly filled entity.
            DbParamters dbParam = RDPersonnelHandoverType.SQLParamters( RuleDataAchieve.DbParamtersEnum.Update );

            DAccess.Excute( dbParam );

            Dispose();
        }

        /// <summary>
        /// 用于根据HandoverTypeCode删除一条TbPersonnelHandoverType
        /// </summary>
        /// <param name="HandoverTypeCode">移交项目分类编码</param>
        public void Personnel_HandoverType_Base_Delete( Int64 HandoverTypeCode )
        {
            RDAPersonnelHandoverType RDPersonnelHandoverType = new RDAPersonnelHandoverType();

            // HandoverTypeCode is an Int64 key, unlike the string codes used by the attachment,
            // check item, dimission and handover deletes. The value is stored as given, with no
            // check for zero or negative numbers.
            RDPersonnelHandoverType.Item.HandoverTypeCode = HandoverTypeCode;
            DbParamters dbParam = RDPersonnelHandoverType.SQLParamters( RuleDataAchieve.DbParamtersEnum.Delete );

            // Any return value of Excute is ignored, so deleting a code that does not exist is not
            // reported back.
            DAccess.Excute( dbParam );

            Dispose();
        }

        /// <summary>
        /// 用于条件查询TbPersonnelHandoverType
        /// </summary>
        /// <param name="Item">TbPersonnelHandoverType实体对象</param>
        public System.Data.DataTable Personnel_HandoverType_Base_Filter( ref DBComTables.Personnel.TbPersonnelHandoverType Item )
        {
            // The filter entity doubles as the criteria object, as in the other Filter methods.
            RDAPersonnelHandoverType RDPersonnelHandoverType = new RDAPersonnelHandoverType();

            RDPersonnelHandoverType.Item = Item;

            DbParamters dbParam = RDPersonnelHandoverType.SQLParamters( RuleDataAchieve.DbParamtersEnum.Filter );

            // The returned table comes straight from DAccess.DataTable. This method neither
            // inspects nor reshapes it.
            DataTable dt = DAccess.DataTable( dbParam );

            Dispose();

            return dt;
        }


        #endregion



        #region TbPersonnelCheckItem

        /// <summary>
        /// 插入一条TbPersonnelCheckItem
        /// </summary>
        /// <param name="Item">TbPersonnelCheckItem实体对象</param>
        public void Personnel_CheckItem_Base_Insert( ref DBComTables.Personnel.TbPersonnelCheckItem Item )
        {
            // Check items use the same RDA-based insert. The command is fixed by the Insert enum
            // value, not by anything in the entity.
            RDAPersonnelCheckItem RDPersonnelCheckItem = new RDAPersonnelCheckItem();

            RDPersonnelCheckItem.Item = Item;

            DbParamters dbParam = RDPersonnelCheckItem.SQLParamters( RuleDataAchieve.DbParamtersEnum.Insert );

            DAccess.Excute( dbParam );

            Dispose();
        }

        /// <summary>
        /// 更新一条TbPersonnelCheckItem
        /// </summary>
        /// <param name="Item">TbPersonnelCheckItem实体对象</param>
        public void Personnel_CheckItem_Base_Update( ref DBComTables.Personnel.TbPersonnelCheckItem Item )
        {
            RDAPersonnelCheckItem RDPersonnelCheckItem = new RDAPersonnelCheckItem();

            RDPersonnelCheckItem.Item = Item;
            // Update differs from Insert only in the enum value passed. The same entity shape
            // feeds both.
            DbParamters dbParam = RDPersonnelCheckItem.SQLParamters( RuleDataAchieve.DbParamtersEnum.Update );

            DAccess.Excute( dbParam );

            Dispose();
        }

        /// <summary>
        /// 用于根据CheckItemCode删除一条TbPersonnelCheckItem
        /// </summary>
        /// <param name="CheckItemCode">待办事项编码</param>
        public void Personnel_CheckItem_Base_Delete( string CheckItemCode )
        {
            RDAPersonnelCheckItem RDPersonnelCheckItem = new RDAPersonnelCheckItem();

            // The check item key is a string. Null or empty values are not rejected here and go
            // into the Delete command as they are.
            RDPersonnelCheckItem.Item.CheckItemCode = CheckItemCode;
            DbParamters dbParam = RDPersonnelCheckItem.SQLParamters( RuleDataAchieve.DbParamtersEnum.Delete );

            DAccess.Excute( dbParam );

            Dispose();
        }

        /// <summary>
        /// 用于条件查询TbPersonnelCheckItem
        /// </summary>
        /// <param name="Item">TbPersonnelCheckItem实体对象</param>
        public System.Data.DataTable Personnel_CheckItem_Base_Filter( ref DBComTables.Personnel.TbPersonnelCheckItem Item )
        {
            RDAPersonnelCheckItem RDPersonnelCheckItem = new RDAPersonnelCheckItem();

            RDPersonnelCheckItem.Item = Item;
            // The Filter command is built from the criteria set on the caller's entity.
            DbParamters dbParam = RDPersonnelCheckItem.SQLParamters( RuleDataAchieve.DbParamtersEnum.Filter );

            // Rows come back as a plain DataTable, so callers read columns by name from the
            // query's result set.
            DataTable dt = DAccess.DataTable( dbParam );

            Dispose();

            return dt;
        }


        #endregion

        #region TbPersonnelCheckUser

        /// <summary>
        /// 插入一条TbPersonnelCheckUser
        /// </summary>
        /// <param name="Item">TbPersonnelCheckUser实体对象</param>
        public void Personnel_CheckUser_Base_Insert( ref DBComTables.Personnel.TbPersonnelCheckUser Item )
        {
            // Check users follow the same insert steps, with Item handed to a new RDA object each
            // time.
            RDAPersonnelCheckUser RDPersonnelCheckUser = new RDAPersonnelCheckUser();

            RDPersonnelCheckUser.Item = Item;

            DbParamters dbParam = RDPersonnelCheckUser.SQLParamters( RuleDataAchieve.DbParamtersEnum.Insert );

            DAccess.Excute( dbParam );

            Dispose();
        }

        /// <summary>
        /// 更新一条TbPersonnelCheckUser
        /// </summary>
        /// <param name="Item">TbPersonnelCheckUser实体对象</param>
        public void Personnel_CheckUser_Base_Update( ref DBComTables.Personnel.TbPersonnelCheckUser Item )
        {
            RDAPersonnelCheckUser RDPersonnelCheckUser = new RDAPersonnelCheckUser();

            RDPersonnelCheckUser.Item = Item;
            // The Update command is built from the full entity in Item.
            DbParamters dbParam = RDPersonnelCheckUser.SQLParamters( RuleDataAchieve.DbParamtersEnum.Update );

            DAccess.Excute( dbParam );

            Dispose();
        }

        /// <summary>
        /// 用于根据IID删除一条TbPersonnelCheckUser
        /// </summary>
        /// <param name="IID">IID</param>
        public void Personnel_CheckUser_Base_Delete( Int64 IID )
        {
            RDAPersonnelCheckUser RDPersonnelCheckUser = new RDAPersonnelCheckUser();

            // Check users are deleted by a numeric Int64 IID rather than by a code string.
            RDPersonnelCheckUser.Item.IID = IID;
            DbParamters dbParam = RDPersonnelCheckUser.SQLParamters( RuleDataAchieve.DbParamtersEnum.Delete );

            DAccess.Excute( dbParam );

            Dispose();
        }

        /// <summary>
        /// 用于条件查询TbPersonnelCheckUser
        /// </summary>
        /// <param name="Item">TbPersonnelCheckUser实体对象</param>
        public System.Data.DataTable Personnel_CheckUser_Base_Filter( ref DBComTables.Personnel.TbPersonnelCheckUser Item )
        {
            RDAPersonnelCheckUser RDPersonnelCheckUser = new RDAPersonnelCheckUser();

            RDPersonnelCheckUser.Item = Item;
            // Criteria come from the fields set on the caller's entity.
            DbParamters dbParam = RDPersonnelCheckUser.SQLParamters( RuleDataAchieve.DbParamtersEnum.Filter );

            DataTable dt = DAccess.DataTable( dbParam );

            Dispose();

            return dt;
        }


        #endregion



        #region TbPersonnelDimission

        /// <summary>
        /// 插入一条TbPersonnelDimission
        /// </summary>
        /// <param name="Item">TbPersonnelDimission实体对象</param>
        public void Personnel_Dimission_Base_Insert( ref DBComTables.Personnel.TbPersonnelDimission Item )
        {
            // Dimission records use the same insert steps. Item is taken by ref but left pointing
            // at the same entity.
            RDAPersonnelDimission RDPersonnelDimission = new RDAPersonnelDimission();

            RDPersonnelDimission.Item = Item;

            DbParamters dbParam = RDPersonnelDimission.SQLParamters( RuleDataAchieve.DbParamtersEnum.Insert );

            DAccess.Excute( dbParam );

            Dispose();
        }

        /// <summary>
        /// 更新一条TbPersonnelDimission
        /// </summary>
        /// <param name="Item">TbPersonnelDimission实体对象</param>
        public void Personnel_Dimission_Base_Update( ref DBComTables.Personnel.TbPersonnelDimission Item )
        {
            RDAPersonnelDimission RDPersonnelDimission = new RDAPersonnelDimission();

            RDPersonnelDimission.Item = Item;
            // The Update command is built from the entity the caller passes.
            DbParamters dbParam = RDPersonnelDimission.SQLParamters( RuleDataAchieve.DbParamtersEnum.Update );

            DAccess.Excute( dbParam );

            Dispose();
        }

        /// <summary>
        /// 用于根据DimissionCode删除一条TbPersonnelDimission
        /// </summary>
        /// <param name="DimissionCode">离职编码</param>
        public void Personnel_Dimission_Base_Delete( string DimissionCode )
        {
            RDAPersonnelDimission RDPersonnelDimission = new RDAPersonnelDimission();

            // DimissionCode is a string key and is the only value set on the RDA object's default
            // Item before the Delete command is built.
            RDPersonnelDimission.Item.DimissionCode = DimissionCode;
            DbParamters dbParam = RDPersonnelDimission.SQLParamters( RuleDataAchieve.DbParamtersEnum.Delete );

            DAccess.Excute( dbParam );

            Dispose();
        }

        /// <summary>
        /// 用于条件查询TbPersonnelDimission
        /// </summary>
        /// <param name="Item">TbPersonnelDimission实体对象</param>
        public System.Data.DataTable Personnel_Dimission_Base_Filter( ref DBComTables.Personnel.TbPersonnelDimission Item )
        {
            RDAPersonnelDimission RDPersonnelDimission = new RDAPersonnelDimission();

            RDPersonnelDimission.Item = Item;
            
            // Filter criteria are read from the entity placed in Item on the line above.
            DbParamters dbParam = RDPersonnelDimission.SQLParamters( RuleDataAchieve.DbParamtersEnum.Filter );

            DataTable dt = DAccess.DataTable( dbParam );

            Dispose();

            return dt;
        }


        #endregion

        #region TbPersonnelHandover

        /// <summary>
        /// 插入一条TbPersonnelHandover
        /// </summary>
        /// <param name="Item">TbPersonnelHandover实体对象</param>
        public void Personnel_Handover_Base_Insert( ref DBComTables.Personnel.TbPersonnelHandover Item )
        {
            // Handover records use the same insert steps.
            RDAPersonnelHandover RDPersonnelHandover = new RDAPersonnelHandover();

            RDPersonnelHandover.Item = Item;

            DbParamters dbParam = RDPersonnelHandover.SQLParamters( RuleDataAchieve.DbParamtersEnum.Insert );

            DAccess.Excute( dbParam );

            Dispose();
        }

        /// <summary>
        /// 更新一条TbPersonnelHandover
        /// </summary>
        /// <param name="Item">TbPersonnelHandover实体对象</param>
        public void Personnel_Handover_Base_Update( ref DBComTables.Personnel.TbPersonnelHandover Item )
        {
            RDAPersonnelHandover RDPersonnelHandover = new RDAPersonnelHandover();

            RDPersonnelHandover.Item = Item;
            // The Update command is built from the caller's entity with no checks in this method.
            DbParamters dbParam = RDPersonnelHandover.SQLParamters( RuleDataAchieve.DbParamtersEnum.Update );

            DAccess.Excute( dbParam );

            Dispose();
        }

        /// <summary>
        /// 用于根据HandoverCode删除一条TbPersonnelHandover
        /// </summary>
        /// <param name="HandoverCode">员工移交编码</param>
        public void Personnel_Handover_Base_Delete( string HandoverCode )
        {
            RDAPersonnelHandover RDPersonnelHandover = new RDAPersonnelHandover();

            // HandoverCode is a string key. As with the other deletes, this relies on the RDA
            // object supplying a non-null Item.
            RDPersonnelHandover.Item.HandoverCode = HandoverCode;
            DbParamters dbParam = RDPersonnelHandover.SQLParamters( RuleDataAchieve.DbParamtersEnum.Delete );

            DAccess.Excute( dbParam );

            Dispose();
        }

        /// <summary>
        /// 用于条件查询TbPersonnelHandover
        /// </summary>
        /// <param name="Item">TbPersonnelHandover实体对象</param>
        public System.Data.DataTable Personnel_Handover_Base_Filter( ref DBComTables.Personnel.TbPersonnelHandover Item )
        {
            RDAPersonnelHandover RDPersonnelHandover = new RDAPersonnelHandover();

            RDPersonnelHandover.Item = Item;
            // The Filter command takes its conditions from the caller's entity.
            DbParamters dbParam = RDPersonnelHandover.SQLParamters( RuleDataAchieve.DbParamtersEnum.Filter );

            DataTable dt = DAccess.DataTable( dbParam );

            Dispose();

            return dt;
        }


        #endregion

        #region TbPersonnelChange

        /// <summary>
        /// 插入一条TbPersonnelChange
        /// </summary>
        /// <param name="Item">TbPersonnelChange实体对象</param>
        public void Personnel_Change_Base_Insert( ref DBComTables.Personnel.TbPersonnelChange Item )
        {
            // Change records use the same insert steps.
            RDAPersonnelChange RDPersonnelChange = new RDAPersonnelChange();

            RDPersonnelChange.Item = Item;

            DbParamters dbParam = RDPersonnelChange.SQLParamters( RuleDataAchieve.DbParamtersEnum.Insert );

            DAccess.Excute( dbParam );

            Dispose();
        }

        /// <summary>
        /// 更新一条TbPersonnelChange
        /// </summary>
        /// <param name="Item">TbPersonnelChange实体对象</param>
        public void Personnel_Change_Base_Update( ref DBComTables.Personnel.TbPersonnelChange Item )
        {
            RDAPersonnelChange RDPersonnelChange = new RDAPersonnelChange();

            RDPersonnelChange.Item = Item;
            // The Update command is built from the caller's entity.
            DbParamters dbParam = RDPersonnelChange.SQLParamters( RuleDataAchieve.DbParamtersEnum.Update );

            DAccess.Excute( dbParam );

            Dispose();
        }

        /// <summary>
        /// 用于根据IID删除一条TbPersonnelChange
        /// </summary>
        /// <param name="IID">IID</param>
        public void Personnel_Change_Base_Delete( int IID )
        {
            RDAPersonnelChange RDPersonnelChange = new RDAPersonnelChange();

            // This delete takes an int IID, while the check user, insurance and check-on deletes
            // take Int64. The value is assigned to Item.IID as given.
            RDPersonnelChange.Item.IID = IID;
            DbParamters dbParam = RDPersonnelChange.SQLParamters( RuleDataAchieve.DbParamtersEnum.Delete );

            DAccess.Excute( dbParam );

            Dispose();
        }

        /// <summary>
        /// 用于条件查询TbPersonnelChange
        /// </summary>
        /// <param name="Item">TbPersonnelChange实体对象</param>
        public System.Data.DataTable Personnel_Change_Base_Filter( ref DBComTables.Personnel.TbPersonnelChange Item )
        {
            RDAPersonnelChange RDPersonnelChange = new RDAPersonnelChange();

            RDPersonnelChange.Item = Item;
            // Filter criteria come from the caller's entity. For large result sets, the paging
            // method below is the alternative.
            DbParamters dbParam = RDPersonnelChange.SQLParamters( RuleDataAchieve.DbParamtersEnum.Filter );

            DataTable dt = DAccess.DataTable( dbParam );

            Dispose();

            return dt;
        }

        /// <summary>
        /// использована отрывка данных о переводе сотрудников
        /// </summary>
        /// <param name="pageCount">Возвращение всей страницы</param>
        /// <param name="Counts">Возвращение все записи</param>
        /// <param name="SQLEx">Условие запроса SQL</param>
        /// <param name="PageNo">Номер страницы перелистывания</param>
        /// <param name="PageSize">Объем данных на каждой странице</param>
        /// <returns>TbPersonnelChange</returns>
        public DataTable Personnel_Change_CutPage(out int pageCount, out int Counts,
           string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;

            // TableName is the same view that Strsql selects from two lines below, so renaming the
            // view means changing both strings.
            string TableName = "view_Personnel_Change_Filter";
            string FieldShow = "*";
            // The sort is one comma-separated string over three columns, OrganCode then CommID
            // then RoleClassName, passed whole to the paging helper.
            string OrderfldName = "OrganCode ASC,CommID  ASC,RoleClassName";
            int AmendSqlRight = 0;
            string Strsql = "";
            // pk names the key column the helper is given. Here it is InfoId, while the insurance
            // and holiday quota pages use UserFilesCode and IID.
            string pk = "InfoId";
            // AmendSqlRight and StrWhere are passed as 0 in all three paging methods of this file.
            int StrWhere = 0;

            // SQLEx is appended after "WHERE 1=1 ", so it must be empty or start with a connector
            // such as AND. For example, SQLEx = "AND OrganCode='01'" yields "SELECT * FROM
            // view_Personnel_Change_Filter WHERE 1=1 AND OrganCode='01'". An empty SQLEx selects
            // every row of the view. The text goes into the SQL exactly as given.
            Strsql = "SELECT * FROM view_Personnel_Change_Filter WHERE 1=1 " + SQLEx;
            // Only this method calls GetProcCutPagesPage and hands it a full SELECT; the other two
            // paging methods call GetProcCutPages with just a condition fragment. The helper takes
            // Counts before pageCount and PageSize before PageNo, the reverse of this method's own
            // parameter order. Arguments bind by position, so swapping them would mix up the
            // totals or the page number.
            dt = GetProcCutPagesPage(out Counts, out pageCount, TableName, FieldShow, PageSize, PageNo,
                OrderfldName, AmendSqlRight, Strsql, pk, StrWhere);
            return dt;

        }

        #endregion

        #region TbPersonnelUserFilesEntry

        /// <summary>
        /// 插入一条TbPersonnelUserFilesEntry
        /// </summary>
        /// <param name="Item">TbPersonnelUserFilesEntry实体对象</param>
        public void Personnel_UserFilesEntry_Insert( ref DBComTables.Personnel.TbPersonnelUserFilesEntry Item )
        {
            // Entry info inserts follow the RDA pattern. Note that these methods have no "_Base"
            // in their names, unlike the other entities.
            RDAPersonnelUserFilesEntry RDPersonnelUserFilesEntry = new RDAPersonnelUserFilesEntry();

            RDPersonnelUserFilesEntry.Item = Item;

            DbParamters dbParam = RDPersonnelUserFilesEntry.SQLParamters( RuleDataAchieve.DbParamtersEnum.Insert );

            DAccess.Excute( dbParam );

            Dispose();
        }       

        /// <summary>
        /// 更新一条TbPersonnelUserFilesEntry
        /// </summary>
        /// <param name="Item">TbPersonnelUserFilesEntry实体对象</param>
        public void Personnel_UserFilesEntry_JoinUpdate(ref DBComTables.Personnel.TbPersonnelUserFilesEntry Item)
        {
            // This method and Personnel_UserFilesEntry_Update send the same entity, but ask
            // SQLParamters for different operations, JoinUpdate versus Update. Choose by which
            // operation the caller needs, not by the shared summary text.
            RDAPersonnelUserFilesEntry RDPersonnelUserFilesEntry = new RDAPersonnelUserFilesEntry();

            RDPersonnelUserFilesEntry.Item = Item;
            // JoinUpdate is an enum value separate from Update. What command it yields is decided
            // inside the RDA class.
            DbParamters dbParam = RDPersonnelUserFilesEntry.SQLParamters(RuleDataAchieve.DbParamtersEnum.JoinUpdate);

            DAccess.Excute(dbParam);

            Dispose();
        }


        /// <summary>
        /// 更新一条TbPersonnelUserFilesEntry
        /// </summary>
        /// <param name="Item">TbPersonnelUserFilesEntry实体对象</param>
        public void Personnel_UserFilesEntry_Update( ref DBComTables.Personnel.TbPersonnelUserFilesEntry Item )
        {
            RDAPersonnelUserFilesEntry RDPersonnelUserFilesEntry = new RDAPersonnelUserFilesEntry();

            RDPersonnelUserFilesEntry.Item = Item;
            // This is the plain Update operation for the same entity type.
            DbParamters dbParam = RDPersonnelUserFilesEntry.SQLParamters( RuleDataAchieve.DbParamtersEnum.Update );

            DAccess.Excute( dbParam );

            Dispose();
        }
        
        /// <summary>
        /// 用于根据InfoId删除一条TbPersonnelUserFilesEntry
        /// </summary>
        /// <param name="InfoId">入职信息Id</param> 
        public void Personnel_UserFilesEntry_Delete( Int64 InfoId )
        {
            RDAPersonnelUserFilesEntry RDPersonnelUserFilesEntry = new RDAPersonnelUserFilesEntry();

            // InfoId is an Int64 key and is the only value set before the Delete command is built.
            RDPersonnelUserFilesEntry.Item.InfoId = InfoId;
            DbParamters dbParam = RDPersonnelUserFilesEntry.SQLParamters( RuleDataAchieve.DbParamtersEnum.Delete );

            DAccess.Excute( dbParam );

            Dispose();
        }

        /// <summary>
        /// 用于条件查询TbPersonnelUserFilesEntry
        /// </summary>
        /// <param name="Item">TbPersonnelUserFilesEntry实体对象</param>
        public System.Data.DataTable Personnel_UserFilesEntry_Filter( ref DBComTables.Personnel.TbPersonnelUserFilesEntry Item )
        {
            RDAPersonnelUserFilesEntry RDPersonnelUserFilesEntry = new RDAPersonnelUserFilesEntry();

            RDPersonnelUserFilesEntry.Item = Item;
            // The Filter command is built from the criteria on the caller's entity.
            DbParamters dbParam = RDPersonnelUserFilesEntry.SQLParamters( RuleDataAchieve.DbParamtersEnum.Filter );

            DataTable dt = DAccess.DataTable( dbParam );

            Dispose();

            return dt;
        }


        #endregion

        #region TbPersonnelInsurance

        /// <summary>
        /// 插入一条TbPersonnelInsurance
        /// </summary>
        /// <param name="Item">TbPersonnelInsurance实体对象</param>
        public void Personnel_Insurance_Base_Insert( DBComTables.Personnel.TbPersonnelInsurance Item )
        {
            // Like the attachment insert, the insurance insert takes Item by value, so a caller
            // can pass a newly created entity directly.
            RDAPersonnelInsurance RDPersonnelInsurance = new RDAPersonnelInsurance();

            RDPersonnelInsurance.Item = Item;

            DbParamters dbParam = RDPersonnelInsurance.SQLParamters( RuleDataAchieve.DbParamtersEnum.Insert );

            DAccess.Excute( dbParam );

            Dispose();
        }

        /// <summary>
        /// 更新一条TbPersonnelInsurance
        /// </summary>
        /// <param name="Item">TbPersonnelInsurance实体对象</param>
        public void Personnel_Insurance_Base_Update( ref DBComTables.Personnel.TbPersonnelInsurance Item )
        {
            RDAPersonnelInsurance RDPersonnelInsurance = new RDAPersonnelInsurance();

            RDPersonnelInsurance.Item = Item;
            // The Update command is built from the full insurance entity passed by ref.
            DbParamters dbParam = RDPersonnelInsurance.SQLParamters( RuleDataAchieve.DbParamtersEnum.Update );

            DAccess.Excute( dbParam );

            Dispose();
        }

        /// <summary>
        /// 用于根据IID删除一条TbPersonnelInsurance
        /// </summary>
        /// <param name="IID">保险ID</param>
        public void Personnel_Insurance_Base_Delete( Int64 IID )
        {
            RDAPersonnelInsurance RDPersonnelInsurance = new RDAPersonnelInsurance();

            // Insurance rows are deleted by an Int64 IID.
            RDPersonnelInsurance.Item.IID = IID;
            DbParamters dbParam = RDPersonnelInsurance.SQLParamters( RuleDataAchieve.DbParamtersEnum.Delete );

            DAccess.Excute( dbParam );

            Dispose();
        }

        /// <summary>
        /// 用于条件查询TbPersonnelInsurance
        /// </summary>
        /// <param name="Item">TbPersonnelInsurance实体对象</param>
        public System.Data.DataTable Personnel_Insurance_Base_Filter( ref DBComTables.Personnel.TbPersonnelInsurance Item )
        {
            RDAPersonnelInsurance RDPersonnelInsurance = new RDAPersonnelInsurance();

            RDPersonnelInsurance.Item = Item;
            // Criteria for the insurance Filter come from the fields set on the caller's entity.
            DbParamters dbParam = RDPersonnelInsurance.SQLParamters( RuleDataAchieve.DbParamtersEnum.Filter );

            DataTable dt = DAccess.DataTable( dbParam );

            Dispose();

            return dt;
        }

        /// <summary>
        /// 更新社保
        /// </summary>
        /// <param name="JobTypeCode">在职状态</param>
        /// <param name="InsuranceTypeCode">社保类型</param>
        /// <param name="StartDate">开始时间</param>
        /// <param name="EndDate">结束时间</param>
        /// <param name="SingerMoney">个人缴费基数</param>
        /// <param name="CompanyMoney">公司缴费基数</param>
        public void Personnel_Insurance_InsUpdate(string JobTypeCode, string InsuranceTypeCode, string StartDate, string EndDate, string SingerMoney, string CompanyMoney)
        {
            DbParamters dbParam = new DbParamters();

            // The procedure is called with hand-built parameters. CommandText and CommandType
            // together select the stored procedure.
            dbParam.CommandText = "Proc_Personnel_Insurance_InsUpdate";
            dbParam.CommandType = System.Data.CommandType.StoredProcedure;
            // Six names, listed in the same order as the six Add calls below. Adding a parameter
            // means updating both this string and the Add list.
            dbParam.ProcParamters = "@JobTypeCode,@InsuranceTypeCode,@StartDate,@EndDate,@SingerMoney,@CompanyMoney";

            // JobTypeCode is sent as a string of size 20.
            dbParam.Add("JobTypeCode", JobTypeCode, 20);
            // Every argument arrives as a string, yet InsuranceTypeCode, the two dates and the two
            // amounts are tagged UniqueIdentifier, SmallDateTime and Decimal. Callers therefore
            // need to pass text that converts to a GUID, a date and a decimal respectively.
            dbParam.Add("InsuranceTypeCode", InsuranceTypeCode, System.Data.SqlDbType.UniqueIdentifier);
            dbParam.Add("StartDate", StartDate, System.Data.SqlDbType.SmallDateTime);
            dbParam.Add("EndDate", EndDate, System.Data.SqlDbType.SmallDateTime);
            dbParam.Add("SingerMoney", SingerMoney, System.Data.SqlDbType.Decimal);
            dbParam.Add("CompanyMoney", CompanyMoney, System.Data.SqlDbType.Decimal);

            // The whole update is a single procedure call. Any result is discarded before Dispose
            // runs.
            DAccess.Excute(dbParam);

            Dispose();

        }

        /// <summary>
        /// 根据员工工号,保险类型ID,开始时间更新员工保险记录
        /// </summary>
        /// <param name="UserCode">员工工号</param>
        /// <param name="InsuranceTypeCode">保险类型ID</param>
        /// <param name="StartDate">开始时间</param>
        /// <param name="EndDate">结束时间</param>
        public void Personnel_Insurance_GetUpdate(string UserCode, string InsuranceTypeCode, string StartDate, string EndDate)
        {
            DbParamters dbParam = new DbParamters();

            // This procedure is keyed by employee number, insurance type and start date, as the
            // summary describes.
            dbParam.CommandText = "Proc_Personnel_Insurance_GetUpdate";
            dbParam.CommandType = System.Data.CommandType.StoredProcedure;
            dbParam.ProcParamters = "@UserCode,@InsuranceTypeCode,@StartDate,@EndDate";

            // UserCode is a string of size 20. InsuranceTypeCode and both dates carry the same
            // type tags as in Personnel_Insurance_InsUpdate, so the same string forms apply.
            dbParam.Add("UserCode", UserCode, 20);
            dbParam.Add("InsuranceTypeCode", InsuranceTypeCode, System.Data.SqlDbType.UniqueIdentifier);
            dbParam.Add("StartDate", StartDate, System.Data.SqlDbType.SmallDateTime);
            dbParam.Add("EndDate", EndDate, System.Data.SqlDbType.SmallDateTime);

            // The command runs without returning rows, then Dispose closes the call.
            DAccess.Excute(dbParam);

            Dispose();
        }


        /// <summary>
        /// 更新员工信息中保险匹配状态
        /// </summary>
        /// <param name="CardNum">匹配身份证</param>
        /// <param name="MatchYLState">养老保险匹配状态</param>
        /// <param name="MatchYLDate">养老保险匹配日期</param>
        /// <param name="MatchSYState">失业保险匹配状态</param>
        /// <param name="MatchSYDate">失业保险匹配日期</param>
        /// <param name="MatchYiLState">医疗保险匹配状态</param>
        /// <param name="MatchYiLDate">医疗保险匹配日期</param>
        /// <param name="MatchGSState">工伤保险匹配状态</param>
        /// <param name="MatchGSDate">工伤保险匹配日期</param>
        /// <param name="MatchSHYState">生育保险匹配状态</param>
        /// <param name="MatchSHYDate">生育保险匹配日期</param>
        public void Personnel_Insurance_GetMatchUpdate(string CardNum, string MatchYLState, string MatchYLDate, string MatchSYState, string MatchSYDate, string MatchYiLState, string MatchYiLDate, string MatchGSState, string MatchGSDate, string MatchSHYState, string MatchSHYDate)
        {
            DbParamters dbParam = new DbParamters();

            dbParam.CommandText = "Proc_Personnel_Insurance_GetMatchUpdate";
            dbParam.CommandType = System.Data.CommandType.StoredProcedure;
            // Eleven names: the ID card number, then five state and date pairs, one per insurance
            // kind, in the same order as the Add calls.
            dbParam.ProcParamters = "@CardNum,@MatchYLState,@MatchYLDate,@MatchSYState,@MatchSYDate,@MatchYiLState,@MatchYiLDate,@MatchGSState,@MatchGSDate,@MatchSHYState,@MatchSHYDate";

            // Every parameter, dates included, is a string of size 50, so no SQL date type is
            // declared for the match dates here.
            dbParam.Add("CardNum", CardNum, 50);
            dbParam.Add("MatchYLState", MatchYLState, 50);
            dbParam.Add("MatchYLDate", MatchYLDate, 50);
            dbParam.Add("MatchSYState", MatchSYState, 50);
            dbParam.Add("MatchSYDate", MatchSYDate, 50);
            dbParam.Add("MatchYiLState", MatchYiLState, 50);
            dbParam.Add("MatchYiLDate", MatchYiLDate, 50);
            dbParam.Add("MatchGSState", MatchGSState, 50);
            dbParam.Add("MatchGSDate", MatchGSDate, 50);
            dbParam.Add("MatchSHYState", MatchSHYState, 50);
            dbParam.Add("MatchSHYDate", MatchSHYDate, 50);

            // A single procedure call carries all five state and date pairs for one card number.
            DAccess.Excute(dbParam);

            Dispose();
        }


        /// <summary>
        /// 更新员工保险缴费明细
        /// </summary>
        /// <param name="CardNum">身份证</param>
        /// <param name="SignNum">编号</param>
        /// <param name="AccountingDate">核算日期</param>
        /// <param name="SingerPayMoney">个人缴费</param>
        /// <param name="CompanyMoney">公司缴费</param>
        /// <param name="Project">项目</param>
        public void Personnel_Insurance_InsuranceDetailUpdate(string CardNum, string SignNum, string AccountingDate, string SingerPayMoney, string CompanyMoney, string Project)
        {
            DbParamters dbParam = new DbParamters();

            // The procedure name Proc_Personnel_Insurance_DetailUpdate does not match the method
            // name's InsuranceDetailUpdate. Search by the procedure name when tracing this call in
            // the database.
            dbParam.CommandText = "Proc_Personnel_Insurance_DetailUpdate";
            dbParam.CommandType = System.Data.CommandType.StoredProcedure;
            dbParam.ProcParamters = "@CardNum,@SignNum,@AccountingDate,@SingerPayMoney,@CompanyMoney,@Project";

            // All six values, including the accounting date and both money amounts, go as strings
            // of size 50. Personnel_Insurance_InsUpdate, by contrast, tags its amounts Decimal.
            dbParam.Add("CardNum", CardNum, 50);
            dbParam.Add("SignNum", SignNum, 50);
            dbParam.Add("AccountingDate", AccountingDate, 50);
            dbParam.Add("SingerPayMoney", SingerPayMoney, 50);
            dbParam.Add("CompanyMoney", CompanyMoney, 50);
            dbParam.Add("Project", Project, 50);

            DAccess.Excute(dbParam);

            Dispose();

        }


        /// <summary>
        /// 更新员工各项保险编号
        /// </summary>
        /// <param name="UserFilesCode">员工档案编码</param>
        public void Personnel_Insurance_UpdateNum(string UserFilesCode, string EndowmentNum, string MedicareNum, string UnemploymentNum, string InjuryNum, string FertilityNum, string InsuranceNum, string AccumulationNum)
        {
            DbParamters dbParam = new DbParamters();

            dbParam.CommandText = "Proc_Personnel_Insurance_UpdateNum";
            dbParam.CommandType = System.Data.CommandType.StoredProcedure;
            // Eight names in the same order as the Add calls: the file code, then seven insurance
            // and fund numbers.
            dbParam.ProcParamters = "@UserFilesCode,@EndowmentNum,@MedicareNum,@UnemploymentNum,@InjuryNum,@FertilityNum,@InsuranceNum,@AccumulationNum";

            // UserFilesCode keeps size 20, and each of the seven numbers that follow uses size 50.
            dbParam.Add("UserFilesCode", UserFilesCode, 20);

            dbParam.Add("EndowmentNum", EndowmentNum, 50);
            dbParam.Add("MedicareNum", MedicareNum, 50);
            dbParam.Add("UnemploymentNum", UnemploymentNum, 50);
            dbParam.Add("InjuryNum", InjuryNum, 50);
            dbParam.Add("FertilityNum", FertilityNum, 50);
            dbParam.Add("InsuranceNum", InsuranceNum, 50);
            dbParam.Add("AccumulationNum", AccumulationNum, 50);

            // All seven numbers are sent in one call, so callers pass every number, including
            // those that are not changing.
            DAccess.Excute(dbParam);

            Dispose();
        }


        /// <summary>
        /// Runs Proc_Personnel_Insurance_GetUpdateNum for one UserFilesCode and returns its rows as
        /// a DataTable. It uses the same key name and size 20 as Personnel_Insurance_UpdateNum.
        /// </summary>
        public DataTable Personnel_Insurance_GetUpdateNum( string UserFilesCode )
        {
            DbParamters dbParam = new DbParamters();

            dbParam.CommandText = "Proc_Personnel_Insurance_GetUpdateNum";
            dbParam.CommandType = System.Data.CommandType.StoredProcedure;
            dbParam.ProcParamters = "@UserFilesCode";

            dbParam.Add("UserFilesCode", UserFilesCode, 20);

            // The rows are read through DAccess.DataTable and held in dt so they can be returned
            // after Dispose.
            DataTable dt = DAccess.DataTable( dbParam );

            Dispose();

            return dt;
            
        }

        /// <summary>
        /// использована отрывка данных по основам социального страхования
        /// </summary>
        /// <param name="pageCount">Возвращение всей страницы</param>
        /// <param name="Counts">Возвращение все записи</param>
        /// <param name="SQLEx">Условие запроса SQL</param>
        /// <param name="PageNo">Номер страницы перелистывания</param>
        /// <param name="PageSize">Объем данных на каждой странице</param>
        /// <returns>TbPersonnelInsurance</returns>
        public DataTable Personnel_Insurance_CutPage(out int 
                                pageCount, 
                                out int Counts,
                                string SQLEx, 
                                int PageNo,
                                int PageSize)
        {
            DataTable dt = null;

            string TableName = "view_Personnel_Insurance_Filter";
            string FieldShow = "*";
            // Sort column and key column are both UserFilesCode, so the page order follows the
            // same column the helper uses as its key.
            string OrderfldName = "UserFilesCode";
            int AmendSqlRight = 0;
            string Strsql = "";
            string pk = "UserFilesCode";
            int StrWhere = 0;

            // Strsql starts as a single space and then gets SQLEx appended. An empty SQLEx
            // therefore yields " ", and SQLEx = "AND X=1" yields " AND X=1". No WHERE keyword is
            // added here, unlike Personnel_Change_CutPage.
            Strsql = " ";
            Strsql += SQLEx;
            // The helper takes Counts before pageCount and PageSize before PageNo, in the same
            // positions as the change paging call. Keep these positions when editing.
            dt = GetProcCutPages(out Counts, out pageCount, TableName, FieldShow, PageSize, PageNo,
                OrderfldName, AmendSqlRight, Strsql, pk, StrWhere);

            return dt;

        }

        #endregion

        #region TbPersonnelCheckOn

        /// <summary>
        /// 插入一条TbPersonnelCheckOn
        /// </summary>
        /// <param name="Item">TbPersonnelCheckOn实体对象</param>
        public void Personnel_CheckOn_Base_Insert( ref DBComTables.Personnel.TbPersonnelCheckOn Item )
        {
            // Check-on records use the same RDA insert steps.
            RDAPersonnelCheckOn RDPersonnelCheckOn = new RDAPersonnelCheckOn();

            RDPersonnelCheckOn.Item = Item;

            DbParamters dbParam = RDPersonnelCheckOn.SQLParamters( RuleDataAchieve.DbParamtersEnum.Insert );

            DAccess.Excute( dbParam );

            Dispose();
        }

        /// <summary>
        /// 更新一条TbPersonnelCheckOn
        /// </summary>
        /// <param name="Item">TbPersonnelCheckOn实体对象</param>
        public void Personnel_CheckOn_Base_Update( ref DBComTables.Personnel.TbPersonnelCheckOn Item )
        {
            RDAPersonnelCheckOn RDPersonnelCheckOn = new RDAPersonnelCheckOn();

            RDPersonnelCheckOn.Item = Item;
            // The Update command is built from the caller's entity.
            DbParamters dbParam = RDPersonnelCheckOn.SQLParamters( RuleDataAchieve.DbParamtersEnum.Update );

            DAccess.Excute( dbParam );

            Dispose();
        }

        /// <summary>
        /// 用于根据IID删除一条TbPersonnelCheckOn
        /// </summary>
        /// <param name="IID">打卡机记录ID</param>
        public void Personnel_CheckOn_Base_Delete( Int64 IID )
        {
            RDAPersonnelCheckOn RDPersonnelCheckOn = new RDAPersonnelCheckOn();

            // Check-on rows are deleted by an Int64 IID, set on the RDA object's default Item.
            RDPersonnelCheckOn.Item.IID = IID;
            DbParamters dbParam = RDPersonnelCheckOn.SQLParamters( RuleDataAchieve.DbParamtersEnum.Delete );

            DAccess.Excute( dbParam );

            Dispose();
        }

        /// <summary>
        /// 用于条件查询TbPersonnelCheckOn
        /// </summary>
        /// <param name="Item">TbPersonnelCheckOn实体对象</param>
        public System.Data.DataTable Personnel_CheckOn_Base_Filter( ref DBComTables.Personnel.TbPersonnelCheckOn Item )
        {
            RDAPersonnelCheckOn RDPersonnelCheckOn = new RDAPersonnelCheckOn();

            RDPersonnelCheckOn.Item = Item;
            // The Filter criteria come from the caller's entity.
            DbParamters dbParam = RDPersonnelCheckOn.SQLParamters( RuleDataAchieve.DbParamtersEnum.Filter );

            DataTable dt = DAccess.DataTable( dbParam );

            Dispose();

            return dt;
        }




        #endregion




        #region TbPersonnelHolidayNum

        /// <summary>
        /// 插入一条TbPersonnelHolidayNum
        /// </summary>
        /// <param name="Item">TbPersonnelHolidayNum实体对象</param>
        public void Personnel_HolidayNum_Base_Insert( ref DBComTables.Personnel.TbPersonnelHolidayNum Item )
        {
            // Holiday quota inserts follow the same RDA steps, with Item taken by ref but not
            // reassigned.
            RDAPersonnelHolidayNum RDPersonnelHolidayNum = new RDAPersonnelHolidayNum();

            RDPersonnelHolidayNum.Item = Item;

            DbParamters dbParam = RDPersonnelHolidayNum.SQLParamters( RuleDataAchieve.DbParamtersEnum.Insert );

            DAccess.Excute( dbParam );

            Dispose();
        }

        /// <summary>
        /// 更新一条TbPersonnelHolidayNum
        /// </summary>
        /// <param name="Item">TbPersonnelHolidayNum实体对象</param>
        public void Personnel_HolidayNum_Base_Update( ref DBComTables.Personnel.TbPersonnelHolidayNum Item )
        {
            RDAPersonnelHolidayNum RDPersonnelHolidayNum = new RDAPersonnelHolidayNum();

            RDPersonnelHolidayNum.Item = Item;
            // The Update command is built from the full quota entity.
            DbParamters dbParam = RDPersonnelHolidayNum.SQLParamters( RuleDataAchieve.DbParamtersEnum.Update );

            DAccess.Excute( dbParam );

            Dispose();
        }

        /// <summary>
        /// 用于根据IID删除一条TbPersonnelHolidayNum
        /// </summary>
        /// <param name="IID">假期额度Id</param>
        public void Personnel_HolidayNum_Base_Delete( long IID )
        {
            RDAPersonnelHolidayNum RDPersonnelHolidayNum = new RDAPersonnelHolidayNum();

            // IID is already a long, so Convert.ToInt64 returns the same value. For example, 42
            // stays 42.
            RDPersonnelHolidayNum.Item.IID = System.Convert.ToInt64(IID);
            DbParamters dbParam = RDPersonnelHolidayNum.SQLParamters( RuleDataAchieve.DbParamtersEnum.Delete );

            DAccess.Excute( dbParam );

            Dispose();
        }

        /// <summary>
        /// 用于条件查询TbPersonnelHolidayNum
        /// </summary>
        /// <param name="Item">TbPersonnelHolidayNum实体对象</param>
        public System.Data.DataTable Personnel_HolidayNum_Base_Filter( ref DBComTables.Personnel.TbPersonnelHolidayNum Item )
        {
            RDAPersonnelHolidayNum RDPersonnelHolidayNum = new RDAPersonnelHolidayNum();

            RDPersonnelHolidayNum.Item = Item;
            // Criteria are read from the fields set on the caller's entity.
            DbParamters dbParam = RDPersonnelHolidayNum.SQLParamters( RuleDataAchieve.DbParamtersEnum.Filter );

            DataTable dt = DAccess.DataTable( dbParam );

            Dispose();

            return dt;
        }

        /// <summary>
        /// использована отрывка данных по началу кольчества состояния отпуска
        /// </summary>
        /// <param name="pageCount">Возвращение всей страницы</param>
        /// <param name="Counts">Возвращение все записи</param>
        /// <param name="SQLEx">Условие запроса SQL</param>
        /// <param name="PageNo">Номер страницы перелистывания</param>
        /// <param name="PageSize">Объем данных на каждой странице</param>
        /// <returns>TbPersonnelHolidayNum</returns>
        public DataTable Personnel_HolidayNum_CutPage(out int 
                                pageCount, 
                                out int Counts,
                                string SQLEx, 
                                int PageNo,
                                int PageSize) 
        {
            DataTable dt = null;

            string TableName = "view_Personnel_HolidayNum_Filter";
            string FieldShow = "*";
            // IID serves as both the sort column and the helper's key column.
            string OrderfldName = "IID";
            int AmendSqlRight = 0;
            string Strsql = "";            
            string pk = "IID";
            int StrWhere = 0;

            // As in the insurance paging method, SQLEx follows a single space with no WHERE added.
            // An empty SQLEx sends " " to the helper.
            Strsql = " ";
            Strsql += SQLEx;
            // The out arguments come back in the order Counts, pageCount, and the helper receives
            // PageSize before PageNo.
            dt = GetProcCutPages(out Counts, out pageCount, TableName, FieldShow, PageSize, PageNo,
                OrderfldName, AmendSqlRight, Strsql, pk, StrWhere);

            return dt;

        }

        /// <summary>
        /// Runs Proc_Personnel_HolidayNum_InsUpdate for one year and one department code. HYear
        /// arrives as an int and is declared BigInt, so any int value fits.
        /// </summary>
        public void Personnel_HolidayNum_InsUpdate(int HYear,string DepCode)
        {
            DbParamters dbParam = new DbParamters();

            dbParam.CommandText = "Proc_Personnel_HolidayNum_InsUpdate";
            dbParam.CommandType = System.Data.CommandType.StoredProcedure;
            dbParam.ProcParamters = "@HYear,@DepCode";

            dbParam.Add("HYear", HYear, System.Data.SqlDbType.BigInt);
            // DepCode is sent as a string of size 20.
            dbParam.Add("DepCode", DepCode, 20);

            DAccess.Excute(dbParam);

            Dispose();
        }

        #endregion


        #region TbPersonnelHolidayRecord

        /// <summary>
        /// 插入一条TbPersonnelHolidayRecord
        /// </summary>
        /// <param name="Item">TbPersonnelHolidayRecord实体对象</param>
        public void Personnel_HolidayRecord_Base_Insert( ref DBComTables.Personnel.TbPersonnelHolidayRecord Item )
        {
            // Holiday record inserts use the same steps: a new RDA object, the entity set into
            // Item, the Insert command built, run through Excute, then Dispose.
            RDAPersonnelHolidayRecord RDPersonnelHolidayRecord = new RDAPersonnelHolidayRecord();

            RDPersonnelHolidayRecord.Item = Item;

            DbParamters dbParam = RDPersonnelHolidayRecord.SQLParamters( RuleDataAchieve.DbParamtersEnum.Insert );

            DAccess.Excute( dbParam );

            Dispose();
        }




        #endregion

    }
}
