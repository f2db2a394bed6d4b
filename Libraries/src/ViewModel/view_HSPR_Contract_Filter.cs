/*
 * Holds one flat contract record as a view model. It carries identifiers, parties and their
 * phones, dates, fee and payment terms, audit and close details, and several name fields alongside
 * their codes. Every property is a plain get and set over its own private field, with no
 * validation, conversion or cross-field logic, so a value reads back exactly as it was assigned.
 * The non-nullable value fields (ContID, RoomID, CustID, CostID, SourceID, HasAuditCount,
 * HasCount) start at 0 and can't be null, while the nullable ones start as null, so callers must
 * check the two kinds differently.
 */
using System;

namespace Libraries.ViewModel
{

    public class view_HSPR_Contract_Filter
    {

        /// <summary>
        /// ContID is a non-nullable long, so a new instance reports 0 here until it is assigned; a
        /// check for a missing contract has to test for 0, not null.
        /// </summary>
        private long _contid;
        public long ContID
        {
            get { return this._contid; }
            set { this._contid = value; }
        }

        /// <summary>
        /// CommID is int? here, while the business objectives class uses a non-nullable long
        /// CommID; copying between the two needs a cast and a rule for null.
        /// </summary>
        private int? _commid;
        public int? CommID
        {
            get { return this._commid; }
            set { this._commid = value; }
        }

        /// <summary>
        /// RoomID and CustID below are non-nullable longs that default to 0, unlike most fields
        /// further down, so an unset room or customer reads as 0.
        /// </summary>
        private long _roomid;
        public long RoomID
        {
            get { return this._roomid; }
            set { this._roomid = value; }
        }

        private long _custid;
        public long CustID
        {
            get { return this._custid; }
            set { this._custid = value; }
        }

        /// <summary>
        /// ContTypeCode is a free string; the setter does not check it against ContTypeName or
        /// NewContTypeCode, so a code and its name can disagree when they are filled from different
        /// sources.
        /// </summary>
        private string _conttypecode;
        public string ContTypeCode
        {
            get { return this._conttypecode; }
            set { this._conttypecode = value; }
        }

        private string _contsign;
        public string ContSign
        {
            get { return this._contsign; }
            set { this._contsign = value; }
        }

        private string _contname;
        public string ContName
        {
            get { return this._contname; }
            set { this._contname = value; }
        }

        private string _buyer;
        public string Buyer
        {
            get { return this._buyer; }
            set { this._buyer = value; }
        }

        /// <summary>
        /// The phone fields are plain strings with no format, length or null check on set, so
        /// empty, null and malformed numbers are all kept as given.
        /// </summary>
        private string _buyertel;
        public string BuyerTel
        {
            get { return this._buyertel; }
            set { this._buyertel = value; }
        }

        private string _vender;
        public string Vender
        {
            get { return this._vender; }
            set { this._vender = value; }
        }

        private string _vendertel;
        public string VenderTel
        {
            get { return this._vendertel; }
            set { this._vendertel = value; }
        }

        /// <summary>
        /// SignDate, ContStartDate and ContEndDate are each nullable and set independently; nothing
        /// here checks their order, so an end date earlier than the start date is accepted as is.
        /// </summary>
        private DateTime? _signdate;
        public DateTime? SignDate
        {
            get { return this._signdate; }
            set { this._signdate = value; }
        }

        private DateTime? _contstartdate;
        public DateTime? ContStartDate
        {
            get { return this._contstartdate; }
            set { this._contstartdate = value; }
        }

        private DateTime? _contenddate;
        public DateTime? ContEndDate
        {
            get { return this._contenddate; }
            set { this._contenddate = value; }
        }

        private string _contcontent;
        public string ContContent
        {
            get { return this._contcontent; }
            set { this._contcontent = value; }
        }

        /// <summary>
        /// FeeCycle is int? while FeeStandard and ContAmount are decimal?; null means unset and
        /// differs from 0, so totals over several records need an explicit null rule, such as value
        /// ?? 0.
        /// </summary>
        private int? _feecycle;
        public int? FeeCycle
        {
            get { return this._feecycle; }
            set { this._feecycle = value; }
        }

