/*
 * Enumerations shared across the core, most numbered implicitly from zero, so a member's value is
 * its position unless a number is given. Description attributes from System.ComponentModel attach
 * display text to members, and nameof keeps several of them in step with model class names. Where
 * explicit numbers appear they either repeat the positional count or leave gaps, and the default
 * of each enum is whichever member holds 0, if any.
 */
using System;
using System.ComponentModel;

namespace FendeVan.Core.Infrastructure.Types.Enums
{
    // Enumerations shared across the core. A namespace (was a class holding only nested enums),
    // as the files that use them import it with "using ...Types.Enums;".
        public enum EntityAction
        {
            /// <summary>
            /// Create is 0, so an unset EntityAction reads as Create.
            /// </summary>
            Create,
            Update,
            Delete
        }

        public enum EntityAddRemoveType
        {
            Added,
            Removed,
            /// <summary>
            /// Added is 0 and Removed is 1, while Remove is set to 2, so it is a separate value and
            /// not another name for Removed.
            /// </summary>
            Remove = 2
        }

        /// <summary>
        /// Members from None through CaseTransaction are numbered by position, 0 to 32; the later
        /// members take fixed codes.
        /// </summary>
        public enum EntityType
        {
            [Description("")]
            None,
            [Description("Case")]
            Case,
            /// <summary>
            /// nameof yields the simple name, so this Description is Policy and follows any rename
            /// of the model class.
            /// </summary>
            [Description(nameof(Models.Policy))]
            Policy,
            [Description(nameof(Models.Insured))]
            Insured,
            [Description(nameof(Models.Coverage))]
            Coverage,
            [Description("OptionalBenefit")]
            OptionalBenefit,
            [Description("TermInsuranceBenefit")]
            TermInsuranceBenefit,
            [Description("OwnerWaiver")]
            OwnerWaiver,
            [Description("PlanDetails")]
            PlanDetails,
            [Description(nameof(Models.BusinessCard))]
            BusinessCard,
            [Description(nameof(Models.Transaction))]
            Transaction,
            [Description(nameof(Models.Annuity))]
            Annuity,
            [Description(nameof(Models.FundClass))]
            FundClass,
            [Description(nameof(Models.FundClassAssetAllocation))]
            FundClassAssetAllocation,
            [Description(nameof(Models.Email))]
            Email,
            [Description("CaseTemplateDetails")]
            CaseTemplateDetails,
            [Description(nameof(Models.Rate))]
            Rate,
            [Description("WithdrawalsOrLoans")]
            WithdrawalsOrLoans,
            [Description("CoveragePremiumOptions")]
            CoveragePremiumOptions,
            [Description("CoveragePlusPremium")]
            CoveragePlusPremium,
            [Description("GuaranteedROPD")]
            GuaranteedROPD,
            [Description(nameof(Models.DividendOption))]
            DividendOption,
            [Description("CoveragePremiumOffset")]
            CoveragePremiumOffset,
            [Description("Payments")]
            Payments,
            [Description("PolicyDetails")]
            PolicyDetails,
            [Description("Age")]
            Age,
            [Description(nameof(Models.Portfolio))]
            Portfolio,
            [Description("AdditionalInsured")]
            AdditionalInsured,
            [Description("Product")]
            Product,
            [Description(nameof(Models.TemplateContent))]
            TemplateContent,
            [Description("NavigationInformation")]
            NavigationInformation,
            [Description(nameof(Models.Rider))]
            Rider,
            /// <summary>
            /// CaseTransaction is 32, the last member numbered by position.
            /// </summary>
            [Description(nameof(Models.CaseTransaction))]
            CaseTransaction,
            // the entities the web's entity added-or-removed handler dispatches on (codes chosen here).
            Entreprise = 41,
            /// <summary>
            /// OptionalBenefit2 is 42, right after Entreprise at 41; neither these nor any later
            /// member carries a Description.
            /// </summary>
            OptionalBenefit2 = 42,
            /// <summary>
            /// CoverageOption, Option and Protection fill 33 to 35 directly after CaseTransaction,
            /// so they share no value with the positional members.
            /// </summary>
            CoverageOption = 33,
            Option = 34,
            Protection = 35,
            // 014's participant (a code chosen here).
            Participant = 40,
            // for the web's (056) GlobalMapping: the roles it maps to IPAEntityType (codes chosen here).
            Illustration = 50,
            /// <summary>
            /// Members after Illustration count up from 50: RAPI is 51, Client is 52, and so on.
            /// </summary>
            RAPI,
            Client,
            Representant,
            Conceptrice,
            GestionnaireCompte,
            DirecteurServices,
            AS,
            Superviseur,
            Courtier,
            WholesalerRCD,
            /// <summary>
            /// WholesalerRCAPD is 61, so the next member, Garantie, falls at 62, just below
            /// Projection's 63.
            /// </summary>
            WholesalerRCAPD,
            // for the web's (056) SupprimerGarantieBC: a removed benefit.
            Garantie,
            // 014's DataProvider: a projection row, whose results carry its number (a code chosen here).
            Projection = 63
        }
        
