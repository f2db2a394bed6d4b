/*
 * Holds the fixed codes and display labels that the business layer reads for registration modes,
 * department levels, transfer parties, bill purposes, kinds and uses, fee items, and bank-account,
 * lease, room, bed, card and merchandise states, as well as dispatch methods, consumption
 * categories and system editions. Every class is sealed and has only static properties, each a
 * plain get/set wrapper over a private static field whose initializer supplies the default. A
 * value therefore exists once per application domain, and an assignment through any setter is what
 * every later reader sees. A code and its label sit in separate fields, so a caller that pairs
 * them reads two properties, and changing one leaves the other as it was. Some classes keep their
 * codes as strings and others as ints, and that choice decides how a stored value must be
 * compared.
 */
namespace TypeRule
{
    #region 注册模式
    /// <summary>
    /// 注册模式
    /// </summary>
    public sealed class TWRegMode
    {

        /// <summary>
        /// 公司
        /// </summary>
        private static string mNoBranch = "1";


        /// <summary>
        /// 总公司-分公司
        /// </summary>
        private static string mHaveBranch = "2";

        /// <summary>
        /// 公司
        /// </summary>
        public static string NoBranch
        {
            // Registration-mode codes are strings, so a stored value must be compared as text. "1"
            // equals NoBranch, an int 1 cannot be compared with it by == at all, and a padded "01"
            // is simply unequal. C# string == is ordinal, so no trimming or case folding happens.
            get { return mNoBranch; }
            // The setter replaces the one shared value for the whole application domain. After
            // NoBranch = "9", every later read from any caller returns "9" until another
            // assignment or a restart. Null and empty strings are stored as given.
            set { mNoBranch = value; }
        }

        /// <summary>
        /// 总公司-分公司
        /// </summary>
        public static string HaveBranch
        {
            // Under the defaults HaveBranch differs from NoBranch by a single character. Neither
            // setter keeps the two apart, so assigning the same string to both makes every
            // equality test unable to tell the modes apart.
            get { return mHaveBranch; }
            set { mHaveBranch = value; }
        }


        /// <summary>
        /// 公司
        /// </summary>
        private static string mNoBranchName = "公司-管理处";
        /// <summary>
        /// 总公司-分公司
        /// </summary>
        private static string mHaveBranchName = "总公司-分公司-管理处";

        /// <summary>
        /// 公司
        /// </summary>
        public static string NoBranchName
        {
            get
            {
                // The mode label is a chain of level labels joined by '-'. Splitting this default
                // on '-' gives two parts. HaveBranchName gives three, which equal TWEntryType's
                // ParentCompanyName, FilialeCompanyName and ManagementOfficeName defaults in that
                // order.
                return mNoBranchName;
            }
            set
            {
                // The label field is separate from the code field. Assigning NoBranchName leaves
                // NoBranch untouched, so a display built from both reflects whichever value was
                // last written to each.
                mNoBranchName = value;
            }
        }
        /// <summary>
        /// 总公司-分公司
        /// </summary>
        public static string HaveBranchName
        {
            get
            {
                // Both mode labels end in the same 管理处 segment, so a test on the last segment
                // cannot tell the two modes apart. The first segment or the code has to be used
                // instead.
                return mHaveBranchName;
            }
            set
            {
                mHaveBranchName = value;
            }
        }

    }
    #endregion
    #region 部门级别
    /// <summary>
    /// 部门级别
    /// </summary>
    public sealed class TWEntryType
    {

        /// <summary>
        /// 总公司
        /// </summary>
        private static string mParentCompany = "1";

        /// <summary>
        /// 分公司
        /// </summary>
        private static string mFilialeCompany = "3";

        /// <summary>
        /// 管理处
        /// </summary>
        private static string mManagementOffice = "5";

        /// <summary>
        /// 总公司
        /// </summary>
        public static string ParentCompany
        {
            // Department-level codes are the strings "1", "3" and "5". The strings "2" and "4"
            // belong to no property here, so a lookup across the three finds nothing for them.
            // Because the codes are strings, any ordering comparison is lexical: "5" sorts after
            // "3", but a two-digit code such as "10" assigned through a setter would sort before
            // "3".
            get { return mParentCompany; }
            set { mParentCompany = value; }
        }

        /// <summary>
        /// 分公司
        /// </summary>
        public static string FilialeCompany
        {
            // The string "1" here equals TWRegMode.NoBranch as text, but the two classes share no
            // state and no member refers to the other. Equal text across classes therefore links
            // nothing.
            get { return mFilialeCompany; }
            set { mFilialeCompany = value; }
        }

        /// <summary>
        /// 管理处
        /// </summary>
        public static string ManagementOffice
        {
            get { return mManagementOffice; }
            set { mManagementOffice = value; }
        }

        /// <summary>
        /// 总公司
        /// </summary>
        private static string mParentCompanyName = "总公司";

        /// <summary>
        /// 分公司
        /// </summary>
        private static string mFilialeCompanyName = "分公司";

        /// <summary>
        /// 管理处
        /// </summary>
        private static string mManagementOfficeName = "管理处";

        /// <summary>
        /// 总公司
        /// </summary>
        public static string ParentCompanyName
        {
            get
            {
                // At the defaults each level label is one segment of TWRegMode.HaveBranchName.
                // Changing a label here does not rebuild that joined string, and changing the
                // joined string does not alter these.
                return mParentCompanyName;
            }
            set
            {
                mParentCompanyName = value;
            }
        }

        /// <summary>
        /// 分公司
        /// </summary>
        public static string FilialeCompanyName
        {
            get
            {
                return mFilialeCompanyName;
            }
            set
            {
                mFilialeCompanyName = value;
            }
        }

        /// <summary>
        /// 管理处
        /// </summary>
        public static string ManagementOfficeName
        {
            get
            {
                return mManagementOfficeName;
            }
            set
            {
                mManagementOfficeName = value;
            }
        }
    }
    #endregion

    #region 银行划帐类型
    /// <summary>
    /// 银行划帐类型
    /// </summary>
    public sealed class TWRegType
    {

        /// <summary>
        /// 物管
        /// </summary>
        private static string mProperty = "1";

        /// <summary>
        /// 商家
        /// </summary>
        private static string mMerchant = "2";

        /// <summary>
        /// 银行
        /// </summary>
        private static string mBank = "3";

        /// <summary>
        /// 物管
        /// </summary>
        public static string Property
        {
            // Transfer-party codes are the strings "1" to "3". TWCommType also has members named
            // Property and PropertyName, and there Property is the int 1. Writing the class name
            // picks the member, and comparing this string with that int by == fails at compile
            // time rather than silently.
            get { return mProperty; }
            set { mProperty = value; }
        }

        /// <summary>
        /// 商家
        /// </summary>
        public static string Merchant
        {
            // Merchant holds "2". Codes are matched by plain string equality, so a value with
            // surrounding spaces such as " 2" equals none of the three.
            get { return mMerchant; }
            set { mMerchant = value; }
        }

        /// <summary>
        /// 银行
        /// </summary>
        public static string Bank
        {
            get { return mBank; }
            set { mBank = value; }
        }

        /// <summary>
        /// 物管
        /// </summary>
        private static string mPropertyName = "物管";

        /// <summary>
        /// 商家
        /// </summary>
        private static string mMerchantName = "商家";

        /// <summary>
        /// 银行
        /// </summary>
        private static string mBankName = "银行";

        /// <summary>
        /// 物管
        /// </summary>
        public static string PropertyName
        {
            get
            {
                // Labels are returned exactly as stored, and nothing maps a code to its label. To
                // show the label for a stored "2", the caller compares it with Merchant first and
                // then reads MerchantName.
                return mPropertyName;
            }
            set
            {
                mPropertyName = value;
            }
        }

        /// <summary>
        /// 商家
        /// </summary>
        public static string MerchantName
        {
            get
            {
                return mMerchantName;
            }
            set
            {
                mMerchantName = value;
            }
        }

        /// <summary>
        /// 银行
        /// </summary>
        public static string BankName
        {
            get
            {
                return mBankName;
            }
            set
            {
                mBankName = value;
            }
        }
    }
    #endregion
    #region 票据用途
    /// <summary>
    /// 票据用途
    /// </summary>
    public sealed class TWBillPurpose
    {

        /// <summary>
        /// 收费预交公用
        /// </summary>
        private static string mPublic = "0";

        /// <summary>
        /// 收费专用
        /// </summary>
        private static string mPaid = "1";

        /// <summary>
        /// 预交专用
        /// </summary>
        private static string mPrec = "2";

        /// <summary>
        /// 收费预交公用
        /// </summary>
        public static string Public
        {
            // Bill-purpose codes start at "0": Public is "0", Paid "1" and Prec "2". They are
            // strings, unlike the int codes of TWBillKind and TWBillUseCase, so an int 0 must be
            // turned into text before it can equal Public; for example, 0.ToString() gives "0".
            get { return mPublic; }
            set { mPublic = value; }
        }

