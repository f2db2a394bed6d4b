/*
 * Builds stored-procedure call descriptions for the company registration table from the model held
 * in Item. It supports more operations than the simpler tables: besides insert, update, delete and
 * filter there is a maximum-number lookup and a login-information update. Each operation declares
 * its own parameter-name list. The values come from a single block that attaches every model
 * column whatever the operation. For Filter and GetMaxNum, GetFilterFields derives an SQLEx
 * condition from the model's CorpSID and SQLEx. The caller sets the model, including RegType for
 * GetMaxNum, and then calls SQLParamters.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using System.Data;

namespace RuleDataAchieve.Corp
{
    /// <summary>
    /// Tb_System_Corp:企业登记表
    /// </summary>
    public class RDASystemCorp
    {
        #region 变量声明
        /// <summary>
        /// Read by SQLParamters through Item and by GetFilterFields directly. The Item setter
        /// replaces the reference wholesale.
        /// </summary>
        private DBComTables.Corp.TbSystemCorp mItem;  //试图Model变量声明
        #endregion

        #region 数据表结构

        // Tb_System_Corp Tb_System_Corp:企业登记表
        // (
        //    [CorpSID]      bigint               not null,--记录流水号:
        //    [CorpID]       int                  not null,--会员顺序ID:
        //    [RegType]      smallint             not null,--注册类型:(企业登记[1-企业,2-个人,3-集团商家,4-单一商家])
        //    [RegMode]      smallint             not null,--注册模式:(企业登记[1-函数,2-参数])
        //    [CorpName]     nvarchar(100)        null,--客户名称:(企业登记)
        //    [CorpShortName]    nvarchar(100)        null,--公司简称:(企业登记)
        //    [CorpTypeName]     nvarchar(20)        null,--类型名称:(企业登记)
        //    [Province]     nvarchar(20)         null,--省份:(企业登记[1])
        //    [City]         nvarchar(20)         null,--城市:(企业登记[1])
        //    [Borough]      nvarchar(20)         null,--区县:(企业登记[1])
        //    [LoginCode]    nvarchar(50)         null,--登录名:(企业登记)
        //    [LoginPassWD]    nvarchar(30)         null,--登录密码:(企业登记[1])
        //    [PwdQuestion]    nvarchar(50)         null,--密码问题:(企业登记[1])
        //    [PwdAnswer]    nvarchar(30)         null,--密码答案:(企业登记[1])
        //    [CorpAddress]    nvarchar(50)         null,--企业地址:(企业登记)
        //    [CorpPost]     nvarchar(10)         null,--邮政编码:(企业登记)
        //    [CorpDeputy]       nvarchar(20)         null,--法人代表:(企业登记)
        //    [CorpLinkMan]      nvarchar(20)         null,--联系人员:(企业登记)
        //    [CorpMobileTel]    nvarchar(20)         null,--企业手机:(企业登记)
        //    [CorpWorkedTel]      nvarchar(50)         null,--联系电话:(企业登记)
        //    [CorpFax]      nvarchar(50)         null,--企业传真:(企业登记)
        //    [CorpEmail]      nvarchar(50)         null,--公司邮箱:(企业登记)
        //    [CorpWeb]      nvarchar(50)         null,--公司网址:(企业登记)
        //    [AdminUserName]    nvarchar(20)         null,--姓名称呼:(企业登记)
        //    [AdminSex]     nvarchar(10)         null,--性别:(企业登记)
        //    [AdminUserTel]     nvarchar(20)         null,--联系电话:(企业登记)
        //    [AdminUserEmail]    nvarchar(50)         null,--联系信箱:(企业登记)
        //    [DBServer]     nvarchar(20)         null,--服务器名:(企业登记数据库服务器名)
        //    [DBName]       nvarchar(30)         null,--数据库名:(企业登记数据库名)
        //    [DBUser]       nvarchar(20)         null,--数据库户:(企业登记)
        //    [DBPwd]        nvarchar(20)         null,--数据库密:(企业登记)
        //    [RegDate]      datetime             null,--注册时间:(企业登记[1])
        //    [BranchNum]    int                  null,--分店数量:(企业登记[1])
        //    [CommNum]      int                  null,--商品数量:(企业登记[1])
        //    [IsDelete]     smallint             null,--删除标记:(企业登记[1])
        //    [ImgLogo1]     nvarchar(200)        null,--图片链接1:(企业登记)
        //    [ImgLogo2]     nvarchar(200)        null,--图片链接2:(企业登记)
        //    [SysDir]       nvarchar(10)         null,--站点目录:(企业登记)
        //    [SysVersion]     nvarchar(20)         null,--系统版本:(企业登记)
        //    [Street]       nvarchar(50)         null,--企业街道:(企业登记)
        //    [QQ]           nvarchar(20)         null,--企业Q号:(企业登记)
        //    [StoreImage]     nvarchar(100)        null,--企业照片:(企业登记)
        //    [CorpSort]     int                  null,--顺序值:(企业登记排序)
        //    [RecommendIndex]     nvarchar(5)          null,--推荐星:(企业登记)

        // )

        #endregion

        #region 构造函数
        /// <summary>
        /// Tb_System_Corp--构造函数
        /// </summary>
        public RDASystemCorp()
        {
            // Starts with a fresh model so Item is not null. A zero CorpSID then contributes no
            // key clause to filters.
            this.Item = new DBComTables.Corp.TbSystemCorp();
        }
        #endregion

        #region 属性

        /// <summary>
        /// Item--视图Model
        /// </summary>
        public DBComTables.Corp.TbSystemCorp Item
        {
            get { return this.mItem; }
            set { this.mItem = value; }
        }

        #endregion

        #region 执行SQL语句
        /// <summary>
        /// SQL执行参数
        /// </summary>
        /// <param name="Type">0-插入</param>
        /// <param name="Type">1-修改</param>
        /// <param name="Type">2-删除</param>
        /// <param name="Type">3-过滤</param>
        /// <param name="Type">4-修改数据状态</param>
        /// <param name="Type">5-得到记录最大值</param>
        /// <returns>
        /// DbParamters
        /// </returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder strSQL = new StringBuilder("");
            DbParamters mDbPara = new DbParamters();
            string strFilter = "";

            // Six operations choose a procedure here. UpdateState breaks without setting one, and
            // the parameter block below still runs for it and for any unlisted value.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mDbPara.CommandText = "Proc_System_Corp_Insert";
                    mDbPara.CommandType = CommandType.StoredProcedure;
                    // Insert's list ends after @SysDir with @LogoImgUrl. It leaves out
                    // @SysVersion, @Street, @QQ, @StoreImage, @CorpSort and @RecommendIndex, even
                    // though those values are attached below.
                    mDbPara.ProcParamters = "@CorpSID,@CorpID,@RegType,@RegMode,@CorpName,@CorpShortName,@CorpTypeName,@Province,@City,@Borough,@LoginCode,@LoginPassWD,@PwdQuestion,@PwdAnswer,@CorpAddress,@CorpPost,@CorpDeputy,@CorpLinkMan,@CorpMobileTel,@CorpWorkedTel,@CorpFax,@CorpEmail,@CorpWeb,@AdminUserName,@AdminSex,@AdminUserTel,@AdminUserEmail,@RegDate,@BranchNum,@CommNum,@IsDelete,@ImgLogo1,@ImgLogo2,@SysDir,@LogoImgUrl";
                    break;
                case DbParamtersEnum.Update:
                    mDbPara.CommandText = "Proc_System_Corp_Update";
                    mDbPara.CommandType = CommandType.StoredProcedure;
                    // Update extends Insert's list with @SysVersion, @Street, @QQ and @StoreImage
                    // before @LogoImgUrl, but still omits @CorpSort and @RecommendIndex.
                    mDbPara.ProcParamters = "@CorpSID,@CorpID,@RegType,@RegMode,@CorpName,@CorpShortName,@CorpTypeName,@Province,@City,@Borough,@LoginCode,@LoginPassWD,@PwdQuestion,@PwdAnswer,@CorpAddress,@CorpPost,@CorpDeputy,@CorpLinkMan,@CorpMobileTel,@CorpWorkedTel,@CorpFax,@CorpEmail,@CorpWeb,@AdminUserName,@AdminSex,@AdminUserTel,@AdminUserEmail,@RegDate,@BranchNum,@CommNum,@IsDelete,@ImgLogo1,@ImgLogo2,@SysDir,@SysVersion,@Street,@QQ,@StoreImage,@LogoImgUrl";
                    break;
                case DbParamtersEnum.Delete:
                    mDbPara.CommandText = "Proc_System_Corp_Delete";
                    mDbPara.CommandType = CommandType.StoredProcedure;
                    // Delete declares only the CorpSID key, but the full set of values is still
                    // attached below.
                    mDbPara.ProcParamters = "@CorpSID";
                    break;
                case DbParamtersEnum.Filter:
                    mDbPara.CommandText = "Proc_System_Corp_Filter";
                    mDbPara.CommandType = CommandType.StoredProcedure;
                    mDbPara.ProcParamters = "@SQLEx";
					// The Filter condition is built from the model's CorpSID and SQLEx at this
					// moment and added before the field parameters.
					strFilter = GetFilterFields();
                    mDbPara.Add("SQLEx", strFilter, 1000);
                    break;
                // GetMaxNum declares @RegType alongside @SQLEx. The model's RegType (a smallint
                // whose documented values run 1 to 4) must therefore be set before this call,
                // together with any condition that narrows the lookup.
                case DbParamtersEnum.GetMaxNum:
                    mDbPara.CommandText = "Proc_System_Corp_GetMaxNum";
                    mDbPara.CommandType = CommandType.StoredProcedure;
                    mDbPara.ProcParamters = "@RegType,@SQLEx";
                    strFilter = GetFilterFields();
                    mDbPara.Add("SQLEx", strFilter, 1000);
                    break;
                case DbParamtersEnum.UpdateLoginInfo:
                    mDbPara.CommandText = "Proc_System_Corp_UpdateLoginInfo";
                    mDbPara.CommandType = CommandType.StoredProcedure;
                    // UpdateLoginInfo has the longest list, the only one naming @CorpSort and
                    // @RecommendIndex. A caller that needs to change sort order or recommendation
                    // stars must use this operation rather than Update.
                    mDbPara.ProcParamters = "@CorpSID,@CorpID,@RegType,@RegMode,@CorpName,@CorpShortName,@CorpTypeName,@Province,@City,@Borough,@LoginCode,@LoginPassWD,@PwdQuestion,@PwdAnswer,@CorpAddress,@CorpPost,@CorpDeputy,@CorpLinkMan,@CorpMobileTel,@CorpWorkedTel,@CorpFax,@CorpEmail,@CorpWeb,@AdminUserName,@AdminSex,@AdminUserTel,@AdminUserEmail,@RegDate,@BranchNum,@CommNum,@IsDelete,@ImgLogo1,@ImgLogo2,@SysDir,@SysVersion,@Street,@QQ,@StoreImage,@CorpSort,@RecommendIndex,@LogoImgUrl";
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            #region 添加参数

						// Attached for every Type, forty-five values in all. Numeric and date
						// columns pass a SqlDbType; most text columns pass a number, e.g. CorpName
						// 100 matching its nvarchar(100) in the table-structure comment.
						mDbPara.Add("CorpSID", this.Item.CorpSID,SqlDbType.BigInt);
			mDbPara.Add("CorpID", this.Item.CorpID,SqlDbType.Int);
			mDbPara.Add("RegType", this.Item.RegType,SqlDbType.SmallInt);
			mDbPara.Add("RegMode", this.Item.RegMode,SqlDbType.SmallInt);
			mDbPara.Add("CorpName", this.Item.CorpName,100);
			mDbPara.Add("CorpShortName", this.Item.CorpShortName,100);
			mDbPara.Add("CorpTypeName", this.Item.CorpTypeName,20);
			mDbPara.Add("Province", this.Item.Province,20);
			mDbPara.Add("City", this.Item.City,20);
			mDbPara.Add("Borough", this.Item.Borough,20);
			mDbPara.Add("LoginCode", this.Item.LoginCode,50);
			mDbPara.Add("LoginPassWD", this.Item.LoginPassWD,30);
			mDbPara.Add("PwdQuestion", this.Item.PwdQuestion,50);
			mDbPara.Add("PwdAnswer", this.Item.PwdAnswer,30);
			mDbPara.Add("CorpAddress", this.Item.CorpAddress,50);
			mDbPara.Add("CorpPost", this.Item.CorpPost,10);
			mDbPara.Add("CorpDeputy", this.Item.CorpDeputy,20);
			mDbPara.Add("CorpLinkMan", this.Item.CorpLinkMan,20);
			mDbPara.Add("CorpMobileTel", this.Item.CorpMobileTel,20);
			mDbPara.Add("CorpWorkedTel", this.Item.CorpWorkedTel,50);
			mDbPara.Add("CorpFax", this.Item.CorpFax,50);
			mDbPara.Add("CorpEmail", this.Item.CorpEmail,50);
			mDbPara.Add("CorpWeb", this.Item.CorpWeb,50);
			mDbPara.Add("AdminUserName", this.Item.AdminUserName,20);
			mDbPara.Add("AdminSex", this.Item.AdminSex,10);
			mDbPara.Add("AdminUserTel", this.Item.AdminUserTel,20);
			mDbPara.Add("AdminUserEmail", this.Item.AdminUserEmail,50);
			mDbPara.Add("DBServer", this.Item.DBServer,20);
			mDbPara.Add("DBName", this.Item.DBName,30);
			mDbPara.Add("DBUser", this.Item.DBUser,20);
			mDbPara.Add("DBPwd", this.Item.DBPwd,20);
			mDbPara.Add("RegDate", this.Item.RegDate,SqlDbType.DateTime);
			mDbPara.Add("BranchNum", this.Item.BranchNum,SqlDbType.Int);
			mDbPara.Add("CommNum", this.Item.CommNum,SqlDbType.Int);
			// IsDelete goes as SmallInt here, matching the smallint in the table-structure
			// comment.
			mDbPara.Add("IsDelete", this.Item.IsDelete,SqlDbType.SmallInt);
			mDbPara.Add("ImgLogo1", this.Item.ImgLogo1,100);
			mDbPara.Add("ImgLogo2", this.Item.ImgLogo2,100);
			mDbPara.Add("SysDir", this.Item.SysDir,10);
			mDbPara.Add("SysVersion", this.Item.SysVersion,20);
			mDbPara.Add("Street", this.Item.Street,500);
			mDbPara.Add("QQ", this.Item.QQ,20);
			mDbPara.Add("StoreImage", this.Item.StoreImage,100);
			mDbPara.Add("CorpSort", this.Item.CorpSort,SqlDbType.Int);
			mDbPara.Add("RecommendIndex", this.Item.RecommendIndex,5);
			// LogoImgUrl is not in the table-structure comment. It is the only text column given
			// SqlDbType.VarChar instead of a number, and it ends every write list above.
			mDbPara.Add("LogoImgUrl", this.Item.LogoImgUrl,SqlDbType.VarChar);

            #endregion
            return mDbPara;

        }


        #endregion
        //******************** 筛选字段 ********************//
        #region 获取筛选字段
        private string GetFilterFields()
        {
            StringBuilder strReturn = new StringBuilder("");

            //--筛选字段
            if (mItem.CorpSID != 0)
            {
                // The key is quoted: CorpSID 1001 yields " And CorpSID='1001'". A CorpSID of 0
                // skips the clause.
                strReturn.Append(" And CorpSID='" + mItem.CorpSID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // Appended after the key clause unchanged. CorpSID 1001 with SQLEx " And
                // IsDelete=0" gives " And CorpSID='1001' And IsDelete=0".
                strReturn.Append(mItem.SQLEx.ToString());
            }



            // Returns "" when CorpSID is 0 and SQLEx is null, so Filter and GetMaxNum then send an
            // empty condition.
            return strReturn.ToString();
        }
        #endregion
    }
}