        private decimal? _feestandard;
        public decimal? FeeStandard
        {
            get { return this._feestandard; }
            set { this._feestandard = value; }
        }

        /// <summary>
        /// ContAmount is not derived from FeeStandard or FeeCycle in this class, so a caller that
        /// changes one of them must update the others itself.
        /// </summary>
        private decimal? _contamount;
        public decimal? ContAmount
        {
            get { return this._contamount; }
            set { this._contamount = value; }
        }

        /// <summary>
        /// IsDelete is int?, so it has three possible states: null, 0 or another number; this class
        /// gives none of them a meaning.
        /// </summary>
        private int? _isdelete;
        public int? IsDelete
        {
            get { return this._isdelete; }
            set { this._isdelete = value; }
        }

        /// <summary>
        /// CostID is a non-nullable long beside the nullable amounts and defaults to 0 when unset.
        /// </summary>
        private long _costid;
        public long CostID
        {
            get { return this._costid; }
            set { this._costid = value; }
        }

        /// <summary>
        /// ContNum is decimal? while ContractNum further down is int?; they are separate fields,
        /// and setting one leaves the other unchanged.
        /// </summary>
        private decimal? _contnum;
        public decimal? ContNum
        {
            get { return this._contnum; }
            set { this._contnum = value; }
        }

        /// <summary>
        /// IncreRate is decimal? with no range check, so any value is stored, negative ones
        /// included; its scale is not fixed here.
        /// </summary>
        private decimal? _increrate;
        public decimal? IncreRate
        {
            get { return this._increrate; }
            set { this._increrate = value; }
        }

        private DateTime? _executedate;
        public DateTime? ExecuteDate
        {
            get { return this._executedate; }
            set { this._executedate = value; }
        }

        /// <summary>
        /// ParkingCarSign, CarSign, Displacement and ParkName are unchecked strings; when unset
        /// they are null, not empty.
        /// </summary>
        private string _parkingcarsign;
        public string ParkingCarSign
        {
            get { return this._parkingcarsign; }
            set { this._parkingcarsign = value; }
        }

        private string _carsign;
        public string CarSign
        {
            get { return this._carsign; }
            set { this._carsign = value; }
        }

        private string _displacement;
        public string Displacement
        {
            get { return this._displacement; }
            set { this._displacement = value; }
        }

        private string _parkname;
        public string ParkName
        {
            get { return this._parkname; }
            set { this._parkname = value; }
        }

        /// <summary>
        /// PayPeriod and PayType are int? values, but NewPayType further down is a string, so the
        /// two payment-type fields can't be compared without conversion.
        /// </summary>
        private int? _payperiod;
        public int? PayPeriod
        {
            get { return this._payperiod; }
            set { this._payperiod = value; }
        }

        private int? _paytype;
        public int? PayType
        {
            get { return this._paytype; }
            set { this._paytype = value; }
        }

        /// <summary>
        /// DelinRates is decimal?, and DelinDelay, DelinType and DelinDay are int?; no defaults are
        /// applied, so any calculation using them must handle null.
        /// </summary>
        private decimal? _delinrates;
        public decimal? DelinRates
        {
            get { return this._delinrates; }
            set { this._delinrates = value; }
        }

        private int? _delindelay;
        public int? DelinDelay
        {
            get { return this._delindelay; }
            set { this._delindelay = value; }
        }

        /// <summary>
        /// Margin is a string rather than a numeric type, so parsing, rounding and handling of
        /// empty text fall to whoever reads it.
        /// </summary>
        private string _margin;
        public string Margin
        {
            get { return this._margin; }
            set { this._margin = value; }
        }

        private string _memo;
        public string Memo
        {
            get { return this._memo; }
            set { this._memo = value; }
        }

        /// <summary>
        /// IsAuditing, AuditUserCode, AuditData, AuditName and AuditUserName are each set on their
        /// own; nothing keeps the audit code and the audit names consistent.
        /// </summary>
        private int? _isauditing;
        public int? IsAuditing
        {
            get { return this._isauditing; }
            set { this._isauditing = value; }
        }

        private string _auditusercode;
        public string AuditUserCode
        {
            get { return this._auditusercode; }
            set { this._auditusercode = value; }
        }