        /// <summary>
        /// 收费专用
        /// </summary>
        public static string Paid
        {
            get { return mPaid; }
            set { mPaid = value; }
        }

        /// <summary>
        /// 预交专用
        /// </summary>
        public static string Prec
        {
            // Prec holds "2", the same text as TWRegType.Merchant and TWRegMode.HaveBranch. None
            // of these members refers to the others, so equal strings across the classes are only
            // equal defaults.
            get { return mPrec; }
            set { mPrec = value; }
        }

        /// <summary>
        /// 收费预交公用
        /// </summary>
        private static string mPublicName = "收费预交公用";

        /// <summary>
        /// 收费专用
        /// </summary>
        private static string mPaidName = "收费专用";

        /// <summary>
        /// 预交专用
        /// </summary>
        private static string mPrecName = "预交专用";

        /// <summary>
        /// 收费预交公用
        /// </summary>
        public static string PublicName
        {
            get
            {
                // Each purpose label is its own field. Assigning PaidName or PrecName leaves
                // PublicName as it was, so labels meant to read as a set have to be changed
                // together.
                return mPublicName;
            }
            set
            {
                mPublicName = value;
            }
        }

        /// <summary>
        /// 收费专用
        /// </summary>
        public static string PaidName
        {
            get
            {
                return mPaidName;
            }
            set
            {
                mPaidName = value;
            }
        }

        /// <summary>
        /// 预交专用
        /// </summary>
        public static string PrecName
        {
            get
            {
                return mPrecName;
            }
            set
            {
                mPrecName = value;
            }
        }
    }
    #endregion
    #region 系统普通项目编码
    /// <summary>
    /// 系统普通项目编码
    /// </summary>
    public sealed class TWSysCost
    {

        /// <summary>
        /// 物管类
        /// </summary>
        private static string mPropFee = "B0001";

        /// <summary>
        /// 车位类
        /// </summary>
        private static string mCarFee = "B0002";

        /// <summary>
        /// 房屋租金
        /// </summary>
        private static string mLeaseFee = "B0003";

        /// <summary>
        /// 服务类-事件
        /// </summary>
        private static string mIncidentFee = "B0004";

        /// <summary>
        /// 产权类
        /// </summary>
        private static string mPropertyRightTaxFee = "B0005";

        /// <summary>
        /// 物管类
        /// </summary>
        public static string PropFee
        {
            // Fee-item codes are five-character strings: a letter prefix and four digits. The
            // prefix groups the defaults in this class: B for the five general items B0001 to
            // B0005, G for the four apportionment items G0001 to G0004, S for the four utility
            // items S1000 to S4000, K for K0000 and H for H0000. A test such as StartsWith("G")
            // therefore selects exactly the four apportionment codes among the defaults.
            get { return mPropFee; }
            // Any string is accepted here. A new code such as "X1" would read back from PropFee
            // but fall outside every prefix grouping, and a copy of another member's code makes
            // the two indistinguishable by equality.
            set { mPropFee = value; }
        }

        /// <summary>
        /// 车位类
        /// </summary>
        public static string CarFee
        {
            // CarFee is B0002 and LeaseFee is B0003. Under the defaults, the four digits after B
            // run from 0001 to 0005 without gaps across the five general items.
            get { return mCarFee; }
            set { mCarFee = value; }
        }

        /// <summary>
        /// 房屋租金
        /// </summary>
        public static string LeaseFee
        {
            get { return mLeaseFee; }
            set { mLeaseFee = value; }
        }

        /// <summary>
        /// 服务类-事件
        /// </summary>
        public static string IncidentFee
        {
            // IncidentFee is B0004. Its label field holds just 服务类, and that is the text readers
            // of IncidentFeeName receive.
            get { return mIncidentFee; }
            set { mIncidentFee = value; }
        }

        /// <summary>
        /// 产权类
        /// </summary>
        public static string PropertyRightTaxFee
        {
            // PropertyRightTaxFee closes the general group at B0005. Parsing the digits after the
            // prefix, int.Parse("0005"), gives 5.
            get { return mPropertyRightTaxFee; }
            set { mPropertyRightTaxFee = value; }
        }

        /// <summary>
        /// 物管类
        /// </summary>
        private static string mPropFeeName = "物管类";

        /// <summary>
        /// 车位类
        /// </summary>
        private static string mCarFeeName = "车位类";

        /// <summary>
        /// 房屋租金
        /// </summary>
        private static string mLeaseFeeName = "房屋租金";

        /// <summary>
        /// 服务类-事件
        /// </summary>
        private static string mIncidentFeeName = "服务类";

        /// <summary>
        /// 产权类
        /// </summary>
        private static string mPropertyRightTaxFeeName = "产权类";

        /// <summary>
        /// 物管类
        /// </summary>
        public static string PropFeeName
        {
            get
            {
                // Labels follow the codes' property stems: the label for the code in CarFee is in
                // CarFeeName, and so on for every member of this class. HeatingName2 is the only
                // label without a code of the same stem.
                return mPropFeeName;
            }
            set
            {
                mPropFeeName = value;
            }
        }

        /// <summary>
        /// 车位类
        /// </summary>
        public static string CarFeeName
        {
            get
            {
                return mCarFeeName;
            }
            set
            {
                mCarFeeName = value;
            }
        }

        /// <summary>
        /// 房屋租金
        /// </summary>
        public static string LeaseFeeName
        {
            get
            {
                return mLeaseFeeName;
            }
            set
            {
                mLeaseFeeName = value;
            }
        }

        /// <summary>
        /// 服务类-事件
        /// </summary>
        public static string IncidentFeeName
        {
            get
            {
                return mIncidentFeeName;
            }
            set
            {
                mIncidentFeeName = value;
            }
        }

        /// <summary>
        /// 产权类
        /// </summary>
        public static string PropertyRightTaxFeeName
        {
            get
            {
                return mPropertyRightTaxFeeName;
            }
            set
            {
                mPropertyRightTaxFeeName = value;
            }
        }
        /// <summary>
        /// 水公摊
        /// </summary>
        private static string mWaterPublic = "G0001";

        /// <summary>
        /// 电公摊
        /// </summary>
        private static string mElectPublic = "G0002";

        /// <summary>
        /// 气公摊
        /// </summary>
        private static string mGasPublic = "G0003";

        /// <summary>
        /// 其他公摊
        /// </summary>
        private static string mWarmPublic = "G0004";

        /// <summary>
        /// 水公摊
        /// </summary>
        public static string WaterPublic
        {
            // The apportionment codes are G0001 to G0004, held by WaterPublic, ElectPublic,
            // GasPublic and WarmPublic in that order. Each has its own label field, and
            // WarmPublicName holds 其他公摊.
            get { return mWaterPublic; }
            set { mWaterPublic = value; }
        }

        /// <summary>
        /// 电公摊
        /// </summary>
        public static string ElectPublic
        {
            get { return mElectPublic; }
            set { mElectPublic = value; }
        }

        /// <summary>
        /// 气公摊
        /// </summary>
        public static string GasPublic
        {
            get { return mGasPublic; }
            set { mGasPublic = value; }
        }

        /// <summary>
        /// 其他公摊
        /// </summary>
        public static string WarmPublic
        {
            // WarmPublic is the fourth G code, G0004. Callers reach it only by this property name,
            // and its label comes from WarmPublicName.
            get { return mWarmPublic; }
            set { mWarmPublic = value; }
        }

        /// <summary>
        /// 水公摊
        /// </summary>
        private static string mWaterPublicName = "水公摊";

        /// <summary>
        /// 电公摊
        /// </summary>
        private static string mElectPublicName = "电公摊";

        /// <summary>
        /// 气公摊
        /// </summary>
        private static string mGasPublicName = "气公摊";

        /// <summary>
        /// 其他公摊
        /// </summary>
        private static string mWarmPublicName = "其他公摊";

        /// <summary>
        /// 水公摊
        /// </summary>
        public static string WaterPublicName
        {
            get
            {
                // Every G label ends in 公摊. A suffix test on that text therefore separates the
                // four apportionment labels from the utility labels in the 会所 region, none of
                // which has that ending.
                return mWaterPublicName;
            }
            set
            {
                mWaterPublicName = value;
            }
        }
        /// <summary>
        /// 电公摊
        /// </summary>
        public static string ElectPublicName
        {
            get
            {
                return mElectPublicName;
            }
            set
            {
                mElectPublicName = value;
            }
        }
        /// <summary>
        /// 气公摊
        /// </summary>
        public static string GasPublicName
        {
            get
            {
                return mGasPublicName;
            }
            set
            {
                mGasPublicName = value;
            }
        }
        /// <summary>
        /// 其他公摊
        /// </summary>
        public static string WarmPublicName
        {
            get
            {
                return mWarmPublicName;
            }
            set
            {
                mWarmPublicName = value;
            }
        }
        #region 会所项目

        /// <summary>
        /// 自来水
        /// </summary>
        private static string mWater = "S1000";

