namespace FendeVan.Core.Engines.Validation.Rules
{
    /// <summary>
    /// The string values are the rule set names FluentValidation matches exactly. Each value equals
    /// its constant's name, so renaming a constant means changing both the value and every
    /// validator's RuleSet call. The doubled "Name" in the two BusinessCard names is part of the
    /// key.
    /// </summary>
    public static class RuleSetType
    {
        #region BusinessCard Validations

        /// <summary>
        /// First name and last name is required when writing your own contact info
        /// </summary>
        public const string BusinessCardFirstNameAndLastNameRequired = "BusinessCardFirstNameAndLastNameRequired";

        /// <summary>
        /// First name is required when writing your own contact info
        /// </summary>
        public const string BusinessCardFirstNameNameRequired = "BusinessCardFirstNameNameRequired";

        /// <summary>
        /// Last name is required when writing your own contact info
        /// </summary>
        public const string BusinessCardLastNameNameRequired = "BusinessCardLastNameNameRequired";

        /// <summary>
        /// Business card save
        /// </summary>
        public const string BusinessCardSave = "BusinessCardSave";

        #endregion BusinessCard Validations

        #region Account Validations

        /// <summary>
        /// Validate name and primary contact
        /// </summary>
        public const string PortfolioSave = "PortfolioSave";

        /// <summary>
        /// Validate portfolio to save as operation
        /// </summary>
        public const string PortfolioSaveAs = "PortfolioSaveAs";

        /// <summary>
        /// Validate portfolio name
        /// </summary>
        public const string PortfolioNameEmpty = "PortfolioNameEmpty";

        /// <summary>
        /// Validate portfolio name
        /// </summary>
        public const string PortfolioNameDuplicate = "PortfolioNameDuplicate";

        /// <summary>
        /// Validates face amounts
        /// </summary>
        public const string FaceAmounts = "FaceAmounts";

        /// <summary>
        /// Validates premium amounts
        /// </summary>
        public const string PremiumAmounts = "PremiumAmounts";

        /// <summary>
        /// Validates template fields display name and description
        /// </summary>
        public const string TemplateSaveDetails = "TemplateSaveDetails";

        #endregion Account Validations

        #region Policy Validations

        /// <summary>
        /// Valdiates the related insureds have the name field, when on one is present throw error
        /// </summary>
        public const string InsuredName = "InsuredName";

        #endregion Policy Validations

        #region Transaction Validations

        /// <summary>
        /// Value must be a monetary amount with a minimum of $0.01 per year
        /// </summary>
        public const string TransactionGuaranteedIncomeAmountYearMustMinimum = "TransactionGuaranteedIncomeAmountYearMustMinimum";

        /// <summary>
        /// Value cannot be greater than the Maximum Redeposit Amount
        /// </summary>
        public const string TransactionGuaranteedIncomeAmountYearMustMaximum = "TransactionGuaranteedIncomeAmountYearMustMaximum";

        /// <summary>
        /// Value must be a monetary amount with a minimum of $0.01 per month
        /// </summary>
        public const string TransactionGuaranteedIncomeAmountMonthMustMinimum = "TransactionGuaranteedIncomeAmountMonthMustMinimum";

        /// <summary>
        /// Value cannot be greater than the Maximum Redeposit Amount
        /// </summary>
        public const string TransactionGuaranteedIncomeAmountMonthMustMaximum = "TransactionGuaranteedIncomeAmountMonthMustMaximum";

        /// <summary>
        /// Amount Used cannot be less than the yearly IFSIL
        /// </summary>
        public const string TransactionGuaranteedIncomeAmountYearMustMonth = "TransactionGuaranteedIncomeAmountYearMustMonth";

        /// <summary>
        /// Guaranteed Lifetime Income Start date, age cannot be that age
        /// </summary>
        public const string TransactionGuaranteedIncomeStartAge = "TransactionGuaranteedIncomeStartAge";

        /// <summary>
        /// Validates Specified Interest 2 transactions amounts for monetary ones between limit values
        /// </summary>
        public const string TransactionDepositStrategyAmountBetweenLimits = "TransactionDepositStrategyAmountBetweenLimits";

        #endregion Transaction Validations

        #region Email
        /// <summary>
        /// Valdiates Recipients if is a valid email string
        /// </summary>
        public const string EmailValidRecipients = "EmailValidRecipients";

        /// <summary>
        /// Valdiates SenderEmail if is a valid email string
        /// </summary>
        public const string EmailValidSender = "EmailValidSender";
        #endregion
    }
}