        /// <summary>
        /// AuditData is typed DateTime?, so it holds a point in time or null, whatever its name
        /// suggests.
        /// </summary>
        private DateTime? _auditdata;
        public DateTime? AuditData
        {
            get { return this._auditdata; }
            set { this._auditdata = value; }
        }

        private int? _contsort;
        public int? ContSort
        {
            get { return this._contsort; }
            set { this._contsort = value; }
        }

        private DateTime? _regdate;
        public DateTime? RegDate
        {
            get { return this._regdate; }
            set { this._regdate = value; }
        }

        private string _regusername;
        public string RegUserName
        {
            get { return this._regusername; }
            set { this._regusername = value; }
        }

        private string _unitname;
        public string UnitName
        {
            get { return this._unitname; }
            set { this._unitname = value; }
        }

        private string _dutyusercode;
        public string DutyUserCode
        {
            get { return this._dutyusercode; }
            set { this._dutyusercode = value; }
        }

        private string _dutydepcode;
        public string DutyDepCode
        {
            get { return this._dutydepcode; }
            set { this._dutydepcode = value; }
        }

        /// <summary>
        /// InfoIDOa is int?, while most identifiers in this class are long, so a value beyond the
        /// int range can't be stored here.
        /// </summary>
        private int? _infoidoa;
        public int? InfoIDOa
        {
            get { return this._infoidoa; }
            set { this._infoidoa = value; }
        }

        private int? _delintype;
        public int? DelinType
        {
            get { return this._delintype; }
            set { this._delintype = value; }
        }

        private int? _delinday;
        public int? DelinDay
        {
            get { return this._delinday; }
            set { this._delinday = value; }
        }

        private int? _isdevicecont;
        public int? IsDeviceCont
        {
            get { return this._isdevicecont; }
            set { this._isdevicecont = value; }
        }

        /// <summary>
        /// ContractType, ContractPeriod and ThreeUnits are free-form strings; ContractPeriod is not
        /// derived from ContStartDate or ContEndDate.
        /// </summary>
        private string _contracttype;
        public string ContractType
        {
            get { return this._contracttype; }
            set { this._contracttype = value; }
        }

        private string _contractperiod;
        public string ContractPeriod
        {
            get { return this._contractperiod; }
            set { this._contractperiod = value; }
        }

        private string _threeunits;
        public string ThreeUnits
        {
            get { return this._threeunits; }
            set { this._threeunits = value; }
        }

        private string _newcontcontent;
        public string NewContContent
        {
            get { return this._newcontcontent; }
            set { this._newcontcontent = value; }
        }

        private string _contractsource;
        public string ContractSource
        {
            get { return this._contractsource; }
            set { this._contractsource = value; }
        }

        private string _sourceeditcontent;
        public string SourceEditContent
        {
            get { return this._sourceeditcontent; }
            set { this._sourceeditcontent = value; }
        }

        /// <summary>
        /// LastContractAmount and PenaltyMoney are decimal? values kept apart from ContAmount;
        /// nothing here computes any of them from the others.
        /// </summary>
        private decimal? _lastcontractamount;
        public decimal? LastContractAmount
        {
            get { return this._lastcontractamount; }
            set { this._lastcontractamount = value; }
        }

        private decimal? _penaltymoney;
        public decimal? PenaltyMoney
        {
            get { return this._penaltymoney; }
            set { this._penaltymoney = value; }
        }

        private string _newpaytype;
        public string NewPayType
        {
            get { return this._newpaytype; }
            set { this._newpaytype = value; }
        }

        /// <summary>
        /// ContractNum, ContractPages and FilesNum are int? counts with no range checks, so null or
        /// negative values pass through unchanged.
        /// </summary>
        private int? _contractnum;
        public int? ContractNum
        {
            get { return this._contractnum; }
            set { this._contractnum = value; }
        }

        private int? _contractpages;
        public int? ContractPages
        {
            get { return this._contractpages; }
            set { this._contractpages = value; }
        }

        private int? _filesnum;
        public int? FilesNum
        {
            get { return this._filesnum; }
            set { this._filesnum = value; }
        }

        /// <summary>
        /// CloseUserCode, CloseDate, CloseMemo and IsClose are set one by one; IsCloseName further
        /// down is a separate string and is not derived from IsClose.
        /// </summary>
        private string _closeusercode;
        public string CloseUserCode
        {
            get { return this._closeusercode; }
            set { this._closeusercode = value; }
        }