        /// <summary>
        /// 电费
        /// </summary>
        private static string mEletricity = "S2000";

        /// <summary>
        /// 天然气
        /// </summary>
        private static string mGas = "S3000";

        /// <summary>
        /// 暖气
        /// </summary>
        private static string mHeating = "S4000";

        /// <summary>
        /// 自来水
        /// </summary>
        public static string Water
        {
            // The digit after S matches the last digit of the G code for the same stem: Water
            // S1000 with WaterPublic G0001, Eletricity S2000 with ElectPublic G0002, Gas S3000
            // with GasPublic G0003, and Heating S4000 with WarmPublic G0004. The match holds only
            // while both groups keep their defaults.
            get { return mWater; }
            set { mWater = value; }
        }

        /// <summary>
        /// 电费
        /// </summary>
        public static string Eletricity
        {
            get { return mEletricity; }
            set { mEletricity = value; }
        }

        /// <summary>
        /// 天然气
        /// </summary>
        public static string Gas
        {
            get { return mGas; }
            set { mGas = value; }
        }

        /// <summary>
        /// 暖气
        /// </summary>
        public static string Heating
        {
            // The utility codes step by 1000. Parsing the digits after S gives 1000 to 4000, and
            // dividing by 1000 gives 1 to 4, with Heating's S4000 last.
            get { return mHeating; }
            set { mHeating = value; }
        }

        /// <summary>
        /// 自来水
        /// </summary>
        private static string mWaterName = "水";

        /// <summary>
        /// 电费
        /// </summary>
        private static string mEletricityName = "电";

        /// <summary>
        /// 天然气
        /// </summary>
        private static string mGasName = "气";

        /// <summary>
        /// 暖气
        /// </summary>
        private static string mHeatingName = "暖";
        /// <summary>
        /// 其他
        /// </summary>
        private static string mHeatingName2 = "其他";
        /// <summary>
        /// 自来水
        /// </summary>
        public static string WaterName
        {
            get
            {
                // The utility labels for water, electricity and gas equal their G labels without
                // the trailing 公摊: 水 against 水公摊, 电 against 电公摊 and 气 against 气公摊. HeatingName's 暖
                // has no such G counterpart.
                return mWaterName;
            }
            set
            {
                mWaterName = value;
            }
        }
        /// <summary>
        /// 电费
        /// </summary>
        public static string EletricityName
        {
            get
            {
                return mEletricityName;
            }
            set
            {
                mEletricityName = value;
            }
        }
        /// <summary>
        /// 天然气
        /// </summary>
        public static string GasName
        {
            get
            {
                return mGasName;
            }
            set
            {
                mGasName = value;
            }
        }
        /// <summary>
        /// 暖气
        /// </summary>
        public static string HeatingName
        {
            get
            {
                return mHeatingName;
            }
            set
            {
                mHeatingName = value;
            }
        }

        /// <summary>
        /// This label has no code property of its own; the four S codes belong to Water,
        /// Eletricity, Gas and Heating. Its default 其他 is the text that WarmPublicName carries
        /// before 公摊, yet changing either label leaves the other as it was.
        /// </summary>
        public static string HeatingName2
        {
            get
            {
                return mHeatingName2;
            }
            set
            {
                mHeatingName2 = value;
            }
        }
        #endregion
        #region 宿舍项目
        /// <summary>
        /// 宿管类
        /// </summary>
        private static string mHostelFee = "K0000";

        /// <summary>
        /// 宿管类
        /// </summary>
        public static string HostelFee
        {
            // The hostel group holds a single code, K0000, and its label. Its four zero digits set
            // it apart from the B codes, which start at 0001: parsing the digits after the prefix
            // gives 0 here and 1 to 5 there.
            get { return mHostelFee; }
            set { mHostelFee = value; }
        }

        /// <summary>
        /// 宿管类
        /// </summary>
        private static string mHostelFeeName = "宿管类";

        /// <summary>
        /// 宿管类
        /// </summary>
        public static string HostelFeeName
        {
            get
            {
                // The hostel label is read and written on its own. The class keeps no table of
                // code and label pairs, so K0000 and 宿管类 stay together only while neither is
                // reassigned.
                return mHostelFeeName;
            }
            set
            {
                mHostelFeeName = value;
            }
        }

        #endregion

        #region 合同收费项目
        /// <summary>
        /// 合同物管类
        /// </summary>
        private static string mContFee = "H0000";
        /// <summary>
        /// The contract group likewise holds one code, H0000, with its label in ContFeeName. The
        /// two fields are set independently, so renaming the label leaves H0000 untouched, and the
        /// reverse also holds.
        /// </summary>
        public static string ContFee
        {
            get { return mContFee; }
            set { mContFee = value; }
        }


        /// <summary>
        /// 合同物管类
        /// </summary>
        private static string mContFeeName = "合同类";
        /// <summary>
        /// 合同物管类
        /// </summary>
        public static string ContFeeName
        {
            get
            {
                return mContFeeName;
            }
            set
            {
                mContFeeName = value;
            }
        }
        #endregion

    }
    #endregion
    #region 银行账户状态
    /// <summary>
    /// 银行账户状态
    /// </summary>
    public sealed class TWBankState
    {

        /// <summary>
        /// 待新增
        /// </summary>
        private static int mWaitNew = 0;

        /// <summary>
        /// 待注销
        /// </summary>
        private static int mWaitNo = 1;

        /// <summary>
        /// 注销待注销
        /// </summary>
        private static int mDoneWait = 2;

        /// <summary>
        /// 取消注销
        /// </summary>
        private static int mDoneConWait = 3;

        /// <summary>
        /// 检查新
        /// </summary>
        private static int mCheckingNew = 11;

        /// <summary>
        /// 检查结果
        /// </summary>
        private static int mCheckingResult = 12;

        /// <summary>
        /// 执行新建
        /// </summary>
        private static int mDoingCreate = 13;

        /// <summary>
        /// 执行处理invoiceno
        /// </summary>
        private static int mDoingDeal = 14;

        /// <summary>
        /// 待新增
        /// </summary>
        public static int WaitNew
        {
            // Bank-account states are ints in two runs: 0 to 3 for WaitNew, WaitNo, DoneWait and
            // DoneConWait, and 11 to 14 for the four checking and doing states. A stored 5 matches
            // none of the eight. WaitNew is 0, the int default, so an int never assigned compares
            // equal to WaitNew. Because these are properties, not constants, they cannot be case
            // labels in a switch statement; tests must use == or if chains.
            get { return mWaitNew; }
            set { mWaitNew = value; }
        }

        /// <summary>
        /// 待注销
        /// </summary>
        public static int WaitNo
        {
            get { return mWaitNo; }
            set { mWaitNo = value; }
        }

        /// <summary>
        /// 注销待注销
        /// </summary>
        public static int DoneWait
        {
            // DoneWait is 2 and DoneConWait is 3. Under the defaults, value >= 0 && value <= 3
            // picks exactly the first-run states.
            get { return mDoneWait; }
            set { mDoneWait = value; }
        }

        /// <summary>
        /// 取消注销
        /// </summary>
        public static int DoneConWait
        {
            get { return mDoneConWait; }
            set { mDoneConWait = value; }
        }

        /// <summary>
        /// 检查新
        /// </summary>
        public static int CheckingNew
        {
            // CheckingNew starts the second run at 11. Under the defaults, a range test such as
            // value >= 11 && value <= 14 separates this run from 0 to 3. It stops doing so if a
            // setter moves any member across.
            get { return mCheckingNew; }
            set { mCheckingNew = value; }
        }

        /// <summary>
        /// 检查结果
        /// </summary>
        public static int CheckingResult
        {
            get { return mCheckingResult; }
            set { mCheckingResult = value; }
        }

        /// <summary>
        /// 执行新建
        /// </summary>
        public static int DoingCreate
        {
            get { return mDoingCreate; }
            set { mDoingCreate = value; }
        }

        /// <summary>
        /// 执行处理invoiceno
        /// </summary>
        public static int DoingDeal
        {
            // DoingDeal is 14, the highest default, so a value above it, such as 15, matches no
            // member of this class.
            get { return mDoingDeal; }
            set { mDoingDeal = value; }
        }
    }
    #endregion

    #region 承租状态
    /// <summary>
    /// 承租状态
    /// </summary>
    public sealed class TWSurrState
    {

        /// <summary>
        /// 待确定时间
        /// </summary>
        private static int mWait = 1;

        /// <summary>
        /// 实际别约的时间
        /// </summary>
        private static int mDoing = 2;

        /// <summary>
        /// 实际和的正确时间
        /// </summary>
        private static int mDone = 3;

        /// <summary>
        /// 待确定时间
        /// </summary>
        public static int Wait
        {
            // Lease states are the ints 1, 2 and 3, in the order Wait, Doing, Done. 0, the int
            // default, is none of them, so an int left unset matches no state here.
            get { return mWait; }
            set { mWait = value; }
        }