        /// <summary>
        /// DeleteAllTransactions is 0 and DeleteAllCaseTransactions is 1.
        /// </summary>
        public enum EventType
        {
            DeleteAllTransactions,
            DeleteAllCaseTransactions
        }
        
        public enum FieldType
        {
            Unknown,
            Boolean, 
            Int,
            Percentage,
            Currency,
            Decimal,
            String,
            /// <summary>
            /// From ShortString on, the explicit numbers repeat the positional count (String is 6),
            /// so these values stay fixed even if a member is inserted above them.
            /// </summary>
            ShortString = 7,
            LongString = 8,
            ListSource = 9,
            Number = 10,
            Date = 11,
            // 014's report options: ByteField and DropDownMultiple, which no type above holds, are
            // codes chosen here.
            ByteField = 12,
            /// <summary>
            /// DropDownMultiple is 13, and the Double that follows takes 14.
            /// </summary>
            DropDownMultiple = 13,
            // Named by the web's report screen (RapportViewModel); values chosen where nothing tells.
            Double = 14
        }

        /// <summary>
        /// PNG is 0 and SVG is 1; each Description holds the lowercase format name.
        /// </summary>
        public enum GraphicFormat
        {
            [Description("png")]
            PNG,
            [Description("svg")]
            SVG
        }

        public enum MimeType
        {
            Unknown = 0,
            PlainText = 1,
            RichText = 2,
            Jpeg = 3,
            Gif = 4,
            G3fax = 5,
            Mpeg = 6,
            Basic = 7,
            Postscript = 8,
            Octet = 9,
            Oda = 10,
            Tiff = 11,
            Mixed = 12,
            /// <summary>
            /// Pdf jumps to 17, leaving 13 to 16 with no member, and Other takes int.MaxValue, so
            /// it is greater than every other member.
            /// </summary>
            Pdf = 17,
            Other = int.MaxValue
        }

        /// <summary>
        /// All starts at 1, so 0 matches no member and the default ReportDurations is not All; the
        /// rest follow as 2, 3 and 4.
        /// </summary>
        public enum ReportDurations
        {
            [Description("All")]
            All = 1,
            [Description("First 5")]
            First5,
            [Description("First 10")]
            First10,
            [Description("First 20")]
            First20
        }

        public enum ReportOptionReportType
        {
            /// <summary>
            /// Unknown is 0 by position, so Illustration = 1 repeats the implicit value and Compare
            /// follows at 2.
            /// </summary>
            Unknown,
            Illustration = 1,
            Compare
        }