        private DateTime? _closedate;
        public DateTime? CloseDate
        {
            get { return this._closedate; }
            set { this._closedate = value; }
        }

        private string _closememo;
        public string CloseMemo
        {
            get { return this._closememo; }
            set { this._closememo = value; }
        }

        private string _newconttypecode;
        public string NewContTypeCode
        {
            get { return this._newconttypecode; }
            set { this._newconttypecode = value; }
        }

        private int? _isclose;
        public int? IsClose
        {
            get { return this._isclose; }
            set { this._isclose = value; }
        }

        /// <summary>
        /// The name fields from here on sit beside their codes but are not looked up from them; for
        /// example, setting DutyDepCode leaves DutyDepName unchanged.
        /// </summary>
        private string _contsortname;
        public string ContSortName
        {
            get { return this._contsortname; }
            set { this._contsortname = value; }
        }

        private string _conttypename;
        public string ContTypeName
        {
            get { return this._conttypename; }
            set { this._conttypename = value; }
        }

        private string _roomsign;
        public string RoomSign
        {
            get { return this._roomsign; }
            set { this._roomsign = value; }
        }

        private string _custname;
        public string CustName
        {
            get { return this._custname; }
            set { this._custname = value; }
        }

        private string _costname;
        public string CostName
        {
            get { return this._costname; }
            set { this._costname = value; }
        }

        private string _auditname;
        public string AuditName
        {
            get { return this._auditname; }
            set { this._auditname = value; }
        }

        private string _auditusername;
        public string AuditUserName
        {
            get { return this._auditusername; }
            set { this._auditusername = value; }
        }

        private string _dutydepname;
        public string DutyDepName
        {
            get { return this._dutydepname; }
            set { this._dutydepname = value; }
        }

        private string _dutyusername;
        public string DutyUserName
        {
            get { return this._dutyusername; }
            set { this._dutyusername = value; }
        }

        private string _commname;
        public string CommName
        {
            get { return this._commname; }
            set { this._commname = value; }
        }

        /// <summary>
        /// HasAuditCount and HasCount are non-nullable ints that start at 0, so a record in which
        /// they were never filled reads as zero counts rather than as unknown.
        /// </summary>
        private int _hasauditcount;
        public int HasAuditCount
        {
            get { return this._hasauditcount; }
            set { this._hasauditcount = value; }
        }

        private int _hascount;
        public int HasCount
        {
            get { return this._hascount; }
            set { this._hascount = value; }
        }

        /// <summary>
        /// SourceID is a non-nullable long that defaults to 0; ContractSource and SourceEditContent
        /// above are strings and are not tied to it.
        /// </summary>
        private long _sourceid;
        public long SourceID
        {
            get { return this._sourceid; }
            set { this._sourceid = value; }
        }

        /// <summary>
        /// FeesRoleNames and FeesRoleCodes are two independent strings; nothing here keeps them in
        /// step or defines how entries inside them are separated.
        /// </summary>
        private string _feesrolenames;
        public string FeesRoleNames
        {
            get { return this._feesrolenames; }
            set { this._feesrolenames = value; }
        }

        private string _feesrolecodes;
        public string FeesRoleCodes
        {
            get { return this._feesrolecodes; }
            set { this._feesrolecodes = value; }
        }

        private string _isclosename;
        public string IsCloseName
        {
            get { return this._isclosename; }
            set { this._isclosename = value; }
        }

        /// <summary>
        /// IsExpire is a string, unlike int? flags such as IsClose, so any comparison on it is
        /// textual.
        /// </summary>
        private string _isexpire;
        public string IsExpire
        {
            get { return this._isexpire; }
            set { this._isexpire = value; }
        }

        private string _newconttypename;
        public string NewContTypeName
        {
            get { return this._newconttypename; }
            set { this._newconttypename = value; }
        }

        /// <summary>
        /// CloseUserName is set separately from CloseUserCode and is not looked up from it.
        /// </summary>
        private string _closeusername;
        public string CloseUserName
        {
            get { return this._closeusername; }
            set { this._closeusername = value; }
        }
    }
}