        /// <summary>
        /// 实际别约的时间
        /// </summary>
        public static int Doing
        {
            get { return mDoing; }
            set { mDoing = value; }
        }

        /// <summary>
        /// 实际和的正确时间
        /// </summary>
        public static int Done
        {
            // Done is 3. If a setter gives Done the value 2, Done and Doing become equal, and any
            // test for one then also passes for the other.
            get { return mDone; }
            set { mDone = value; }
        }
    }
    #endregion

    #region 房屋分割合并状态
    /// <summary>
    /// Room split and merge states: Deal is 0, and the rest come in before and after pairs, split
    /// as 1 and 2 and merge as 3 and 4. Under the defaults an odd value is a before state and a
    /// nonzero even value an after state; for example, 3 % 2 is 1 for BeforeUnite and 4 % 2 is 0
    /// for AfterUnite. Because Deal is 0, an int left at its default reads as Deal.
    /// </summary>
    public sealed class TWRoomSplitUnite
    {

        /// <summary>
        /// 正常
        /// </summary>
        private static int mDeal = 0;

        /// <summary>
        /// 分割前
        /// </summary>
        private static int mBeforeSplit = 1;

        /// <summary>
        /// 分割后
        /// </summary>
        private static int mAfterSplit = 2;

        /// <summary>
        /// 合并前
        /// </summary>
        private static int mBeforeUnite = 3;

        /// <summary>
        /// 合并后
        /// </summary>
        private static int mAfterUnite = 4;

        /// <summary>
        /// 正常
        /// </summary>
        public static int Deal
        {
            get { return mDeal; }
            set { mDeal = value; }
        }

        /// <summary>
        /// 分割前
        /// </summary>
        public static int BeforeSplit
        {
            get { return mBeforeSplit; }
            // A setter that moves one state breaks the odd and even pairing for every reader at
            // once, because all readers share the same static field. For example, BeforeSplit = 2
            // makes it equal to AfterSplit.
            set { mBeforeSplit = value; }
        }

        /// <summary>
        /// 分割后
        /// </summary>
        public static int AfterSplit
        {
            get { return mAfterSplit; }
            set { mAfterSplit = value; }
        }

        /// <summary>
        /// 合并前
        /// </summary>
        public static int BeforeUnite
        {
            // BeforeUnite is 3 and AfterUnite is 4. In both pairs, 1 to 2 and 3 to 4, each after
            // state is its before state plus one.
            get { return mBeforeUnite; }
            set { mBeforeUnite = value; }
        }

        /// <summary>
        /// 合并后
        /// </summary>
        public static int AfterUnite
        {
            get { return mAfterUnite; }
            set { mAfterUnite = value; }
        }
    }
    #endregion

    #region 付款方法
    /// <summary>
    /// 付款方法
    /// </summary>
    public sealed class TWRenderType
    {

        /// <summary>
        /// 自付
        /// </summary>
        private static int mSelf = 1;

        /// <summary>
        /// 垫付
        /// </summary>
        private static int mAdvance = 2;

        /// <summary>
        /// 代付
        /// </summary>
        private static int mInstead = 3;

        /// <summary>
        /// 自付
        /// </summary>
        public static int Self
        {
            // Payment methods are ints 1 to 3. TWBillUseCase reuses the member names Advance and
            // Instead with other values, 5 and 4. A value taken from one class therefore does not
            // match the same-named member of the other: TWRenderType.Advance is 2, while
            // TWBillUseCase.Advance is 5.
            get { return mSelf; }
            set { mSelf = value; }
        }

        /// <summary>
        /// 垫付
        /// </summary>
        public static int Advance
        {
            // An int 2 tested against TWBillUseCase members equals PreCosts, not Advance, so the
            // class name must stay with the value.
            get { return mAdvance; }
            set { mAdvance = value; }
        }

        /// <summary>
        /// 代付
        /// </summary>
        public static int Instead
        {
            get { return mInstead; }
            set { mInstead = value; }
        }

        /// <summary>
        /// 自付
        /// </summary>
        private static string mSelfName = "自付";

        /// <summary>
        /// 垫付
        /// </summary>
        private static string mAdvanceName = "垫付";

        /// <summary>
        /// 代付
        /// </summary>
        private static string mInsteadName = "代付";

        /// <summary>
        /// 自付
        /// </summary>
        public static string SelfName
        {
            get
            {
                // Payment labels are plain texts returned as stored. The label for a code is found
                // by matching the code to Self, Advance or Instead and then reading the member
                // with Name appended.
                return mSelfName;
            }
            set
            {
                mSelfName = value;
            }
        }

        /// <summary>
        /// 垫付
        /// </summary>
        public static string AdvanceName
        {
            get
            {
                return mAdvanceName;
            }
            set
            {
                mAdvanceName = value;
            }
        }

        /// <summary>
        /// 代付
        /// </summary>
        public static string InsteadName
        {
            get
            {
                return mInsteadName;
            }
            set
            {
                mInsteadName = value;
            }
        }
    }
    #endregion

    #region 作废分类
    /// <summary>
    /// 作废分类
    /// </summary>
    public sealed class TWBillKind
    {

        /// <summary>
        /// 发票
        /// </summary>
        private static int mInvoice = 0;

        /// <summary>
        /// 收据
        /// </summary>
        private static int mReceipt = 1;

        /// <summary>
        /// 凭据
        /// </summary>
        private static int mProof = 2;

        /// <summary>
        /// 发票
        /// </summary>
        public static int Invoice
        {
            // Bill kinds are 0, 1 and 2. Invoice takes 0, which is also the default of an
            // unassigned int, so an int that was never set compares equal to Invoice rather than
            // standing apart as no kind.
            get { return mInvoice; }
            set { mInvoice = value; }
        }

        /// <summary>
        /// 收据
        /// </summary>
        public static int Receipt
        {
            get { return mReceipt; }
            set { mReceipt = value; }
        }

        /// <summary>
        /// 凭据
        /// </summary>
        public static int Proof
        {
            // Proof is 2. Its label 凭据 is also the ending of TWBillUseCase's RefundName and
            // PrecRefundName, though no member links the two classes.
            get { return mProof; }
            set { mProof = value; }
        }

        /// <summary>
        /// 发票
        /// </summary>
        private static string mInvoiceName = "发票";

        /// <summary>
        /// 收据
        /// </summary>
        private static string mReceiptName = "收据";

        /// <summary>
        /// 凭据
        /// </summary>
        private static string mProofName = "凭据";

        /// <summary>
        /// 发票
        /// </summary>
        public static string InvoiceName
        {
            get
            {
                return mInvoiceName;
            }
            set
            {
                mInvoiceName = value;
            }
        }

        /// <summary>
        /// 收据
        /// </summary>
        public static string ReceiptName
        {
            get
            {
                return mReceiptName;
            }
            set
            {
                mReceiptName = value;
            }
        }

        /// <summary>
        /// 凭据
        /// </summary>
        public static string ProofName
        {
            get
            {
                return mProofName;
            }
            set
            {
                mProofName = value;
            }
        }
    }
    #endregion

    #region 票据用途
    /// <summary>
    /// 票据用途
    /// </summary>
    public sealed class TWBillUseCase
    {

        /// <summary>
        /// 收费票据
        /// </summary>
        private static int mChgFee = 1;

        /// <summary>
        /// 预交票据
        /// </summary>
        private static int mPreCosts = 2;

        /// <summary>
        /// 其它票据
        /// </summary>
        private static int mOther = 3;

        /// <summary>
        /// 换票票据
        /// </summary>
        private static int mInstead = 4;

        /// <summary>
        /// 垫付票据
        /// </summary>
        private static int mAdvance = 5;

        /// <summary>
        /// 托收票据
        /// </summary>
        private static int mConSign = 6;

        /// <summary>
        /// 退款凭据
        /// </summary>
        private static int mRefund = 7;
        /// <summary>
        /// 预交退款凭据
        /// </summary>
        private static int mPrecRefund = 8;

        /// <summary>
        /// 作废票据
        /// </summary>
        private static int mCancel = -1;

        /// <summary>
        /// 收费票据
        /// </summary>
        public static int ChgFee
        {
            // Bill-use codes run from 1 to 8, with Cancel set apart at -1. Under the defaults, a
            // test value > 0 holds for every use except Cancel, and 0 matches none of the nine
            // members.
            get { return mChgFee; }
            set { mChgFee = value; }
        }

        /// <summary>
        /// 预交票据
        /// </summary>
        public static int PreCosts
        {
            get { return mPreCosts; }
            set { mPreCosts = value; }
        }

        /// <summary>
        /// 其它票据
        /// </summary>
        public static int Other
        {
            get { return mOther; }
            set { mOther = value; }
        }

        /// <summary>
        /// 换票票据
        /// </summary>
        public static int Instead
        {
            // Instead (4) and Advance (5) reuse member names from TWRenderType, where they are 3
            // and 2. The class prefix decides which value a reference reads.
            get { return mInstead; }
            set { mInstead = value; }
        }

