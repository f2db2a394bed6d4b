/*
 * Saves unit, brand, employee, supplier, customer and tenant records through stored procedures,
 * and reads and updates rows that the flow-audit procedures work on. Each method follows one
 * pattern: build a new DbParamters, name a stored procedure, list its parameters in ProcParamters,
 * add each value with an SqlDbType or a length, run it through DAccess, then call Dispose on this
 * instance. The insert-or-update and single-field update methods go through DAccess.Excute and
 * return nothing. The three filter methods return the DataTable from DAccess.DataTable. Several
 * save methods also carry one or more string arguments ending in Data, each with 4000 characters
 * of room; the three flow-audit update methods all take a long FlowAuditID sent as BigInt.
 */
using KernelDev.DataAccess;
using System.Data;

namespace BusinessRule
{
    /// <summary>
    /// 数据同步
    /// </summary>
    public partial class VelneRo
    {
        #region 数据交换
        #region 房源信息保存或更新
        /// <summary>
        /// 房源信息保存或更新
        /// </summary>
        public void DataSynch_Unit_InsUpdate(int CorpID, string fdNo, string fdName, string fdType, string fdTypeName, string fdValuationModels, string fdValuationModelsName, string fdMonthAmount, string fdAdsenseType, string fdAdsenseTypeName, string fdChargeType, string fdChargeTypeName, string fdParkingNum, string fdParkingStatus, string fdParkingStatusName, string fdParkingType, string fdParkingTypeName, string fdStatus, string fdStatusName, string fdMainBranch, string fdMainBranchName, string fdManageArea, string fdManageAreaName, string fdPropertyRight, string fdPropertyRightName, string fdAfterPropertyRight, string fdAfterPropertyRightName, string fdAddress, string fdCompanyNo, string fdCompanyName, string fdProjectNo, string fdProjectName, string fdStructureNo, string fdStructureName, string fdFloorNo, string fdFloorName, string fdIsValid, string fdReserve1, string fdReserve2, string fdReserve3, string fdReserve4, string fdReserve5, string fdAreaData)
        {
            // A new DbParamters is built on every call, so no parameter from an earlier call can
            // leak into this one.
            DbParamters Para = new DbParamters();
            Para.CommandText = "Proc_DataSynch_Unit_InsUpdate";
            // StoredProcedure tells the data layer to treat CommandText as a procedure name rather
            // than as SQL text.
            Para.CommandType = CommandType.StoredProcedure;
            // The names here match the Add calls below one for one and in the same order: 43 in
            // all, CorpID plus 42 strings. If a field is added or removed, this list, the Add
            // calls and the procedure's own signature have to change together.
            Para.ProcParamters = "@CorpID,@fdNo,@fdName,@fdType,@fdTypeName,@fdValuationModels,@fdValuationModelsName,@fdMonthAmount,@fdAdsenseType,@fdAdsenseTypeName,@fdChargeType,@fdChargeTypeName,@fdParkingNum,@fdParkingStatus,@fdParkingStatusName,@fdParkingType,@fdParkingTypeName,@fdStatus,@fdStatusName,@fdMainBranch,@fdMainBranchName,@fdManageArea,@fdManageAreaName,@fdPropertyRight,@fdPropertyRightName,@fdAfterPropertyRight,@fdAfterPropertyRightName,@fdAddress,@fdCompanyNo,@fdCompanyName,@fdProjectNo,@fdProjectName,@fdStructureNo,@fdStructureName,@fdFloorNo,@fdFloorName,@fdIsValid,@fdReserve1,@fdReserve2,@fdReserve3,@fdReserve4,@fdReserve5,@fdAreaData";
            // CorpID is the only argument sent with an explicit SqlDbType. Every other field is a
            // string sent with a length, so values such as fdMonthAmount and fdParkingNum reach
            // the procedure as text and are not checked as numbers here.
            Para.Add("CorpID", CorpID, SqlDbType.Int);
            // fdNo gets 100 characters, while most text fields get 200. It is the second
            // parameter, right after CorpID, in each insert-or-update method of this file.
            Para.Add("fdNo", fdNo, 100);
            Para.Add("fdName", fdName, 200);
            Para.Add("fdType", fdType, 200);
            Para.Add("fdTypeName", fdTypeName, 200);
            Para.Add("fdValuationModels", fdValuationModels, 200);
            Para.Add("fdValuationModelsName", fdValuationModelsName, 200);
            Para.Add("fdMonthAmount", fdMonthAmount, 200);
            Para.Add("fdAdsenseType", fdAdsenseType, 200);
            Para.Add("fdAdsenseTypeName", fdAdsenseTypeName, 200);
            Para.Add("fdChargeType", fdChargeType, 200);
            Para.Add("fdChargeTypeName", fdChargeTypeName, 200);
            Para.Add("fdParkingNum", fdParkingNum, 200);
            Para.Add("fdParkingStatus", fdParkingStatus, 200);
            Para.Add("fdParkingStatusName", fdParkingStatusName, 200);
            Para.Add("fdParkingType", fdParkingType, 200);
            Para.Add("fdParkingTypeName", fdParkingTypeName, 200);
            Para.Add("fdStatus", fdStatus, 200);
            Para.Add("fdStatusName", fdStatusName, 200);
            Para.Add("fdMainBranch", fdMainBranch, 200);
            Para.Add("fdMainBranchName", fdMainBranchName, 200);
            Para.Add("fdManageArea", fdManageArea, 200);
            Para.Add("fdManageAreaName", fdManageAreaName, 200);
            Para.Add("fdPropertyRight", fdPropertyRight, 200);
            Para.Add("fdPropertyRightName", fdPropertyRightName, 200);
            Para.Add("fdAfterPropertyRight", fdAfterPropertyRight, 200);
            Para.Add("fdAfterPropertyRightName", fdAfterPropertyRightName, 200);
            // fdAddress shares the 200 length of the short fields here, while the link-man method
            // further down gives its address only 100.
            Para.Add("fdAddress", fdAddress, 200);
            Para.Add("fdCompanyNo", fdCompanyNo, 200);
            Para.Add("fdCompanyName", fdCompanyName, 200);
            Para.Add("fdProjectNo", fdProjectNo, 200);
            Para.Add("fdProjectName", fdProjectName, 200);
            Para.Add("fdStructureNo", fdStructureNo, 200);
            Para.Add("fdStructureName", fdStructureName, 200);
            Para.Add("fdFloorNo", fdFloorNo, 200);
            Para.Add("fdFloorName", fdFloorName, 200);
            // fdIsValid is sized 10, far below the 200 of the other text fields, so only a short
            // flag string fits.
            Para.Add("fdIsValid", fdIsValid, 10);
            // fdReserve1 through fdReserve5 are passed straight through; nothing in this method
            // reads or shapes them.
            Para.Add("fdReserve1", fdReserve1, 200);
            Para.Add("fdReserve2", fdReserve2, 200);
            Para.Add("fdReserve3", fdReserve3, 200);
            Para.Add("fdReserve4", fdReserve4, 200);
            Para.Add("fdReserve5", fdReserve5, 200);
            // fdAreaData is the widest argument at 4000 characters, twenty times the 200 of a
            // plain field. It is the only field of this method with room for a large block of
            // text.
            Para.Add("fdAreaData", fdAreaData, 4000);
            // Any result Excute may give is dropped, so the caller gets no sign of whether the
            // procedure inserted or updated.
            DAccess.Excute(Para);
            // Dispose runs on this instance only after Excute returns. It is not in a finally
            // block, so an exception from Excute reaches the caller without Dispose being called.
            Dispose();
        }
        #endregion
        #region 品牌信息保存或更新
        /// <summary>
        /// 品牌信息保存或更新
        /// </summary>
        public void DataSynch_Brand_InsUpdate(int CorpID, string fdNo, string fdName, string fdMonthlySales, string fdMonthlySalesName, string fdConsumption, string fdConsumptionName, string fdBusinessModes, string fdBusinessModesName, string fdCooperationModes, string fdCooperationModesName, string fdSourcesType, string fdSourcesTypeName, string fdLevel, string fdLevelName, string fdOrigin, string fdOriginName, string fdSmallCategory, string fdSmallCategoryName, string fdBigCategory, string fdBigCategoryName, string fdAddressNum, string fdEnglishName, string fdShortName, string fdExplain, string fdShopNum, string fdStartDate, string fdEndDate, string fdParkingPlace, string fdPower, string fdElectromechanical, string fdWaterSupply, string fdIsValid, string fdReserve1, string fdReserve2, string fdReserve3, string fdReserve4, string fdReserve5)
        {
            // Uses the same build-and-execute steps as the unit method, with 38 parameters. Unlike
            // the unit method, there is no 4000-length field, so every string is sized 100, 200 or
            // 10.
            DbParamters Para = new DbParamters();
            Para.CommandText = "Proc_DataSynch_Brand_InsUpdate";
            Para.CommandType = CommandType.StoredProcedure;
            // The list and the Add calls below are in the same order, CorpID first and the five
            // reserve fields last. Keep them in step with the procedure when a field changes.
            Para.ProcParamters = "@CorpID,@fdNo,@fdName,@fdMonthlySales,@fdMonthlySalesName,@fdConsumption,@fdConsumptionName,@fdBusinessModes,@fdBusinessModesName,@fdCooperationModes,@fdCooperationModesName,@fdSourcesType,@fdSourcesTypeName,@fdLevel,@fdLevelName,@fdOrigin,@fdOriginName,@fdSmallCategory,@fdSmallCategoryName,@fdBigCategory,@fdBigCategoryName,@fdAddressNum,@fdEnglishName,@fdShortName,@fdExplain,@fdShopNum,@fdStartDate,@fdEndDate,@fdParkingPlace,@fdPower,@fdElectromechanical,@fdWaterSupply,@fdIsValid,@fdReserve1,@fdReserve2,@fdReserve3,@fdReserve4,@fdReserve5";
            Para.Add("CorpID", CorpID, SqlDbType.Int);
            // As in the unit method, fdNo is the 100-length identifier that follows CorpID.
            Para.Add("fdNo", fdNo, 100);
            Para.Add("fdName", fdName, 200);
            Para.Add("fdMonthlySales", fdMonthlySales, 200);
            Para.Add("fdMonthlySalesName", fdMonthlySalesName, 200);
            Para.Add("fdConsumption", fdConsumption, 200);
            Para.Add("fdConsumptionName", fdConsumptionName, 200);
            Para.Add("fdBusinessModes", fdBusinessModes, 200);
            Para.Add("fdBusinessModesName", fdBusinessModesName, 200);
            Para.Add("fdCooperationModes", fdCooperationModes, 200);
            Para.Add("fdCooperationModesName", fdCooperationModesName, 200);
            Para.Add("fdSourcesType", fdSourcesType, 200);
            Para.Add("fdSourcesTypeName", fdSourcesTypeName, 200);
            Para.Add("fdLevel", fdLevel, 200);
            Para.Add("fdLevelName", fdLevelName, 200);
            Para.Add("fdOrigin", fdOrigin, 200);
            Para.Add("fdOriginName", fdOriginName, 200);
            Para.Add("fdSmallCategory", fdSmallCategory, 200);
            Para.Add("fdSmallCategoryName", fdSmallCategoryName, 200);
            Para.Add("fdBigCategory", fdBigCategory, 200);
            Para.Add("fdBigCategoryName", fdBigCategoryName, 200);
            Para.Add("fdAddressNum", fdAddressNum, 200);
            Para.Add("fdEnglishName", fdEnglishName, 200);
            Para.Add("fdShortName", fdShortName, 200);
            Para.Add("fdExplain", fdExplain, 200);
            Para.Add("fdShopNum", fdShopNum, 200);
            // fdStartDate and fdEndDate travel as 200-length strings, not as date types, so
            // reading the date format is left to the procedure.
            Para.Add("fdStartDate", fdStartDate, 200);
            Para.Add("fdEndDate", fdEndDate, 200);
            Para.Add("fdParkingPlace", fdParkingPlace, 200);
            // fdPower, fdElectromechanical and fdWaterSupply are plain 200-length strings like the
            // category fields above them.
            Para.Add("fdPower", fdPower, 200);
            Para.Add("fdElectromechanical", fdElectromechanical, 200);
            Para.Add("fdWaterSupply", fdWaterSupply, 200);
            // fdIsValid keeps the same 10-character size it has in every save method of this file.
            Para.Add("fdIsValid", fdIsValid, 10);
            Para.Add("fdReserve1", fdReserve1, 200);
            Para.Add("fdReserve2", fdReserve2, 200);
            Para.Add("fdReserve3", fdReserve3, 200);
            Para.Add("fdReserve4", fdReserve4, 200);
            Para.Add("fdReserve5", fdReserve5, 200);
            // The brand procedure is run once per call, and any result is not passed back to the
            // caller.
            DAccess.Excute(Para);
            Dispose();
        }
        #endregion
        #region 组织架构保存或更新
        /// <summary>
        /// 组织架构保存或更新
        /// </summary>
        public void DataSynch_Employee_InsUpdate(int CorpID, string fdNo, string fdName, string fdIsValid, string fdReserve1, string fdReserve2, string fdReserve3, string fdReserve4, string fdReserve5, string fdPosition, string fdAddress, string fdWriteOffs, string fdIsPayable, string fdIsReceivable, string fdIsNetting, string fdIdentification, string fdSex, string fdSexName, string fdCompanyData, string fdLinkmanData, string fdBankData)
        {
            // Shares its parameter list with the supplier method below except for fdPosition,
            // which sits between fdReserve5 and fdAddress. That gives 21 parameters here against
            // 20 there.
            DbParamters Para = new DbParamters();
            Para.CommandText = "Proc_DataSynch_Employee_InsUpdate";
            Para.CommandType = CommandType.StoredProcedure;
            // Here fdIsValid and the five reserve fields come straight after fdName, whereas in
            // the unit and brand methods they sit near the end. The Add calls follow this same
            // order.
            Para.ProcParamters = "@CorpID,@fdNo,@fdName,@fdIsValid,@fdReserve1,@fdReserve2,@fdReserve3,@fdReserve4,@fdReserve5,@fdPosition,@fdAddress,@fdWriteOffs,@fdIsPayable,@fdIsReceivable,@fdIsNetting,@fdIdentification,@fdSex,@fdSexName,@fdCompanyData,@fdLinkmanData,@fdBankData";
            Para.Add("CorpID", CorpID, SqlDbType.Int);
            Para.Add("fdNo", fdNo, 100);
            Para.Add("fdName", fdName, 200);
            Para.Add("fdIsValid", fdIsValid, 10);
            Para.Add("fdReserve1", fdReserve1, 200);
            Para.Add("fdReserve2", fdReserve2, 200);
            Para.Add("fdReserve3", fdReserve3, 200);
            Para.Add("fdReserve4", fdReserve4, 200);
            Para.Add("fdReserve5", fdReserve5, 200);
            // fdPosition is the one field this method has and the supplier method lacks.
            Para.Add("fdPosition", fdPosition, 200);
            Para.Add("fdAddress", fdAddress, 200);
            Para.Add("fdWriteOffs", fdWriteOffs, 200);
            // fdIsPayable, fdIsReceivable and fdIsNetting are each sized 10, like fdIsValid, so
            // they hold short flag strings rather than amounts.
            Para.Add("fdIsPayable", fdIsPayable, 10);
            Para.Add("fdIsReceivable", fdIsReceivable, 10);
            Para.Add("fdIsNetting", fdIsNetting, 10);
            // fdIdentification, fdSex and fdSexName get the same 200 length as the other plain
            // text fields.
            Para.Add("fdIdentification", fdIdentification, 200);
            Para.Add("fdSex", fdSex, 200);
            Para.Add("fdSexName", fdSexName, 200);
            // fdCompanyData, fdLinkmanData and fdBankData each get 4000 characters, the largest
            // size used in this file, next to the 200 of the flat fields.
            Para.Add("fdCompanyData", fdCompanyData, 4000);
            Para.Add("fdLinkmanData", fdLinkmanData, 4000);
            Para.Add("fdBankData", fdBankData, 4000);
            // The employee procedure runs once per call; a failure surfaces as an exception and
            // not as a return value.
            DAccess.Excute(Para);
            Dispose();
        }
        #endregion
        #region 供应商资料保存或更新
        /// <summary>
        /// 供应商资料保存或更新
        /// </summary>
        public void DataSynch_Supplier_InsUpdate(int CorpID, string fdNo, string fdName, string fdIsValid, string fdReserve1, string fdReserve2, string fdReserve3, string fdReserve4, string fdReserve5, string fdAddress, string fdWriteOffs, string fdIsPayable, string fdIsReceivable, string fdIsNetting, string fdIdentification, string fdSex, string fdSexName, string fdCompanyData, string fdLinkmanData, string fdBankData)
        {
            // Mirrors the employee method step for step, with its own procedure name and without
            // fdPosition.
            DbParamters Para = new DbParamters();
            Para.CommandText = "Proc_DataSynch_Supplier_InsUpdate";
            Para.CommandType = CommandType.StoredProcedure;
            // Same order as the employee list with fdPosition removed, so fdAddress follows
            // fdReserve5 directly.
            Para.ProcParamters = "@CorpID,@fdNo,@fdName,@fdIsValid,@fdReserve1,@fdReserve2,@fdReserve3,@fdReserve4,@fdReserve5,@fdAddress,@fdWriteOffs,@fdIsPayable,@fdIsReceivable,@fdIsNetting,@fdIdentification,@fdSex,@fdSexName,@fdCompanyData,@fdLinkmanData,@fdBankData";
            Para.Add("CorpID", CorpID, SqlDbType.Int);
            Para.Add("fdNo", fdNo, 100);
            Para.Add("fdName", fdName, 200);
            Para.Add("fdIsValid", fdIsValid, 10);
            Para.Add("fdReserve1", fdReserve1, 200);
            Para.Add("fdReserve2", fdReserve2, 200);
            Para.Add("fdReserve3", fdReserve3, 200);
            Para.Add("fdReserve4", fdReserve4, 200);
            Para.Add("fdReserve5", fdReserve5, 200);
            Para.Add("fdAddress", fdAddress, 200);
            Para.Add("fdWriteOffs", fdWriteOffs, 200);
            Para.Add("fdIsPayable", fdIsPayable, 10);
            Para.Add("fdIsReceivable", fdIsReceivable, 10);
            Para.Add("fdIsNetting", fdIsNetting, 10);
            Para.Add("fdIdentification", fdIdentification, 200);
            Para.Add("fdSex", fdSex, 200);
            Para.Add("fdSexName", fdSexName, 200);
            // The three 4000-length fields close the list in the same order as in the employee
            // method: company, link-man, bank.
            Para.Add("fdCompanyData", fdCompanyData, 4000);
            Para.Add("fdLinkmanData", fdLinkmanData, 4000);
            Para.Add("fdBankData", fdBankData, 4000);
            // Excute runs the supplier procedure, and then Dispose runs on this instance.
            DAccess.Excute(Para);
            Dispose();
        }
        #endregion
        #region 业主列表保存或更新
        /// <summary>
        /// 业主列表保存或更新
        /// </summary>
        public void DataSynch_Customer_InsUpdate(int CorpID, string fdNo, string fdName, string fdPassNo, string fdCertificateName, string fdCertificateNo, string fdOwnerType, string fdSex, string fdNationality, string fdBirthday, string fdWorkingUnit, string fdProfession, string fdHobbies, string fdIsValid, string fdReserve1, string fdReserve2, string fdReserve3, string fdReserve4, string fdReserve5, string fdIsPayable, string fdIsReceivable, string fdHouseData, string fdLinkmanData, string fdBankData)
        {
            // Sends 24 parameters: the owner's flat fields, the validity and payable or receivable
            // flags, and three 4000-length fields for house, link-man and bank data.
            DbParamters Para = new DbParamters();
            Para.CommandText = "Proc_DataSynch_Customer_InsUpdate";
            Para.CommandType = CommandType.StoredProcedure;
            // The Add calls follow this list in the same order, with fdIsPayable and
            // fdIsReceivable placed after the reserve fields rather than before them as in the
            // employee method.
            Para.ProcParamters = "@CorpID,@fdNo,@fdName,@fdPassNo,@fdCertificateName,@fdCertificateNo,@fdOwnerType,@fdSex,@fdNationality,@fdBirthday,@fdWorkingUnit,@fdProfession,@fdHobbies,@fdIsValid,@fdReserve1,@fdReserve2,@fdReserve3,@fdReserve4,@fdReserve5,@fdIsPayable,@fdIsReceivable,@fdHouseData,@fdLinkmanData,@fdBankData";
            Para.Add("CorpID", CorpID, SqlDbType.Int);
            Para.Add("fdNo", fdNo, 100);
            Para.Add("fdName", fdName, 200);
            // fdPassNo, fdCertificateName and fdCertificateNo are all 200-length strings, with no
            // format check made here.
            Para.Add("fdPassNo", fdPassNo, 200);
            Para.Add("fdCertificateName", fdCertificateName, 200);
            Para.Add("fdCertificateNo", fdCertificateNo, 200);
            Para.Add("fdOwnerType", fdOwnerType, 200);
            Para.Add("fdSex", fdSex, 200);
            Para.Add("fdNationality", fdNationality, 200);
            // fdBirthday is sent as a 200-length string, not as a date type, so any date layout
            // reaches the procedure unchanged.
            Para.Add("fdBirthday", fdBirthday, 200);
            Para.Add("fdWorkingUnit", fdWorkingUnit, 200);
            Para.Add("fdProfession", fdProfession, 200);
            Para.Add("fdHobbies", fdHobbies, 200);
            Para.Add("fdIsValid", fdIsValid, 10);
            Para.Add("fdReserve1", fdReserve1, 200);
            Para.Add("fdReserve2", fdReserve2, 200);
            Para.Add("fdReserve3", fdReserve3, 200);
            Para.Add("fdReserve4", fdReserve4, 200);
            Para.Add("fdReserve5", fdReserve5, 200);
            // The two flags are sized 10, like fdIsValid.
            Para.Add("fdIsPayable", fdIsPayable, 10);
            Para.Add("fdIsReceivable", fdIsReceivable, 10);
            // fdHouseData takes the place that fdCompanyData has in the employee and supplier
            // methods; fdLinkmanData and fdBankData follow in the same order as there.
            Para.Add("fdHouseData", fdHouseData, 4000);
            Para.Add("fdLinkmanData", fdLinkmanData, 4000);
            Para.Add("fdBankData", fdBankData, 4000);
            DAccess.Excute(Para);
            Dispose();
        }
        #endregion
        #region 租客列表保存或更新
        /// <summary>
        /// 租客列表保存或更新
        /// </summary>
        public void DataSynch_Tenant_InsUpdate(int CorpID, string fdNo, string fdName, string fdBusinessScope, string fdStarDate, string fdEndDate, string fdRenewTo, string fdBusinessClass, string fdBusinessClassName, string fdBusinessSmallClass, string fdBusinessSmallClassName, string fdCustomerSource, string fdCustomerSourceName, string fdLeasingExecutive, string fdRegisteredFunds, string fdRanking, string fdRankingName, string fdCustomerServer, string fdIdentification, string fdIntentionalRent, string fdIntentionalRentName, string fdIntentionalArea, string fdIntentionalAreaName, string fdEmployeesNum, string fdShopNum, string fdTenantType, string fdSex, string fdSexName, string fdNationality, string fdBirthday, string fdWorkingUnit, string fdProfession, string fdHobbies, string fdMarketing, string fdBuildingNeeds, string fdSystem, string fdIsValid, string fdReserve1, string fdReserve2, string fdReserve3, string fdReserve4, string fdReserve5, string fdIsPayable, string fdIsReceivable, string fdBrandData, string fdHouseData, string fdLinkmanData, string fdBankData)
        {
            // The widest method here, at 48 parameters. Besides its business fields, it repeats
            // the customer's personal fields and adds fdBrandData as a fourth 4000-length field.
            DbParamters Para = new DbParamters();
            Para.CommandText = "Proc_DataSynch_Tenant_InsUpdate";
            Para.CommandType = CommandType.StoredProcedure;
            // This list and the Add calls below share one order; with 48 names, a single shifted
            // entry would send values to the wrong parameters.
            Para.ProcParamters = "@CorpID,@fdNo,@fdName,@fdBusinessScope,@fdStarDate,@fdEndDate,@fdRenewTo,@fdBusinessClass,@fdBusinessClassName,@fdBusinessSmallClass,@fdBusinessSmallClassName,@fdCustomerSource,@fdCustomerSourceName,@fdLeasingExecutive,@fdRegisteredFunds,@fdRanking,@fdRankingName,@fdCustomerServer,@fdIdentification,@fdIntentionalRent,@fdIntentionalRentName,@fdIntentionalArea,@fdIntentionalAreaName,@fdEmployeesNum,@fdShopNum,@fdTenantType,@fdSex,@fdSexName,@fdNationality,@fdBirthday,@fdWorkingUnit,@fdProfession,@fdHobbies,@fdMarketing,@fdBuildingNeeds,@fdSystem,@fdIsValid,@fdReserve1,@fdReserve2,@fdReserve3,@fdReserve4,@fdReserve5,@fdIsPayable,@fdIsReceivable,@fdBrandData,@fdHouseData,@fdLinkmanData,@fdBankData";
            Para.Add("CorpID", CorpID, SqlDbType.Int);
            Para.Add("fdNo", fdNo, 100);
            Para.Add("fdName", fdName, 200);
            Para.Add("fdBusinessScope", fdBusinessScope, 200);
            // fdStarDate is spelt this way in both the list and the Add call, so the two stay
            // consistent. It is a 200-length string like fdEndDate and fdRenewTo.
            Para.Add("fdStarDate", fdStarDate, 200);
            Para.Add("fdEndDate", fdEndDate, 200);
            Para.Add("fdRenewTo", fdRenewTo, 200);
            Para.Add("fdBusinessClass", fdBusinessClass, 200);
            Para.Add("fdBusinessClassName", fdBusinessClassName, 200);
            Para.Add("fdBusinessSmallClass", fdBusinessSmallClass, 200);
            Para.Add("fdBusinessSmallClassName", fdBusinessSmallClassName, 200);
            Para.Add("fdCustomerSource", fdCustomerSource, 200);
            Para.Add("fdCustomerSourceName", fdCustomerSourceName, 200);
            Para.Add("fdLeasingExecutive", fdLeasingExecutive, 200);
            // fdRegisteredFunds, fdEmployeesNum and fdShopNum are sent as text, so any numeric
            // check is left to the procedure.
            Para.Add("fdRegisteredFunds", fdRegisteredFunds, 200);
            Para.Add("fdRanking", fdRanking, 200);
            Para.Add("fdRankingName", fdRankingName, 200);
            Para.Add("fdCustomerServer", fdCustomerServer, 200);
            Para.Add("fdIdentification", fdIdentification, 200);
            Para.Add("fdIntentionalRent", fdIntentionalRent, 200);
            Para.Add("fdIntentionalRentName", fdIntentionalRentName, 200);
            Para.Add("fdIntentionalArea", fdIntentionalArea, 200);
            Para.Add("fdIntentionalAreaName", fdIntentionalAreaName, 200);
            Para.Add("fdEmployeesNum", fdEmployeesNum, 200);
            Para.Add("fdShopNum", fdShopNum, 200);
            Para.Add("fdTenantType", fdTenantType, 200);
            Para.Add("fdSex", fdSex, 200);
            Para.Add("fdSexName", fdSexName, 200);
            Para.Add("fdNationality", fdNationality, 200);
            Para.Add("fdBirthday", fdBirthday, 200);
            Para.Add("fdWorkingUnit", fdWorkingUnit, 200);
            Para.Add("fdProfession", fdProfession, 200);
            Para.Add("fdHobbies", fdHobbies, 200);
            Para.Add("fdMarketing", fdMarketing, 200);
            Para.Add("fdBuildingNeeds", fdBuildingNeeds, 200);
            Para.Add("fdSystem", fdSystem, 200);
            Para.Add("fdIsValid", fdIsValid, 10);
            Para.Add("fdReserve1", fdReserve1, 200);
            Para.Add("fdReserve2", fdReserve2, 200);
            Para.Add("fdReserve3", fdReserve3, 200);
            Para.Add("fdReserve4", fdReserve4, 200);
            Para.Add("fdReserve5", fdReserve5, 200);
            Para.Add("fdIsPayable", fdIsPayable, 10);
            Para.Add("fdIsReceivable", fdIsReceivable, 10);
            // fdBrandData comes first among the four 4000-length fields, ahead of house, link-man
            // and bank data.
            Para.Add("fdBrandData", fdBrandData, 4000);
            Para.Add("fdHouseData", fdHouseData, 4000);
            Para.Add("fdLinkmanData", fdLinkmanData, 4000);
            Para.Add("fdBankData", fdBankData, 4000);
            // One execution of the tenant procedure per call; nothing is returned.
            DAccess.Excute(Para);
            Dispose();
        }
        #endregion
        #region 更新业主房产表
        /// <summary>
        /// 更新业主房产表
        /// </summary>
        public void DataSynch_Customer_UpdateHouse(int CorpID, string Customer_fdNo, string House_fdNo, int LiveType, long LiveID)
        {
            // Unlike the save methods, this one takes typed numbers. LiveType goes out as Int, and
            // LiveID is a long sent as BigInt, so a value such as 3000000000, past the Int limit,
            // still arrives whole.
            DbParamters Para = new DbParamters();
            Para.CommandText = "Proc_DataSynch_Customer_UpdateHouse";
            Para.CommandType = CommandType.StoredProcedure;
            Para.ProcParamters = "@CorpID,@Customer_fdNo,@House_fdNo,@LiveType,@LiveID";
            Para.Add("CorpID", CorpID, SqlDbType.Int);
            // Both the customer and the house are identified by fdNo strings of 100 characters,
            // the same size fdNo has in the save methods.
            Para.Add("Customer_fdNo", Customer_fdNo, 100);
            Para.Add("House_fdNo", House_fdNo, 100);
            Para.Add("LiveType", LiveType, SqlDbType.Int);
            // The order CorpID, Customer_fdNo, House_fdNo, LiveType, LiveID matches the list
            // above.
            Para.Add("LiveID", LiveID, SqlDbType.BigInt);
            DAccess.Excute(Para);
            Dispose();
        }
        #endregion
        #region 更新业主关联人表
        /// <summary>
        /// 更新业主关联人表
        /// </summary>
        public void DataSynch_Customer_UpdateLinkman(string fdNo, string fdLinkmanName, string fdPhone, string fdMobile, string fdFax, string fdAddress, string fdPostcodes, string fdType, string fdTypeName)
        {
            // Takes no CorpID, so the procedure receives only fdNo to identify the record. Every
            // field here, address included, is sized 100.
            DbParamters Para = new DbParamters();
            Para.CommandText = "Proc_DataSynch_Customer_UpdateLinkman";
            Para.CommandType = CommandType.StoredProcedure;
            Para.ProcParamters = "@fdNo,@fdLinkmanName,@fdPhone,@fdMobile,@fdFax,@fdAddress,@fdPostcodes,@fdType,@fdTypeName";
            // fdNo comes first here, as CorpID is absent from this method.
            Para.Add("fdNo", fdNo, 100);
            Para.Add("fdLinkmanName", fdLinkmanName, 100);
            Para.Add("fdPhone", fdPhone, 100);
            Para.Add("fdMobile", fdMobile, 100);
            Para.Add("fdFax", fdFax, 100);
            Para.Add("fdAddress", fdAddress, 100);
            Para.Add("fdPostcodes", fdPostcodes, 100);
            // fdType and fdTypeName go last, after the contact fields, in the same order as the
            // list.
            Para.Add("fdType", fdType, 100);
            Para.Add("fdTypeName", fdTypeName, 100);
            DAccess.Excute(Para);
            Dispose();
        }
        #endregion
        #region 更新业主银行账户表
        /// <summary>
        /// 更新业主银行账户表
        /// </summary>
        public void DataSynch_Customer_UpdateBank(string fdNo, string fdBank, string fdAccount, string fdBankAccount)
        {
            // Like the link-man method, it sends only fdNo as the key, with no CorpID. All four
            // values are 100-length strings.
            DbParamters Para = new DbParamters();
            Para.CommandText = "Proc_DataSynch_Customer_UpdateBank";
            Para.CommandType = CommandType.StoredProcedure;
            Para.ProcParamters = "@fdNo,@fdBank,@fdAccount,@fdBankAccount";
            // fdBank, fdAccount and fdBankAccount follow fdNo in list order.
            Para.Add("fdNo", fdNo, 100);
            Para.Add("fdBank", fdBank, 100);
            Para.Add("fdAccount", fdAccount, 100);
            Para.Add("fdBankAccount", fdBankAccount, 100);
            DAccess.Excute(Para);
            Dispose();
        }
        #endregion
        #region 更新租客房产表
        /// <summary>
        /// 更新租客房产表
        /// </summary>
        public void DataSynch_Tenant_UpdateHouse(int CorpID, string Customer_fdNo, string House_fdNo, int LiveType, long LiveID)
        {
            // Has the same five parameters, types and order as the customer house method. Only the
            // procedure name differs, so this code alone does not tell customer and tenant house
            // rows apart.
            DbParamters Para = new DbParamters();
            Para.CommandText = "Proc_DataSynch_Tenant_UpdateHouse";
            Para.CommandType = CommandType.StoredProcedure;
            Para.ProcParamters = "@CorpID,@Customer_fdNo,@House_fdNo,@LiveType,@LiveID";
            Para.Add("CorpID", CorpID, SqlDbType.Int);
            Para.Add("Customer_fdNo", Customer_fdNo, 100);
            Para.Add("House_fdNo", House_fdNo, 100);
            Para.Add("LiveType", LiveType, SqlDbType.Int);
            // LiveID is again a long sent as BigInt, matching the customer house method.
            Para.Add("LiveID", LiveID, SqlDbType.BigInt);
            DAccess.Excute(Para);
            Dispose();
        }
        #endregion
        #endregion