        public enum ReportType
        {
            [Description("Client Quote")]
            Client,
            [Description("Advisor Quote")]
            Advisor,
            [Description("Quick Compare")]
            QuickCompare,
            [Description("Shared Ownership Quote")]
            SharedOwnership,
            [Description("Compare")]
            Compare,
            [Description("Combine")]
            Combine,
            /// <summary>
            /// Unknown comes last at 6 with no Description, so the default ReportType is Client,
            /// not Unknown.
            /// </summary>
            Unknown
        }

        public enum UpdateInformationEnum
        {
            /// <summary>
            /// HardLimitReached is 0 and is the default value.
            /// </summary>
            HardLimitReached,
            SoftLimitReached,
            UpdateMandatoryAvailable,
            UpdateAvailable,
            NoUpdateAvailable
        }

        /// <summary>
        /// Each Description is the action's text form: StopApplication maps to cancel-update,
        /// UpdateApplication to update-now and CancelUpdate to None.
        /// </summary>
        public enum UpdateServiceActionEnum
        {
            [Description("cancel-update")]
            StopApplication,
            [Description("update-now")]
            UpdateApplication,
            [Description("None")]
            CancelUpdate,
            // What the desktop's update window (016) sends: install now, window dismissed, window closed.
            Update,
            /// <summary>
            /// Update is 3, Minimize is 4 and Closed is 5, after the three described members.
            /// </summary>
            Minimize,
            Closed,
        }
        
        public enum ValidationMessageType
        {
            Error,
            ValueChange,
            Warning,
            Decision,
            Information,
            Silent,
            /// <summary>
            /// Critical, Notification and Effect are given the same numbers, 6 to 8, that position
            /// would give them.
            /// </summary>
            Critical = 6,
            Notification = 7,
            Effect = 8,
        }

        /// <summary>
        /// What a command does to the case; commands carry it as their ActionType.
        /// </summary>
        public enum CommandActionType
        {
            /// <summary>
            /// None is 0, so a command whose ActionType is never set reads as None.
            /// </summary>
            None,
            Normal,
            Add,
            Create,
            CreateOrUpdate,
            Update,
            Updated,
            UpdateEntity,
            Edit,
            Change,
            ChangeRequestedReasonType,
            Copy,
            Delete,
            Remove,
            Supprimer,
            Save,
            SaveChanges,
            Refresh,
            Loading,
            Static,
            Trigger,
            FieldChanged,
            PolicyField,
            FOB,
            Processing,
            Processor,
            Calculation,
            CalcResultsAreUpToDate,
            UpdateCalcResults,
            PerformUpdate,
            ExecuteProcedure,
            NotifyAdd,
            Asynchronous,
            Cancelable,
            Confirmable,
            NoValidationRequired
        }

        /// <summary>
        /// Outcome of a synchronization between the desktop and the server.
        /// </summary>
        public enum SynchronizationStatus
        {
            /// <summary>
            /// Unknown is 0, the value of a status that was never set.
            /// </summary>
            Unknown,
            Success,
            Successful,
            Valid,
            Invalid,
            Declined,
            Failed,
            Error,
            Technical,
            TechnicalError,
            Technical_Error,
            Documents_Technical_Error,
            Invalid_Agent,
            AgentError,
            FailedInvalidAgent,
            CommunicationError,
            ConnectionFailed,
            DatabaseCommunicationFailed,
            NoCommunication,
            SyncServiceUnavailable,
            ExceptionCommunication,
            ExceptionGetting,
            ExceptionSetting,
            Documents,
            UploadError,
            FailToUploadOrShare,
            DuplicatePortfolioName,
            LocalCaseNotFound,
            Locked,
            OpenForce,
            PortfolioOpenedOnRemote,
            FailedPortfolioIsOpenBySomebodyElse,
            ErrorUserIsNotAssignedToPortfolio,
            UnknownSynchronizationType,
            NoToken,
            InvalidToken,
            InvalidTokenDate,
            TokenExpired,
            TokenNotFound,
            ErrorTokenExpired,
            ErrorTokenInvalid,
            UserTokenExpired,
            UserTokenNotFound
        }
}