        /// <summary>
        /// 垫付票据
        /// </summary>
        public static int Advance
        {
            get { return mAdvance; }
            set { mAdvance = value; }
        }

        /// <summary>
        /// 托收票据
        /// </summary>
        public static int ConSign
        {
            get { return mConSign; }
            set { mConSign = value; }
        }

        /// <summary>
        /// 退款凭据
        /// </summary>
        public static int Refund
        {
            get { return mRefund; }
            set { mRefund = value; }
        }
        /// <summary>
        /// 预交退款凭据
        /// </summary>
        public static int PrecRefund
        {
            // PrecRefund (8) directly follows Refund (7) and is the highest positive default.
            get { return mPrecRefund; }
            set { mPrecRefund = value; }
        }

        /// <summary>
        /// 作废票据
        /// </summary>
        public static int Cancel
        {
            // Cancel is the only negative default. If a setter moves it into 1 to 8, it equals
            // another member, and an equality test can no longer tell the two apart.
            get { return mCancel; }
            set { mCancel = value; }
        }

        /// <summary>
        /// 收费票据
        /// </summary>
        private static string mChgFeeName = "收费票据";

        /// <summary>
        /// 预交票据
        /// </summary>
        private static string mPreCostsName = "预交票据";

        /// <summary>
        /// 其它票据
        /// </summary>
        private static string mOtherName = "其它票据";

        /// <summary>
        /// 换票票据
        /// </summary>
        private static string mInsteadName = "换票票据";

        /// <summary>
        /// 垫付票据
        /// </summary>
        private static string mAdvanceName = "垫付票据";

        /// <summary>
        /// 托收票据
        /// </summary>
        private static string mConSignName = "托收票据";

        /// <summary>
        /// 退款凭据
        /// </summary>
        private static string mRefundName = "退款凭据";

        /// <summary>
        /// 预交退款凭据
        /// </summary>
        private static string mPrecRefundName = "预交退款凭据";

        /// <summary>
        /// 作废票据
        /// </summary>
        private static string mCancelName = "作废票据";

        /// <summary>
        /// 收费票据
        /// </summary>
        public static string ChgFeeName
        {
            get
            {
                // Every label in this class is its own field, and the nine labels are not derived
                // from the codes. The label for code 6 is read from ConSignName only after the
                // caller has matched the code to ConSign.
                return mChgFeeName;
            }
            set
            {
                mChgFeeName = value;
            }
        }

        /// <summary>
        /// 预交票据
        /// </summary>
        public static string PreCostsName
        {
            get
            {
                return mPreCostsName;
            }
            set
            {
                mPreCostsName = value;
            }
        }

        /// <summary>
        /// 其它票据
        /// </summary>
        public static string OtherName
        {
            get
            {
                return mOtherName;
            }
            set
            {
                mOtherName = value;
            }
        }

        /// <summary>
        /// 换票票据
        /// </summary>
        public static string InsteadName
        {
            get
            {
                return mInsteadName;
            }
            set
            {
                mInsteadName = value;
            }
        }

        /// <summary>
        /// 垫付票据
        /// </summary>
        public static string AdvanceName
        {
            get
            {
                return mAdvanceName;
            }
            set
            {
                mAdvanceName = value;
            }
        }

        /// <summary>
        /// 托收票据
        /// </summary>
        public static string ConSignName
        {
            get
            {
                return mConSignName;
            }
            set
            {
                mConSignName = value;
            }
        }

        /// <summary>
        /// 退款凭据
        /// </summary>
        public static string RefundName
        {
            get
            {
                return mRefundName;
            }
            set
            {
                mRefundName = value;
            }
        }
        /// <summary>
        /// 预交退款凭据
        /// </summary>
        public static string PrecRefundName
        {
            get
            {
                return mPrecRefundName;
            }
            set
            {
                mPrecRefundName = value;
            }
        }

        /// <summary>
        /// 作废票据
        /// </summary>
        public static string CancelName
        {
            get
            {
                return mCancelName;
            }
            set
            {
                mCancelName = value;
            }
        }
    }
    #endregion

    #region 系统节点编码
    /// <summary>
    /// 系统节点编码
    /// </summary>
    public sealed class GardaLio
    {

        /// <summary>
        /// 默认地产编码
        /// </summary>
        private static string mBlocCode = "01";

        /// <summary>
        /// 默认地产编码
        /// </summary>
        public static string BlocCode
        {
            // The single code here is the two-character string "01". As a string it keeps its
            // leading zero: it equals "01" but not "1". int.Parse of it gives 1, so the two-digit
            // form survives only while it is compared as text.
            get { return mBlocCode; }
            // Assigning BlocCode changes the code for every later reader in the application
            // domain. There is no instance copy, so the change cannot be limited to one caller.
            set { mBlocCode = value; }
        }
    }
    #endregion

    #region 派工方式
    /// <summary>
    /// 派工方式
    /// </summary>
    public sealed class TWIncidentClass
    {

        /// <summary>
        /// 书面派工
        /// </summary>
        private static int mPaper = 1;

        /// <summary>
        /// 口头派工
        /// </summary>
        private static int mOral = 2;

        /// <summary>
        /// 返修处理
        /// </summary>
        private static int mRework = 3;

        /// <summary>
        /// 投诉处理
        /// </summary>
        private static int mComplaints = 4;

        /// <summary>
        /// 书面派工
        /// </summary>
        public static int Paper
        {
            // Incident classes are ints 1 to 4. TWIncidentDispType carries the same labels under
            // shifted numbers: oral is 2 here but 3 there, rework is 3 here and 4 there, and
            // complaints is 4 here and 5 there. A stored value therefore has meaning only together
            // with the class it came from.
            get { return mPaper; }
            set { mPaper = value; }
        }

        /// <summary>
        /// 口头派工
        /// </summary>
        public static int Oral
        {
            get { return mOral; }
            set { mOral = value; }
        }

        /// <summary>
        /// 返修处理
        /// </summary>
        public static int Rework
        {
            get { return mRework; }
            set { mRework = value; }
        }

        /// <summary>
        /// 投诉处理
        /// </summary>
        public static int Complaints
        {
            get { return mComplaints; }
            set { mComplaints = value; }
        }

        /// <summary>
        /// 书面派工
        /// </summary>
        private static string mPaperName = "书面派工";

        /// <summary>
        /// 口头派工
        /// </summary>
        private static string mOralName = "口头派工";

        /// <summary>
        /// 返修处理
        /// </summary>
        private static string mReworkName = "返修处理";

        /// <summary>
        /// 投诉处理
        /// </summary>
        private static string mComplaintsName = "投诉处理";

        /// <summary>
        /// 书面派工
        /// </summary>
        public static string PaperName
        {
            get
            {
                return mPaperName;
            }
            set
            {
                mPaperName = value;
            }
        }

        /// <summary>
        /// 口头派工
        /// </summary>
        public static string OralName
        {
            get
            {
                // OralName's default is the same text as TWIncidentDispType.OralDispatchingName,
                // and the same holds for the rework and complaints labels. A label cannot be
                // turned back into a code without knowing which class produced it.
                return mOralName;
            }
            set
            {
                mOralName = value;
            }
        }

        /// <summary>
        /// 返修处理
        /// </summary>
        public static string ReworkName
        {
            get
            {
                return mReworkName;
            }
            set
            {
                mReworkName = value;
            }
        }

        /// <summary>
        /// 投诉处理
        /// </summary>
        public static string ComplaintsName
        {
            get
            {
                return mComplaintsName;
            }
            set
            {
                mComplaintsName = value;
            }
        }
    }
    #endregion

    #region 派工方式
    /// <summary>
    /// 派工方式
    /// </summary>
    public sealed class TWIncidentDispType
    {

        /// <summary>
        /// 派工单派工
        /// </summary>
        private static int mDispatching = 1;

        /// <summary>
        /// 协调单派工
        /// </summary>
        private static int mCoordination = 2;
        /// <summary>
        /// 口头派工
        /// </summary>
        private static int mOralDispatching = 3;
        /// <summary>
        /// 返修处理
        /// </summary>
        private static int mReworkDispatching = 4;
        /// <summary>
        /// 投诉处理
        /// </summary>
        private static int mComplaintsDispatching = 5;


        /// <summary>
        /// 派工单派工
        /// </summary>
        public static int Dispatching
        {
            // Dispatch types run from 1 to 5. Dispatching and Coordination take 1 and 2, and
            // OralDispatching, ReworkDispatching and ComplaintsDispatching follow at 3, 4 and 5,
            // each one higher than its counterpart in TWIncidentClass.
            get { return mDispatching; }
            set { mDispatching = value; }
        }

        /// <summary>
        /// 协调单派工
        /// </summary>
        public static int Coordination
        {
            get { return mCoordination; }
            set { mCoordination = value; }
        }

        /// <summary>
        /// 口头派工
        /// </summary>
        public static int OralDispatching
        {
            get { return mOralDispatching; }
            set { mOralDispatching = value; }
        }