        #region 交换表
        #region 生成文件存储表
        /// <summary>
        /// 查询筛选
        /// </summary>
        public DataTable DataSynch_FlowAudit_Filter(string SQLEx)
        {
            // SQLEx is the only input and is passed to the procedure unchanged. The columns and
            // rows of the returned table depend entirely on the procedure.
            DbParamters Para = new DbParamters();
            Para.CommandText = "Proc_DataSynch_FlowAudit_Filter";
            Para.CommandType = CommandType.StoredProcedure;
            Para.ProcParamters = "@SQLEx";
            // NVarChar is given here without a length, unlike the string fields above, which pass
            // an explicit size.
            Para.Add("SQLEx", SQLEx, SqlDbType.NVarChar);
            // DAccess.DataTable is used instead of Excute, so the procedure's result rows come
            // back to the caller.
            DataTable dt = DAccess.DataTable(Para);
            // The table is held in dt so that Dispose can run on this instance before the method
            // returns it.
            Dispose();
            return dt;
        }
        #endregion
        #region 生成附件存储表
        /// <summary>
        /// 查询筛选
        /// </summary>
        public DataTable DataSynch_FlowAuditAttachFile_Filter(string SQLEx)
        {
            // Has the same shape as the flow-audit filter but calls the attach-file procedure, and
            // returns its rows as a DataTable.
            DbParamters Para = new DbParamters();
            Para.CommandText = "Proc_DataSynch_FlowAuditAttachFile_Filter";
            Para.CommandType = CommandType.StoredProcedure;
            Para.ProcParamters = "@SQLEx";
            Para.Add("SQLEx", SQLEx, SqlDbType.NVarChar);
            DataTable dt = DAccess.DataTable(Para);
            Dispose();
            return dt;
        }
        #endregion
        #region 查询筛选
        /// <summary>
        /// 查询筛选
        /// </summary>
        public DataTable DataSynch_FlowAudit_FilterTop(int Count, string SQLEx)
        {
            // Count goes out as Int ahead of SQLEx, matching the list order. For example, Count =
            // 10 with an SQLEx string hands both values to the procedure, which decides the rows
            // returned.
            DbParamters Para = new DbParamters();
            Para.CommandText = "Proc_DataSynch_FlowAudit_FilterTop";
            Para.CommandType = CommandType.StoredProcedure;
            Para.ProcParamters = "@Count,@SQLEx";
            Para.Add("Count", Count, SqlDbType.Int);
            Para.Add("SQLEx", SQLEx, SqlDbType.NVarChar);
            DataTable dt = DAccess.DataTable(Para);
            // As in the other filters, Dispose runs before the captured table is returned.
            Dispose();
            return dt;
        }
        #endregion
        #region 表中返回单号
        /// <summary>
        /// 表中返回单号
        /// </summary>
        public void DataSynch_FlowAudit_UpdateDocID(long FlowAuditID, string DocID, string DocSign)
        {
            // FlowAuditID is a long sent as BigInt. DocID and DocSign are each capped at 50
            // characters, half the 100 used for fdNo in the save methods.
            DbParamters Para = new DbParamters();
            Para.CommandText = "Proc_DataSynch_FlowAudit_UpdateDocID";
            Para.CommandType = CommandType.StoredProcedure;
            Para.ProcParamters = "@FlowAuditID,@DocID,@DocSign";
            Para.Add("FlowAuditID", FlowAuditID, SqlDbType.BigInt);
            Para.Add("DocID", DocID, 50);
            Para.Add("DocSign", DocSign, 50);
            // The procedure writes DocID and DocSign against the row keyed by FlowAuditID, and
            // nothing is returned.
            DAccess.Excute(Para);
            Dispose();
        }
        #endregion
        #region 表中返回流程提交结果
        /// <summary>
        /// 表中返回流程提交结果
        /// </summary>
        public void DataSynch_FlowAudit_UpdateSubmit(long FlowAuditID, string SubmitResult)
        {
            // SubmitResult gets 1000 characters, twenty times the 50 allowed for DocID, so it has
            // room for a longer result text.
            DbParamters Para = new DbParamters();
            Para.CommandText = "Proc_DataSynch_FlowAudit_UpdateSubmit";
            Para.CommandType = CommandType.StoredProcedure;
            Para.ProcParamters = "@FlowAuditID,@SubmitResult";
            Para.Add("FlowAuditID", FlowAuditID, SqlDbType.BigInt);
            Para.Add("SubmitResult", SubmitResult, 1000);
            // One execution per call, keyed by FlowAuditID, with no result passed back.
            DAccess.Excute(Para);
            Dispose();
        }
        #endregion
        #region 表中返回流程已完成标志
        /// <summary>
        /// 表中返回流程已完成标志
        /// </summary>
        public void DataSynch_FlowAudit_UpdateComplete(long FlowAuditID, int IsComplete)
        {
            // IsComplete is a C# int but goes out as SmallInt, so it has to stay within -32768 to
            // 32767; values such as 0 or 1 fit.
            DbParamters Para = new DbParamters();
            Para.CommandText = "Proc_DataSynch_FlowAudit_UpdateComplete";
            Para.CommandType = CommandType.StoredProcedure;
            Para.ProcParamters = "@FlowAuditID,@IsComplete";
            Para.Add("FlowAuditID", FlowAuditID, SqlDbType.BigInt);
            Para.Add("IsComplete", IsComplete, SqlDbType.SmallInt);
            // Excute runs the completion procedure, and then Dispose runs on this instance, as in
            // every method of this file.
            DAccess.Excute(Para);
            Dispose();
        }
        #endregion
        #endregion
    }
}
