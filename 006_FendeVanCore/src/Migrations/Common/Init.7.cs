namespace FendeVan.Core.Migrations.Common
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.3-40302")]
    public partial class Init : DbMigration
    {
        public override void Up()
        {
            CreateTable(
                "Common.Provider",
                c => new
                    {
                        ProviderId = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 100),
                        BankId = c.Int(),
                        ContractDate = c.DateTime(),
                        EndDate = c.DateTime(),
                        ContractNo = c.String(),
                    })
                .PrimaryKey(t => t.ProviderId)
                .ForeignKey("Common.Bank", t => t.BankId)
                .Index(t => t.BankId);
            
            CreateTable(
                "Common.AccountingSystem",
                c => new
                    {
                        SystemId = c.Int(nullable: false, identity: true),
                        ProviderId = c.Int(),
                        ImportFileDeliveryType = c.Int(nullable: false),
                        AccountingTypeNr = c.Int(nullable: false),
                        PercentageValue = c.Decimal(precision: 19, scale: 4),
                        CommissionConditionType = c.Int(nullable: false),
                        ProvisionCalcType = c.Int(nullable: false),
                        ProvisionConditionType = c.Int(nullable: false),
                        InsurerConditionType = c.Int(nullable: false),
                        SignoffType = c.Int(nullable: false),
                        ProvisionPercentValue = c.Decimal(precision: 5, scale: 2),
                        ProvisionFixValue = c.Decimal(precision: 19, scale: 4),
                        ProvisionFixCalcType = c.Int(nullable: false),
                        VisionClassStornoOffsetting = c.Int(nullable: false),
                        VisionNullPremiumHandling = c.Int(nullable: false),
                        SubProductExtensionType = c.Int(nullable: false),
                        InitialComAccDistribution = c.Boolean(),
                        ComProrataCalculation = c.Int(nullable: false),
                        IsDynInsurerIdAnInsurerNumer = c.Boolean(),
                        ComDynInsBaseQuantity = c.Int(nullable: false),
                        ProvisionFixAmountCalculation = c.Int(nullable: false),
                        ComProvDynInsBaseQuantity = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.SystemId)
                .ForeignKey("Common.Provider", t => t.ProviderId)
                .Index(t => t.ProviderId);
            
            CreateTable(
                "Common.Bank",
                c => new
                    {
                        BankId = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 100),
                        BankCode = c.String(maxLength: 30),
                        AccountNo = c.String(maxLength: 30),
                        IBAN = c.String(maxLength: 34),
                        Swift = c.String(maxLength: 15),
                        NumberAccountNr = c.String(),
                    })
                .PrimaryKey(t => t.BankId);
            
            CreateTable(
                "Common.BankAccount",
                c => new
                    {
                        BankAccountId = c.Int(nullable: false, identity: true),
                        BankDate = c.DateTime(nullable: false),
                        BankTotal = c.Decimal(nullable: false, precision: 19, scale: 4),
                        IsDraft = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.BankAccountId);
            
            CreateTable(
                "Common.CalcSpecialty",
                c => new
                    {
                        SpecialtyId = c.Int(nullable: false, identity: true),
                        Commission = c.Decimal(nullable: false, precision: 19, scale: 4),
                        Brokerage = c.Decimal(precision: 5, scale: 2),
                        OverrideCommission = c.Decimal(precision: 5, scale: 2),
                    })
                .PrimaryKey(t => t.SpecialtyId);
            
            CreateTable(
                "Common.CashJournal",
                c => new
                    {
                        CashJournalId = c.Int(nullable: false, identity: true),
                        CashJournalTime = c.DateTime(nullable: false),
                        CashJournalTotal = c.Decimal(nullable: false, precision: 19, scale: 4),
                        IsDraft = c.Boolean(nullable: false),
                        InstallmentId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.CashJournalId);
            
            CreateTable(
                "Common.CorrectionBalancingEntry",
                c => new
                    {
                        CorrectionBalancingEntryId = c.Int(nullable: false, identity: true),
                        ImportFileRowId = c.Int(),
                        AccountingDetailId = c.Int(),
                        MasterId = c.Int(nullable: false),
                        EntryType = c.Int(nullable: false),
                        Value = c.Decimal(nullable: false, precision: 19, scale: 4),
                        AccountNo = c.String(nullable: false, maxLength: 200),
                        InstallmentNo = c.String(maxLength: 200),
                        WithdrawalDate = c.DateTime(nullable: false),
                        PaymentDate = c.DateTime(),
                        BillingReference = c.String(maxLength: 200),
                        BillingReferenceStatus = c.String(maxLength: 200),
                        PoliceNo = c.String(maxLength: 200),
                        BillingDivision = c.String(maxLength: 200),
                        IndividualNo = c.String(maxLength: 200),
                        InsurantName = c.String(maxLength: 200),
                        CurrencyCode = c.String(nullable: false),
                    })
                .PrimaryKey(t => t.CorrectionBalancingEntryId);
            
            CreateTable(
                "Common.DunningConfig",
                c => new
                    {
                        DunningConfigId = c.Int(nullable: false, identity: true),
                        SuspendCommission = c.Boolean(nullable: false),
                        AddCharges = c.Boolean(nullable: false),
                        Due = c.DateTime(nullable: false),
                        DateFrom = c.DateTime(),
                        UntilC = c.DateTime(),
                        DunningCalcOriginSeparately = c.Boolean(nullable: false),
                        DunningCalcGrossNetSeparately = c.Boolean(nullable: false),
                        MaxDunning = c.Int(nullable: false),
                        DunningLast = c.DateTime(),
                        DunningActive = c.Boolean(),
                        MinimumPaymentAmount = c.Decimal(precision: 19, scale: 4),
                        MaximumPaymentAmount = c.Decimal(precision: 19, scale: 4),
                        CurrentStepNr = c.Int(nullable: false),
                        Next = c.DateTime(),
                        Balance = c.Decimal(nullable: false, precision: 19, scale: 4),
                        PartnerId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.DunningConfigId);
            
            CreateTable(
                "Common.DunningSupervision",
                c => new
                    {
                        DunningSupervisionId = c.Int(nullable: false, identity: true),
                        AccountingDetailValue = c.Decimal(nullable: false, precision: 19, scale: 4),
                        Note = c.String(maxLength: 2000),
                        Classification = c.Int(nullable: false),
                        IsCorrected = c.Boolean(),
                        IsDeleted = c.Boolean(),
                    })
                .PrimaryKey(t => t.DunningSupervisionId);
            
            CreateTable(
                "Common.InstallmentNo",
                c => new
                    {
                        InstallmentId = c.Int(nullable: false, identity: true),
                        Value = c.String(nullable: false, maxLength: 200),
                        IsActive = c.Boolean(),
                        MandatorId = c.Int(nullable: false),
                        ProvisionInstallmentId = c.Int(),
                        IsProvInstalForced = c.Boolean(),
                    })
                .PrimaryKey(t => t.InstallmentId);
            
            CreateTable(
                "Common.InsuranceHolder",
                c => new
                    {
                        InsuranceHolderId = c.String(nullable: false, maxLength: 30),
                        Gender = c.Byte(),
                        Name1 = c.String(nullable: false, maxLength: 100),
                        Name2 = c.String(maxLength: 100),
                        Name3 = c.String(maxLength: 100),
                        Address1 = c.String(maxLength: 100),
                        Address2 = c.String(maxLength: 100),
                        StreetDetail = c.String(maxLength: 100),
                        City = c.String(maxLength: 100),
                        BirthDate = c.DateTime(),
                        Phone = c.String(maxLength: 50),
                        Mobile = c.String(maxLength: 50),
                        Fax = c.String(maxLength: 50),
                        Email = c.String(maxLength: 100),
                        Internet = c.String(maxLength: 100),
                        Salutation = c.String(maxLength: 50),
                        Profession = c.String(maxLength: 50),
                        TaxNr = c.String(maxLength: 100),
                        SocialSecurityNo = c.String(maxLength: 100),
                        InsuranceHolderNr = c.String(nullable: false, maxLength: 30),
                    })
                .PrimaryKey(t => t.InsuranceHolderId);
            
            CreateTable(
                "tmp.ImportEntry",
                c => new
                    {
                        ImportFileRowId = c.Int(nullable: false, identity: true),
                        MasterId = c.Int(nullable: false),
                        EntryType = c.Int(nullable: false),
                        Value = c.Decimal(nullable: false, precision: 19, scale: 4),
                        AccountNo = c.String(maxLength: 200),
                        InstallmentNo = c.String(maxLength: 200),
                        WithdrawalDate = c.DateTime(nullable: false),
                        PaymentDate = c.DateTime(),
                        BillingReference = c.String(maxLength: 200),
                        BillingReferenceStatus = c.String(maxLength: 200),
                        InsurantName1 = c.String(maxLength: 50),
                        InsurantName2 = c.String(maxLength: 50),
                        ChannellingId = c.String(maxLength: 30),
                        ChannellingDept = c.String(maxLength: 30),
                        GPoolDebitorUmsNr = c.String(maxLength: 30),
                        DunningComment = c.String(),
                        ImportFileName = c.String(maxLength: 100),
                        ImportFileDate = c.DateTime(nullable: false),
                        ImportFileText = c.String(maxLength: 100),
                        ImportFilePartner = c.Int(nullable: false),
                        ImportFileGroup = c.Int(nullable: false),
                        ImportFileUsage = c.String(maxLength: 100),
                        ImportFileInfo = c.String(),
                        ImportFileComment = c.String(),
                        ImportFileCreator = c.String(maxLength: 50),
                        ImportFileStatus = c.String(maxLength: 100),
                        ImportFileSignOff = c.String(maxLength: 100),
                        ImportFileSignOffDate = c.DateTime(),
                        ImportFileSignOffComment = c.String(),
                        ImportFileSignOffUser = c.String(maxLength: 50),
                        ImportFileVerb = c.Boolean(nullable: false),
                        ImportFileCancelation = c.Int(nullable: false),
                        ImportFileCancelDate = c.DateTime(),
                        ImportFileCancelUser = c.String(maxLength: 50),
                        ImportFileCancelComment = c.String(),
                        ImportFileVerbStatus = c.Int(nullable: false),
                        VerbFileName = c.String(maxLength: 100),
                        VerbFileDate = c.DateTime(),
                        IsImported = c.Boolean(nullable: false),
                        IsActivated = c.Boolean(nullable: false),
                        MandatorNo = c.String(maxLength: 30),
                        ImportFileValueType = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.ImportFileRowId);
            CreateTable(
                    "Common.Insurer",
                    c => new
                        {
                            InsurerNr = c.String(nullable: false, maxLength: 30),
                            Name = c.String(nullable: false, maxLength: 100),
                            ProviderContractNr = c.String(maxLength: 30),
                            InsurerGroupNr = c.String(maxLength: 30),
                            ComIdentNr = c.String(maxLength: 100),
                            SoNumber = c.String(maxLength: 100),
                        })
                    .PrimaryKey(t => t.InsurerNr);
            
            CreateTable(
                "Common.InsurerGroup",
                c => new
                    {
                        InsurerGroupNr = c.String(nullable: false, maxLength: 30),
                        Name = c.String(nullable: false, maxLength: 100),
                    })
                .PrimaryKey(t => t.InsurerGroupNr);
            
            CreateTable(
                "Common.Job",
                c => new
                    {
                        JobId = c.Int(nullable: false, identity: true),
                        StartTime = c.DateTime(nullable: false),
                        EndTime = c.DateTime(),
                        State = c.Int(nullable: false),
                        Title = c.String(nullable: false),
                        Parameter = c.String(),
                        Output = c.String(),
                        Location = c.String(),
                        RemoteUrl = c.String(),
                    })
                .PrimaryKey(t => t.JobId);
            
            CreateTable(
                "Common.Log",
                c => new
                    {
                        LogId = c.Int(nullable: false, identity: true),
                        EntityType = c.String(nullable: false, maxLength: 100),
                        EntityId = c.Int(nullable: false),
                        EntityCreatedDate = c.DateTime(nullable: false),
                        LogDate = c.DateTime(nullable: false),
                        Action = c.String(nullable: false, maxLength: 50),
                        Exception = c.String(),
                        StackTrace = c.String(),
                        Note = c.String(),
                        User = c.String(),
                        Machine = c.String(),
                    })
                .PrimaryKey(t => t.LogId);
            
            CreateTable(
                "Common.PartnerConfig",
                c => new
                    {
                        PartnerConfigId = c.Int(nullable: false, identity: true),
                        BankId = c.Int(nullable: false),
                        MandatorId = c.Int(nullable: false),
                        PartnerType = c.Int(),
                        Number = c.Int(),
                        Pattern = c.String(maxLength: 50),
                    })
                .PrimaryKey(t => t.PartnerConfigId);
            
            CreateTable(
                "Common.PayoutRequest",
                c => new
                    {
                        PayoutRequestId = c.Int(nullable: false, identity: true),
                        MandatorNr = c.String(maxLength: 30),
                        Amount = c.Decimal(nullable: false, precision: 19, scale: 4),
                        Beneficiary = c.String(nullable: false, maxLength: 50),
                        BeneficiaryBankName = c.String(nullable: false, maxLength: 50),
                        BankBic = c.String(maxLength: 50),
                        BankAccountNr = c.String(maxLength: 50),
                        BankIban = c.String(nullable: false, maxLength: 50),
                        PayoutType = c.Int(nullable: false),
                        ExecutionDate = c.DateTime(nullable: false),
                        IsFinal = c.Boolean(nullable: false),
                        IsCashbook = c.Boolean(nullable: false),
                        IsPreProvMerge = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.PayoutRequestId);
            
            CreateTable(
                "Common.SalesPartner",
                c => new
                    {
                        SalesPartnerNr = c.String(nullable: false, maxLength: 30),
                        Name = c.String(nullable: false, maxLength: 100),
                        TerminationReasonType = c.Int(),
                        PayRetentionPeriod = c.DateTime(storeType: "date"),
                        CommissionPayType = c.Int(),
                        Owner = c.String(maxLength: 100),
                        LegalStatus = c.String(maxLength: 200),
                        CoreBusiness = c.String(maxLength: 200),
                        CommercialRegisterNo = c.String(maxLength: 200),
                        VATinfo = c.String(maxLength: 200),
                        ManagedBy = c.String(maxLength: 100),
                        Due = c.String(maxLength: 100),
                        Claims = c.String(maxLength: 100),
                        Contract = c.DateTime(),
                        Discretions = c.String(maxLength: 100),
                        DiscretionsOrg = c.String(maxLength: 100),
                        InsuranceHolderNr = c.String(maxLength: 30),
                    })
                .PrimaryKey(t => t.SalesPartnerNr);
            
            CreateTable(
                "Common.SecurityGroup",
                c => new
                    {
                        SecurityGroupId = c.String(nullable: false, maxLength: 30),
                        Name = c.String(nullable: false, maxLength: 100),
                    })
                .PrimaryKey(t => t.SecurityGroupId);
            
            CreateTable(
                "Common.SendToReferralEntry",
                c => new
                    {
                        SendToReferralEntryId = c.Int(nullable: false, identity: true),
                        ChannellingId = c.String(maxLength: 30),
                        ChannellingDept = c.String(maxLength: 30),
                        GPoolDebitorUmsNr = c.String(maxLength: 30),
                        DunningComment = c.String(),
                    })
                .PrimaryKey(t => t.SendToReferralEntryId);
            
            CreateTable(
                "Common.Settings",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Key = c.String(nullable: false, maxLength: 128),
                        Discriminator = c.String(nullable: false),
                        CreatedDate = c.DateTime(nullable: false),
                        UpdatedDate = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.Id);

            CreateTable(
                "Common.BillingUnit",
                c => new
                    {
                        BillingUnitId = c.Int(nullable: false, identity: true),
                        InsurerNr = c.String(nullable: false, maxLength: 30),
                        ProviderId = c.Int(nullable: false),
                        SalesPath = c.String(nullable: false, maxLength: 30),
                        BillingUnitType = c.String(nullable: false, maxLength: 30),
                    })
                .PrimaryKey(t => t.BillingUnitId)
                .ForeignKey("Common.Insurer", t => t.InsurerNr, cascadeDelete: true)
                .ForeignKey("Common.Provider", t => t.ProviderId, cascadeDelete: true)
                .Index(t => t.InsurerNr)
                .Index(t => t.ProviderId);
            
            CreateTable(
                "Common.Mandator",
                c => new
                    {
                        MandatorId = c.Int(nullable: false, identity: true),
                        MandatorNr = c.String(nullable: false, maxLength: 30),
                        Name = c.String(nullable: false, maxLength: 100),
                        IsActive = c.Boolean(),
                        InsuranceHolderNr = c.String(maxLength: 30),
                    })
                .PrimaryKey(t => t.MandatorId)
                .ForeignKey("Common.InsuranceHolder", t => t.InsuranceHolderNr)
                .Index(t => t.InsuranceHolderNr);
            
            CreateTable(
                "Common.Partner",
                c => new
                    {
                        PartnerId = c.Int(nullable: false, identity: true),
                        Path = c.String(nullable: false, maxLength: 255),
                        Name = c.String(nullable: false),
                        PartnerNo = c.String(nullable: false, maxLength: 30),
                        PartnerType = c.Int(nullable: false),
                        SalesPartnerNr = c.String(maxLength: 30),
                        InsuranceHolderNr = c.String(maxLength: 30),
                    })
                .PrimaryKey(t => t.PartnerId)
                .ForeignKey("Common.InsuranceHolder", t => t.InsuranceHolderNr)
                .ForeignKey("Common.SalesPartner", t => t.SalesPartnerNr)
                .Index(t => t.SalesPartnerNr)
                .Index(t => t.InsuranceHolderNr);
            
            CreateTable(
                "Common.SalesPartnerContract",
                c => new
                    {
                        SalesPartnerContractId = c.Int(nullable: false, identity: true),
                        PartnerId = c.Int(nullable: false),
                        CommissionRight = c.Boolean(),
                        ContractType = c.Int(nullable: false),
                        ContractTerminationDate = c.DateTime(storeType: "date"),
                        ValidFrom = c.DateTime(nullable: false, storeType: "date"),
                        ValidUntil = c.DateTime(storeType: "date"),
                        InsuranceHolderNr = c.String(maxLength: 30),
                    })
                .PrimaryKey(t => t.SalesPartnerContractId)
                .ForeignKey("Common.SalesPartner", t => t.PartnerId)
                .ForeignKey("Common.InsuranceHolder", t => t.InsuranceHolderNr)
                .Index(t => t.PartnerId)
                .Index(t => t.InsuranceHolderNr);
            
            CreateTable(
                "Common.SystemMetaData",
                c => new
                    {
                        SystemId = c.Int(nullable: false),
                        ColumnNo = c.String(nullable: false, maxLength: 30),
                        TableSource = c.String(nullable: false, maxLength: 100),
                        ColumnTarget = c.String(nullable: false, maxLength: 100),
                        TableTarget = c.String(nullable: false, maxLength: 100),
                    })
                .PrimaryKey(t => new { t.SystemId, t.ColumnNo })
                .ForeignKey("Common.AccountingSystem", t => t.SystemId, cascadeDelete: true)
                .Index(t => t.SystemId);
            
            CreateTable(
                "Common.SmtpConfig",
                c => new
                    {
                        PartnerId = c.Int(nullable: false, identity: true),
                        Host = c.String(nullable: false, maxLength: 30),
                        Port = c.Int(nullable: false),
                        EnableSsl = c.Boolean(nullable: false),
                        User = c.String(nullable: false, maxLength: 30),
                        Password = c.String(maxLength: 50),
                        Sender = c.String(nullable: false, maxLength: 50),
                        SenderAlias = c.String(maxLength: 50),
                    })
                .PrimaryKey(t => t.PartnerId);
            
            CreateTable(
                "Common.SuspendReasonInProvisioning",
                c => new
                    {
                        SuspendReasonInProvisioningNumber = c.Int(nullable: false, identity: true),
                        Text = c.String(nullable: false, maxLength: 200),
                    })
                .PrimaryKey(t => t.SuspendReasonInProvisioningNumber);
            
            CreateTable(
                "Common.SystemTableMap",
                c => new
                    {
                        SystemId = c.Int(nullable: false),
                        TableNo = c.String(nullable: false, maxLength: 30),
                        SchemaSource = c.String(nullable: false, maxLength: 30),
                        SchemaTarget = c.String(nullable: false, maxLength: 30),
                        TableSource = c.String(nullable: false, maxLength: 100),
                        TableTarget = c.String(nullable: false, maxLength: 100),
                    })
                .PrimaryKey(t => new { t.SystemId, t.TableNo })
                .ForeignKey("Common.AccountingSystem", t => t.SystemId, cascadeDelete: true)
                .Index(t => t.SystemId);

	        CreateIndex("Common.BankAccount", "BankDate", unique: false, name: "talrinex_bankonto_bankdatum_ix");
	        CreateIndex("Common.BankAccount", "BankDate", unique: false, name: "talrinex_bankonto_bankkonto_ix");
	        CreateIndex("Common.CashJournal", "CashJournalTime", unique: false, name: "talrinex_cashjournal_casjdatum_ix");

            CreateTable(
                "Common.AccountingCurrency",
                c => new
                    {
                        AccountingCurrencyId = c.Int(nullable: false, identity: true),
                        Factor = c.Decimal(nullable: false, precision: 19, scale: 4),
                        Description = c.String(nullable: false, maxLength: 200),
                        Mask = c.String(maxLength: 30),
                        AccountingSystemId = c.Int(),
                        IsCoverSequenceTarget = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.AccountingCurrencyId)
                .ForeignKey("Common.AccountingSystem", t => t.AccountingSystemId)
                .Index(t => t.AccountingSystemId);
            
            CreateTable(
                "Common.Calculation",
                c => new
                    {
                        CalculationId = c.Int(nullable: false, identity: true),
                        ModelType = c.Int(nullable: false),
                        IsCorrected = c.Boolean(nullable: false),
                        CommissionConditionType = c.Decimal(nullable: false, precision: 19, scale: 4),
                        CalcSavingsPortion = c.Boolean(nullable: false),
                        BindingPeriodStart = c.DateTime(nullable: false),
                        BindingPeriodEnd = c.DateTime(nullable: false),
                        LastUpdateDate = c.DateTime(nullable: false),
                        InsuranceType = c.Int(nullable: false),
                        AccountingSystemId = c.Int(nullable: false),
                        ProviderId = c.Int(nullable: false),
                        Begin = c.DateTime(),
                        End = c.DateTime(),
                        ProvisionConditionModelType = c.Int(nullable: false),
                        EventType = c.Int(nullable: false),
                        AccountingTypeId = c.Int(nullable: false),
                        IsFinal = c.Boolean(nullable: false),
                        InsurerFactor = c.Decimal(nullable: false),
                    })
                .PrimaryKey(t => t.CalculationId)
                .ForeignKey("Common.AccountingSystem", t => t.AccountingSystemId, cascadeDelete: true)
                .ForeignKey("Common.Provider", t => t.ProviderId)
                .Index(t => t.AccountingSystemId)
                .Index(t => t.ProviderId);
            
            CreateTable(
                "Common.CalculationDetail",
                c => new
                    {
                        CalculationDetailId = c.Int(nullable: false, identity: true),
                        CalculationId = c.Int(nullable: false),
                        AssignedMasterId = c.Int(nullable: false),
                        VisionId = c.Int(nullable: false),
                        PartId = c.Int(nullable: false),
                        ComValue = c.Decimal(nullable: false, precision: 19, scale: 4),
                        ProvValue = c.Decimal(nullable: false, precision: 19, scale: 4),
                        Valuta = c.String(maxLength: 200),
                        Amount = c.Int(nullable: false),
                        OriginEntry = c.Boolean(nullable: false),
                        RemovePayDate = c.Boolean(nullable: false),
                        BusinessYearHistoryPart = c.Boolean(nullable: false),
                        CommissionedProvTotalValue = c.Decimal(nullable: false, precision: 19, scale: 4),
                        Note = c.String(maxLength: 50),
                        State = c.Int(nullable: false),
                        IsGrossOrigin = c.Boolean(nullable: false),
                        InstallmentId = c.Int(nullable: false),
                        AccountingTypeId = c.Int(nullable: false),
                        AccountingTypeGroupId = c.Int(nullable: false),
                        ComApplied = c.String(maxLength: 200),
                        OriginalComValue = c.Decimal(precision: 19, scale: 4),
                        ProvExpectValue = c.Decimal(precision: 19, scale: 4),
                        ReferrerNetCommission = c.Decimal(precision: 19, scale: 4),
                        ReferrerChargeCommission = c.Decimal(precision: 19, scale: 4),
                        BillingDivision = c.String(maxLength: 200),
                        InsurerNr = c.String(),
                    })
                .PrimaryKey(t => t.CalculationDetailId)
                .ForeignKey("Common.Calculation", t => t.CalculationId, cascadeDelete: true)
                .Index(t => t.CalculationId);
            
            CreateTable(
                "Common.EntireCharge",
                c => new
                    {
                        EntireChargeId = c.Int(nullable: false, identity: true),
                        Rate = c.Decimal(nullable: false),
                        SalesPartnerNr = c.String(nullable: false, maxLength: 30),
                        ComAcctSystemId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.EntireChargeId)
                .ForeignKey("Common.AccountingSystem", t => t.ComAcctSystemId, cascadeDelete: true)
                .ForeignKey("Common.SalesPartner", t => t.SalesPartnerNr, cascadeDelete: true)
                .Index(t => t.SalesPartnerNr)
                .Index(t => t.ComAcctSystemId);
            
            CreateTable(
                "Common.SalesPartnerConnection",
                c => new
                    {
                        SalesPartnerConnectionId = c.Int(nullable: false, identity: true),
                        SalesPartnerNr = c.String(nullable: false, maxLength: 30),
                        SalesPartnerParentNr = c.String(nullable: false, maxLength: 30),
                        ConnectionType = c.Int(nullable: false),
                        Begin = c.DateTime(storeType: "date"),
                        End = c.DateTime(storeType: "date"),
                    })
                .PrimaryKey(t => t.SalesPartnerConnectionId)
                .ForeignKey("Common.SalesPartner", t => t.SalesPartnerNr, cascadeDelete: true)
                .ForeignKey("Common.SalesPartner", t => t.SalesPartnerParentNr)
                .Index(t => t.SalesPartnerNr)
                .Index(t => t.SalesPartnerParentNr);
            
            CreateTable(
                "Common.SalesPartnerOpeningBalance",
                c => new
                    {
                        SalesPartnerOpeningBalanceId = c.Int(nullable: false, identity: true),
                        SalesPartnerNr = c.String(nullable: false, maxLength: 30),
                        ContractCommission = c.Decimal(nullable: false, precision: 19, scale: 4),
                        ValidFrom = c.DateTime(nullable: false),
                        ValidUntil = c.DateTime(nullable: false),
                    })
                .PrimaryKey(t => t.SalesPartnerOpeningBalanceId)
                .ForeignKey("Common.SalesPartner", t => t.SalesPartnerNr, cascadeDelete: true)
                .Index(t => t.SalesPartnerNr);

            CreateTable(
                "tmp.CCalcInfo",
                c => new
                    {
                        CalcInfoId = c.Int(nullable: false, identity: true),
                        AccountingSystemId = c.Int(nullable: false),
                        ProviderId = c.Int(nullable: false),
                        Begin = c.DateTime(nullable: false),
                        End = c.DateTime(nullable: false),
                        InsuranceType = c.Int(nullable: false),
                        PartId = c.Int(nullable: false),
                        CalculationId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.CalcInfoId)
                .ForeignKey("Common.AccountingSystem", t => t.AccountingSystemId, cascadeDelete: true)
                .ForeignKey("Common.Calculation", t => t.CalculationId, cascadeDelete: true)
                .ForeignKey("Common.Provider", t => t.ProviderId)
                .Index(t => t.AccountingSystemId)
                .Index(t => t.ProviderId)
                .Index(t => t.CalculationId);
            
            CreateTable(
                "Common.BankPartner",
                c => new
                    {
                        BankId = c.Int(nullable: false),
                        PartnerId = c.Int(nullable: false),
                        PartnerConfigId = c.Int(nullable: false),
                        Balance = c.Decimal(precision: 19, scale: 4),
                        Metadata = c.String(maxLength: 500),
                    })
                .PrimaryKey(t => new { t.BankId, t.PartnerId })
                .ForeignKey("Common.Bank", t => t.BankId)
                .ForeignKey("Common.Partner", t => t.PartnerId)
                .Index(t => t.BankId)
                .Index(t => t.PartnerId);
            
            CreateTable(
                "Common.DunningPartner",
                c => new
                    {
                        DunningConfigId = c.Int(nullable: false),
                        PartnerId = c.Int(nullable: false),
                        SpecificPaymentTerm = c.Boolean(nullable: false),
                        SpecificPaymentTermDue = c.DateTime(nullable: false),
                        StepNr = c.Int(nullable: false),
                        Due = c.DateTime(nullable: false),
                        Charges = c.Decimal(nullable: false, precision: 19, scale: 4),
                        DueDate = c.DateTime(),
                        Interval = c.Int(),
                        Complete = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => new { t.DunningConfigId, t.PartnerId })
                .ForeignKey("Common.DunningConfig", t => t.DunningConfigId, cascadeDelete: true)
                .ForeignKey("Common.Partner", t => t.PartnerId, cascadeDelete: true)
                .Index(t => t.DunningConfigId)
                .Index(t => t.PartnerId);
            
            CreateTable(
                "Common.JobSchedule",
                c => new
                    {
                        JobId = c.Int(nullable: false),
                        JobSchedulerId = c.Int(nullable: false),
                        Name = c.String(nullable: false),
                        Description = c.String(),
                        JobType = c.Int(nullable: false),
                        Cron = c.String(),
                        Time = c.Time(nullable: false, precision: 7),
                        Date = c.DateTime(nullable: false),
                        Interval = c.Int(),
                        RecurringCount = c.Int(nullable: false),
                        DayOfWeek = c.Int(nullable: false),
                        Week = c.Int(nullable: false),
                        Day = c.Int(nullable: false),
                        LocalTime = c.Boolean(nullable: false),
                        FirstRun = c.Boolean(nullable: false),
                        LastRun = c.Boolean(nullable: false),
                        AccountingSystemId = c.Int(nullable: false),
                        ProviderId = c.Int(nullable: false),
                        Begin = c.DateTime(),
                        End = c.DateTime(),
                        EventType = c.Int(nullable: false),
                        IsFinal = c.Boolean(nullable: false),
                        InsurerFactor = c.Decimal(nullable: false),
                    })
                .PrimaryKey(t => t.JobId)
                .ForeignKey("Common.Job", t => t.JobId)
                .Index(t => t.JobId);
            
            CreateTable(
                "Common.PayoutRequestPartner",
                c => new
                    {
                        PartnerId = c.Int(nullable: false),
                        PayoutRequestId = c.Int(nullable: false),
                        DueDate = c.DateTime(nullable: false),
                        Amount = c.Decimal(nullable: false, precision: 19, scale: 4),
                        PreProvAmount = c.Decimal(precision: 19, scale: 4),
                    })
                .PrimaryKey(t => new { t.PartnerId, t.PayoutRequestId })
                .ForeignKey("Common.Partner", t => t.PartnerId)
                .ForeignKey("Common.PayoutRequest", t => t.PayoutRequestId, cascadeDelete: true)
                .Index(t => t.PartnerId)
                .Index(t => t.PayoutRequestId);
            
            CreateTable(
                "Common.PoolChargeAssignment",
                c => new
                    {
                        PartnerId = c.Int(nullable: false),
                        AccountNo = c.String(nullable: false, maxLength: 200),
                        InstallmentNo = c.String(maxLength: 200),
                        WithdrawalDate = c.DateTime(nullable: false),
                        PaymentDate = c.DateTime(),
                        BillingReference = c.String(maxLength: 200),
                        BillingReferenceStatus = c.String(maxLength: 200),
                        PolicyNo = c.String(maxLength: 200),
                        BillingDivision = c.String(maxLength: 200),
                        IndividualNo = c.String(maxLength: 200),
                        InsurantName = c.String(maxLength: 200),
                        AccountingDetailValue = c.Decimal(nullable: false, precision: 19, scale: 4),
                        AccountingDetailId = c.Int(nullable: false),
                        CalculationId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.PartnerId)
                .ForeignKey("Common.Partner", t => t.PartnerId)
                .Index(t => t.PartnerId);

            CreateTable(
                "tmp.CalculatedActiveContracts",
                c => new
                    {
                        AccountingDetailId = c.Int(nullable: false),
                        CalculationId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.AccountingDetailId, t.CalculationId })
                .ForeignKey("Common.CalculationDetail", t => t.AccountingDetailId, cascadeDelete: true)
                .ForeignKey("Common.Calculation", t => t.CalculationId)
                .Index(t => t.AccountingDetailId)
                .Index(t => t.CalculationId);
            
            CreateTable(
                "Common.PoolChargeAssignmentCash",
                c => new
                    {
                        PartnerId = c.Int(nullable: false),
                        MandatorId = c.Int(nullable: false),
                        AccountNo = c.String(nullable: false, maxLength: 200),
                        InstallmentNo = c.String(maxLength: 200),
                        PolicyNo = c.String(maxLength: 200),
                        WithdrawalDate = c.DateTime(nullable: false),
                        AmountsDue = c.Decimal(nullable: false, precision: 19, scale: 4),
                        AmountsOpenBalancingEntry = c.Decimal(nullable: false, precision: 19, scale: 4),
                    })
                .PrimaryKey(t => t.PartnerId)
                .ForeignKey("Common.Partner", t => t.PartnerId, cascadeDelete: true)
                .Index(t => t.PartnerId);

	        CreateTable(
	                "tmp.CStornoCalcInfo",
	                c => new
	                {
	                    CalcInfoId = c.Int(nullable: false, identity: true),
	                    AccountingSystemId = c.Int(nullable: false),
	                    ProviderId = c.Int(nullable: false),
	                    Begin = c.DateTime(),
	                    End = c.DateTime(),
	                    InsuranceType = c.Int(nullable: false),
	                    PartId = c.Int(nullable: false),
	                    CalculationId = c.Int(nullable: false),
	                    VisionId = c.Int(nullable: false),
	                    ExpiryDate = c.DateTime(nullable: false),
	                    OriginalExpiryDate = c.DateTime(nullable: false),
	                    FirstDueDate = c.DateTime(),
	                    SecondDueDate = c.DateTime(),
	                    ThirdDueDate = c.DateTime(),
	                    ClassChangeDate = c.DateTime(),
	                    Year = c.Int(nullable: false),
	                    PolicyNo = c.String(nullable: false, maxLength: 200),
	                    SubProductId = c.String(maxLength: 30),
	                    SubProductId2 = c.String(maxLength: 30),
	                    Note = c.String(maxLength: 50),
	                    GroupStatus = c.Int(nullable: false),
	                    GroupClass1 = c.Int(nullable: false),
	                    GroupClass2 = c.Int(nullable: false),
	                    SubGroupStatus = c.Int(nullable: false),
	                    SubGroupClass1 = c.Int(nullable: false),
	                    SubGroupClass2 = c.Int(nullable: false),
	                    VisionState = c.Int(nullable: false),
	                    CommissionDue = c.Int(nullable: false),
	                    InsuranceTakerId = c.String(maxLength: 30),
	                    Name1 = c.String(maxLength: 100),
	                    Address = c.String(maxLength: 100),
	                    CityCode = c.String(maxLength: 30),
	                    City = c.String(maxLength: 100),
	                    Country = c.String(maxLength: 30),
	                    SalutationId = c.String(maxLength: 30),
	                    LanguageId = c.String(maxLength: 30),
	                    ConnectionState = c.Int(nullable: false),
	                    ConnectionStateUntilDate = c.DateTime(),
	                    State = c.Int(nullable: false),
	                    InstallmentNo = c.String(nullable: false, maxLength: 200),
	                    BillingCycle = c.Int(nullable: false),
	                    AccountingDetailId = c.Int(nullable: false),
	                    AccountingTypeId = c.Int(nullable: false),
	                    PremiumNetValue = c.Decimal(nullable: false, precision: 19, scale: 4),
	                    PremiumGrossValue = c.Decimal(nullable: false, precision: 19, scale: 4),
	                    PremiumTaxValue = c.Decimal(nullable: false, precision: 19, scale: 4),
	                    PremiumCankValue = c.Decimal(nullable: false, precision: 19, scale: 4),
	                    ComGrossValue = c.Decimal(nullable: false, precision: 19, scale: 4),
	                    ComApplied = c.String(maxLength: 200),
	                    BillingDivision = c.String(maxLength: 200),
	                    CommissionedProvTotalValue = c.Decimal(nullable: false, precision: 19, scale: 4),
	                    PayDate = c.DateTime(),
	                    IsGrossOrigin = c.Boolean(nullable: false),
	                    CalculationOrigin = c.Int(nullable: false),
	                    ComStornoValue = c.Decimal(precision: 19, scale: 4),
	                    AccountingTypeGroupId = c.Int(nullable: false),
	                    IsComStornoValueCorrected = c.Boolean(nullable: false),
	                    WithholdFlag = c.String(maxLength: 30),
	                    SalesPartnerAssignment = c.String(maxLength: 200),
	                    Subsidy = c.String(maxLength: 200),
	                    Cover = c.String(maxLength: 200),
	                    IsVerb = c.Boolean(nullable: false),
	                    Review = c.String(maxLength: 200),
	                })
	                .PrimaryKey(t => t.CalcInfoId)
	                .ForeignKey("Common.AccountingSystem", t => t.AccountingSystemId, cascadeDelete: true)
	                .ForeignKey("Common.Calculation", t => t.CalculationId, cascadeDelete: true)
	                .ForeignKey("Common.Provider", t => t.ProviderId)
	                .Index(t => t.AccountingSystemId)
	                .Index(t => t.ProviderId)
	                .Index(t => t.CalculationId);

	        CreateTable(
	                "Common.DunningDebtor",
	                c => new
	                {
	                    AccountNo = c.String(nullable: false, maxLength: 200),
	                    MandatorId = c.Int(nullable: false),
	                    InsurantName1 = c.String(maxLength: 100),
	                    InsurantName2 = c.String(maxLength: 100),
	                    Balance = c.Decimal(nullable: false, precision: 19, scale: 4),
	                    ChannellingId = c.String(maxLength: 30),
	                    ChannellingDept = c.String(maxLength: 30),
	                    GPoolDebitorUmsNr = c.String(maxLength: 30),
	                    DunningComment = c.String(),
	                    VisionId = c.Int(nullable: false),
	                })
	                .PrimaryKey(t => new { t.AccountNo, t.MandatorId })
	                .ForeignKey("Common.Mandator", t => t.MandatorId, cascadeDelete: true)
	                .Index(t => t.MandatorId);

	        CreateTable(
                "Common.PoolPartner",
                c => new
                    {
                        PartnerId = c.Int(nullable: false),
                        MandatorId = c.Int(nullable: false),
                        PartnerConfigId = c.Int(nullable: false),
                        SettlementDue = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.PartnerId)
                .ForeignKey("Common.Partner", t => t.PartnerId, cascadeDelete: true)
                .ForeignKey("Common.Mandator", t => t.MandatorId)
                .ForeignKey("Common.PartnerConfig", t => t.PartnerConfigId)
                .Index(t => t.PartnerId)
                .Index(t => t.MandatorId)
                .Index(t => t.PartnerConfigId);
            
            CreateTable(
                "Common.SalesPartnerOrga",
                c => new
                    {
                        SalesPartnerPersonNr = c.String(nullable: false, maxLength: 30),
                        SalesPartnerOrgaNr = c.String(nullable: false, maxLength: 30),
                    })
                .PrimaryKey(t => new { t.SalesPartnerPersonNr, t.SalesPartnerOrgaNr })
                .ForeignKey("Common.SalesPartner", t => t.SalesPartnerOrgaNr)
                .ForeignKey("Common.SalesPartner", t => t.SalesPartnerPersonNr)
                .Index(t => t.SalesPartnerPersonNr)
                .Index(t => t.SalesPartnerOrgaNr);
            
            CreateTable(
                "tmp.AssortmentComValue",
                c => new
                    {
                        PartId = c.Int(nullable: false),
                        SalesCourtage = c.Decimal(nullable: false, precision: 5, scale: 2),
                        ObjectFeeProvisionFactor = c.Decimal(nullable: false, precision: 5, scale: 2),
                        ObjectFeeProvisionFixAmount = c.Decimal(nullable: false, precision: 19, scale: 4),
                        SubProductComValueId = c.Int(nullable: false),
                        CalcSpecialtyId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.PartId)
                .ForeignKey("Common.CalcSpecialty", t => t.CalcSpecialtyId, cascadeDelete: true)
                .Index(t => t.SubProductComValueId)
                .Index(t => t.CalcSpecialtyId);
            
        }
        
        public override void Down()
        {
	        DropForeignKey("tmp.AssortmentComValue", "CalcSpecialtyId", "Common.CalcSpecialty");
	        DropForeignKey("Common.DunningDebtor", "MandatorId", "Common.Mandator");

            DropForeignKey("Common.DunningPartner", "PartnerId", "Common.Partner");
            DropForeignKey("Common.DunningPartner", "DunningConfigId", "Common.DunningConfig");
            DropForeignKey("Common.BillingUnit", "ProviderId", "Common.Provider");
            DropForeignKey("Common.PayoutRequestPartner", "PayoutRequestId", "Common.PayoutRequest");
            DropForeignKey("Common.PayoutRequestPartner", "PartnerId", "Common.Partner");
            DropForeignKey("Common.Mandator", "InsuranceHolderNr", "Common.InsuranceHolder");
            DropForeignKey("Common.Partner", "SalesPartnerNr", "Common.SalesPartner");
            DropForeignKey("Common.SalesPartnerOrga", "SalesPartnerPersonNr", "Common.SalesPartner");
            DropForeignKey("Common.SalesPartnerOrga", "SalesPartnerOrgaNr", "Common.SalesPartner");
            DropForeignKey("Common.SalesPartnerContract", "InsuranceHolderNr", "Common.InsuranceHolder");
            DropForeignKey("Common.SalesPartnerContract", "PartnerId", "Common.SalesPartner");
            DropForeignKey("Common.BankPartner", "PartnerId", "Common.Partner");
            DropForeignKey("Common.BankPartner", "BankId", "Common.Bank");
            DropForeignKey("Common.PoolPartner", "PartnerConfigId", "Common.PartnerConfig");
            DropForeignKey("Common.PoolPartner", "MandatorId", "Common.Mandator");
            DropForeignKey("Common.PoolPartner", "PartnerId", "Common.Partner");
            DropForeignKey("Common.PoolChargeAssignmentCash", "PartnerId", "Common.Partner");
            DropForeignKey("Common.PoolChargeAssignment", "PartnerId", "Common.Partner");
            DropForeignKey("tmp.CCalcInfo", "ProviderId", "Common.Provider");
            DropForeignKey("tmp.CCalcInfo", "CalculationId", "Common.Calculation");
            DropForeignKey("tmp.CCalcInfo", "AccountingSystemId", "Common.AccountingSystem");
            DropForeignKey("tmp.CalculatedActiveContracts", "CalculationId", "Common.Calculation");
            DropForeignKey("tmp.CalculatedActiveContracts", "AccountingDetailId", "Common.CalculationDetail");
            DropForeignKey("Common.SalesPartnerOpeningBalance", "SalesPartnerNr", "Common.SalesPartner");
            DropForeignKey("Common.SalesPartnerConnection", "SalesPartnerParentNr", "Common.SalesPartner");
            DropForeignKey("Common.SalesPartnerConnection", "SalesPartnerNr", "Common.SalesPartner");
            DropForeignKey("Common.EntireCharge", "SalesPartnerNr", "Common.SalesPartner");
            DropForeignKey("Common.EntireCharge", "ComAcctSystemId", "Common.AccountingSystem");
            DropForeignKey("Common.Calculation", "ProviderId", "Common.Provider");
            DropForeignKey("Common.CalculationDetail", "CalculationId", "Common.Calculation");
            DropForeignKey("Common.Calculation", "AccountingSystemId", "Common.AccountingSystem");
            DropForeignKey("Common.AccountingCurrency", "AccountingSystemId", "Common.AccountingSystem");
            DropForeignKey("Common.SystemTableMap", "SystemId", "Common.AccountingSystem");
            DropForeignKey("Common.SystemMetaData", "SystemId", "Common.AccountingSystem");
            DropForeignKey("Common.Partner", "InsuranceHolderNr", "Common.InsuranceHolder");
            DropForeignKey("Common.BillingUnit", "InsurerNr", "Common.Insurer");
            DropForeignKey("Common.AccountingSystem", "ProviderId", "Common.Provider");
            DropForeignKey("Common.Provider", "BankId", "Common.Bank");
            DropIndex("tmp.AssortmentComValue", new[] { "CalcSpecialtyId" });
            DropIndex("tmp.AssortmentComValue", new[] { "SubProductComValueId" });

            DropIndex("Common.DunningPartner", new[] { "PartnerId" });
            DropIndex("Common.DunningPartner", new[] { "DunningConfigId" });
            DropIndex("Common.PoolPartner", new[] { "PartnerConfigId" });
            DropIndex("Common.PoolPartner", new[] { "MandatorId" });
            DropIndex("Common.PoolPartner", new[] { "PartnerId" });
            DropIndex("Common.PoolChargeAssignmentCash", new[] { "PartnerId" });
            DropIndex("Common.BankPartner", new[] { "PartnerId" });
            DropIndex("Common.BankPartner", new[] { "BankId" });
            DropIndex("tmp.CStornoCalcInfo", new[] { "CalculationId" });
            DropIndex("tmp.CStornoCalcInfo", new[] { "ProviderId" });
            DropIndex("tmp.CStornoCalcInfo", new[] { "AccountingSystemId" });
            DropIndex("tmp.CalculatedActiveContracts", new[] { "CalculationId" });
            DropIndex("tmp.CalculatedActiveContracts", new[] { "AccountingDetailId" });
            DropIndex("tmp.CCalcInfo", new[] { "CalculationId" });
            DropIndex("tmp.CCalcInfo", new[] { "ProviderId" });
            DropIndex("tmp.CCalcInfo", new[] { "AccountingSystemId" });
            DropIndex("Common.PoolChargeAssignment", new[] { "PartnerId" });
            DropIndex("Common.PayoutRequestPartner", new[] { "PayoutRequestId" });
            DropIndex("Common.PayoutRequestPartner", new[] { "PartnerId" });
            DropIndex("Common.JobSchedule", new[] { "JobId" });
            DropIndex("Common.SalesPartnerOrga", new[] { "SalesPartnerOrgaNr" });
            DropIndex("Common.SalesPartnerOrga", new[] { "SalesPartnerPersonNr" });
            DropIndex("Common.SalesPartnerOpeningBalance", new[] { "SalesPartnerNr" });
            DropIndex("Common.SalesPartnerConnection", new[] { "SalesPartnerParentNr" });
            DropIndex("Common.SalesPartnerConnection", new[] { "SalesPartnerNr" });
            DropIndex("Common.EntireCharge", new[] { "ComAcctSystemId" });
            DropIndex("Common.EntireCharge", new[] { "SalesPartnerNr" });
            DropIndex("Common.CalculationDetail", new[] { "CalculationId" });
            DropIndex("Common.Calculation", new[] { "ProviderId" });
            DropIndex("Common.Calculation", new[] { "AccountingSystemId" });
            DropIndex("Common.AccountingCurrency", new[] { "AccountingSystemId" });
            DropIndex("Common.SalesPartnerContract", new[] { "InsuranceHolderNr" });
            DropIndex("Common.SalesPartnerContract", new[] { "PartnerId" });
            DropIndex("Common.Partner", new[] { "InsuranceHolderNr" });
            DropIndex("Common.Partner", new[] { "SalesPartnerNr" });
            DropIndex("Common.Mandator", new[] { "InsuranceHolderNr" });
            DropIndex("Common.BillingUnit", new[] { "ProviderId" });
            DropIndex("Common.BillingUnit", new[] { "InsurerNr" });
            DropIndex("Common.AccountingSystem", new[] { "ProviderId" });
            DropIndex("Common.Provider", new[] { "BankId" });
            DropIndex("Common.CashJournal", "talrinex_cashjournal_casjdatum_ix");
            DropIndex("Common.BankAccount", "talrinex_bankonto_bankkonto_ix");
            DropIndex("Common.BankAccount", "talrinex_bankonto_bankdatum_ix");
            DropTable("tmp.AssortmentComValue");

            DropTable("Common.PoolPartner");
            DropTable("Common.DunningDebtor");
            DropTable("Common.DunningPartner");
            DropTable("Common.BankPartner");
            DropTable("tmp.CStornoCalcInfo");
            DropTable("tmp.CalculatedActiveContracts");
            DropTable("tmp.CCalcInfo");
            DropTable("Common.PoolChargeAssignment");
            DropTable("Common.PayoutRequestPartner");
            DropTable("Common.JobSchedule");
            DropTable("Common.SalesPartnerOrga");
            DropTable("Common.SalesPartnerOpeningBalance");
            DropTable("Common.SalesPartnerConnection");
            DropTable("Common.EntireCharge");
            DropTable("Common.CalculationDetail");
            DropTable("Common.Calculation");
            DropTable("Common.AccountingCurrency");
            DropTable("Common.SalesPartnerContract");
            DropTable("Common.Partner");
            DropTable("Common.PoolChargeAssignmentCash");
            DropTable("Common.Mandator");
            DropTable("Common.BillingUnit");
            DropTable("Common.SystemTableMap");
            DropTable("Common.SuspendReasonInProvisioning");
            DropTable("Common.SmtpConfig");
            DropTable("Common.SystemMetaData");
            DropTable("Common.Settings");
            DropTable("Common.SendToReferralEntry");
            DropTable("Common.SecurityGroup");
            DropTable("Common.SalesPartner");
            DropTable("Common.PayoutRequest");
            DropTable("Common.PartnerConfig");
            DropTable("Common.Log");
            DropTable("Common.Job");
            DropTable("Common.InsurerGroup");
            DropTable("Common.Insurer");
            DropTable("tmp.ImportEntry");
            DropTable("Common.InsuranceHolder");
            DropTable("Common.InstallmentNo");
            DropTable("Common.DunningSupervision");
            DropTable("Common.DunningConfig");
            DropTable("Common.CorrectionBalancingEntry");
            DropTable("Common.CashJournal");
            DropTable("Common.CalcSpecialty");
            DropTable("Common.BankAccount");
            DropTable("Common.Bank");
            DropTable("Common.AccountingSystem");
            DropTable("Common.Provider");
        }
    }
}