        /// <summary>
        /// 返修处理
        /// </summary>
        public static int ReworkDispatching
        {
            get { return mReworkDispatching; }
            set { mReworkDispatching = value; }
        }

        /// <summary>
        /// 投诉处理
        /// </summary>
        public static int ComplaintsDispatching
        {
            // ComplaintsDispatching is 5, the top default. A 5 tested against TWIncidentClass
            // members matches none, since that class stops at 4.
            get { return mComplaintsDispatching; }
            set { mComplaintsDispatching = value; }
        }

        /// <summary>
        /// 派工单派工
        /// </summary>
        private static string mDispatchingName = "派工单派工";

        /// <summary>
        /// 协调单派工
        /// </summary>
        private static string mCoordinationName = "协调单派工";
        /// <summary>
        /// 口头派工
        /// </summary>
        private static string mOralDispatchingName = "口头派工";
        /// <summary>
        /// 返修处理
        /// </summary>
        private static string mReworkDispatchingName = "返修处理";
        /// <summary>
        /// 投诉处理
        /// </summary>
        private static string mComplaintsDispatchingName = "投诉处理";

        /// <summary>
        /// 派工单派工
        /// </summary>
        public static string DispatchingName
        {
            get
            {
                return mDispatchingName;
            }
            set
            {
                mDispatchingName = value;
            }
        }

        /// <summary>
        /// 协调单派工
        /// </summary>
        public static string CoordinationName
        {
            get
            {
                return mCoordinationName;
            }
            set
            {
                mCoordinationName = value;
            }
        }

        /// <summary>
        /// 口头派工
        /// </summary>
        public static string OralDispatchingName
        {
            get
            {
                return mOralDispatchingName;
            }
            set
            {
                mOralDispatchingName = value;
            }
        }

        /// <summary>
        /// 返修处理
        /// </summary>
        public static string ReworkDispatchingName
        {
            get
            {
                return mReworkDispatchingName;
            }
            set
            {
                mReworkDispatchingName = value;
            }
        }

        /// <summary>
        /// 投诉处理
        /// </summary>
        public static string ComplaintsDispatchingName
        {
            get
            {
                return mComplaintsDispatchingName;
            }
            set
            {
                mComplaintsDispatchingName = value;
            }
        }
    }
    #endregion

    #region 小区宿舍会所类别
    /// <summary>
    /// 小区宿舍会所类别
    /// </summary>
    public sealed class TWCommType
    {

        /// <summary>
        /// 物业项目
        /// </summary>
        private static int mProperty = 1;

        /// <summary>
        /// 会所项目
        /// </summary>
        private static int mClub = 2;

        /// <summary>
        /// 宿舍项目
        /// </summary>
        private static int mHostel = 3;

        /// <summary>
        /// 物业项目
        /// </summary>
        public static int Property
        {
            // Project categories are ints 1 to 3: Property, Club and Hostel. Property shares its
            // name with TWRegType.Property, which is the string "1". Comparing the two with ==
            // does not compile, so a mix-up shows at build time rather than at run time.
            get { return mProperty; }
            set { mProperty = value; }
        }

        /// <summary>
        /// 会所项目
        /// </summary>
        public static int Club
        {
            get { return mClub; }
            set { mClub = value; }
        }

        /// <summary>
        /// 宿舍项目
        /// </summary>
        public static int Hostel
        {
            get { return mHostel; }
            set { mHostel = value; }
        }

        /// <summary>
        /// 物业项目
        /// </summary>
        private static string mPropertyName = "物业项目";

        /// <summary>
        /// 会所项目
        /// </summary>
        private static string mClubName = "会所项目";

        /// <summary>
        /// 宿舍项目
        /// </summary>
        private static string mHostelName = "宿舍项目";

        /// <summary>
        /// 物业项目
        /// </summary>
        public static string PropertyName
        {
            get
            {
                return mPropertyName;
            }
            set
            {
                mPropertyName = value;
            }
        }

        /// <summary>
        /// 会所项目
        /// </summary>
        public static string ClubName
        {
            get
            {
                return mClubName;
            }
            set
            {
                mClubName = value;
            }
        }

        /// <summary>
        /// 宿舍项目
        /// </summary>
        public static string HostelName
        {
            get
            {
                return mHostelName;
            }
            set
            {
                mHostelName = value;
            }
        }
    }
    #endregion

    #region 宿舍床位状态
    /// <summary>
    /// 宿舍床位状态
    /// </summary>
    public sealed class HostelBedState
    {

        /// <summary>
        /// 空置
        /// </summary>
        private static int mVacant = 0;

        /// <summary>
        /// 入住
        /// </summary>
        private static int mCheck = 1;

        /// <summary>
        /// 停用
        /// </summary>
        private static int mStopUs = 2;

        /// <summary>
        /// 安排
        /// </summary>
        private static int mLayout = 3;

        /// <summary>
        /// 空置
        /// </summary>
        public static int Vacant
        {
            // Bed states are 0 to 3, with Vacant at 0, the int default, so an int state left at
            // its default compares equal to Vacant. StopUs (2) carries the label 停用, which
            // TWCardState.StopUse (1) and TWMerchState.Stopped (2) also carry. The label alone
            // does not identify the class or the code.
            get { return mVacant; }
            set { mVacant = value; }
        }

        /// <summary>
        /// 入住
        /// </summary>
        public static int Check
        {
            get { return mCheck; }
            set { mCheck = value; }
        }

        /// <summary>
        /// 停用
        /// </summary>
        public static int StopUs
        {
            // StopUs is 2, the same number as TWMerchState.Stopped, while TWCardState.StopUse is
            // 1. Equal labels here do not mean equal codes.
            get { return mStopUs; }
            set { mStopUs = value; }
        }

        /// <summary>
        /// 安排
        /// </summary>
        public static int Layout
        {
            get { return mLayout; }
            set { mLayout = value; }
        }

        /// <summary>
        /// 空置
        /// </summary>
        private static string mVacantName = "空置";

        /// <summary>
        /// 入住
        /// </summary>
        private static string mCheckName = "入住";

        /// <summary>
        /// 停用
        /// </summary>
        private static string mStopUsName = "停用";

        /// <summary>
        /// 安排
        /// </summary>
        private static string mLayoutName = "安排";

        /// <summary>
        /// 空置
        /// </summary>
        public static string VacantName
        {
            get
            {
                return mVacantName;
            }
            set
            {
                mVacantName = value;
            }
        }

        /// <summary>
        /// 入住
        /// </summary>
        public static string CheckName
        {
            get
            {
                return mCheckName;
            }
            set
            {
                mCheckName = value;
            }
        }

        /// <summary>
        /// 停用
        /// </summary>
        public static string StopUsName
        {
            get
            {
                return mStopUsName;
            }
            set
            {
                mStopUsName = value;
            }
        }

        /// <summary>
        /// 安排
        /// </summary>
        public static string LayoutName
        {
            get
            {
                return mLayoutName;
            }
            set
            {
                mLayoutName = value;
            }
        }
    }
    #endregion

    #region 宿舍一卡通卡状态
    /// <summary>
    /// 宿舍一卡通卡状态
    /// </summary>
    public sealed class TWCardState
    {

        /// <summary>
        /// 可用
        /// </summary>
        private static int mCanUse = 0;

        /// <summary>
        /// 停用
        /// </summary>
        private static int mStopUse = 1;

        /// <summary>
        /// 挂失
        /// </summary>
        private static int mLoss = 2;

        /// <summary>
        /// 转让
        /// </summary>
        private static int mTransfer = 3;

        /// <summary>
        /// 退卡
        /// </summary>
        private static int mRefund = 4;

        /// <summary>
        /// 可用
        /// </summary>
        public static int CanUse
        {
            // Card states are 0 to 4, with CanUse at 0, so an int left at its default reads as
            // CanUse. Refund here is 4, while TWBillUseCase.Refund is 7, so the shared member name
            // does not mean a shared value.
            get { return mCanUse; }
            set { mCanUse = value; }
        }

        /// <summary>
        /// 停用
        /// </summary>
        public static int StopUse
        {
            get { return mStopUse; }
            set { mStopUse = value; }
        }

        /// <summary>
        /// 挂失
        /// </summary>
        public static int Loss
        {
            get { return mLoss; }
            set { mLoss = value; }
        }

        /// <summary>
        /// 转让
        /// </summary>
        public static int Transfer
        {
            get { return mTransfer; }
            set { mTransfer = value; }
        }

        /// <summary>
        /// 退卡
        /// </summary>
        public static int Refund
        {
            get { return mRefund; }
            set { mRefund = value; }
        }

        /// <summary>
        /// 可用
        /// </summary>
        private static string mCanUseName = "可用";

        /// <summary>
        /// 停用
        /// </summary>
        private static string mStopUseName = "停用";

        /// <summary>
        /// 挂失
        /// </summary>
        private static string mLossName = "挂失";

