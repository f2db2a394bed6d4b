/*
 * Builds the stored-procedure call for a product or project record from the entity in Item.
 * SQLParamters picks the procedure and parameter-name list by operation, then adds all
 * twenty-seven Item values regardless of operation. For Filter it also adds an SQLEx condition
 * that GetFilterFields builds from the same Item. Item must hold its final values before
 * SQLParamters is called.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using System.Data;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    ///公司产品信息类
    /// </summary>
    public class RDAHSPRCompanyProductsInfo
    {
        /// <summary>
        /// Shared by both methods. GetFilterFields reads it without going through Item.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRCompanyProductsInfo mItem;
        public RDAHSPRCompanyProductsInfo()
        {
            // Keeps Item non-null until a caller replaces it.
            this.Item = new DBComTables.TELTEVIA.TbHSPRCompanyProductsInfo();
        }
        /// <summary>
        /// 获取或设置实现IDataParameters参数接口的对象。
        /// </summary>
        public DBComTables.TELTEVIA.TbHSPRCompanyProductsInfo Item
        {
            get { return this.mItem; }
            set { this.mItem = value; }
        }

        /// <summary>
        /// 通过SQLParamters方法创建参数数组
        /// </summary>
        /// <param name="Type">参见DbParamtersEnum定义</param>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            System.Text.StringBuilder stringSql = new System.Text.StringBuilder("");
            DbParamters _dbParameters = new DbParamters();
            string fielter = "";//筛选语句
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    _dbParameters.CommandText = "Proc_HSPR_CompanyProductsInfo_Insert";
                    _dbParameters.CommandType = CommandType.StoredProcedure;
                    _dbParameters.ProcParamters = "@CPType,,@CommName,@CommImgUrl,@ProjectSite,@ProjectAddress,@Telephone,@ProjectType,@OpeningTime,@DeliveryTime,@AreaCovered,@BuildArea,@PropertyForm,@Developers,@ProjectNumber,@AreaRange,@ApartmentLayout,@PriceRange,@ProjectFold,@VolumeRate,@GreenRate,@BuildingDensity,@ParkNum,@ProjectPrice,@SalesConditions,@SalesTel,@ProjectMemo";//存储过程参数集
                    break;
                case DbParamtersEnum.Update:
                    _dbParameters.CommandText = "Proc_HSPR_CompanyProductsInfo_Update";
                    _dbParameters.CommandType = CommandType.StoredProcedure;
                    // Update lists @CPID first. Insert lists no @CPID, yet still receives the CPID
                    // value from the common block.
                    _dbParameters.ProcParamters = "@CPID,@CPType,@CommName,@CommImgUrl,@ProjectSite,@ProjectAddress,@Telephone,@ProjectType,@OpeningTime,@DeliveryTime,@AreaCovered,@BuildArea,@PropertyForm,@Developers,@ProjectNumber,@AreaRange,@ApartmentLayout,@PriceRange,@ProjectFold,@VolumeRate,@GreenRate,@BuildingDensity,@ParkNum,@ProjectPrice,@SalesConditions,@SalesTel,@ProjectMemo";//存储过程参数集
                    break;
                case DbParamtersEnum.Delete:
                    _dbParameters.CommandText = "Proc_HSPR_CompanyProductsInfo_Delete";
                    _dbParameters.CommandType = CommandType.StoredProcedure;
                    // Delete names only @CPID.
                    _dbParameters.ProcParamters = "@CPID";
                    break;
                case DbParamtersEnum.Filter:
                    _dbParameters.CommandText = "Proc_HSPR_CompanyProductsInfo_Filter";
                    _dbParameters.CommandType = CommandType.StoredProcedure;
                    _dbParameters.ProcParamters = "@SQLEx";
                    fielter = this.GetFilterFields();
                    // Only Filter adds SQLEx, and before the common values.
                    _dbParameters.Add("SQLEx", fielter, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            //公共参数信息
            _dbParameters.Add("CPID", Item.CPID, SqlDbType.BigInt);
            // Runs for every Type. CPType is the only SmallInt and CPID the only BigInt, and most
            // other fields use the numeric-argument overload.
            _dbParameters.Add("CPType", Item.CPType, SqlDbType.SmallInt);
            _dbParameters.Add("CommName", Item.CommName, 50);
            _dbParameters.Add("CommImgUrl", Item.CommImgUrl, 100);
            _dbParameters.Add("ProjectSite", Item.ProjectSite, 100);
            _dbParameters.Add("ProjectAddress", Item.ProjectAddress, 100);
            _dbParameters.Add("Telephone", Item.Telephone, 50);
            _dbParameters.Add("ProjectType", Item.ProjectType, 50);
            // OpeningTime and DeliveryTime are the only DateTime values in the set.
            _dbParameters.Add("OpeningTime", Item.OpeningTime, SqlDbType.DateTime);
            _dbParameters.Add("DeliveryTime", Item.DeliveryTime, SqlDbType.DateTime);
            _dbParameters.Add("AreaCovered", Item.AreaCovered, 50);
            _dbParameters.Add("BuildArea", Item.BuildArea, 50);
            _dbParameters.Add("PropertyForm", Item.PropertyForm, 50);
            _dbParameters.Add("Developers", Item.Developers, 50);
            _dbParameters.Add("ProjectNumber", Item.ProjectNumber, 50);
            _dbParameters.Add("AreaRange", Item.AreaRange, 50);
            _dbParameters.Add("ApartmentLayout", Item.ApartmentLayout, 200);
            _dbParameters.Add("PriceRange", Item.PriceRange, 50);
            _dbParameters.Add("ProjectFold", Item.ProjectFold, 50);
            _dbParameters.Add("VolumeRate", Item.VolumeRate, 50);
            _dbParameters.Add("GreenRate", Item.GreenRate, 50);
            _dbParameters.Add("BuildingDensity", Item.BuildingDensity, 50);
            _dbParameters.Add("ParkNum", Item.ParkNum, 50);
            _dbParameters.Add("ProjectPrice", Item.ProjectPrice, 50);
            _dbParameters.Add("SalesConditions", Item.SalesConditions, 50);
            _dbParameters.Add("SalesTel", Item.SalesTel, 50);
            // ProjectMemo is the last of the twenty-seven values and matches the last name in both
            // procedure lists.
            _dbParameters.Add("ProjectMemo", Item.ProjectMemo, 500);
            return _dbParameters;
        }

        #region...私有方法
        /// <summary>
        /// 获取筛选条件
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            System.Text.StringBuilder stringSql = new System.Text.StringBuilder("");
            // Zero counts as unset and adds no id clause.
            if (mItem.CPID != 0)
            {
                // The numeric id needs no escaping but is wrapped in quotes, so CPID 5 gives And
                // CPID='5'.
                stringSql.Append(" And CPID='" + mItem.CPID.ToString() + "'");
            }
            //添加自定义条件
            if (mItem.SQLEx != null)
            {
                // Appended verbatim, so SQLEx must carry its own joining keyword. With CPID 0 and
                // SQLEx null the filter is empty.
                stringSql.Append(mItem.SQLEx.ToString());
            }
            return stringSql.ToString();
        }
        #endregion
    }

}