        /// <summary>
        /// 转让
        /// </summary>
        private static string mTransferName = "转让";

        /// <summary>
        /// 退卡
        /// </summary>
        private static string mRefundName = "退卡";

        /// <summary>
        /// 可用
        /// </summary>
        public static string CanUseName
        {
            get
            {
                return mCanUseName;
            }
            set
            {
                mCanUseName = value;
            }
        }

        /// <summary>
        /// 停用
        /// </summary>
        public static string StopUseName
        {
            get
            {
                return mStopUseName;
            }
            set
            {
                mStopUseName = value;
            }
        }

        /// <summary>
        /// 挂失
        /// </summary>
        public static string LossName
        {
            get
            {
                return mLossName;
            }
            set
            {
                mLossName = value;
            }
        }

        /// <summary>
        /// 转让
        /// </summary>
        public static string TransferName
        {
            get
            {
                return mTransferName;
            }
            set
            {
                mTransferName = value;
            }
        }

        /// <summary>
        /// 退卡
        /// </summary>
        public static string RefundName
        {
            get
            {
                return mRefundName;
            }
            set
            {
                mRefundName = value;
            }
        }
    }
    #endregion

    #region 消费类别
    /// <summary>
    /// 消费类别
    /// </summary>
    public sealed class TWConsumeType
    {

        /// <summary>
        /// 会员
        /// </summary>
        private static int mMember = 1;

        /// <summary>
        /// 非会员-业主
        /// </summary>
        private static int mNoMemberOwner = 10;

        /// <summary>
        /// 非会员-非业主
        /// </summary>
        private static int mNoMemberNoOwner = 11;

        /// <summary>
        /// 挂账客户-地产签单客户
        /// </summary>
        private static int mInternalEstate = 20;

        /// <summary>
        /// 挂账客户-物业部门经理
        /// </summary>
        private static int mInternalManager = 21;

        /// <summary>
        /// 会员
        /// </summary>
        public static int Member
        {
            // Consumption categories are grouped by tens. Member is 1, the two non-member kinds
            // are 10 and 11, and the two charge-account kinds are 20 and 21. Under the defaults,
            // integer division by 10 gives the group: 1 / 10 is 0, 11 / 10 is 1 and 21 / 10 is 2.
            // The values 0 and 2 to 9 belong to no member.
            get { return mMember; }
            set { mMember = value; }
        }

        /// <summary>
        /// 非会员-业主
        /// </summary>
        public static int NoMemberOwner
        {
            get { return mNoMemberOwner; }
            set { mNoMemberOwner = value; }
        }

        /// <summary>
        /// 非会员-非业主
        /// </summary>
        public static int NoMemberNoOwner
        {
            get { return mNoMemberNoOwner; }
            set { mNoMemberNoOwner = value; }
        }

        /// <summary>
        /// 挂账客户-地产签单客户
        /// </summary>
        public static int InternalEstate
        {
            get { return mInternalEstate; }
            set { mInternalEstate = value; }
        }

        /// <summary>
        /// 挂账客户-物业部门经理
        /// </summary>
        public static int InternalManager
        {
            // If a setter moved InternalManager to 12, it would land among the non-member codes
            // for any test that groups by tens. Equality tests against InternalManager would still
            // work, because they read the same field.
            get { return mInternalManager; }
            set { mInternalManager = value; }
        }

        /// <summary>
        /// 会员
        /// </summary>
        private static string mMemberName = "会员";

        /// <summary>
        /// 非会员-业主
        /// </summary>
        private static string mNoMemberOwnerName = "非会员-业主";

        /// <summary>
        /// 非会员-非业主
        /// </summary>
        private static string mNoMemberNoOwnerName = "非会员-非业主";

        /// <summary>
        /// 挂账客户-地产签单客户
        /// </summary>
        private static string mInternalEstateName = "挂账客户-地产签单客户";

        /// <summary>
        /// 挂账客户-物业部门经理
        /// </summary>
        private static string mInternalManagerName = "挂账客户-物业部门经理";

        /// <summary>
        /// 会员
        /// </summary>
        public static string MemberName
        {
            get
            {
                // The grouped labels repeat their group text before a '-': 非会员- or 挂账客户-.
                // Splitting such a label on '-' gives the group first and the specific kind
                // second. MemberName has no '-', so it splits into one part.
                return mMemberName;
            }
            set
            {
                mMemberName = value;
            }
        }

        /// <summary>
        /// 非会员-业主
        /// </summary>
        public static string NoMemberOwnerName
        {
            get
            {
                return mNoMemberOwnerName;
            }
            set
            {
                mNoMemberOwnerName = value;
            }
        }

        /// <summary>
        /// 非会员-非业主
        /// </summary>
        public static string NoMemberNoOwnerName
        {
            get
            {
                return mNoMemberNoOwnerName;
            }
            set
            {
                mNoMemberNoOwnerName = value;
            }
        }

        /// <summary>
        /// 挂账客户-地产签单客户
        /// </summary>
        public static string InternalEstateName
        {
            get
            {
                return mInternalEstateName;
            }
            set
            {
                mInternalEstateName = value;
            }
        }

        /// <summary>
        /// 挂账客户-物业部门经理
        /// </summary>
        public static string InternalManagerName
        {
            get
            {
                return mInternalManagerName;
            }
            set
            {
                mInternalManagerName = value;
            }
        }
    }
    #endregion

    #region 消费类型
    /// <summary>
    /// 消费类型
    /// </summary>
    public sealed class TWBusinessType
    {

        /// <summary>
        /// 场馆
        /// </summary>
        private static int mVenues = 1;

        /// <summary>
        /// 客房
        /// </summary>
        private static int mRooms = 2;

        /// <summary>
        /// 物品
        /// </summary>
        private static int mMaterials = 3;

        /// <summary>
        /// 清吧
        /// </summary>
        private static int mBar = 4;

        /// <summary>
        /// 商品
        /// </summary>
        private static int mMerch = 5;

        /// <summary>
        /// 场馆
        /// </summary>
        public static int Venues
        {
            // Business types are ints 1 to 5. TWMerchTypeKind uses the same numbers 1 to 3 for
            // Venues, Rooms and Material. Bar is 4 and Merch is 5 here, while
            // TWMerchTypeKind.Lease is 5, so 5 means Merch in one class and Lease in the other.
            get { return mVenues; }
            set { mVenues = value; }
        }

        /// <summary>
        /// 客房
        /// </summary>
        public static int Rooms
        {
            get { return mRooms; }
            set { mRooms = value; }
        }

        /// <summary>
        /// 物品
        /// </summary>
        public static int Materials
        {
            get { return mMaterials; }
            set { mMaterials = value; }
        }

        /// <summary>
        /// 清吧
        /// </summary>
        public static int Bar
        {
            get { return mBar; }
            set { mBar = value; }
        }

        /// <summary>
        /// 商品
        /// </summary>
        public static int Merch
        {
            get { return mMerch; }
            set { mMerch = value; }
        }

        /// <summary>
        /// 场馆
        /// </summary>
        private static string mVenuesName = "场馆";

        /// <summary>
        /// 客房
        /// </summary>
        private static string mRoomsName = "客房";

        /// <summary>
        /// 物品
        /// </summary>
        private static string mMaterialsName = "物品";

        /// <summary>
        /// 清吧
        /// </summary>
        private static string mBarName = "清吧";

        /// <summary>
        /// 商品
        /// </summary>
        private static string mMerchName = "商品";

        /// <summary>
        /// 场馆
        /// </summary>
        public static string VenuesName
        {
            get
            {
                return mVenuesName;
            }
            set
            {
                mVenuesName = value;
            }
        }

        /// <summary>
        /// 客房
        /// </summary>
        public static string RoomsName
        {
            get
            {
                return mRoomsName;
            }
            set
            {
                mRoomsName = value;
            }
        }

        /// <summary>
        /// 物品
        /// </summary>
        public static string MaterialsName
        {
            get
            {
                // Materials is labelled 物品 here, while the same value 3 in TWMerchTypeKind is
                // labelled 库房物资 through MaterialName. The same number shows different text
                // depending on which class supplies the label.
                return mMaterialsName;
            }
            set
            {
                mMaterialsName = value;
            }
        }

        /// <summary>
        /// 清吧
        /// </summary>
        public static string BarName
        {
            get
            {
                return mBarName;
            }
            set
            {
                mBarName = value;
            }
        }

        /// <summary>
        /// 商品
        /// </summary>
        public static string MerchName
        {
            get
            {
                return mMerchName;
            }
            set
            {
                mMerchName = value;
            }
        }
    }
    #endregion

    #region 商品种类类型
    /// <summary>
    /// 商品种类类型
    /// </summary>
    public sealed class TWMerchTypeKind
    {

        /// <summary>
        /// 场馆
        /// </summary>
        private static int mVenues = 1;

        /// <summary>
        /// 客房
        /// </summary>
        private static int mRooms = 2;

        /// <summary>
        /// 物品
        /// </summary>
        private static int mMaterial = 3;

        /// <summary>
        /// 租赁物资
        /// </summary>
        private static int mLease = 5;

        /// <summary>
        /// 会员卡
        /// </summary>
        private static int mMemberCard = 6;

        /// <summary>
        /// 普通卡
        /// </summary>
        private static int mGeneralCard = 7;

        /// <summary>
        /// 场馆
        /// </summary>
        public static int Venues
        {
            // Merchandise kinds are 1, 2, 3, 5, 6 and 7. The value 4 belongs to no member, so a
            // stored 4 matches none of the six properties.
            get { return mVenues; }
            set { mVenues = value; }
        }

        /// <summary>
        /// 客房
        /// </summary>
        public static int Rooms
        {
            get { return mRooms; }
            set { mRooms = value; }
        }

        /// <summary>
        /// 物品
        /// </summary>
        public static int Material
        {
            get { return mMaterial; }
            set { mMaterial = value; }
        }

        /// <summary>
        /// 租赁物资
        /// </summary>
        public static int Lease
        {
            // Lease is 5, and the two card kinds follow at 6 and 7, after the gap at 4.
            get { return mLease; }
            set { mLease = value; }
        }

        /// <summary>
        /// 会员卡
        /// </summary>
        public static int MemberCard
        {
            get { return mMemberCard; }
            set { mMemberCard = value; }
        }

        /// <summary>
        /// 普通卡
        /// </summary>
        public static int GeneralCard
        {
            get { return mGeneralCard; }
            // GeneralCard is 7, the highest default in the class, so values above 7 match no
            // member.
            set { mGeneralCard = value; }
        }

        /// <summary>
        /// 场馆
        /// </summary>
        private static string mVenuesName = "场馆";

        /// <summary>
        /// 客房
        /// </summary>
        private static string mRoomsName = "客房";

        /// <summary>
        /// 物品
        /// </summary>
        private static string mMaterialName = "库房物资";

        /// <summary>
        /// 租赁物资
        /// </summary>
        private static string mLeaseName = "租赁物资";

        /// <summary>
        /// 会员卡
        /// </summary>
        private static string mMemberCardName = "会员卡";

        /// <summary>
        /// 普通卡
        /// </summary>
        private static string mGeneralCardName = "普通卡";

        /// <summary>
        /// 场馆
        /// </summary>
        public static string VenuesName
        {
            get
            {
                return mVenuesName;
            }
            set
            {
                mVenuesName = value;
            }
        }

        /// <summary>
        /// 客房
        /// </summary>
        public static string RoomsName
        {
            get
            {
                return mRoomsName;
            }
            set
            {
                mRoomsName = value;
            }
        }

        /// <summary>
        /// 物品
        /// </summary>
        public static string MaterialName
        {
            get
            {
                return mMaterialName;
            }
            set
            {
                mMaterialName = value;
            }
        }

        /// <summary>
        /// 租赁物资
        /// </summary>
        public static string LeaseName
        {
            get
            {
                return mLeaseName;
            }
            set
            {
                mLeaseName = value;
            }
        }

        /// <summary>
        /// 会员卡
        /// </summary>
        public static string MemberCardName
        {
            get
            {
                return mMemberCardName;
            }
            set
            {
                mMemberCardName = value;
            }
        }

        /// <summary>
        /// 普通卡
        /// </summary>
        public static string GeneralCardName
        {
            get
            {
                return mGeneralCardName;
            }
            set
            {
                mGeneralCardName = value;
            }
        }
    }
    #endregion

    #region 商品状态
    /// <summary>
    /// 商品状态
    /// </summary>
    public sealed class TWMerchState
    {

        /// <summary>
        /// 可用
        /// </summary>
        private static int mMayUse = 0;

        /// <summary>
        /// 占用
        /// </summary>
        private static int mUsed = 1;

        /// <summary>
        /// 停用
        /// </summary>
        private static int mStopped = 2;

        /// <summary>
        /// 预订
        /// </summary>
        private static int mReserve = 3;

        /// <summary>
        /// 可用
        /// </summary>
        public static int MayUse
        {
            // Merchandise states are 0 to 3, with MayUse at 0, so an int left at its default reads
            // as MayUse. Used, Stopped and Reserve follow at 1, 2 and 3.
            get { return mMayUse; }
            set { mMayUse = value; }
        }

        /// <summary>
        /// 占用
        /// </summary>
        public static int Used
        {
            get { return mUsed; }
            set { mUsed = value; }
        }

        /// <summary>
        /// 停用
        /// </summary>
        public static int Stopped
        {
            get { return mStopped; }
            set { mStopped = value; }
        }

        /// <summary>
        /// 预订
        /// </summary>
        public static int Reserve
        {
            // Reserve is 3, the highest default, so 4 and above match no member.
            get { return mReserve; }
            set { mReserve = value; }
        }

        /// <summary>
        /// 可用
        /// </summary>
        private static string mMayUseName = "可用";

        /// <summary>
        /// 占用
        /// </summary>
        private static string mUsedName = "占用";

        /// <summary>
        /// 停用
        /// </summary>
        private static string mStoppedName = "停用";

        /// <summary>
        /// 预订
        /// </summary>
        private static string mReserveName = "预订";

        /// <summary>
        /// 可用
        /// </summary>
        public static string MayUseName
        {
            get
            {
                // The labels 可用 and 停用 here repeat the texts that TWCardState uses for CanUse and
                // StopUse. TWCardState.StopUse is 1 while Stopped here is 2, so the same label
                // maps to different codes.
                return mMayUseName;
            }
            set
            {
                mMayUseName = value;
            }
        }

        /// <summary>
        /// 占用
        /// </summary>
        public static string UsedName
        {
            get
            {
                return mUsedName;
            }
            set
            {
                mUsedName = value;
            }
        }

        /// <summary>
        /// 停用
        /// </summary>
        public static string StoppedName
        {
            get
            {
                return mStoppedName;
            }
            set
            {
                mStoppedName = value;
            }
        }

        /// <summary>
        /// 预订
        /// </summary>
        public static string ReserveName
        {
            get
            {
                return mReserveName;
            }
            set
            {
                mReserveName = value;
            }
        }
    }
    #endregion

    #region 系统版本
    /// <summary>
    /// 系统版本
    /// </summary>
    public sealed class TWSysVersion
    {

        /// <summary>
        /// 基础版
        /// </summary>
        private static string mBasic = "basic";
        /// <summary>
        /// 标准版
        /// </summary>
        private static string mStandard = "standard";
        /// <summary>
        /// 完全版
        /// </summary>
        private static string mCompletely = "completely";
        /// <summary>
        /// 集团版
        /// </summary>
        private static string mGroup = "group";
        /// <summary>
        /// 基础版
        /// </summary>
        public static string Basic
        {
            // Edition codes are lower-case words rather than numbers. C# string == is ordinal and
            // case-sensitive, so "Basic" or "BASIC" does not equal Basic. A caller that accepts
            // mixed case has to compare with StringComparison.OrdinalIgnoreCase.
            get { return mBasic; }
            set { mBasic = value; }
        }

        /// <summary>
        /// 标准版
        /// </summary>
        public static string Standard
        {
            get { return mStandard; }
            set { mStandard = value; }
        }

        /// <summary>
        /// 完全版
        /// </summary>
        public static string Completely
        {
            get { return mCompletely; }
            set { mCompletely = value; }
        }

        /// <summary>
        /// 集团版
        /// </summary>
        public static string Group
        {
            get { return mGroup; }
            // Each edition code stands alone. The class holds no ordering between them, so nothing
            // here tells whether one edition includes another.
            set { mGroup = value; }
        }
        /// <summary>
        /// 基础版
        /// </summary>
        private static string mBasicName = "基础版";
        /// <summary>
        /// 标准版
        /// </summary>
        private static string mStandardName = "标准版";
        /// <summary>
        /// 完全版
        /// </summary>
        private static string mCompletelyName = "完全版";
        /// <summary>
        /// 集团版
        /// </summary>
        private static string mGroupName = "集团版";
        /// <summary>
        /// 基础版
        /// </summary>
        public static string BasicName
        {
            get
            {
                // Edition labels are returned as stored and are not computed from the codes.
                // Changing Basic to another word keeps BasicName at 基础版 until the label is set
                // too.
                return mBasicName;
            }
            set
            {
                mBasicName = value;
            }
        }

        /// <summary>
        /// 标准版
        /// </summary>
        public static string StandardName
        {
            get
            {
                return mStandardName;
            }
            set
            {
                mStandardName = value;
            }
        }

        /// <summary>
        /// 完全版
        /// </summary>
        public static string CompletelyName
        {
            get
            {
                return mCompletelyName;
            }
            set
            {
                mCompletelyName = value;
            }
        }

        /// <summary>
        /// 集团版
        /// </summary>
        public static string GroupName
        {
            get
            {
                return mGroupName;
            }
            set
            {
                mGroupName = value;
            }
        }
    }
    #endregion
}
