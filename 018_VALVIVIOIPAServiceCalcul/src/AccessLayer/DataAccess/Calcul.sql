-- The calculation catalog (connection "Calcul"): the tables and columns that 018's CalculDataReader
-- (read by 025 and 028) and 023 (MontantRenteMaximumBD, TauxBdAmelioreSupplementAssurance) read.
-- SAMPLE VALUES ONLY: the products, rates, mortality, tax rates, surrender charges and maximum
-- annuities below are plain values chosen to let a premium and a projection be computed for each of
-- the five platforms; they are no real tariff.
IF OBJECT_ID(N'dbo.IPAT9901_VERSN_ENVIR') IS NOT NULL DROP TABLE [dbo].[IPAT9901_VERSN_ENVIR];
IF OBJECT_ID(N'dbo.IPAT1012_RENTE_MAXIMALE') IS NOT NULL DROP TABLE [dbo].[IPAT1012_RENTE_MAXIMALE];
IF OBJECT_ID(N'dbo.IPAT1011_TAUX_FRAIS_RACHT_FOND') IS NOT NULL DROP TABLE [dbo].[IPAT1011_TAUX_FRAIS_RACHT_FOND];
IF OBJECT_ID(N'dbo.IPAT1010_TAUX_TAXE') IS NOT NULL DROP TABLE [dbo].[IPAT1010_TAUX_TAXE];
IF OBJECT_ID(N'dbo.IPAT1004_VA_PRODT') IS NOT NULL DROP TABLE [dbo].[IPAT1004_VA_PRODT];
IF OBJECT_ID(N'dbo.IPAT1009_DETL_VA_PRODT') IS NOT NULL DROP TABLE [dbo].[IPAT1009_DETL_VA_PRODT];
IF OBJECT_ID(N'dbo.IPAT1008_TA_MORTL') IS NOT NULL DROP TABLE [dbo].[IPAT1008_TA_MORTL];
IF OBJECT_ID(N'dbo.IPAT1007_DETL_TA_PRODT') IS NOT NULL DROP TABLE [dbo].[IPAT1007_DETL_TA_PRODT];
IF OBJECT_ID(N'dbo.IPAT1005_PALIER') IS NOT NULL DROP TABLE [dbo].[IPAT1005_PALIER];
IF OBJECT_ID(N'dbo.IPAT1006_TA_PRODT') IS NOT NULL DROP TABLE [dbo].[IPAT1006_TA_PRODT];
IF OBJECT_ID(N'dbo.IPAT1003_DETL_VARTN_PRODT') IS NOT NULL DROP TABLE [dbo].[IPAT1003_DETL_VARTN_PRODT];
IF OBJECT_ID(N'dbo.IPAT1002_DETL_VARTN_TA') IS NOT NULL DROP TABLE [dbo].[IPAT1002_DETL_VARTN_TA];
IF OBJECT_ID(N'dbo.IPAT1001_PRODT') IS NOT NULL DROP TABLE [dbo].[IPAT1001_PRODT];

-- Products: one row per product code and version (the coverage's ShortName "CODE_VERSION").
CREATE TABLE [dbo].[IPAT1001_PRODT] (
    [ID_PRODT] int NOT NULL PRIMARY KEY,
    [CO_PRODT] varchar(50) NOT NULL,
    [VERSN] varchar(10) NOT NULL,
    [DA_DEBUT_EFCTI] date NOT NULL,
    [VA_FACT_MODAL] decimal(9, 6) NOT NULL,
    [VA_UNITE_ASURN] decimal(15, 2) NOT NULL,
    [CO_TYP_EXPIR] varchar(1) NOT NULL,
    [VA_TYP_EXPIR] int NOT NULL,
    [CO_TYP_LIBRT] varchar(1) NOT NULL,
    [VA_TYP_LIBRT] int NOT NULL);

-- A variation detail of rates (its effective date), tied to a product under a detail code
-- (CA: premium rates, FRAIS: policy fees, ...).
CREATE TABLE [dbo].[IPAT1002_DETL_VARTN_TA] (
    [ID_DETL_VARTN_TA] int NOT NULL PRIMARY KEY,
    [DA_DEBUT_EFCTI] date NOT NULL);

CREATE TABLE [dbo].[IPAT1003_DETL_VARTN_PRODT] (
    [ID_PRODT] int NOT NULL REFERENCES [dbo].[IPAT1001_PRODT] ([ID_PRODT]),
    [ID_DETL_VARTN_TA] int NOT NULL REFERENCES [dbo].[IPAT1002_DETL_VARTN_TA] ([ID_DETL_VARTN_TA]),
    [CO_DETL_VARTN_PRODT] varchar(10) NOT NULL);

-- A rate row: its effective date, the issue age and the variation elements (EV1 sex, EV2 smoker,
-- EV3 rate category, ... as each product's variation elements say).
CREATE TABLE [dbo].[IPAT1006_TA_PRODT] (
    [ID_TA_PRODT] int NOT NULL PRIMARY KEY,
    [DA_DEBUT_EFCTI] date NOT NULL,
    [VA_AGE] int NOT NULL,
    [VA_ELMNT_VARTN_1] int NULL,
    [VA_ELMNT_VARTN_2] int NULL,
    [VA_ELMNT_VARTN_3] int NULL,
    [VA_ELMNT_VARTN_4] int NULL,
    [VA_ELMNT_VARTN_5] int NULL,
    [VA_ELMNT_VARTN_6] int NULL);

-- The tiers of a variation detail: a rate row applies up to an amount of insurance.
CREATE TABLE [dbo].[IPAT1005_PALIER] (
    [ID_TA_PRODT] int NOT NULL REFERENCES [dbo].[IPAT1006_TA_PRODT] ([ID_TA_PRODT]),
    [ID_DETL_VARTN_TA] int NOT NULL REFERENCES [dbo].[IPAT1002_DETL_VARTN_TA] ([ID_DETL_VARTN_TA]),
    [MO_MAXM_PALR] decimal(15, 2) NOT NULL);

-- The rates of a rate row by rate type (COI, FBASE, ...): TA_DUREE_n is the rate of year n (or of
-- age n, for the readers that take the column of the issue age).
CREATE TABLE [dbo].[IPAT1007_DETL_TA_PRODT] (
    [ID_TA_PRODT] int NOT NULL REFERENCES [dbo].[IPAT1006_TA_PRODT] ([ID_TA_PRODT]),
    [CO_TYP_TA_PRODT] varchar(10) NOT NULL,
    [TA_DUREE_0] decimal(18, 6) NULL,
    [TA_DUREE_1] decimal(18, 6) NULL,
    [TA_DUREE_2] decimal(18, 6) NULL,
    [TA_DUREE_3] decimal(18, 6) NULL,
    [TA_DUREE_4] decimal(18, 6) NULL,
    [TA_DUREE_5] decimal(18, 6) NULL,
    [TA_DUREE_6] decimal(18, 6) NULL,
    [TA_DUREE_7] decimal(18, 6) NULL,
    [TA_DUREE_8] decimal(18, 6) NULL,
    [TA_DUREE_9] decimal(18, 6) NULL,
    [TA_DUREE_10] decimal(18, 6) NULL,
    [TA_DUREE_11] decimal(18, 6) NULL,
    [TA_DUREE_12] decimal(18, 6) NULL,
    [TA_DUREE_13] decimal(18, 6) NULL,
    [TA_DUREE_14] decimal(18, 6) NULL,
    [TA_DUREE_15] decimal(18, 6) NULL,
    [TA_DUREE_16] decimal(18, 6) NULL,
    [TA_DUREE_17] decimal(18, 6) NULL,
    [TA_DUREE_18] decimal(18, 6) NULL,
    [TA_DUREE_19] decimal(18, 6) NULL,
    [TA_DUREE_20] decimal(18, 6) NULL,
    [TA_DUREE_21] decimal(18, 6) NULL,
    [TA_DUREE_22] decimal(18, 6) NULL,
    [TA_DUREE_23] decimal(18, 6) NULL,
    [TA_DUREE_24] decimal(18, 6) NULL,
    [TA_DUREE_25] decimal(18, 6) NULL,
    [TA_DUREE_26] decimal(18, 6) NULL,
    [TA_DUREE_27] decimal(18, 6) NULL,
    [TA_DUREE_28] decimal(18, 6) NULL,
    [TA_DUREE_29] decimal(18, 6) NULL,
    [TA_DUREE_30] decimal(18, 6) NULL,
    [TA_DUREE_31] decimal(18, 6) NULL,
    [TA_DUREE_32] decimal(18, 6) NULL,
    [TA_DUREE_33] decimal(18, 6) NULL,
    [TA_DUREE_34] decimal(18, 6) NULL,
    [TA_DUREE_35] decimal(18, 6) NULL,
    [TA_DUREE_36] decimal(18, 6) NULL,
    [TA_DUREE_37] decimal(18, 6) NULL,
    [TA_DUREE_38] decimal(18, 6) NULL,
    [TA_DUREE_39] decimal(18, 6) NULL,
    [TA_DUREE_40] decimal(18, 6) NULL,
    [TA_DUREE_41] decimal(18, 6) NULL,
    [TA_DUREE_42] decimal(18, 6) NULL,
    [TA_DUREE_43] decimal(18, 6) NULL,
    [TA_DUREE_44] decimal(18, 6) NULL,
    [TA_DUREE_45] decimal(18, 6) NULL,
    [TA_DUREE_46] decimal(18, 6) NULL,
    [TA_DUREE_47] decimal(18, 6) NULL,
    [TA_DUREE_48] decimal(18, 6) NULL,
    [TA_DUREE_49] decimal(18, 6) NULL,
    [TA_DUREE_50] decimal(18, 6) NULL,
    [TA_DUREE_51] decimal(18, 6) NULL,
    [TA_DUREE_52] decimal(18, 6) NULL,
    [TA_DUREE_53] decimal(18, 6) NULL,
    [TA_DUREE_54] decimal(18, 6) NULL,
    [TA_DUREE_55] decimal(18, 6) NULL,
    [TA_DUREE_56] decimal(18, 6) NULL,
    [TA_DUREE_57] decimal(18, 6) NULL,
    [TA_DUREE_58] decimal(18, 6) NULL,
    [TA_DUREE_59] decimal(18, 6) NULL,
    [TA_DUREE_60] decimal(18, 6) NULL,
    [TA_DUREE_61] decimal(18, 6) NULL,
    [TA_DUREE_62] decimal(18, 6) NULL,
    [TA_DUREE_63] decimal(18, 6) NULL,
    [TA_DUREE_64] decimal(18, 6) NULL,
    [TA_DUREE_65] decimal(18, 6) NULL,
    [TA_DUREE_66] decimal(18, 6) NULL,
    [TA_DUREE_67] decimal(18, 6) NULL,
    [TA_DUREE_68] decimal(18, 6) NULL,
    [TA_DUREE_69] decimal(18, 6) NULL,
    [TA_DUREE_70] decimal(18, 6) NULL,
    [TA_DUREE_71] decimal(18, 6) NULL,
    [TA_DUREE_72] decimal(18, 6) NULL,
    [TA_DUREE_73] decimal(18, 6) NULL,
    [TA_DUREE_74] decimal(18, 6) NULL,
    [TA_DUREE_75] decimal(18, 6) NULL,
    [TA_DUREE_76] decimal(18, 6) NULL,
    [TA_DUREE_77] decimal(18, 6) NULL,
    [TA_DUREE_78] decimal(18, 6) NULL,
    [TA_DUREE_79] decimal(18, 6) NULL,
    [TA_DUREE_80] decimal(18, 6) NULL,
    [TA_DUREE_81] decimal(18, 6) NULL,
    [TA_DUREE_82] decimal(18, 6) NULL,
    [TA_DUREE_83] decimal(18, 6) NULL,
    [TA_DUREE_84] decimal(18, 6) NULL,
    [TA_DUREE_85] decimal(18, 6) NULL,
    [TA_DUREE_86] decimal(18, 6) NULL,
    [TA_DUREE_87] decimal(18, 6) NULL,
    [TA_DUREE_88] decimal(18, 6) NULL,
    [TA_DUREE_89] decimal(18, 6) NULL,
    [TA_DUREE_90] decimal(18, 6) NULL,
    [TA_DUREE_91] decimal(18, 6) NULL,
    [TA_DUREE_92] decimal(18, 6) NULL,
    [TA_DUREE_93] decimal(18, 6) NULL,
    [TA_DUREE_94] decimal(18, 6) NULL,
    [TA_DUREE_95] decimal(18, 6) NULL,
    [TA_DUREE_96] decimal(18, 6) NULL,
    [TA_DUREE_97] decimal(18, 6) NULL,
    [TA_DUREE_98] decimal(18, 6) NULL,
    [TA_DUREE_99] decimal(18, 6) NULL,
    [TA_DUREE_100] decimal(18, 6) NULL);

-- Mortality (QX per 1000) by age, sex and smoker status, by year from that age.
CREATE TABLE [dbo].[IPAT1008_TA_MORTL] (
    [VA_AGE] int NOT NULL,
    [CO_SEXE] int NOT NULL,
    [CO_FUMR] int NOT NULL,
    [TA_DUREE_0] decimal(18, 6) NULL,
    [TA_DUREE_1] decimal(18, 6) NULL,
    [TA_DUREE_2] decimal(18, 6) NULL,
    [TA_DUREE_3] decimal(18, 6) NULL,
    [TA_DUREE_4] decimal(18, 6) NULL,
    [TA_DUREE_5] decimal(18, 6) NULL,
    [TA_DUREE_6] decimal(18, 6) NULL,
    [TA_DUREE_7] decimal(18, 6) NULL,
    [TA_DUREE_8] decimal(18, 6) NULL,
    [TA_DUREE_9] decimal(18, 6) NULL,
    [TA_DUREE_10] decimal(18, 6) NULL,
    [TA_DUREE_11] decimal(18, 6) NULL,
    [TA_DUREE_12] decimal(18, 6) NULL,
    [TA_DUREE_13] decimal(18, 6) NULL,
    [TA_DUREE_14] decimal(18, 6) NULL,
    [TA_DUREE_15] decimal(18, 6) NULL,
    [TA_DUREE_16] decimal(18, 6) NULL,
    [TA_DUREE_17] decimal(18, 6) NULL,
    [TA_DUREE_18] decimal(18, 6) NULL,
    [TA_DUREE_19] decimal(18, 6) NULL,
    [TA_DUREE_20] decimal(18, 6) NULL,
    [TA_DUREE_21] decimal(18, 6) NULL,
    [TA_DUREE_22] decimal(18, 6) NULL,
    [TA_DUREE_23] decimal(18, 6) NULL,
    [TA_DUREE_24] decimal(18, 6) NULL,
    [TA_DUREE_25] decimal(18, 6) NULL,
    [TA_DUREE_26] decimal(18, 6) NULL,
    [TA_DUREE_27] decimal(18, 6) NULL,
    [TA_DUREE_28] decimal(18, 6) NULL,
    [TA_DUREE_29] decimal(18, 6) NULL,
    [TA_DUREE_30] decimal(18, 6) NULL,
    [TA_DUREE_31] decimal(18, 6) NULL,
    [TA_DUREE_32] decimal(18, 6) NULL,
    [TA_DUREE_33] decimal(18, 6) NULL,
    [TA_DUREE_34] decimal(18, 6) NULL,
    [TA_DUREE_35] decimal(18, 6) NULL,
    [TA_DUREE_36] decimal(18, 6) NULL,
    [TA_DUREE_37] decimal(18, 6) NULL,
    [TA_DUREE_38] decimal(18, 6) NULL,
    [TA_DUREE_39] decimal(18, 6) NULL,
    [TA_DUREE_40] decimal(18, 6) NULL,
    [TA_DUREE_41] decimal(18, 6) NULL,
    [TA_DUREE_42] decimal(18, 6) NULL,
    [TA_DUREE_43] decimal(18, 6) NULL,
    [TA_DUREE_44] decimal(18, 6) NULL,
    [TA_DUREE_45] decimal(18, 6) NULL,
    [TA_DUREE_46] decimal(18, 6) NULL,
    [TA_DUREE_47] decimal(18, 6) NULL,
    [TA_DUREE_48] decimal(18, 6) NULL,
    [TA_DUREE_49] decimal(18, 6) NULL,
    [TA_DUREE_50] decimal(18, 6) NULL,
    [TA_DUREE_51] decimal(18, 6) NULL,
    [TA_DUREE_52] decimal(18, 6) NULL,
    [TA_DUREE_53] decimal(18, 6) NULL,
    [TA_DUREE_54] decimal(18, 6) NULL,
    [TA_DUREE_55] decimal(18, 6) NULL,
    [TA_DUREE_56] decimal(18, 6) NULL,
    [TA_DUREE_57] decimal(18, 6) NULL,
    [TA_DUREE_58] decimal(18, 6) NULL,
    [TA_DUREE_59] decimal(18, 6) NULL,
    [TA_DUREE_60] decimal(18, 6) NULL,
    [TA_DUREE_61] decimal(18, 6) NULL,
    [TA_DUREE_62] decimal(18, 6) NULL,
    [TA_DUREE_63] decimal(18, 6) NULL,
    [TA_DUREE_64] decimal(18, 6) NULL,
    [TA_DUREE_65] decimal(18, 6) NULL,
    [TA_DUREE_66] decimal(18, 6) NULL,
    [TA_DUREE_67] decimal(18, 6) NULL,
    [TA_DUREE_68] decimal(18, 6) NULL,
    [TA_DUREE_69] decimal(18, 6) NULL,
    [TA_DUREE_70] decimal(18, 6) NULL,
    [TA_DUREE_71] decimal(18, 6) NULL,
    [TA_DUREE_72] decimal(18, 6) NULL,
    [TA_DUREE_73] decimal(18, 6) NULL,
    [TA_DUREE_74] decimal(18, 6) NULL,
    [TA_DUREE_75] decimal(18, 6) NULL,
    [TA_DUREE_76] decimal(18, 6) NULL,
    [TA_DUREE_77] decimal(18, 6) NULL,
    [TA_DUREE_78] decimal(18, 6) NULL,
    [TA_DUREE_79] decimal(18, 6) NULL,
    [TA_DUREE_80] decimal(18, 6) NULL,
    [TA_DUREE_81] decimal(18, 6) NULL,
    [TA_DUREE_82] decimal(18, 6) NULL,
    [TA_DUREE_83] decimal(18, 6) NULL,
    [TA_DUREE_84] decimal(18, 6) NULL,
    [TA_DUREE_85] decimal(18, 6) NULL,
    [TA_DUREE_86] decimal(18, 6) NULL,
    [TA_DUREE_87] decimal(18, 6) NULL,
    [TA_DUREE_88] decimal(18, 6) NULL,
    [TA_DUREE_89] decimal(18, 6) NULL,
    [TA_DUREE_90] decimal(18, 6) NULL,
    [TA_DUREE_91] decimal(18, 6) NULL,
    [TA_DUREE_92] decimal(18, 6) NULL,
    [TA_DUREE_93] decimal(18, 6) NULL,
    [TA_DUREE_94] decimal(18, 6) NULL,
    [TA_DUREE_95] decimal(18, 6) NULL,
    [TA_DUREE_96] decimal(18, 6) NULL,
    [TA_DUREE_97] decimal(18, 6) NULL,
    [TA_DUREE_98] decimal(18, 6) NULL,
    [TA_DUREE_99] decimal(18, 6) NULL,
    [TA_DUREE_100] decimal(18, 6) NULL,
    [TA_DUREE_101] decimal(18, 6) NULL,
    [TA_DUREE_102] decimal(18, 6) NULL,
    [TA_DUREE_103] decimal(18, 6) NULL,
    [TA_DUREE_104] decimal(18, 6) NULL,
    [TA_DUREE_105] decimal(18, 6) NULL,
    [TA_DUREE_106] decimal(18, 6) NULL,
    [TA_DUREE_107] decimal(18, 6) NULL,
    [TA_DUREE_108] decimal(18, 6) NULL,
    [TA_DUREE_109] decimal(18, 6) NULL,
    [TA_DUREE_110] decimal(18, 6) NULL,
    [TA_DUREE_111] decimal(18, 6) NULL,
    [TA_DUREE_112] decimal(18, 6) NULL,
    [TA_DUREE_113] decimal(18, 6) NULL,
    [TA_DUREE_114] decimal(18, 6) NULL,
    [TA_DUREE_115] decimal(18, 6) NULL,
    [TA_DUREE_116] decimal(18, 6) NULL,
    [TA_DUREE_117] decimal(18, 6) NULL,
    [TA_DUREE_118] decimal(18, 6) NULL,
    [TA_DUREE_119] decimal(18, 6) NULL,
    [TA_DUREE_120] decimal(18, 6) NULL);

-- Product values (surrender values, dividends, ...) by detail type, sex, smoker status and age.
CREATE TABLE [dbo].[IPAT1009_DETL_VA_PRODT] (
    [ID_DETL_VA_PRODT] int NOT NULL PRIMARY KEY,
    [CO_TYP_DETL_VA_PRODT] varchar(10) NOT NULL,
    [CO_SEXE] int NULL,
    [CO_FUMR] int NULL,
    [VA_AGE] int NULL,
    [DA_DEBUT_EFCTI] date NOT NULL,
    [TA_DUREE_0] decimal(18, 6) NULL,
    [TA_DUREE_1] decimal(18, 6) NULL,
    [TA_DUREE_2] decimal(18, 6) NULL,
    [TA_DUREE_3] decimal(18, 6) NULL,
    [TA_DUREE_4] decimal(18, 6) NULL,
    [TA_DUREE_5] decimal(18, 6) NULL,
    [TA_DUREE_6] decimal(18, 6) NULL,
    [TA_DUREE_7] decimal(18, 6) NULL,
    [TA_DUREE_8] decimal(18, 6) NULL,
    [TA_DUREE_9] decimal(18, 6) NULL,
    [TA_DUREE_10] decimal(18, 6) NULL,
    [TA_DUREE_11] decimal(18, 6) NULL,
    [TA_DUREE_12] decimal(18, 6) NULL,
    [TA_DUREE_13] decimal(18, 6) NULL,
    [TA_DUREE_14] decimal(18, 6) NULL,
    [TA_DUREE_15] decimal(18, 6) NULL,
    [TA_DUREE_16] decimal(18, 6) NULL,
    [TA_DUREE_17] decimal(18, 6) NULL,
    [TA_DUREE_18] decimal(18, 6) NULL,
    [TA_DUREE_19] decimal(18, 6) NULL,
    [TA_DUREE_20] decimal(18, 6) NULL,
    [TA_DUREE_21] decimal(18, 6) NULL,
    [TA_DUREE_22] decimal(18, 6) NULL,
    [TA_DUREE_23] decimal(18, 6) NULL,
    [TA_DUREE_24] decimal(18, 6) NULL,
    [TA_DUREE_25] decimal(18, 6) NULL,
    [TA_DUREE_26] decimal(18, 6) NULL,
    [TA_DUREE_27] decimal(18, 6) NULL,
    [TA_DUREE_28] decimal(18, 6) NULL,
    [TA_DUREE_29] decimal(18, 6) NULL,
    [TA_DUREE_30] decimal(18, 6) NULL,
    [TA_DUREE_31] decimal(18, 6) NULL,
    [TA_DUREE_32] decimal(18, 6) NULL,
    [TA_DUREE_33] decimal(18, 6) NULL,
    [TA_DUREE_34] decimal(18, 6) NULL,
    [TA_DUREE_35] decimal(18, 6) NULL,
    [TA_DUREE_36] decimal(18, 6) NULL,
    [TA_DUREE_37] decimal(18, 6) NULL,
    [TA_DUREE_38] decimal(18, 6) NULL,
    [TA_DUREE_39] decimal(18, 6) NULL,
    [TA_DUREE_40] decimal(18, 6) NULL,
    [TA_DUREE_41] decimal(18, 6) NULL,
    [TA_DUREE_42] decimal(18, 6) NULL,
    [TA_DUREE_43] decimal(18, 6) NULL,
    [TA_DUREE_44] decimal(18, 6) NULL,
    [TA_DUREE_45] decimal(18, 6) NULL,
    [TA_DUREE_46] decimal(18, 6) NULL,
    [TA_DUREE_47] decimal(18, 6) NULL,
    [TA_DUREE_48] decimal(18, 6) NULL,
    [TA_DUREE_49] decimal(18, 6) NULL,
    [TA_DUREE_50] decimal(18, 6) NULL,
    [TA_DUREE_51] decimal(18, 6) NULL,
    [TA_DUREE_52] decimal(18, 6) NULL,
    [TA_DUREE_53] decimal(18, 6) NULL,
    [TA_DUREE_54] decimal(18, 6) NULL,
    [TA_DUREE_55] decimal(18, 6) NULL,
    [TA_DUREE_56] decimal(18, 6) NULL,
    [TA_DUREE_57] decimal(18, 6) NULL,
    [TA_DUREE_58] decimal(18, 6) NULL,
    [TA_DUREE_59] decimal(18, 6) NULL,
    [TA_DUREE_60] decimal(18, 6) NULL,
    [TA_DUREE_61] decimal(18, 6) NULL,
    [TA_DUREE_62] decimal(18, 6) NULL,
    [TA_DUREE_63] decimal(18, 6) NULL,
    [TA_DUREE_64] decimal(18, 6) NULL,
    [TA_DUREE_65] decimal(18, 6) NULL,
    [TA_DUREE_66] decimal(18, 6) NULL,
    [TA_DUREE_67] decimal(18, 6) NULL,
    [TA_DUREE_68] decimal(18, 6) NULL,
    [TA_DUREE_69] decimal(18, 6) NULL,
    [TA_DUREE_70] decimal(18, 6) NULL,
    [TA_DUREE_71] decimal(18, 6) NULL,
    [TA_DUREE_72] decimal(18, 6) NULL,
    [TA_DUREE_73] decimal(18, 6) NULL,
    [TA_DUREE_74] decimal(18, 6) NULL,
    [TA_DUREE_75] decimal(18, 6) NULL,
    [TA_DUREE_76] decimal(18, 6) NULL,
    [TA_DUREE_77] decimal(18, 6) NULL,
    [TA_DUREE_78] decimal(18, 6) NULL,
    [TA_DUREE_79] decimal(18, 6) NULL,
    [TA_DUREE_80] decimal(18, 6) NULL,
    [TA_DUREE_81] decimal(18, 6) NULL,
    [TA_DUREE_82] decimal(18, 6) NULL,
    [TA_DUREE_83] decimal(18, 6) NULL,
    [TA_DUREE_84] decimal(18, 6) NULL,
    [TA_DUREE_85] decimal(18, 6) NULL,
    [TA_DUREE_86] decimal(18, 6) NULL,
    [TA_DUREE_87] decimal(18, 6) NULL,
    [TA_DUREE_88] decimal(18, 6) NULL,
    [TA_DUREE_89] decimal(18, 6) NULL,
    [TA_DUREE_90] decimal(18, 6) NULL,
    [TA_DUREE_91] decimal(18, 6) NULL,
    [TA_DUREE_92] decimal(18, 6) NULL,
    [TA_DUREE_93] decimal(18, 6) NULL,
    [TA_DUREE_94] decimal(18, 6) NULL,
    [TA_DUREE_95] decimal(18, 6) NULL,
    [TA_DUREE_96] decimal(18, 6) NULL,
    [TA_DUREE_97] decimal(18, 6) NULL,
    [TA_DUREE_98] decimal(18, 6) NULL,
    [TA_DUREE_99] decimal(18, 6) NULL,
    [TA_DUREE_100] decimal(18, 6) NULL);

CREATE TABLE [dbo].[IPAT1004_VA_PRODT] (
    [ID_PRODT] int NOT NULL REFERENCES [dbo].[IPAT1001_PRODT] ([ID_PRODT]),
    [ID_DETL_VA_PRODT] int NOT NULL REFERENCES [dbo].[IPAT1009_DETL_VA_PRODT] ([ID_DETL_VA_PRODT]));

-- Premium tax rate (%, times 100000 as 027 reads it) by province (Jurisdiction tc).
CREATE TABLE [dbo].[IPAT1010_TAUX_TAXE] (
    [CO_PROVN] int NOT NULL,
    [DA_DEBUT_EFECT] date NOT NULL,
    [VA_TAUX] decimal(15, 4) NOT NULL);

-- Surrender charge (%) on the funds by policy year.
CREATE TABLE [dbo].[IPAT1011_TAUX_FRAIS_RACHT_FOND] (
    [DA_DEBUT_EFECT] date NOT NULL,
    [TA_DUREE_1] decimal(9, 4) NULL,
    [TA_DUREE_2] decimal(9, 4) NULL,
    [TA_DUREE_3] decimal(9, 4) NULL,
    [TA_DUREE_4] decimal(9, 4) NULL,
    [TA_DUREE_5] decimal(9, 4) NULL,
    [TA_DUREE_6] decimal(9, 4) NULL,
    [TA_DUREE_7] decimal(9, 4) NULL,
    [TA_DUREE_8] decimal(9, 4) NULL,
    [TA_DUREE_9] decimal(9, 4) NULL,
    [TA_DUREE_10] decimal(9, 4) NULL,
    [TA_DUREE_11] decimal(9, 4) NULL,
    [TA_DUREE_12] decimal(9, 4) NULL,
    [TA_DUREE_13] decimal(9, 4) NULL,
    [TA_DUREE_14] decimal(9, 4) NULL,
    [TA_DUREE_15] decimal(9, 4) NULL,
    [TA_DUREE_16] decimal(9, 4) NULL,
    [TA_DUREE_17] decimal(9, 4) NULL,
    [TA_DUREE_18] decimal(9, 4) NULL,
    [TA_DUREE_19] decimal(9, 4) NULL,
    [TA_DUREE_20] decimal(9, 4) NULL,
    [TA_DUREE_21] decimal(9, 4) NULL,
    [TA_DUREE_22] decimal(9, 4) NULL,
    [TA_DUREE_23] decimal(9, 4) NULL,
    [TA_DUREE_24] decimal(9, 4) NULL,
    [TA_DUREE_25] decimal(9, 4) NULL,
    [TA_DUREE_26] decimal(9, 4) NULL,
    [TA_DUREE_27] decimal(9, 4) NULL,
    [TA_DUREE_28] decimal(9, 4) NULL,
    [TA_DUREE_29] decimal(9, 4) NULL,
    [TA_DUREE_30] decimal(9, 4) NULL,
    [TA_DUREE_31] decimal(9, 4) NULL,
    [TA_DUREE_32] decimal(9, 4) NULL,
    [TA_DUREE_33] decimal(9, 4) NULL,
    [TA_DUREE_34] decimal(9, 4) NULL,
    [TA_DUREE_35] decimal(9, 4) NULL,
    [TA_DUREE_36] decimal(9, 4) NULL,
    [TA_DUREE_37] decimal(9, 4) NULL,
    [TA_DUREE_38] decimal(9, 4) NULL,
    [TA_DUREE_39] decimal(9, 4) NULL,
    [TA_DUREE_40] decimal(9, 4) NULL,
    [TA_DUREE_41] decimal(9, 4) NULL,
    [TA_DUREE_42] decimal(9, 4) NULL,
    [TA_DUREE_43] decimal(9, 4) NULL,
    [TA_DUREE_44] decimal(9, 4) NULL,
    [TA_DUREE_45] decimal(9, 4) NULL,
    [TA_DUREE_46] decimal(9, 4) NULL,
    [TA_DUREE_47] decimal(9, 4) NULL,
    [TA_DUREE_48] decimal(9, 4) NULL,
    [TA_DUREE_49] decimal(9, 4) NULL,
    [TA_DUREE_50] decimal(9, 4) NULL,
    [TA_DUREE_51] decimal(9, 4) NULL,
    [TA_DUREE_52] decimal(9, 4) NULL,
    [TA_DUREE_53] decimal(9, 4) NULL,
    [TA_DUREE_54] decimal(9, 4) NULL,
    [TA_DUREE_55] decimal(9, 4) NULL,
    [TA_DUREE_56] decimal(9, 4) NULL,
    [TA_DUREE_57] decimal(9, 4) NULL,
    [TA_DUREE_58] decimal(9, 4) NULL,
    [TA_DUREE_59] decimal(9, 4) NULL,
    [TA_DUREE_60] decimal(9, 4) NULL,
    [TA_DUREE_61] decimal(9, 4) NULL,
    [TA_DUREE_62] decimal(9, 4) NULL,
    [TA_DUREE_63] decimal(9, 4) NULL,
    [TA_DUREE_64] decimal(9, 4) NULL,
    [TA_DUREE_65] decimal(9, 4) NULL,
    [TA_DUREE_66] decimal(9, 4) NULL,
    [TA_DUREE_67] decimal(9, 4) NULL,
    [TA_DUREE_68] decimal(9, 4) NULL,
    [TA_DUREE_69] decimal(9, 4) NULL,
    [TA_DUREE_70] decimal(9, 4) NULL,
    [TA_DUREE_71] decimal(9, 4) NULL,
    [TA_DUREE_72] decimal(9, 4) NULL,
    [TA_DUREE_73] decimal(9, 4) NULL,
    [TA_DUREE_74] decimal(9, 4) NULL,
    [TA_DUREE_75] decimal(9, 4) NULL,
    [TA_DUREE_76] decimal(9, 4) NULL,
    [TA_DUREE_77] decimal(9, 4) NULL,
    [TA_DUREE_78] decimal(9, 4) NULL,
    [TA_DUREE_79] decimal(9, 4) NULL,
    [TA_DUREE_80] decimal(9, 4) NULL,
    [TA_DUREE_81] decimal(9, 4) NULL,
    [TA_DUREE_82] decimal(9, 4) NULL,
    [TA_DUREE_83] decimal(9, 4) NULL,
    [TA_DUREE_84] decimal(9, 4) NULL,
    [TA_DUREE_85] decimal(9, 4) NULL,
    [TA_DUREE_86] decimal(9, 4) NULL,
    [TA_DUREE_87] decimal(9, 4) NULL,
    [TA_DUREE_88] decimal(9, 4) NULL,
    [TA_DUREE_89] decimal(9, 4) NULL,
    [TA_DUREE_90] decimal(9, 4) NULL,
    [TA_DUREE_91] decimal(9, 4) NULL,
    [TA_DUREE_92] decimal(9, 4) NULL,
    [TA_DUREE_93] decimal(9, 4) NULL,
    [TA_DUREE_94] decimal(9, 4) NULL,
    [TA_DUREE_95] decimal(9, 4) NULL,
    [TA_DUREE_96] decimal(9, 4) NULL,
    [TA_DUREE_97] decimal(9, 4) NULL,
    [TA_DUREE_98] decimal(9, 4) NULL,
    [TA_DUREE_99] decimal(9, 4) NULL,
    [TA_DUREE_100] decimal(9, 4) NULL);

-- Maximum annuity by product family and income bracket.
CREATE TABLE [dbo].[IPAT1012_RENTE_MAXIMALE] (
    [CO_FAML_PRODT] int NOT NULL,
    [MO_TRANC_REVN] int NOT NULL,
    [MO_RENTE_MAXML] int NOT NULL,
    [MO_RENTE_MAXML_REGRP_CONTR] int NOT NULL,
    [MO_RENTE_ASURN_EMPLO] int NOT NULL);

-- The catalog's version (TestController.TesterSelectIpa).
CREATE TABLE [dbo].[IPAT9901_VERSN_ENVIR] (
    [NO_VERSN] varchar(20) NOT NULL,
    [DE_DEMND] varchar(200) NOT NULL);


-- Platform 1037400002 (universal life): 10-year term VT10I, version 1, rates by issue age (VA_AGE),
-- sex (EV1), smoker status (EV2) and rate category (EV3: the underwriting class the site sends, 21
-- regular non-smoker and 20 regular smoker), by year (TA_DUREE_n, +3 % a year).
INSERT INTO [dbo].[IPAT1001_PRODT] ([ID_PRODT], [CO_PRODT], [VERSN], [DA_DEBUT_EFCTI], [VA_FACT_MODAL], [VA_UNITE_ASURN], [CO_TYP_EXPIR], [VA_TYP_EXPIR], [CO_TYP_LIBRT], [VA_TYP_LIBRT]) VALUES
    (2, 'VT10I', '1', '2000-01-01', 0.0875, 1000, 'A', 10, '0', 0);
INSERT INTO [dbo].[IPAT1002_DETL_VARTN_TA] ([ID_DETL_VARTN_TA], [DA_DEBUT_EFCTI]) VALUES (21, '2000-01-01');
INSERT INTO [dbo].[IPAT1003_DETL_VARTN_PRODT] ([ID_PRODT], [ID_DETL_VARTN_TA], [CO_DETL_VARTN_PRODT]) VALUES (2, 21, 'CA');
INSERT INTO [dbo].[IPAT1006_TA_PRODT] ([ID_TA_PRODT], [DA_DEBUT_EFCTI], [VA_AGE], [VA_ELMNT_VARTN_1], [VA_ELMNT_VARTN_2], [VA_ELMNT_VARTN_3])
SELECT 200000 + a.age * 100 + s.co * 10 + f.co * 3 + c.co, '2000-01-01', a.age, s.co, f.co, c.co
  FROM (SELECT z.n * 10 + u.n AS age FROM (VALUES (0), (1), (2), (3), (4), (5), (6), (7), (8), (9)) AS u(n) CROSS JOIN (VALUES (0), (1), (2), (3), (4), (5), (6), (7), (8), (9), (10)) AS z(n) WHERE z.n * 10 + u.n <= 100) AS a CROSS JOIN (VALUES (1, 1.0), (2, 0.8)) AS s(co, f) CROSS JOIN (VALUES (1, 1.0), (2, 1.8)) AS f(co, f) CROSS JOIN (VALUES (21, 1.0), (20, 1.0)) AS c(co, f);
INSERT INTO [dbo].[IPAT1005_PALIER] ([ID_TA_PRODT], [ID_DETL_VARTN_TA], [MO_MAXM_PALR]) SELECT [ID_TA_PRODT], 21, 99999999 FROM [dbo].[IPAT1006_TA_PRODT] WHERE [ID_TA_PRODT] >= 200000 AND [ID_TA_PRODT] < 300000;
-- COI per 1000 (times 100000) in year 1: (0.50 + 0.004 x age^2) x sex, smoker and category factors.
INSERT INTO [dbo].[IPAT1007_DETL_TA_PRODT] ([ID_TA_PRODT], [CO_TYP_TA_PRODT], TA_DUREE_0, TA_DUREE_1, TA_DUREE_2, TA_DUREE_3, TA_DUREE_4, TA_DUREE_5, TA_DUREE_6, TA_DUREE_7, TA_DUREE_8, TA_DUREE_9, TA_DUREE_10, TA_DUREE_11, TA_DUREE_12, TA_DUREE_13, TA_DUREE_14, TA_DUREE_15, TA_DUREE_16, TA_DUREE_17, TA_DUREE_18, TA_DUREE_19, TA_DUREE_20, TA_DUREE_21, TA_DUREE_22, TA_DUREE_23, TA_DUREE_24, TA_DUREE_25, TA_DUREE_26, TA_DUREE_27, TA_DUREE_28, TA_DUREE_29, TA_DUREE_30, TA_DUREE_31, TA_DUREE_32, TA_DUREE_33, TA_DUREE_34, TA_DUREE_35, TA_DUREE_36, TA_DUREE_37, TA_DUREE_38, TA_DUREE_39, TA_DUREE_40, TA_DUREE_41, TA_DUREE_42, TA_DUREE_43, TA_DUREE_44, TA_DUREE_45, TA_DUREE_46, TA_DUREE_47, TA_DUREE_48, TA_DUREE_49, TA_DUREE_50, TA_DUREE_51, TA_DUREE_52, TA_DUREE_53, TA_DUREE_54, TA_DUREE_55, TA_DUREE_56, TA_DUREE_57, TA_DUREE_58, TA_DUREE_59, TA_DUREE_60, TA_DUREE_61, TA_DUREE_62, TA_DUREE_63, TA_DUREE_64, TA_DUREE_65, TA_DUREE_66, TA_DUREE_67, TA_DUREE_68, TA_DUREE_69, TA_DUREE_70, TA_DUREE_71, TA_DUREE_72, TA_DUREE_73, TA_DUREE_74, TA_DUREE_75, TA_DUREE_76, TA_DUREE_77, TA_DUREE_78, TA_DUREE_79, TA_DUREE_80, TA_DUREE_81, TA_DUREE_82, TA_DUREE_83, TA_DUREE_84, TA_DUREE_85, TA_DUREE_86, TA_DUREE_87, TA_DUREE_88, TA_DUREE_89, TA_DUREE_90, TA_DUREE_91, TA_DUREE_92, TA_DUREE_93, TA_DUREE_94, TA_DUREE_95, TA_DUREE_96, TA_DUREE_97, TA_DUREE_98, TA_DUREE_99, TA_DUREE_100)
SELECT t.id, 'COI', ROUND(t.v * 100 / 100, 0), ROUND(t.v * 103 / 100, 0), ROUND(t.v * 106 / 100, 0), ROUND(t.v * 109 / 100, 0), ROUND(t.v * 112 / 100, 0), ROUND(t.v * 115 / 100, 0), ROUND(t.v * 118 / 100, 0), ROUND(t.v * 121 / 100, 0), ROUND(t.v * 124 / 100, 0), ROUND(t.v * 127 / 100, 0), ROUND(t.v * 130 / 100, 0), ROUND(t.v * 133 / 100, 0), ROUND(t.v * 136 / 100, 0), ROUND(t.v * 139 / 100, 0), ROUND(t.v * 142 / 100, 0), ROUND(t.v * 145 / 100, 0), ROUND(t.v * 148 / 100, 0), ROUND(t.v * 151 / 100, 0), ROUND(t.v * 154 / 100, 0), ROUND(t.v * 157 / 100, 0), ROUND(t.v * 160 / 100, 0), ROUND(t.v * 163 / 100, 0), ROUND(t.v * 166 / 100, 0), ROUND(t.v * 169 / 100, 0), ROUND(t.v * 172 / 100, 0), ROUND(t.v * 175 / 100, 0), ROUND(t.v * 178 / 100, 0), ROUND(t.v * 181 / 100, 0), ROUND(t.v * 184 / 100, 0), ROUND(t.v * 187 / 100, 0), ROUND(t.v * 190 / 100, 0), ROUND(t.v * 193 / 100, 0), ROUND(t.v * 196 / 100, 0), ROUND(t.v * 199 / 100, 0), ROUND(t.v * 202 / 100, 0), ROUND(t.v * 205 / 100, 0), ROUND(t.v * 208 / 100, 0), ROUND(t.v * 211 / 100, 0), ROUND(t.v * 214 / 100, 0), ROUND(t.v * 217 / 100, 0), ROUND(t.v * 220 / 100, 0), ROUND(t.v * 223 / 100, 0), ROUND(t.v * 226 / 100, 0), ROUND(t.v * 229 / 100, 0), ROUND(t.v * 232 / 100, 0), ROUND(t.v * 235 / 100, 0), ROUND(t.v * 238 / 100, 0), ROUND(t.v * 241 / 100, 0), ROUND(t.v * 244 / 100, 0), ROUND(t.v * 247 / 100, 0), ROUND(t.v * 250 / 100, 0), ROUND(t.v * 253 / 100, 0), ROUND(t.v * 256 / 100, 0), ROUND(t.v * 259 / 100, 0), ROUND(t.v * 262 / 100, 0), ROUND(t.v * 265 / 100, 0), ROUND(t.v * 268 / 100, 0), ROUND(t.v * 271 / 100, 0), ROUND(t.v * 274 / 100, 0), ROUND(t.v * 277 / 100, 0), ROUND(t.v * 280 / 100, 0), ROUND(t.v * 283 / 100, 0), ROUND(t.v * 286 / 100, 0), ROUND(t.v * 289 / 100, 0), ROUND(t.v * 292 / 100, 0), ROUND(t.v * 295 / 100, 0), ROUND(t.v * 298 / 100, 0), ROUND(t.v * 301 / 100, 0), ROUND(t.v * 304 / 100, 0), ROUND(t.v * 307 / 100, 0), ROUND(t.v * 310 / 100, 0), ROUND(t.v * 313 / 100, 0), ROUND(t.v * 316 / 100, 0), ROUND(t.v * 319 / 100, 0), ROUND(t.v * 322 / 100, 0), ROUND(t.v * 325 / 100, 0), ROUND(t.v * 328 / 100, 0), ROUND(t.v * 331 / 100, 0), ROUND(t.v * 334 / 100, 0), ROUND(t.v * 337 / 100, 0), ROUND(t.v * 340 / 100, 0), ROUND(t.v * 343 / 100, 0), ROUND(t.v * 346 / 100, 0), ROUND(t.v * 349 / 100, 0), ROUND(t.v * 352 / 100, 0), ROUND(t.v * 355 / 100, 0), ROUND(t.v * 358 / 100, 0), ROUND(t.v * 361 / 100, 0), ROUND(t.v * 364 / 100, 0), ROUND(t.v * 367 / 100, 0), ROUND(t.v * 370 / 100, 0), ROUND(t.v * 373 / 100, 0), ROUND(t.v * 376 / 100, 0), ROUND(t.v * 379 / 100, 0), ROUND(t.v * 382 / 100, 0), ROUND(t.v * 385 / 100, 0), ROUND(t.v * 388 / 100, 0), ROUND(t.v * 391 / 100, 0), ROUND(t.v * 394 / 100, 0), ROUND(t.v * 397 / 100, 0), ROUND(t.v * 400 / 100, 0)
  FROM (SELECT 200000 + a.age * 100 + s.co * 10 + f.co * 3 + c.co AS id, (0.50 + 0.004 * a.age * a.age) * s.f * f.f * c.f * 100000 AS v
          FROM (SELECT z.n * 10 + u.n AS age FROM (VALUES (0), (1), (2), (3), (4), (5), (6), (7), (8), (9)) AS u(n) CROSS JOIN (VALUES (0), (1), (2), (3), (4), (5), (6), (7), (8), (9), (10)) AS z(n) WHERE z.n * 10 + u.n <= 100) AS a CROSS JOIN (VALUES (1, 1.0), (2, 0.8)) AS s(co, f) CROSS JOIN (VALUES (1, 1.0), (2, 1.8)) AS f(co, f) CROSS JOIN (VALUES (21, 1.0), (20, 1.0)) AS c(co, f)) AS t;

-- Mortality: QX per 1000 (times 100000) at the age reached: 0.3 + 0.0008 x age^3 / 100, with sex and
-- smoker factors (smoker status 5 for the under 18).
INSERT INTO [dbo].[IPAT1008_TA_MORTL] ([VA_AGE], [CO_SEXE], [CO_FUMR], TA_DUREE_0, TA_DUREE_1, TA_DUREE_2, TA_DUREE_3, TA_DUREE_4, TA_DUREE_5, TA_DUREE_6, TA_DUREE_7, TA_DUREE_8, TA_DUREE_9, TA_DUREE_10, TA_DUREE_11, TA_DUREE_12, TA_DUREE_13, TA_DUREE_14, TA_DUREE_15, TA_DUREE_16, TA_DUREE_17, TA_DUREE_18, TA_DUREE_19, TA_DUREE_20, TA_DUREE_21, TA_DUREE_22, TA_DUREE_23, TA_DUREE_24, TA_DUREE_25, TA_DUREE_26, TA_DUREE_27, TA_DUREE_28, TA_DUREE_29, TA_DUREE_30, TA_DUREE_31, TA_DUREE_32, TA_DUREE_33, TA_DUREE_34, TA_DUREE_35, TA_DUREE_36, TA_DUREE_37, TA_DUREE_38, TA_DUREE_39, TA_DUREE_40, TA_DUREE_41, TA_DUREE_42, TA_DUREE_43, TA_DUREE_44, TA_DUREE_45, TA_DUREE_46, TA_DUREE_47, TA_DUREE_48, TA_DUREE_49, TA_DUREE_50, TA_DUREE_51, TA_DUREE_52, TA_DUREE_53, TA_DUREE_54, TA_DUREE_55, TA_DUREE_56, TA_DUREE_57, TA_DUREE_58, TA_DUREE_59, TA_DUREE_60, TA_DUREE_61, TA_DUREE_62, TA_DUREE_63, TA_DUREE_64, TA_DUREE_65, TA_DUREE_66, TA_DUREE_67, TA_DUREE_68, TA_DUREE_69, TA_DUREE_70, TA_DUREE_71, TA_DUREE_72, TA_DUREE_73, TA_DUREE_74, TA_DUREE_75, TA_DUREE_76, TA_DUREE_77, TA_DUREE_78, TA_DUREE_79, TA_DUREE_80, TA_DUREE_81, TA_DUREE_82, TA_DUREE_83, TA_DUREE_84, TA_DUREE_85, TA_DUREE_86, TA_DUREE_87, TA_DUREE_88, TA_DUREE_89, TA_DUREE_90, TA_DUREE_91, TA_DUREE_92, TA_DUREE_93, TA_DUREE_94, TA_DUREE_95, TA_DUREE_96, TA_DUREE_97, TA_DUREE_98, TA_DUREE_99, TA_DUREE_100, TA_DUREE_101, TA_DUREE_102, TA_DUREE_103, TA_DUREE_104, TA_DUREE_105, TA_DUREE_106, TA_DUREE_107, TA_DUREE_108, TA_DUREE_109, TA_DUREE_110, TA_DUREE_111, TA_DUREE_112, TA_DUREE_113, TA_DUREE_114, TA_DUREE_115, TA_DUREE_116, TA_DUREE_117, TA_DUREE_118, TA_DUREE_119, TA_DUREE_120)
SELECT a.age, s.co, f.co, ROUND((0.3 + 0.000008 * (a.age + 0) * (a.age + 0) * (a.age + 0)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 1) * (a.age + 1) * (a.age + 1)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 2) * (a.age + 2) * (a.age + 2)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 3) * (a.age + 3) * (a.age + 3)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 4) * (a.age + 4) * (a.age + 4)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 5) * (a.age + 5) * (a.age + 5)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 6) * (a.age + 6) * (a.age + 6)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 7) * (a.age + 7) * (a.age + 7)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 8) * (a.age + 8) * (a.age + 8)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 9) * (a.age + 9) * (a.age + 9)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 10) * (a.age + 10) * (a.age + 10)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 11) * (a.age + 11) * (a.age + 11)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 12) * (a.age + 12) * (a.age + 12)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 13) * (a.age + 13) * (a.age + 13)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 14) * (a.age + 14) * (a.age + 14)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 15) * (a.age + 15) * (a.age + 15)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 16) * (a.age + 16) * (a.age + 16)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 17) * (a.age + 17) * (a.age + 17)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 18) * (a.age + 18) * (a.age + 18)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 19) * (a.age + 19) * (a.age + 19)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 20) * (a.age + 20) * (a.age + 20)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 21) * (a.age + 21) * (a.age + 21)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 22) * (a.age + 22) * (a.age + 22)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 23) * (a.age + 23) * (a.age + 23)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 24) * (a.age + 24) * (a.age + 24)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 25) * (a.age + 25) * (a.age + 25)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 26) * (a.age + 26) * (a.age + 26)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 27) * (a.age + 27) * (a.age + 27)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 28) * (a.age + 28) * (a.age + 28)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 29) * (a.age + 29) * (a.age + 29)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 30) * (a.age + 30) * (a.age + 30)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 31) * (a.age + 31) * (a.age + 31)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 32) * (a.age + 32) * (a.age + 32)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 33) * (a.age + 33) * (a.age + 33)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 34) * (a.age + 34) * (a.age + 34)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 35) * (a.age + 35) * (a.age + 35)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 36) * (a.age + 36) * (a.age + 36)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 37) * (a.age + 37) * (a.age + 37)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 38) * (a.age + 38) * (a.age + 38)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 39) * (a.age + 39) * (a.age + 39)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 40) * (a.age + 40) * (a.age + 40)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 41) * (a.age + 41) * (a.age + 41)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 42) * (a.age + 42) * (a.age + 42)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 43) * (a.age + 43) * (a.age + 43)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 44) * (a.age + 44) * (a.age + 44)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 45) * (a.age + 45) * (a.age + 45)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 46) * (a.age + 46) * (a.age + 46)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 47) * (a.age + 47) * (a.age + 47)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 48) * (a.age + 48) * (a.age + 48)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 49) * (a.age + 49) * (a.age + 49)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 50) * (a.age + 50) * (a.age + 50)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 51) * (a.age + 51) * (a.age + 51)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 52) * (a.age + 52) * (a.age + 52)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 53) * (a.age + 53) * (a.age + 53)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 54) * (a.age + 54) * (a.age + 54)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 55) * (a.age + 55) * (a.age + 55)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 56) * (a.age + 56) * (a.age + 56)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 57) * (a.age + 57) * (a.age + 57)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 58) * (a.age + 58) * (a.age + 58)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 59) * (a.age + 59) * (a.age + 59)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 60) * (a.age + 60) * (a.age + 60)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 61) * (a.age + 61) * (a.age + 61)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 62) * (a.age + 62) * (a.age + 62)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 63) * (a.age + 63) * (a.age + 63)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 64) * (a.age + 64) * (a.age + 64)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 65) * (a.age + 65) * (a.age + 65)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 66) * (a.age + 66) * (a.age + 66)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 67) * (a.age + 67) * (a.age + 67)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 68) * (a.age + 68) * (a.age + 68)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 69) * (a.age + 69) * (a.age + 69)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 70) * (a.age + 70) * (a.age + 70)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 71) * (a.age + 71) * (a.age + 71)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 72) * (a.age + 72) * (a.age + 72)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 73) * (a.age + 73) * (a.age + 73)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 74) * (a.age + 74) * (a.age + 74)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 75) * (a.age + 75) * (a.age + 75)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 76) * (a.age + 76) * (a.age + 76)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 77) * (a.age + 77) * (a.age + 77)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 78) * (a.age + 78) * (a.age + 78)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 79) * (a.age + 79) * (a.age + 79)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 80) * (a.age + 80) * (a.age + 80)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 81) * (a.age + 81) * (a.age + 81)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 82) * (a.age + 82) * (a.age + 82)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 83) * (a.age + 83) * (a.age + 83)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 84) * (a.age + 84) * (a.age + 84)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 85) * (a.age + 85) * (a.age + 85)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 86) * (a.age + 86) * (a.age + 86)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 87) * (a.age + 87) * (a.age + 87)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 88) * (a.age + 88) * (a.age + 88)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 89) * (a.age + 89) * (a.age + 89)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 90) * (a.age + 90) * (a.age + 90)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 91) * (a.age + 91) * (a.age + 91)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 92) * (a.age + 92) * (a.age + 92)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 93) * (a.age + 93) * (a.age + 93)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 94) * (a.age + 94) * (a.age + 94)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 95) * (a.age + 95) * (a.age + 95)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 96) * (a.age + 96) * (a.age + 96)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 97) * (a.age + 97) * (a.age + 97)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 98) * (a.age + 98) * (a.age + 98)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 99) * (a.age + 99) * (a.age + 99)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 100) * (a.age + 100) * (a.age + 100)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 101) * (a.age + 101) * (a.age + 101)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 102) * (a.age + 102) * (a.age + 102)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 103) * (a.age + 103) * (a.age + 103)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 104) * (a.age + 104) * (a.age + 104)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 105) * (a.age + 105) * (a.age + 105)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 106) * (a.age + 106) * (a.age + 106)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 107) * (a.age + 107) * (a.age + 107)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 108) * (a.age + 108) * (a.age + 108)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 109) * (a.age + 109) * (a.age + 109)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 110) * (a.age + 110) * (a.age + 110)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 111) * (a.age + 111) * (a.age + 111)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 112) * (a.age + 112) * (a.age + 112)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 113) * (a.age + 113) * (a.age + 113)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 114) * (a.age + 114) * (a.age + 114)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 115) * (a.age + 115) * (a.age + 115)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 116) * (a.age + 116) * (a.age + 116)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 117) * (a.age + 117) * (a.age + 117)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 118) * (a.age + 118) * (a.age + 118)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 119) * (a.age + 119) * (a.age + 119)) * s.f * f.f * 100000, 0), ROUND((0.3 + 0.000008 * (a.age + 120) * (a.age + 120) * (a.age + 120)) * s.f * f.f * 100000, 0)
  FROM (SELECT z.n * 10 + u.n AS age FROM (VALUES (0), (1), (2), (3), (4), (5), (6), (7), (8), (9)) AS u(n) CROSS JOIN (VALUES (0), (1), (2), (3), (4), (5), (6), (7), (8), (9), (10)) AS z(n) WHERE z.n * 10 + u.n <= 100) AS a CROSS JOIN (VALUES (1, 1.0), (2, 0.8)) AS s(co, f) CROSS JOIN (VALUES (1, 1.0), (2, 1.8), (5, 1.0)) AS f(co, f);

-- Premium tax (% times 100000) by province (Jurisdiction tc, the provinces' codes the site sends): 101 to 113.
INSERT INTO [dbo].[IPAT1010_TAUX_TAXE] ([CO_PROVN], [DA_DEBUT_EFECT], [VA_TAUX]) VALUES
    (101, '2000-01-01', 200000), (102, '2000-01-01', 200000), (103, '2000-01-01', 200000), (104, '2000-01-01', 200000), (105, '2000-01-01', 200000),
    (106, '2000-01-01', 200000), (107, '2000-01-01', 300000), (108, '2000-01-01', 200000), (109, '2000-01-01', 300000), (110, '2000-01-01', 348000),
    (111, '2000-01-01', 200000), (112, '2000-01-01', 200000), (113, '2000-01-01', 200000);

-- Surrender charge on the funds (%) by policy year: 10 % the first year, 1 point less each year after.
INSERT INTO [dbo].[IPAT1011_TAUX_FRAIS_RACHT_FOND] ([DA_DEBUT_EFECT], TA_DUREE_1, TA_DUREE_2, TA_DUREE_3, TA_DUREE_4, TA_DUREE_5, TA_DUREE_6, TA_DUREE_7, TA_DUREE_8, TA_DUREE_9, TA_DUREE_10, TA_DUREE_11, TA_DUREE_12, TA_DUREE_13, TA_DUREE_14, TA_DUREE_15, TA_DUREE_16, TA_DUREE_17, TA_DUREE_18, TA_DUREE_19, TA_DUREE_20, TA_DUREE_21, TA_DUREE_22, TA_DUREE_23, TA_DUREE_24, TA_DUREE_25, TA_DUREE_26, TA_DUREE_27, TA_DUREE_28, TA_DUREE_29, TA_DUREE_30, TA_DUREE_31, TA_DUREE_32, TA_DUREE_33, TA_DUREE_34, TA_DUREE_35, TA_DUREE_36, TA_DUREE_37, TA_DUREE_38, TA_DUREE_39, TA_DUREE_40, TA_DUREE_41, TA_DUREE_42, TA_DUREE_43, TA_DUREE_44, TA_DUREE_45, TA_DUREE_46, TA_DUREE_47, TA_DUREE_48, TA_DUREE_49, TA_DUREE_50, TA_DUREE_51, TA_DUREE_52, TA_DUREE_53, TA_DUREE_54, TA_DUREE_55, TA_DUREE_56, TA_DUREE_57, TA_DUREE_58, TA_DUREE_59, TA_DUREE_60, TA_DUREE_61, TA_DUREE_62, TA_DUREE_63, TA_DUREE_64, TA_DUREE_65, TA_DUREE_66, TA_DUREE_67, TA_DUREE_68, TA_DUREE_69, TA_DUREE_70, TA_DUREE_71, TA_DUREE_72, TA_DUREE_73, TA_DUREE_74, TA_DUREE_75, TA_DUREE_76, TA_DUREE_77, TA_DUREE_78, TA_DUREE_79, TA_DUREE_80, TA_DUREE_81, TA_DUREE_82, TA_DUREE_83, TA_DUREE_84, TA_DUREE_85, TA_DUREE_86, TA_DUREE_87, TA_DUREE_88, TA_DUREE_89, TA_DUREE_90, TA_DUREE_91, TA_DUREE_92, TA_DUREE_93, TA_DUREE_94, TA_DUREE_95, TA_DUREE_96, TA_DUREE_97, TA_DUREE_98, TA_DUREE_99, TA_DUREE_100) VALUES
    ('2000-01-01', 10, 9, 8, 7, 6, 5, 4, 3, 2, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);

-- Career commission (COMA) of VT10I, % times 100000 by policy year: 40 % the first year, 5 % after.
INSERT INTO [dbo].[IPAT1002_DETL_VARTN_TA] ([ID_DETL_VARTN_TA], [DA_DEBUT_EFCTI]) VALUES (22, '2000-01-01');
INSERT INTO [dbo].[IPAT1003_DETL_VARTN_PRODT] ([ID_PRODT], [ID_DETL_VARTN_TA], [CO_DETL_VARTN_PRODT]) VALUES (2, 22, 'COMA');
INSERT INTO [dbo].[IPAT1006_TA_PRODT] ([ID_TA_PRODT], [DA_DEBUT_EFCTI], [VA_AGE]) VALUES (201, '2000-01-01', 0);
INSERT INTO [dbo].[IPAT1005_PALIER] ([ID_TA_PRODT], [ID_DETL_VARTN_TA], [MO_MAXM_PALR]) VALUES (201, 22, 99999999);
INSERT INTO [dbo].[IPAT1007_DETL_TA_PRODT] ([ID_TA_PRODT], [CO_TYP_TA_PRODT], TA_DUREE_0, TA_DUREE_1, TA_DUREE_2, TA_DUREE_3, TA_DUREE_4, TA_DUREE_5, TA_DUREE_6, TA_DUREE_7, TA_DUREE_8, TA_DUREE_9, TA_DUREE_10, TA_DUREE_11, TA_DUREE_12, TA_DUREE_13, TA_DUREE_14, TA_DUREE_15, TA_DUREE_16, TA_DUREE_17, TA_DUREE_18, TA_DUREE_19, TA_DUREE_20, TA_DUREE_21, TA_DUREE_22, TA_DUREE_23, TA_DUREE_24, TA_DUREE_25, TA_DUREE_26, TA_DUREE_27, TA_DUREE_28, TA_DUREE_29, TA_DUREE_30, TA_DUREE_31, TA_DUREE_32, TA_DUREE_33, TA_DUREE_34, TA_DUREE_35, TA_DUREE_36, TA_DUREE_37, TA_DUREE_38, TA_DUREE_39, TA_DUREE_40, TA_DUREE_41, TA_DUREE_42, TA_DUREE_43, TA_DUREE_44, TA_DUREE_45, TA_DUREE_46, TA_DUREE_47, TA_DUREE_48, TA_DUREE_49, TA_DUREE_50, TA_DUREE_51, TA_DUREE_52, TA_DUREE_53, TA_DUREE_54, TA_DUREE_55, TA_DUREE_56, TA_DUREE_57, TA_DUREE_58, TA_DUREE_59, TA_DUREE_60, TA_DUREE_61, TA_DUREE_62, TA_DUREE_63, TA_DUREE_64, TA_DUREE_65, TA_DUREE_66, TA_DUREE_67, TA_DUREE_68, TA_DUREE_69, TA_DUREE_70, TA_DUREE_71, TA_DUREE_72, TA_DUREE_73, TA_DUREE_74, TA_DUREE_75, TA_DUREE_76, TA_DUREE_77, TA_DUREE_78, TA_DUREE_79, TA_DUREE_80, TA_DUREE_81, TA_DUREE_82, TA_DUREE_83, TA_DUREE_84, TA_DUREE_85, TA_DUREE_86, TA_DUREE_87, TA_DUREE_88, TA_DUREE_89, TA_DUREE_90, TA_DUREE_91, TA_DUREE_92, TA_DUREE_93, TA_DUREE_94, TA_DUREE_95, TA_DUREE_96, TA_DUREE_97, TA_DUREE_98, TA_DUREE_99, TA_DUREE_100) VALUES
    (201, 'COM', 4000000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000);

-- Platform 1037400003 (participating life): whole life PAR20, version 1, premiums payable 20 years.

-- Platform 1037400004 (disability): salary protection INV65, version 1, to age 65.

-- Platform 1037400005 (health care): GRPSanteM, version 1, one unit a person.
-- Its rates by sex (EV1) and the policyholder's province (EV2: the codes 101 to 113 the site sends).

-- Maximum monthly annuity by family (1037441000 salary, 1037442000 essential, 1037443000 owner) and
-- yearly income bracket: 65 % of the bracket's monthly income, 60 % within a group contract, 55 %
-- insured by the employer.
INSERT INTO [dbo].[IPAT1012_RENTE_MAXIMALE] ([CO_FAML_PRODT], [MO_TRANC_REVN], [MO_RENTE_MAXML], [MO_RENTE_MAXML_REGRP_CONTR], [MO_RENTE_ASURN_EMPLO]) VALUES
    (1037441000, 20000, 1083, 1000, 917),
    (1037441000, 40000, 2167, 2000, 1833),
    (1037441000, 60000, 3250, 3000, 2750),
    (1037441000, 80000, 4333, 4000, 3667),
    (1037441000, 100000, 5417, 5000, 4583),
    (1037441000, 150000, 8125, 7500, 6875),
    (1037442000, 20000, 1083, 1000, 917),
    (1037442000, 40000, 2167, 2000, 1833),
    (1037442000, 60000, 3250, 3000, 2750),
    (1037442000, 80000, 4333, 4000, 3667),
    (1037442000, 100000, 5417, 5000, 4583),
    (1037442000, 150000, 8125, 7500, 6875),
    (1037443000, 20000, 1083, 1000, 917),
    (1037443000, 40000, 2167, 2000, 1833),
    (1037443000, 60000, 3250, 3000, 2750),
    (1037443000, 80000, 4333, 4000, 3667),
    (1037443000, 100000, 5417, 5000, 4583),
    (1037443000, 150000, 8125, 7500, 6875);

INSERT INTO [dbo].[IPAT9901_VERSN_ENVIR] ([NO_VERSN], [DE_DEMND]) VALUES ('1.0.0', 'Catalogue de calcul, valeurs d''exemple');

-- Sample rows.
INSERT INTO [dbo].[IPAT1001_PRODT] ([ID_PRODT], [CO_PRODT], [VERSN], [DA_DEBUT_EFCTI], [VA_FACT_MODAL], [VA_UNITE_ASURN], [CO_TYP_EXPIR], [VA_TYP_EXPIR], [CO_TYP_LIBRT], [VA_TYP_LIBRT]) VALUES
    (1, 'LT10I', '1', '2000-01-01', 0.0875, 1000, 'A', 10, '0', 0),
    (3, 'PAR20', '1', '2000-01-01', 0.0875, 1000, '0', 0, 'A', 20),
    (4, 'MGTemporaireM1', '1', '2000-01-01', 0.0875, 100, 'B', 65, '0', 0),
    (5, 'GRPSanteM', '1', '2000-01-01', 0.0875, 1, 'B', 100, '0', 0);
-- The options GRPD and GAV of the term life protection (platform 1037400001), plan codes GRPDT and
-- GAVT, on the term's rate and fee details (11 and 12); the calculation prices them at their policy
-- fee (30 beside the protection), no premium rate being read for them.
INSERT INTO [dbo].[IPAT1001_PRODT] ([ID_PRODT], [CO_PRODT], [VERSN], [DA_DEBUT_EFCTI], [VA_FACT_MODAL], [VA_UNITE_ASURN], [CO_TYP_EXPIR], [VA_TYP_EXPIR], [CO_TYP_LIBRT], [VA_TYP_LIBRT]) VALUES
    (6, 'GRPDT', '1', '2000-01-01', 0.0875, 1000, 'A', 10, '0', 0),
    (8, 'GAVT', '1', '2000-01-01', 0.0875, 1000, 'A', 10, '0', 0);
INSERT INTO [dbo].[IPAT1002_DETL_VARTN_TA] ([ID_DETL_VARTN_TA], [DA_DEBUT_EFCTI]) VALUES
    (11, '2000-01-01'),
    (12, '2000-01-01'),
    (13, '2000-01-01'),
    (31, '2000-01-01'),
    (32, '2000-01-01'),
    (41, '2000-01-01'),
    (51, '2000-01-01');
INSERT INTO [dbo].[IPAT1003_DETL_VARTN_PRODT] ([ID_PRODT], [ID_DETL_VARTN_TA], [CO_DETL_VARTN_PRODT]) VALUES
    (1, 11, 'CA'),
    (1, 12, 'FRAIS'),
    (1, 13, 'AJU'),
    (3, 31, 'CA'),
    (3, 32, 'FRAIS'),
    (4, 41, 'CA'),
    (5, 51, 'CA'),
    (6, 11, 'CA'),
    (6, 12, 'FRAIS'),
    (8, 11, 'CA'),
    (8, 12, 'FRAIS');
INSERT INTO [dbo].[IPAT1006_TA_PRODT] ([ID_TA_PRODT], [DA_DEBUT_EFCTI], [VA_AGE], [VA_ELMNT_VARTN_1], [VA_ELMNT_VARTN_2], [VA_ELMNT_VARTN_3], [VA_ELMNT_VARTN_4], [VA_ELMNT_VARTN_5], [VA_ELMNT_VARTN_6]) VALUES
    (101, '2000-01-01', 0, NULL, NULL, NULL, NULL, NULL, NULL),
    (102, '2000-01-01', 0, NULL, NULL, NULL, NULL, NULL, NULL),
    (103, '2000-01-01', 0, NULL, NULL, NULL, NULL, NULL, NULL),
    (104, '2000-01-01', 0, NULL, NULL, NULL, NULL, NULL, NULL),
    (311, '2000-01-01', 0, 1, 1, NULL, NULL, NULL, NULL),
    (312, '2000-01-01', 0, 1, 2, NULL, NULL, NULL, NULL),
    (321, '2000-01-01', 0, 2, 1, NULL, NULL, NULL, NULL),
    (322, '2000-01-01', 0, 2, 2, NULL, NULL, NULL, NULL),
    (305, '2000-01-01', 0, NULL, NULL, NULL, NULL, NULL, NULL),
    (306, '2000-01-01', 0, NULL, NULL, NULL, NULL, NULL, NULL),
    (411, '2000-01-01', 0, 1, 1, 2, 90, 1, 90),
    (412, '2000-01-01', 0, 1, 2, 2, 90, 1, 90),
    (421, '2000-01-01', 0, 2, 1, 2, 90, 1, 90),
    (422, '2000-01-01', 0, 2, 2, 2, 90, 1, 90),
    (5101, '2000-01-01', 0, 1, 101, 0, NULL, NULL, NULL),
    (5102, '2000-01-01', 0, 1, 102, 0, NULL, NULL, NULL),
    (5103, '2000-01-01', 0, 1, 103, 0, NULL, NULL, NULL),
    (5104, '2000-01-01', 0, 1, 104, 0, NULL, NULL, NULL),
    (5105, '2000-01-01', 0, 1, 105, 0, NULL, NULL, NULL),
    (5106, '2000-01-01', 0, 1, 106, 0, NULL, NULL, NULL),
    (5107, '2000-01-01', 0, 1, 107, 0, NULL, NULL, NULL),
    (5108, '2000-01-01', 0, 1, 108, 0, NULL, NULL, NULL),
    (5109, '2000-01-01', 0, 1, 109, 0, NULL, NULL, NULL),
    (5110, '2000-01-01', 0, 1, 110, 0, NULL, NULL, NULL),
    (5111, '2000-01-01', 0, 1, 111, 0, NULL, NULL, NULL),
    (5112, '2000-01-01', 0, 1, 112, 0, NULL, NULL, NULL),
    (5113, '2000-01-01', 0, 1, 113, 0, NULL, NULL, NULL),
    (5201, '2000-01-01', 0, 2, 101, 0, NULL, NULL, NULL),
    (5202, '2000-01-01', 0, 2, 102, 0, NULL, NULL, NULL),
    (5203, '2000-01-01', 0, 2, 103, 0, NULL, NULL, NULL),
    (5204, '2000-01-01', 0, 2, 104, 0, NULL, NULL, NULL),
    (5205, '2000-01-01', 0, 2, 105, 0, NULL, NULL, NULL),
    (5206, '2000-01-01', 0, 2, 106, 0, NULL, NULL, NULL),
    (5207, '2000-01-01', 0, 2, 107, 0, NULL, NULL, NULL),
    (5208, '2000-01-01', 0, 2, 108, 0, NULL, NULL, NULL),
    (5209, '2000-01-01', 0, 2, 109, 0, NULL, NULL, NULL),
    (5210, '2000-01-01', 0, 2, 110, 0, NULL, NULL, NULL),
    (5211, '2000-01-01', 0, 2, 111, 0, NULL, NULL, NULL),
    (5212, '2000-01-01', 0, 2, 112, 0, NULL, NULL, NULL),
    (5213, '2000-01-01', 0, 2, 113, 0, NULL, NULL, NULL);
INSERT INTO [dbo].[IPAT1005_PALIER] ([ID_TA_PRODT], [ID_DETL_VARTN_TA], [MO_MAXM_PALR]) VALUES
    (101, 11, 99999999),
    (102, 12, 99999999),
    (103, 12, 99999999),
    (104, 13, 99999999),
    (311, 31, 99999999),
    (312, 31, 99999999),
    (321, 31, 99999999),
    (322, 31, 99999999),
    (305, 32, 99999999),
    (306, 32, 99999999),
    (411, 41, 99999999),
    (412, 41, 99999999),
    (421, 41, 99999999),
    (422, 41, 99999999),
    (5101, 51, 99999999),
    (5102, 51, 99999999),
    (5103, 51, 99999999),
    (5104, 51, 99999999),
    (5105, 51, 99999999),
    (5106, 51, 99999999),
    (5107, 51, 99999999),
    (5108, 51, 99999999),
    (5109, 51, 99999999),
    (5110, 51, 99999999),
    (5111, 51, 99999999),
    (5112, 51, 99999999),
    (5113, 51, 99999999),
    (5201, 51, 99999999),
    (5202, 51, 99999999),
    (5203, 51, 99999999),
    (5204, 51, 99999999),
    (5205, 51, 99999999),
    (5206, 51, 99999999),
    (5207, 51, 99999999),
    (5208, 51, 99999999),
    (5209, 51, 99999999),
    (5210, 51, 99999999),
    (5211, 51, 99999999),
    (5212, 51, 99999999),
    (5213, 51, 99999999);
INSERT INTO [dbo].[IPAT1007_DETL_TA_PRODT] ([ID_TA_PRODT], [CO_TYP_TA_PRODT], TA_DUREE_0, TA_DUREE_1, TA_DUREE_2, TA_DUREE_3, TA_DUREE_4, TA_DUREE_5, TA_DUREE_6, TA_DUREE_7, TA_DUREE_8, TA_DUREE_9, TA_DUREE_10, TA_DUREE_11, TA_DUREE_12, TA_DUREE_13, TA_DUREE_14, TA_DUREE_15, TA_DUREE_16, TA_DUREE_17, TA_DUREE_18, TA_DUREE_19, TA_DUREE_20, TA_DUREE_21, TA_DUREE_22, TA_DUREE_23, TA_DUREE_24, TA_DUREE_25, TA_DUREE_26, TA_DUREE_27, TA_DUREE_28, TA_DUREE_29, TA_DUREE_30, TA_DUREE_31, TA_DUREE_32, TA_DUREE_33, TA_DUREE_34, TA_DUREE_35, TA_DUREE_36, TA_DUREE_37, TA_DUREE_38, TA_DUREE_39, TA_DUREE_40, TA_DUREE_41, TA_DUREE_42, TA_DUREE_43, TA_DUREE_44, TA_DUREE_45, TA_DUREE_46, TA_DUREE_47, TA_DUREE_48, TA_DUREE_49, TA_DUREE_50, TA_DUREE_51, TA_DUREE_52, TA_DUREE_53, TA_DUREE_54, TA_DUREE_55, TA_DUREE_56, TA_DUREE_57, TA_DUREE_58, TA_DUREE_59, TA_DUREE_60, TA_DUREE_61, TA_DUREE_62, TA_DUREE_63, TA_DUREE_64, TA_DUREE_65, TA_DUREE_66, TA_DUREE_67, TA_DUREE_68, TA_DUREE_69, TA_DUREE_70, TA_DUREE_71, TA_DUREE_72, TA_DUREE_73, TA_DUREE_74, TA_DUREE_75, TA_DUREE_76, TA_DUREE_77, TA_DUREE_78, TA_DUREE_79, TA_DUREE_80, TA_DUREE_81, TA_DUREE_82, TA_DUREE_83, TA_DUREE_84, TA_DUREE_85, TA_DUREE_86, TA_DUREE_87, TA_DUREE_88, TA_DUREE_89, TA_DUREE_90, TA_DUREE_91, TA_DUREE_92, TA_DUREE_93, TA_DUREE_94, TA_DUREE_95, TA_DUREE_96, TA_DUREE_97, TA_DUREE_98, TA_DUREE_99, TA_DUREE_100) VALUES
    (101, 'COI', 60000, 60400, 61600, 63600, 66400, 70000, 74400, 79600, 85600, 92400, 100000, 108400, 117600, 127600, 138400, 150000, 162400, 175600, 189600, 204400, 220000, 236400, 253600, 271600, 290400, 310000, 330400, 351600, 373600, 396400, 420000, 444400, 469600, 495600, 522400, 550000, 578400, 607600, 637600, 668400, 700000, 732400, 765600, 799600, 834400, 870000, 906400, 943600, 981600, 1020400, 1060000, 1100400, 1141600, 1183600, 1226400, 1270000, 1314400, 1359600, 1405600, 1452400, 1500000, 1548400, 1597600, 1647600, 1698400, 1750000, 1802400, 1855600, 1909600, 1964400, 2020000, 2076400, 2133600, 2191600, 2250400, 2310000, 2370400, 2431600, 2493600, 2556400, 2620000, 2684400, 2749600, 2815600, 2882400, 2950000, 3018400, 3087600, 3157600, 3228400, 3300000, 3372400, 3445600, 3519600, 3594400, 3670000, 3746400, 3823600, 3901600, 3980400, 4060000),
    (102, 'FBASE', 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000),
    (103, 'FSUPP', 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000),
    (104, 'AJU', 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000, 10000000),
    (311, 'COI', 200000, 201200, 204800, 210800, 219200, 230000, 243200, 258800, 276800, 297200, 320000, 345200, 372800, 402800, 435200, 470000, 507200, 546800, 588800, 633200, 680000, 729200, 780800, 834800, 891200, 950000, 1011200, 1074800, 1140800, 1209200, 1280000, 1353200, 1428800, 1506800, 1587200, 1670000, 1755200, 1842800, 1932800, 2025200, 2120000, 2217200, 2316800, 2418800, 2523200, 2630000, 2739200, 2850800, 2964800, 3081200, 3200000, 3321200, 3444800, 3570800, 3699200, 3830000, 3963200, 4098800, 4236800, 4377200, 4520000, 4665200, 4812800, 4962800, 5115200, 5270000, 5427200, 5586800, 5748800, 5913200, 6080000, 6249200, 6420800, 6594800, 6771200, 6950000, 7131200, 7314800, 7500800, 7689200, 7880000, 8073200, 8268800, 8466800, 8667200, 8870000, 9075200, 9282800, 9492800, 9705200, 9920000, 10137200, 10356800, 10578800, 10803200, 11030000, 11259200, 11490800, 11724800, 11961200, 12200000),
    (312, 'COI', 360000, 362160, 368640, 379440, 394560, 414000, 437760, 465840, 498240, 534960, 576000, 621360, 671040, 725040, 783360, 846000, 912960, 984240, 1059840, 1139760, 1224000, 1312560, 1405440, 1502640, 1604160, 1710000, 1820160, 1934640, 2053440, 2176560, 2304000, 2435760, 2571840, 2712240, 2856960, 3006000, 3159360, 3317040, 3479040, 3645360, 3816000, 3990960, 4170240, 4353840, 4541760, 4734000, 4930560, 5131440, 5336640, 5546160, 5760000, 5978160, 6200640, 6427440, 6658560, 6894000, 7133760, 7377840, 7626240, 7878960, 8136000, 8397360, 8663040, 8933040, 9207360, 9486000, 9768960, 10056240, 10347840, 10643760, 10944000, 11248560, 11557440, 11870640, 12188160, 12510000, 12836160, 13166640, 13501440, 13840560, 14184000, 14531760, 14883840, 15240240, 15600960, 15966000, 16335360, 16709040, 17087040, 17469360, 17856000, 18246960, 18642240, 19041840, 19445760, 19854000, 20266560, 20683440, 21104640, 21530160, 21960000),
    (321, 'COI', 160000, 160960, 163840, 168640, 175360, 184000, 194560, 207040, 221440, 237760, 256000, 276160, 298240, 322240, 348160, 376000, 405760, 437440, 471040, 506560, 544000, 583360, 624640, 667840, 712960, 760000, 808960, 859840, 912640, 967360, 1024000, 1082560, 1143040, 1205440, 1269760, 1336000, 1404160, 1474240, 1546240, 1620160, 1696000, 1773760, 1853440, 1935040, 2018560, 2104000, 2191360, 2280640, 2371840, 2464960, 2560000, 2656960, 2755840, 2856640, 2959360, 3064000, 3170560, 3279040, 3389440, 3501760, 3616000, 3732160, 3850240, 3970240, 4092160, 4216000, 4341760, 4469440, 4599040, 4730560, 4864000, 4999360, 5136640, 5275840, 5416960, 5560000, 5704960, 5851840, 6000640, 6151360, 6304000, 6458560, 6615040, 6773440, 6933760, 7096000, 7260160, 7426240, 7594240, 7764160, 7936000, 8109760, 8285440, 8463040, 8642560, 8824000, 9007360, 9192640, 9379840, 9568960, 9760000),
    (322, 'COI', 288000, 289728, 294912, 303552, 315648, 331200, 350208, 372672, 398592, 427968, 460800, 497088, 536832, 580032, 626688, 676800, 730368, 787392, 847872, 911808, 979200, 1050048, 1124352, 1202112, 1283328, 1368000, 1456128, 1547712, 1642752, 1741248, 1843200, 1948608, 2057472, 2169792, 2285568, 2404800, 2527488, 2653632, 2783232, 2916288, 3052800, 3192768, 3336192, 3483072, 3633408, 3787200, 3944448, 4105152, 4269312, 4436928, 4608000, 4782528, 4960512, 5141952, 5326848, 5515200, 5707008, 5902272, 6100992, 6303168, 6508800, 6717888, 6930432, 7146432, 7365888, 7588800, 7815168, 8044992, 8278272, 8515008, 8755200, 8998848, 9245952, 9496512, 9750528, 10008000, 10268928, 10533312, 10801152, 11072448, 11347200, 11625408, 11907072, 12192192, 12480768, 12772800, 13068288, 13367232, 13669632, 13975488, 14284800, 14597568, 14913792, 15233472, 15556608, 15883200, 16213248, 16546752, 16883712, 17224128, 17568000),
    (305, 'FBASE', 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000, 6000000),
    (306, 'FSUPP', 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000, 3000000),
    (411, 'COI', 1000000, 1002000, 1008000, 1018000, 1032000, 1050000, 1072000, 1098000, 1128000, 1162000, 1200000, 1242000, 1288000, 1338000, 1392000, 1450000, 1512000, 1578000, 1648000, 1722000, 1800000, 1882000, 1968000, 2058000, 2152000, 2250000, 2352000, 2458000, 2568000, 2682000, 2800000, 2922000, 3048000, 3178000, 3312000, 3450000, 3592000, 3738000, 3888000, 4042000, 4200000, 4362000, 4528000, 4698000, 4872000, 5050000, 5232000, 5418000, 5608000, 5802000, 6000000, 6202000, 6408000, 6618000, 6832000, 7050000, 7272000, 7498000, 7728000, 7962000, 8200000, 8442000, 8688000, 8938000, 9192000, 9450000, 9712000, 9978000, 10248000, 10522000, 10800000, 11082000, 11368000, 11658000, 11952000, 12250000, 12552000, 12858000, 13168000, 13482000, 13800000, 14122000, 14448000, 14778000, 15112000, 15450000, 15792000, 16138000, 16488000, 16842000, 17200000, 17562000, 17928000, 18298000, 18672000, 19050000, 19432000, 19818000, 20208000, 20602000, 21000000),
    (412, 'COI', 1500000, 1503000, 1512000, 1527000, 1548000, 1575000, 1608000, 1647000, 1692000, 1743000, 1800000, 1863000, 1932000, 2007000, 2088000, 2175000, 2268000, 2367000, 2472000, 2583000, 2700000, 2823000, 2952000, 3087000, 3228000, 3375000, 3528000, 3687000, 3852000, 4023000, 4200000, 4383000, 4572000, 4767000, 4968000, 5175000, 5388000, 5607000, 5832000, 6063000, 6300000, 6543000, 6792000, 7047000, 7308000, 7575000, 7848000, 8127000, 8412000, 8703000, 9000000, 9303000, 9612000, 9927000, 10248000, 10575000, 10908000, 11247000, 11592000, 11943000, 12300000, 12663000, 13032000, 13407000, 13788000, 14175000, 14568000, 14967000, 15372000, 15783000, 16200000, 16623000, 17052000, 17487000, 17928000, 18375000, 18828000, 19287000, 19752000, 20223000, 20700000, 21183000, 21672000, 22167000, 22668000, 23175000, 23688000, 24207000, 24732000, 25263000, 25800000, 26343000, 26892000, 27447000, 28008000, 28575000, 29148000, 29727000, 30312000, 30903000, 31500000),
    (421, 'COI', 900000, 901800, 907200, 916200, 928800, 945000, 964800, 988200, 1015200, 1045800, 1080000, 1117800, 1159200, 1204200, 1252800, 1305000, 1360800, 1420200, 1483200, 1549800, 1620000, 1693800, 1771200, 1852200, 1936800, 2025000, 2116800, 2212200, 2311200, 2413800, 2520000, 2629800, 2743200, 2860200, 2980800, 3105000, 3232800, 3364200, 3499200, 3637800, 3780000, 3925800, 4075200, 4228200, 4384800, 4545000, 4708800, 4876200, 5047200, 5221800, 5400000, 5581800, 5767200, 5956200, 6148800, 6345000, 6544800, 6748200, 6955200, 7165800, 7380000, 7597800, 7819200, 8044200, 8272800, 8505000, 8740800, 8980200, 9223200, 9469800, 9720000, 9973800, 10231200, 10492200, 10756800, 11025000, 11296800, 11572200, 11851200, 12133800, 12420000, 12709800, 13003200, 13300200, 13600800, 13905000, 14212800, 14524200, 14839200, 15157800, 15480000, 15805800, 16135200, 16468200, 16804800, 17145000, 17488800, 17836200, 18187200, 18541800, 18900000),
    (422, 'COI', 1350000, 1352700, 1360800, 1374300, 1393200, 1417500, 1447200, 1482300, 1522800, 1568700, 1620000, 1676700, 1738800, 1806300, 1879200, 1957500, 2041200, 2130300, 2224800, 2324700, 2430000, 2540700, 2656800, 2778300, 2905200, 3037500, 3175200, 3318300, 3466800, 3620700, 3780000, 3944700, 4114800, 4290300, 4471200, 4657500, 4849200, 5046300, 5248800, 5456700, 5670000, 5888700, 6112800, 6342300, 6577200, 6817500, 7063200, 7314300, 7570800, 7832700, 8100000, 8372700, 8650800, 8934300, 9223200, 9517500, 9817200, 10122300, 10432800, 10748700, 11070000, 11396700, 11728800, 12066300, 12409200, 12757500, 13111200, 13470300, 13834800, 14204700, 14580000, 14960700, 15346800, 15738300, 16135200, 16537500, 16945200, 17358300, 17776800, 18200700, 18630000, 19064700, 19504800, 19950300, 20401200, 20857500, 21319200, 21786300, 22258800, 22736700, 23220000, 23708700, 24202800, 24702300, 25207200, 25717500, 26233200, 26754300, 27280800, 27812700, 28350000),
    (5101, 'COI', 66000000, 66880000, 67760000, 68640000, 69520000, 70400000, 71280000, 72160000, 73040000, 73920000, 74800000, 75680000, 76560000, 77440000, 78320000, 79200000, 80080000, 80960000, 81840000, 82720000, 83600000, 84480000, 85360000, 86240000, 87120000, 88000000, 88880000, 89760000, 90640000, 91520000, 92400000, 93280000, 94160000, 95040000, 95920000, 96800000, 97680000, 98560000, 99440000, 100320000, 101200000, 102080000, 102960000, 103840000, 104720000, 105600000, 106480000, 107360000, 108240000, 109120000, 110000000, 110880000, 111760000, 112640000, 113520000, 114400000, 115280000, 116160000, 117040000, 117920000, 118800000, 119680000, 120560000, 121440000, 122320000, 123200000, 124080000, 124960000, 125840000, 126720000, 127600000, 128480000, 129360000, 130240000, 131120000, 132000000, 132880000, 133760000, 134640000, 135520000, 136400000, 137280000, 138160000, 139040000, 139920000, 140800000, 141680000, 142560000, 143440000, 144320000, 145200000, 146080000, 146960000, 147840000, 148720000, 149600000, 150480000, 151360000, 152240000, 153120000, 154000000),
    (5102, 'COI', 60000000, 60800000, 61600000, 62400000, 63200000, 64000000, 64800000, 65600000, 66400000, 67200000, 68000000, 68800000, 69600000, 70400000, 71200000, 72000000, 72800000, 73600000, 74400000, 75200000, 76000000, 76800000, 77600000, 78400000, 79200000, 80000000, 80800000, 81600000, 82400000, 83200000, 84000000, 84800000, 85600000, 86400000, 87200000, 88000000, 88800000, 89600000, 90400000, 91200000, 92000000, 92800000, 93600000, 94400000, 95200000, 96000000, 96800000, 97600000, 98400000, 99200000, 100000000, 100800000, 101600000, 102400000, 103200000, 104000000, 104800000, 105600000, 106400000, 107200000, 108000000, 108800000, 109600000, 110400000, 111200000, 112000000, 112800000, 113600000, 114400000, 115200000, 116000000, 116800000, 117600000, 118400000, 119200000, 120000000, 120800000, 121600000, 122400000, 123200000, 124000000, 124800000, 125600000, 126400000, 127200000, 128000000, 128800000, 129600000, 130400000, 131200000, 132000000, 132800000, 133600000, 134400000, 135200000, 136000000, 136800000, 137600000, 138400000, 139200000, 140000000),
    (5103, 'COI', 60000000, 60800000, 61600000, 62400000, 63200000, 64000000, 64800000, 65600000, 66400000, 67200000, 68000000, 68800000, 69600000, 70400000, 71200000, 72000000, 72800000, 73600000, 74400000, 75200000, 76000000, 76800000, 77600000, 78400000, 79200000, 80000000, 80800000, 81600000, 82400000, 83200000, 84000000, 84800000, 85600000, 86400000, 87200000, 88000000, 88800000, 89600000, 90400000, 91200000, 92000000, 92800000, 93600000, 94400000, 95200000, 96000000, 96800000, 97600000, 98400000, 99200000, 100000000, 100800000, 101600000, 102400000, 103200000, 104000000, 104800000, 105600000, 106400000, 107200000, 108000000, 108800000, 109600000, 110400000, 111200000, 112000000, 112800000, 113600000, 114400000, 115200000, 116000000, 116800000, 117600000, 118400000, 119200000, 120000000, 120800000, 121600000, 122400000, 123200000, 124000000, 124800000, 125600000, 126400000, 127200000, 128000000, 128800000, 129600000, 130400000, 131200000, 132000000, 132800000, 133600000, 134400000, 135200000, 136000000, 136800000, 137600000, 138400000, 139200000, 140000000),
    (5104, 'COI', 60000000, 60800000, 61600000, 62400000, 63200000, 64000000, 64800000, 65600000, 66400000, 67200000, 68000000, 68800000, 69600000, 70400000, 71200000, 72000000, 72800000, 73600000, 74400000, 75200000, 76000000, 76800000, 77600000, 78400000, 79200000, 80000000, 80800000, 81600000, 82400000, 83200000, 84000000, 84800000, 85600000, 86400000, 87200000, 88000000, 88800000, 89600000, 90400000, 91200000, 92000000, 92800000, 93600000, 94400000, 95200000, 96000000, 96800000, 97600000, 98400000, 99200000, 100000000, 100800000, 101600000, 102400000, 103200000, 104000000, 104800000, 105600000, 106400000, 107200000, 108000000, 108800000, 109600000, 110400000, 111200000, 112000000, 112800000, 113600000, 114400000, 115200000, 116000000, 116800000, 117600000, 118400000, 119200000, 120000000, 120800000, 121600000, 122400000, 123200000, 124000000, 124800000, 125600000, 126400000, 127200000, 128000000, 128800000, 129600000, 130400000, 131200000, 132000000, 132800000, 133600000, 134400000, 135200000, 136000000, 136800000, 137600000, 138400000, 139200000, 140000000),
    (5105, 'COI', 60000000, 60800000, 61600000, 62400000, 63200000, 64000000, 64800000, 65600000, 66400000, 67200000, 68000000, 68800000, 69600000, 70400000, 71200000, 72000000, 72800000, 73600000, 74400000, 75200000, 76000000, 76800000, 77600000, 78400000, 79200000, 80000000, 80800000, 81600000, 82400000, 83200000, 84000000, 84800000, 85600000, 86400000, 87200000, 88000000, 88800000, 89600000, 90400000, 91200000, 92000000, 92800000, 93600000, 94400000, 95200000, 96000000, 96800000, 97600000, 98400000, 99200000, 100000000, 100800000, 101600000, 102400000, 103200000, 104000000, 104800000, 105600000, 106400000, 107200000, 108000000, 108800000, 109600000, 110400000, 111200000, 112000000, 112800000, 113600000, 114400000, 115200000, 116000000, 116800000, 117600000, 118400000, 119200000, 120000000, 120800000, 121600000, 122400000, 123200000, 124000000, 124800000, 125600000, 126400000, 127200000, 128000000, 128800000, 129600000, 130400000, 131200000, 132000000, 132800000, 133600000, 134400000, 135200000, 136000000, 136800000, 137600000, 138400000, 139200000, 140000000),
    (5106, 'COI', 60000000, 60800000, 61600000, 62400000, 63200000, 64000000, 64800000, 65600000, 66400000, 67200000, 68000000, 68800000, 69600000, 70400000, 71200000, 72000000, 72800000, 73600000, 74400000, 75200000, 76000000, 76800000, 77600000, 78400000, 79200000, 80000000, 80800000, 81600000, 82400000, 83200000, 84000000, 84800000, 85600000, 86400000, 87200000, 88000000, 88800000, 89600000, 90400000, 91200000, 92000000, 92800000, 93600000, 94400000, 95200000, 96000000, 96800000, 97600000, 98400000, 99200000, 100000000, 100800000, 101600000, 102400000, 103200000, 104000000, 104800000, 105600000, 106400000, 107200000, 108000000, 108800000, 109600000, 110400000, 111200000, 112000000, 112800000, 113600000, 114400000, 115200000, 116000000, 116800000, 117600000, 118400000, 119200000, 120000000, 120800000, 121600000, 122400000, 123200000, 124000000, 124800000, 125600000, 126400000, 127200000, 128000000, 128800000, 129600000, 130400000, 131200000, 132000000, 132800000, 133600000, 134400000, 135200000, 136000000, 136800000, 137600000, 138400000, 139200000, 140000000),
    (5107, 'COI', 60000000, 60800000, 61600000, 62400000, 63200000, 64000000, 64800000, 65600000, 66400000, 67200000, 68000000, 68800000, 69600000, 70400000, 71200000, 72000000, 72800000, 73600000, 74400000, 75200000, 76000000, 76800000, 77600000, 78400000, 79200000, 80000000, 80800000, 81600000, 82400000, 83200000, 84000000, 84800000, 85600000, 86400000, 87200000, 88000000, 88800000, 89600000, 90400000, 91200000, 92000000, 92800000, 93600000, 94400000, 95200000, 96000000, 96800000, 97600000, 98400000, 99200000, 100000000, 100800000, 101600000, 102400000, 103200000, 104000000, 104800000, 105600000, 106400000, 107200000, 108000000, 108800000, 109600000, 110400000, 111200000, 112000000, 112800000, 113600000, 114400000, 115200000, 116000000, 116800000, 117600000, 118400000, 119200000, 120000000, 120800000, 121600000, 122400000, 123200000, 124000000, 124800000, 125600000, 126400000, 127200000, 128000000, 128800000, 129600000, 130400000, 131200000, 132000000, 132800000, 133600000, 134400000, 135200000, 136000000, 136800000, 137600000, 138400000, 139200000, 140000000),
    (5108, 'COI', 60000000, 60800000, 61600000, 62400000, 63200000, 64000000, 64800000, 65600000, 66400000, 67200000, 68000000, 68800000, 69600000, 70400000, 71200000, 72000000, 72800000, 73600000, 74400000, 75200000, 76000000, 76800000, 77600000, 78400000, 79200000, 80000000, 80800000, 81600000, 82400000, 83200000, 84000000, 84800000, 85600000, 86400000, 87200000, 88000000, 88800000, 89600000, 90400000, 91200000, 92000000, 92800000, 93600000, 94400000, 95200000, 96000000, 96800000, 97600000, 98400000, 99200000, 100000000, 100800000, 101600000, 102400000, 103200000, 104000000, 104800000, 105600000, 106400000, 107200000, 108000000, 108800000, 109600000, 110400000, 111200000, 112000000, 112800000, 113600000, 114400000, 115200000, 116000000, 116800000, 117600000, 118400000, 119200000, 120000000, 120800000, 121600000, 122400000, 123200000, 124000000, 124800000, 125600000, 126400000, 127200000, 128000000, 128800000, 129600000, 130400000, 131200000, 132000000, 132800000, 133600000, 134400000, 135200000, 136000000, 136800000, 137600000, 138400000, 139200000, 140000000),
    (5109, 'COI', 60000000, 60800000, 61600000, 62400000, 63200000, 64000000, 64800000, 65600000, 66400000, 67200000, 68000000, 68800000, 69600000, 70400000, 71200000, 72000000, 72800000, 73600000, 74400000, 75200000, 76000000, 76800000, 77600000, 78400000, 79200000, 80000000, 80800000, 81600000, 82400000, 83200000, 84000000, 84800000, 85600000, 86400000, 87200000, 88000000, 88800000, 89600000, 90400000, 91200000, 92000000, 92800000, 93600000, 94400000, 95200000, 96000000, 96800000, 97600000, 98400000, 99200000, 100000000, 100800000, 101600000, 102400000, 103200000, 104000000, 104800000, 105600000, 106400000, 107200000, 108000000, 108800000, 109600000, 110400000, 111200000, 112000000, 112800000, 113600000, 114400000, 115200000, 116000000, 116800000, 117600000, 118400000, 119200000, 120000000, 120800000, 121600000, 122400000, 123200000, 124000000, 124800000, 125600000, 126400000, 127200000, 128000000, 128800000, 129600000, 130400000, 131200000, 132000000, 132800000, 133600000, 134400000, 135200000, 136000000, 136800000, 137600000, 138400000, 139200000, 140000000),
    (5110, 'COI', 60000000, 60800000, 61600000, 62400000, 63200000, 64000000, 64800000, 65600000, 66400000, 67200000, 68000000, 68800000, 69600000, 70400000, 71200000, 72000000, 72800000, 73600000, 74400000, 75200000, 76000000, 76800000, 77600000, 78400000, 79200000, 80000000, 80800000, 81600000, 82400000, 83200000, 84000000, 84800000, 85600000, 86400000, 87200000, 88000000, 88800000, 89600000, 90400000, 91200000, 92000000, 92800000, 93600000, 94400000, 95200000, 96000000, 96800000, 97600000, 98400000, 99200000, 100000000, 100800000, 101600000, 102400000, 103200000, 104000000, 104800000, 105600000, 106400000, 107200000, 108000000, 108800000, 109600000, 110400000, 111200000, 112000000, 112800000, 113600000, 114400000, 115200000, 116000000, 116800000, 117600000, 118400000, 119200000, 120000000, 120800000, 121600000, 122400000, 123200000, 124000000, 124800000, 125600000, 126400000, 127200000, 128000000, 128800000, 129600000, 130400000, 131200000, 132000000, 132800000, 133600000, 134400000, 135200000, 136000000, 136800000, 137600000, 138400000, 139200000, 140000000),
    (5111, 'COI', 60000000, 60800000, 61600000, 62400000, 63200000, 64000000, 64800000, 65600000, 66400000, 67200000, 68000000, 68800000, 69600000, 70400000, 71200000, 72000000, 72800000, 73600000, 74400000, 75200000, 76000000, 76800000, 77600000, 78400000, 79200000, 80000000, 80800000, 81600000, 82400000, 83200000, 84000000, 84800000, 85600000, 86400000, 87200000, 88000000, 88800000, 89600000, 90400000, 91200000, 92000000, 92800000, 93600000, 94400000, 95200000, 96000000, 96800000, 97600000, 98400000, 99200000, 100000000, 100800000, 101600000, 102400000, 103200000, 104000000, 104800000, 105600000, 106400000, 107200000, 108000000, 108800000, 109600000, 110400000, 111200000, 112000000, 112800000, 113600000, 114400000, 115200000, 116000000, 116800000, 117600000, 118400000, 119200000, 120000000, 120800000, 121600000, 122400000, 123200000, 124000000, 124800000, 125600000, 126400000, 127200000, 128000000, 128800000, 129600000, 130400000, 131200000, 132000000, 132800000, 133600000, 134400000, 135200000, 136000000, 136800000, 137600000, 138400000, 139200000, 140000000),
    (5112, 'COI', 60000000, 60800000, 61600000, 62400000, 63200000, 64000000, 64800000, 65600000, 66400000, 67200000, 68000000, 68800000, 69600000, 70400000, 71200000, 72000000, 72800000, 73600000, 74400000, 75200000, 76000000, 76800000, 77600000, 78400000, 79200000, 80000000, 80800000, 81600000, 82400000, 83200000, 84000000, 84800000, 85600000, 86400000, 87200000, 88000000, 88800000, 89600000, 90400000, 91200000, 92000000, 92800000, 93600000, 94400000, 95200000, 96000000, 96800000, 97600000, 98400000, 99200000, 100000000, 100800000, 101600000, 102400000, 103200000, 104000000, 104800000, 105600000, 106400000, 107200000, 108000000, 108800000, 109600000, 110400000, 111200000, 112000000, 112800000, 113600000, 114400000, 115200000, 116000000, 116800000, 117600000, 118400000, 119200000, 120000000, 120800000, 121600000, 122400000, 123200000, 124000000, 124800000, 125600000, 126400000, 127200000, 128000000, 128800000, 129600000, 130400000, 131200000, 132000000, 132800000, 133600000, 134400000, 135200000, 136000000, 136800000, 137600000, 138400000, 139200000, 140000000),
    (5113, 'COI', 60000000, 60800000, 61600000, 62400000, 63200000, 64000000, 64800000, 65600000, 66400000, 67200000, 68000000, 68800000, 69600000, 70400000, 71200000, 72000000, 72800000, 73600000, 74400000, 75200000, 76000000, 76800000, 77600000, 78400000, 79200000, 80000000, 80800000, 81600000, 82400000, 83200000, 84000000, 84800000, 85600000, 86400000, 87200000, 88000000, 88800000, 89600000, 90400000, 91200000, 92000000, 92800000, 93600000, 94400000, 95200000, 96000000, 96800000, 97600000, 98400000, 99200000, 100000000, 100800000, 101600000, 102400000, 103200000, 104000000, 104800000, 105600000, 106400000, 107200000, 108000000, 108800000, 109600000, 110400000, 111200000, 112000000, 112800000, 113600000, 114400000, 115200000, 116000000, 116800000, 117600000, 118400000, 119200000, 120000000, 120800000, 121600000, 122400000, 123200000, 124000000, 124800000, 125600000, 126400000, 127200000, 128000000, 128800000, 129600000, 130400000, 131200000, 132000000, 132800000, 133600000, 134400000, 135200000, 136000000, 136800000, 137600000, 138400000, 139200000, 140000000),
    (5201, 'COI', 62700000, 63536000, 64372000, 65208000, 66044000, 66880000, 67716000, 68552000, 69388000, 70224000, 71060000, 71896000, 72732000, 73568000, 74404000, 75240000, 76076000, 76912000, 77748000, 78584000, 79420000, 80256000, 81092000, 81928000, 82764000, 83600000, 84436000, 85272000, 86108000, 86944000, 87780000, 88616000, 89452000, 90288000, 91124000, 91960000, 92796000, 93632000, 94468000, 95304000, 96140000, 96976000, 97812000, 98648000, 99484000, 100320000, 101156000, 101992000, 102828000, 103664000, 104500000, 105336000, 106172000, 107008000, 107844000, 108680000, 109516000, 110352000, 111188000, 112024000, 112860000, 113696000, 114532000, 115368000, 116204000, 117040000, 117876000, 118712000, 119548000, 120384000, 121220000, 122056000, 122892000, 123728000, 124564000, 125400000, 126236000, 127072000, 127908000, 128744000, 129580000, 130416000, 131252000, 132088000, 132924000, 133760000, 134596000, 135432000, 136268000, 137104000, 137940000, 138776000, 139612000, 140448000, 141284000, 142120000, 142956000, 143792000, 144628000, 145464000, 146300000),
    (5202, 'COI', 57000000, 57760000, 58520000, 59280000, 60040000, 60800000, 61560000, 62320000, 63080000, 63840000, 64600000, 65360000, 66120000, 66880000, 67640000, 68400000, 69160000, 69920000, 70680000, 71440000, 72200000, 72960000, 73720000, 74480000, 75240000, 76000000, 76760000, 77520000, 78280000, 79040000, 79800000, 80560000, 81320000, 82080000, 82840000, 83600000, 84360000, 85120000, 85880000, 86640000, 87400000, 88160000, 88920000, 89680000, 90440000, 91200000, 91960000, 92720000, 93480000, 94240000, 95000000, 95760000, 96520000, 97280000, 98040000, 98800000, 99560000, 100320000, 101080000, 101840000, 102600000, 103360000, 104120000, 104880000, 105640000, 106400000, 107160000, 107920000, 108680000, 109440000, 110200000, 110960000, 111720000, 112480000, 113240000, 114000000, 114760000, 115520000, 116280000, 117040000, 117800000, 118560000, 119320000, 120080000, 120840000, 121600000, 122360000, 123120000, 123880000, 124640000, 125400000, 126160000, 126920000, 127680000, 128440000, 129200000, 129960000, 130720000, 131480000, 132240000, 133000000),
    (5203, 'COI', 57000000, 57760000, 58520000, 59280000, 60040000, 60800000, 61560000, 62320000, 63080000, 63840000, 64600000, 65360000, 66120000, 66880000, 67640000, 68400000, 69160000, 69920000, 70680000, 71440000, 72200000, 72960000, 73720000, 74480000, 75240000, 76000000, 76760000, 77520000, 78280000, 79040000, 79800000, 80560000, 81320000, 82080000, 82840000, 83600000, 84360000, 85120000, 85880000, 86640000, 87400000, 88160000, 88920000, 89680000, 90440000, 91200000, 91960000, 92720000, 93480000, 94240000, 95000000, 95760000, 96520000, 97280000, 98040000, 98800000, 99560000, 100320000, 101080000, 101840000, 102600000, 103360000, 104120000, 104880000, 105640000, 106400000, 107160000, 107920000, 108680000, 109440000, 110200000, 110960000, 111720000, 112480000, 113240000, 114000000, 114760000, 115520000, 116280000, 117040000, 117800000, 118560000, 119320000, 120080000, 120840000, 121600000, 122360000, 123120000, 123880000, 124640000, 125400000, 126160000, 126920000, 127680000, 128440000, 129200000, 129960000, 130720000, 131480000, 132240000, 133000000),
    (5204, 'COI', 57000000, 57760000, 58520000, 59280000, 60040000, 60800000, 61560000, 62320000, 63080000, 63840000, 64600000, 65360000, 66120000, 66880000, 67640000, 68400000, 69160000, 69920000, 70680000, 71440000, 72200000, 72960000, 73720000, 74480000, 75240000, 76000000, 76760000, 77520000, 78280000, 79040000, 79800000, 80560000, 81320000, 82080000, 82840000, 83600000, 84360000, 85120000, 85880000, 86640000, 87400000, 88160000, 88920000, 89680000, 90440000, 91200000, 91960000, 92720000, 93480000, 94240000, 95000000, 95760000, 96520000, 97280000, 98040000, 98800000, 99560000, 100320000, 101080000, 101840000, 102600000, 103360000, 104120000, 104880000, 105640000, 106400000, 107160000, 107920000, 108680000, 109440000, 110200000, 110960000, 111720000, 112480000, 113240000, 114000000, 114760000, 115520000, 116280000, 117040000, 117800000, 118560000, 119320000, 120080000, 120840000, 121600000, 122360000, 123120000, 123880000, 124640000, 125400000, 126160000, 126920000, 127680000, 128440000, 129200000, 129960000, 130720000, 131480000, 132240000, 133000000),
    (5205, 'COI', 57000000, 57760000, 58520000, 59280000, 60040000, 60800000, 61560000, 62320000, 63080000, 63840000, 64600000, 65360000, 66120000, 66880000, 67640000, 68400000, 69160000, 69920000, 70680000, 71440000, 72200000, 72960000, 73720000, 74480000, 75240000, 76000000, 76760000, 77520000, 78280000, 79040000, 79800000, 80560000, 81320000, 82080000, 82840000, 83600000, 84360000, 85120000, 85880000, 86640000, 87400000, 88160000, 88920000, 89680000, 90440000, 91200000, 91960000, 92720000, 93480000, 94240000, 95000000, 95760000, 96520000, 97280000, 98040000, 98800000, 99560000, 100320000, 101080000, 101840000, 102600000, 103360000, 104120000, 104880000, 105640000, 106400000, 107160000, 107920000, 108680000, 109440000, 110200000, 110960000, 111720000, 112480000, 113240000, 114000000, 114760000, 115520000, 116280000, 117040000, 117800000, 118560000, 119320000, 120080000, 120840000, 121600000, 122360000, 123120000, 123880000, 124640000, 125400000, 126160000, 126920000, 127680000, 128440000, 129200000, 129960000, 130720000, 131480000, 132240000, 133000000),
    (5206, 'COI', 57000000, 57760000, 58520000, 59280000, 60040000, 60800000, 61560000, 62320000, 63080000, 63840000, 64600000, 65360000, 66120000, 66880000, 67640000, 68400000, 69160000, 69920000, 70680000, 71440000, 72200000, 72960000, 73720000, 74480000, 75240000, 76000000, 76760000, 77520000, 78280000, 79040000, 79800000, 80560000, 81320000, 82080000, 82840000, 83600000, 84360000, 85120000, 85880000, 86640000, 87400000, 88160000, 88920000, 89680000, 90440000, 91200000, 91960000, 92720000, 93480000, 94240000, 95000000, 95760000, 96520000, 97280000, 98040000, 98800000, 99560000, 100320000, 101080000, 101840000, 102600000, 103360000, 104120000, 104880000, 105640000, 106400000, 107160000, 107920000, 108680000, 109440000, 110200000, 110960000, 111720000, 112480000, 113240000, 114000000, 114760000, 115520000, 116280000, 117040000, 117800000, 118560000, 119320000, 120080000, 120840000, 121600000, 122360000, 123120000, 123880000, 124640000, 125400000, 126160000, 126920000, 127680000, 128440000, 129200000, 129960000, 130720000, 131480000, 132240000, 133000000),
    (5207, 'COI', 57000000, 57760000, 58520000, 59280000, 60040000, 60800000, 61560000, 62320000, 63080000, 63840000, 64600000, 65360000, 66120000, 66880000, 67640000, 68400000, 69160000, 69920000, 70680000, 71440000, 72200000, 72960000, 73720000, 74480000, 75240000, 76000000, 76760000, 77520000, 78280000, 79040000, 79800000, 80560000, 81320000, 82080000, 82840000, 83600000, 84360000, 85120000, 85880000, 86640000, 87400000, 88160000, 88920000, 89680000, 90440000, 91200000, 91960000, 92720000, 93480000, 94240000, 95000000, 95760000, 96520000, 97280000, 98040000, 98800000, 99560000, 100320000, 101080000, 101840000, 102600000, 103360000, 104120000, 104880000, 105640000, 106400000, 107160000, 107920000, 108680000, 109440000, 110200000, 110960000, 111720000, 112480000, 113240000, 114000000, 114760000, 115520000, 116280000, 117040000, 117800000, 118560000, 119320000, 120080000, 120840000, 121600000, 122360000, 123120000, 123880000, 124640000, 125400000, 126160000, 126920000, 127680000, 128440000, 129200000, 129960000, 130720000, 131480000, 132240000, 133000000),
    (5208, 'COI', 57000000, 57760000, 58520000, 59280000, 60040000, 60800000, 61560000, 62320000, 63080000, 63840000, 64600000, 65360000, 66120000, 66880000, 67640000, 68400000, 69160000, 69920000, 70680000, 71440000, 72200000, 72960000, 73720000, 74480000, 75240000, 76000000, 76760000, 77520000, 78280000, 79040000, 79800000, 80560000, 81320000, 82080000, 82840000, 83600000, 84360000, 85120000, 85880000, 86640000, 87400000, 88160000, 88920000, 89680000, 90440000, 91200000, 91960000, 92720000, 93480000, 94240000, 95000000, 95760000, 96520000, 97280000, 98040000, 98800000, 99560000, 100320000, 101080000, 101840000, 102600000, 103360000, 104120000, 104880000, 105640000, 106400000, 107160000, 107920000, 108680000, 109440000, 110200000, 110960000, 111720000, 112480000, 113240000, 114000000, 114760000, 115520000, 116280000, 117040000, 117800000, 118560000, 119320000, 120080000, 120840000, 121600000, 122360000, 123120000, 123880000, 124640000, 125400000, 126160000, 126920000, 127680000, 128440000, 129200000, 129960000, 130720000, 131480000, 132240000, 133000000),
    (5209, 'COI', 57000000, 57760000, 58520000, 59280000, 60040000, 60800000, 61560000, 62320000, 63080000, 63840000, 64600000, 65360000, 66120000, 66880000, 67640000, 68400000, 69160000, 69920000, 70680000, 71440000, 72200000, 72960000, 73720000, 74480000, 75240000, 76000000, 76760000, 77520000, 78280000, 79040000, 79800000, 80560000, 81320000, 82080000, 82840000, 83600000, 84360000, 85120000, 85880000, 86640000, 87400000, 88160000, 88920000, 89680000, 90440000, 91200000, 91960000, 92720000, 93480000, 94240000, 95000000, 95760000, 96520000, 97280000, 98040000, 98800000, 99560000, 100320000, 101080000, 101840000, 102600000, 103360000, 104120000, 104880000, 105640000, 106400000, 107160000, 107920000, 108680000, 109440000, 110200000, 110960000, 111720000, 112480000, 113240000, 114000000, 114760000, 115520000, 116280000, 117040000, 117800000, 118560000, 119320000, 120080000, 120840000, 121600000, 122360000, 123120000, 123880000, 124640000, 125400000, 126160000, 126920000, 127680000, 128440000, 129200000, 129960000, 130720000, 131480000, 132240000, 133000000),
    (5210, 'COI', 57000000, 57760000, 58520000, 59280000, 60040000, 60800000, 61560000, 62320000, 63080000, 63840000, 64600000, 65360000, 66120000, 66880000, 67640000, 68400000, 69160000, 69920000, 70680000, 71440000, 72200000, 72960000, 73720000, 74480000, 75240000, 76000000, 76760000, 77520000, 78280000, 79040000, 79800000, 80560000, 81320000, 82080000, 82840000, 83600000, 84360000, 85120000, 85880000, 86640000, 87400000, 88160000, 88920000, 89680000, 90440000, 91200000, 91960000, 92720000, 93480000, 94240000, 95000000, 95760000, 96520000, 97280000, 98040000, 98800000, 99560000, 100320000, 101080000, 101840000, 102600000, 103360000, 104120000, 104880000, 105640000, 106400000, 107160000, 107920000, 108680000, 109440000, 110200000, 110960000, 111720000, 112480000, 113240000, 114000000, 114760000, 115520000, 116280000, 117040000, 117800000, 118560000, 119320000, 120080000, 120840000, 121600000, 122360000, 123120000, 123880000, 124640000, 125400000, 126160000, 126920000, 127680000, 128440000, 129200000, 129960000, 130720000, 131480000, 132240000, 133000000),
    (5211, 'COI', 57000000, 57760000, 58520000, 59280000, 60040000, 60800000, 61560000, 62320000, 63080000, 63840000, 64600000, 65360000, 66120000, 66880000, 67640000, 68400000, 69160000, 69920000, 70680000, 71440000, 72200000, 72960000, 73720000, 74480000, 75240000, 76000000, 76760000, 77520000, 78280000, 79040000, 79800000, 80560000, 81320000, 82080000, 82840000, 83600000, 84360000, 85120000, 85880000, 86640000, 87400000, 88160000, 88920000, 89680000, 90440000, 91200000, 91960000, 92720000, 93480000, 94240000, 95000000, 95760000, 96520000, 97280000, 98040000, 98800000, 99560000, 100320000, 101080000, 101840000, 102600000, 103360000, 104120000, 104880000, 105640000, 106400000, 107160000, 107920000, 108680000, 109440000, 110200000, 110960000, 111720000, 112480000, 113240000, 114000000, 114760000, 115520000, 116280000, 117040000, 117800000, 118560000, 119320000, 120080000, 120840000, 121600000, 122360000, 123120000, 123880000, 124640000, 125400000, 126160000, 126920000, 127680000, 128440000, 129200000, 129960000, 130720000, 131480000, 132240000, 133000000),
    (5212, 'COI', 57000000, 57760000, 58520000, 59280000, 60040000, 60800000, 61560000, 62320000, 63080000, 63840000, 64600000, 65360000, 66120000, 66880000, 67640000, 68400000, 69160000, 69920000, 70680000, 71440000, 72200000, 72960000, 73720000, 74480000, 75240000, 76000000, 76760000, 77520000, 78280000, 79040000, 79800000, 80560000, 81320000, 82080000, 82840000, 83600000, 84360000, 85120000, 85880000, 86640000, 87400000, 88160000, 88920000, 89680000, 90440000, 91200000, 91960000, 92720000, 93480000, 94240000, 95000000, 95760000, 96520000, 97280000, 98040000, 98800000, 99560000, 100320000, 101080000, 101840000, 102600000, 103360000, 104120000, 104880000, 105640000, 106400000, 107160000, 107920000, 108680000, 109440000, 110200000, 110960000, 111720000, 112480000, 113240000, 114000000, 114760000, 115520000, 116280000, 117040000, 117800000, 118560000, 119320000, 120080000, 120840000, 121600000, 122360000, 123120000, 123880000, 124640000, 125400000, 126160000, 126920000, 127680000, 128440000, 129200000, 129960000, 130720000, 131480000, 132240000, 133000000),
    (5213, 'COI', 57000000, 57760000, 58520000, 59280000, 60040000, 60800000, 61560000, 62320000, 63080000, 63840000, 64600000, 65360000, 66120000, 66880000, 67640000, 68400000, 69160000, 69920000, 70680000, 71440000, 72200000, 72960000, 73720000, 74480000, 75240000, 76000000, 76760000, 77520000, 78280000, 79040000, 79800000, 80560000, 81320000, 82080000, 82840000, 83600000, 84360000, 85120000, 85880000, 86640000, 87400000, 88160000, 88920000, 89680000, 90440000, 91200000, 91960000, 92720000, 93480000, 94240000, 95000000, 95760000, 96520000, 97280000, 98040000, 98800000, 99560000, 100320000, 101080000, 101840000, 102600000, 103360000, 104120000, 104880000, 105640000, 106400000, 107160000, 107920000, 108680000, 109440000, 110200000, 110960000, 111720000, 112480000, 113240000, 114000000, 114760000, 115520000, 116280000, 117040000, 117800000, 118560000, 119320000, 120080000, 120840000, 121600000, 122360000, 123120000, 123880000, 124640000, 125400000, 126160000, 126920000, 127680000, 128440000, 129200000, 129960000, 130720000, 131480000, 132240000, 133000000);

-- Platform 1037400004: the rates of INV65 for the professions' classes (the reference rows' 2A to 5A,
-- the ACORD codes 3 to 6 of the product file's class definition, EV5), those of class 1 by a class
-- factor: 2A 1.0, 3A 0.9, 4A 0.8, 5A 0.7.
INSERT INTO [dbo].[IPAT1006_TA_PRODT] ([ID_TA_PRODT], [DA_DEBUT_EFCTI], [VA_AGE], [VA_ELMNT_VARTN_1], [VA_ELMNT_VARTN_2], [VA_ELMNT_VARTN_3], [VA_ELMNT_VARTN_4], [VA_ELMNT_VARTN_5], [VA_ELMNT_VARTN_6])
SELECT t.[ID_TA_PRODT] + c.co * 1000, t.[DA_DEBUT_EFCTI], t.[VA_AGE], t.[VA_ELMNT_VARTN_1], t.[VA_ELMNT_VARTN_2], t.[VA_ELMNT_VARTN_3], t.[VA_ELMNT_VARTN_4], c.co, t.[VA_ELMNT_VARTN_6]
  FROM [dbo].[IPAT1006_TA_PRODT] t CROSS JOIN (VALUES (3), (4), (5), (6)) AS c(co) WHERE t.[ID_TA_PRODT] BETWEEN 411 AND 422;
INSERT INTO [dbo].[IPAT1005_PALIER] ([ID_TA_PRODT], [ID_DETL_VARTN_TA], [MO_MAXM_PALR])
SELECT t.[ID_TA_PRODT] + c.co * 1000, t.[ID_DETL_VARTN_TA], t.[MO_MAXM_PALR]
  FROM [dbo].[IPAT1005_PALIER] t CROSS JOIN (VALUES (3), (4), (5), (6)) AS c(co) WHERE t.[ID_TA_PRODT] BETWEEN 411 AND 422;
INSERT INTO [dbo].[IPAT1007_DETL_TA_PRODT] ([ID_TA_PRODT], [CO_TYP_TA_PRODT], TA_DUREE_0, TA_DUREE_1, TA_DUREE_2, TA_DUREE_3, TA_DUREE_4, TA_DUREE_5, TA_DUREE_6, TA_DUREE_7, TA_DUREE_8, TA_DUREE_9, TA_DUREE_10, TA_DUREE_11, TA_DUREE_12, TA_DUREE_13, TA_DUREE_14, TA_DUREE_15, TA_DUREE_16, TA_DUREE_17, TA_DUREE_18, TA_DUREE_19, TA_DUREE_20, TA_DUREE_21, TA_DUREE_22, TA_DUREE_23, TA_DUREE_24, TA_DUREE_25, TA_DUREE_26, TA_DUREE_27, TA_DUREE_28, TA_DUREE_29, TA_DUREE_30, TA_DUREE_31, TA_DUREE_32, TA_DUREE_33, TA_DUREE_34, TA_DUREE_35, TA_DUREE_36, TA_DUREE_37, TA_DUREE_38, TA_DUREE_39, TA_DUREE_40, TA_DUREE_41, TA_DUREE_42, TA_DUREE_43, TA_DUREE_44, TA_DUREE_45, TA_DUREE_46, TA_DUREE_47, TA_DUREE_48, TA_DUREE_49, TA_DUREE_50, TA_DUREE_51, TA_DUREE_52, TA_DUREE_53, TA_DUREE_54, TA_DUREE_55, TA_DUREE_56, TA_DUREE_57, TA_DUREE_58, TA_DUREE_59, TA_DUREE_60, TA_DUREE_61, TA_DUREE_62, TA_DUREE_63, TA_DUREE_64, TA_DUREE_65, TA_DUREE_66, TA_DUREE_67, TA_DUREE_68, TA_DUREE_69, TA_DUREE_70, TA_DUREE_71, TA_DUREE_72, TA_DUREE_73, TA_DUREE_74, TA_DUREE_75, TA_DUREE_76, TA_DUREE_77, TA_DUREE_78, TA_DUREE_79, TA_DUREE_80, TA_DUREE_81, TA_DUREE_82, TA_DUREE_83, TA_DUREE_84, TA_DUREE_85, TA_DUREE_86, TA_DUREE_87, TA_DUREE_88, TA_DUREE_89, TA_DUREE_90, TA_DUREE_91, TA_DUREE_92, TA_DUREE_93, TA_DUREE_94, TA_DUREE_95, TA_DUREE_96, TA_DUREE_97, TA_DUREE_98, TA_DUREE_99, TA_DUREE_100)
SELECT t.[ID_TA_PRODT] + c.co * 1000, t.[CO_TYP_TA_PRODT], ROUND(t.TA_DUREE_0 * c.f, 0), ROUND(t.TA_DUREE_1 * c.f, 0), ROUND(t.TA_DUREE_2 * c.f, 0), ROUND(t.TA_DUREE_3 * c.f, 0), ROUND(t.TA_DUREE_4 * c.f, 0), ROUND(t.TA_DUREE_5 * c.f, 0), ROUND(t.TA_DUREE_6 * c.f, 0), ROUND(t.TA_DUREE_7 * c.f, 0), ROUND(t.TA_DUREE_8 * c.f, 0), ROUND(t.TA_DUREE_9 * c.f, 0), ROUND(t.TA_DUREE_10 * c.f, 0), ROUND(t.TA_DUREE_11 * c.f, 0), ROUND(t.TA_DUREE_12 * c.f, 0), ROUND(t.TA_DUREE_13 * c.f, 0), ROUND(t.TA_DUREE_14 * c.f, 0), ROUND(t.TA_DUREE_15 * c.f, 0), ROUND(t.TA_DUREE_16 * c.f, 0), ROUND(t.TA_DUREE_17 * c.f, 0), ROUND(t.TA_DUREE_18 * c.f, 0), ROUND(t.TA_DUREE_19 * c.f, 0), ROUND(t.TA_DUREE_20 * c.f, 0), ROUND(t.TA_DUREE_21 * c.f, 0), ROUND(t.TA_DUREE_22 * c.f, 0), ROUND(t.TA_DUREE_23 * c.f, 0), ROUND(t.TA_DUREE_24 * c.f, 0), ROUND(t.TA_DUREE_25 * c.f, 0), ROUND(t.TA_DUREE_26 * c.f, 0), ROUND(t.TA_DUREE_27 * c.f, 0), ROUND(t.TA_DUREE_28 * c.f, 0), ROUND(t.TA_DUREE_29 * c.f, 0), ROUND(t.TA_DUREE_30 * c.f, 0), ROUND(t.TA_DUREE_31 * c.f, 0), ROUND(t.TA_DUREE_32 * c.f, 0), ROUND(t.TA_DUREE_33 * c.f, 0), ROUND(t.TA_DUREE_34 * c.f, 0), ROUND(t.TA_DUREE_35 * c.f, 0), ROUND(t.TA_DUREE_36 * c.f, 0), ROUND(t.TA_DUREE_37 * c.f, 0), ROUND(t.TA_DUREE_38 * c.f, 0), ROUND(t.TA_DUREE_39 * c.f, 0), ROUND(t.TA_DUREE_40 * c.f, 0), ROUND(t.TA_DUREE_41 * c.f, 0), ROUND(t.TA_DUREE_42 * c.f, 0), ROUND(t.TA_DUREE_43 * c.f, 0), ROUND(t.TA_DUREE_44 * c.f, 0), ROUND(t.TA_DUREE_45 * c.f, 0), ROUND(t.TA_DUREE_46 * c.f, 0), ROUND(t.TA_DUREE_47 * c.f, 0), ROUND(t.TA_DUREE_48 * c.f, 0), ROUND(t.TA_DUREE_49 * c.f, 0), ROUND(t.TA_DUREE_50 * c.f, 0), ROUND(t.TA_DUREE_51 * c.f, 0), ROUND(t.TA_DUREE_52 * c.f, 0), ROUND(t.TA_DUREE_53 * c.f, 0), ROUND(t.TA_DUREE_54 * c.f, 0), ROUND(t.TA_DUREE_55 * c.f, 0), ROUND(t.TA_DUREE_56 * c.f, 0), ROUND(t.TA_DUREE_57 * c.f, 0), ROUND(t.TA_DUREE_58 * c.f, 0), ROUND(t.TA_DUREE_59 * c.f, 0), ROUND(t.TA_DUREE_60 * c.f, 0), ROUND(t.TA_DUREE_61 * c.f, 0), ROUND(t.TA_DUREE_62 * c.f, 0), ROUND(t.TA_DUREE_63 * c.f, 0), ROUND(t.TA_DUREE_64 * c.f, 0), ROUND(t.TA_DUREE_65 * c.f, 0), ROUND(t.TA_DUREE_66 * c.f, 0), ROUND(t.TA_DUREE_67 * c.f, 0), ROUND(t.TA_DUREE_68 * c.f, 0), ROUND(t.TA_DUREE_69 * c.f, 0), ROUND(t.TA_DUREE_70 * c.f, 0), ROUND(t.TA_DUREE_71 * c.f, 0), ROUND(t.TA_DUREE_72 * c.f, 0), ROUND(t.TA_DUREE_73 * c.f, 0), ROUND(t.TA_DUREE_74 * c.f, 0), ROUND(t.TA_DUREE_75 * c.f, 0), ROUND(t.TA_DUREE_76 * c.f, 0), ROUND(t.TA_DUREE_77 * c.f, 0), ROUND(t.TA_DUREE_78 * c.f, 0), ROUND(t.TA_DUREE_79 * c.f, 0), ROUND(t.TA_DUREE_80 * c.f, 0), ROUND(t.TA_DUREE_81 * c.f, 0), ROUND(t.TA_DUREE_82 * c.f, 0), ROUND(t.TA_DUREE_83 * c.f, 0), ROUND(t.TA_DUREE_84 * c.f, 0), ROUND(t.TA_DUREE_85 * c.f, 0), ROUND(t.TA_DUREE_86 * c.f, 0), ROUND(t.TA_DUREE_87 * c.f, 0), ROUND(t.TA_DUREE_88 * c.f, 0), ROUND(t.TA_DUREE_89 * c.f, 0), ROUND(t.TA_DUREE_90 * c.f, 0), ROUND(t.TA_DUREE_91 * c.f, 0), ROUND(t.TA_DUREE_92 * c.f, 0), ROUND(t.TA_DUREE_93 * c.f, 0), ROUND(t.TA_DUREE_94 * c.f, 0), ROUND(t.TA_DUREE_95 * c.f, 0), ROUND(t.TA_DUREE_96 * c.f, 0), ROUND(t.TA_DUREE_97 * c.f, 0), ROUND(t.TA_DUREE_98 * c.f, 0), ROUND(t.TA_DUREE_99 * c.f, 0), ROUND(t.TA_DUREE_100 * c.f, 0)
  FROM [dbo].[IPAT1007_DETL_TA_PRODT] t CROSS JOIN (VALUES (3, 1.0), (4, 0.9), (5, 0.8), (6, 0.7)) AS c(co, f) WHERE t.[ID_TA_PRODT] BETWEEN 411 AND 422;

-- The guarantees and the rider chosen on the products tab, each line on its insured (plan codes of the
-- product files, the calculation's product names): the accident protection GAC and the insurability
-- guarantee GAS of the term (platform 1037400001: GAC10 and GGASE) on the term's rate, fee and
-- adjustment details (11, 12 and 13), GAC of the participating life (1037400003: GAC20) on PAR20's
-- (31 and 32), the dental rider DEN of the health care plan (1037400005: AIRDR, one unit) on
-- GRPSanteM's (51).
INSERT INTO [dbo].[IPAT1001_PRODT] ([ID_PRODT], [CO_PRODT], [VERSN], [DA_DEBUT_EFCTI], [VA_FACT_MODAL], [VA_UNITE_ASURN], [CO_TYP_EXPIR], [VA_TYP_EXPIR], [CO_TYP_LIBRT], [VA_TYP_LIBRT]) VALUES
    (21, 'GAC10', '1', '2000-01-01', 0.0875, 1000, 'A', 10, '0', 0),
    (22, 'GGASE', '1', '2000-01-01', 0.0875, 1000, 'A', 10, '0', 0),
    (23, 'GAC20', '1', '2000-01-01', 0.0875, 1000, '0', 0, 'A', 20),
    (24, 'AIRDR', '1', '2000-01-01', 0.0875, 1, 'B', 100, '0', 0);
INSERT INTO [dbo].[IPAT1003_DETL_VARTN_PRODT] ([ID_PRODT], [ID_DETL_VARTN_TA], [CO_DETL_VARTN_PRODT]) VALUES
    (21, 11, 'CA'),
    (21, 12, 'FRAIS'),
    (21, 13, 'AJU'),
    (22, 11, 'CA'),
    (22, 12, 'FRAIS'),
    (22, 13, 'AJU'),
    (23, 31, 'CA'),
    (23, 32, 'FRAIS'),
    (24, 51, 'CA');

-- Career commission (COMA, % times 100000 by policy year; sample values) of the disability and health
-- care plans, read by their commission reports: MGTemporaireM1 (1037400004), 30 % the first year and 5 % after,
-- one row per issue age (its reader, CommissionBdCalculT1, takes the row of the insured's age);
-- GRPSanteM (1037400005), 20 % every year.
INSERT INTO [dbo].[IPAT1002_DETL_VARTN_TA] ([ID_DETL_VARTN_TA], [DA_DEBUT_EFCTI]) VALUES (42, '2000-01-01'), (52, '2000-01-01');
INSERT INTO [dbo].[IPAT1003_DETL_VARTN_PRODT] ([ID_PRODT], [ID_DETL_VARTN_TA], [CO_DETL_VARTN_PRODT]) VALUES (4, 42, 'COMA'), (5, 52, 'COMA');
INSERT INTO [dbo].[IPAT1006_TA_PRODT] ([ID_TA_PRODT], [DA_DEBUT_EFCTI], [VA_AGE])
SELECT 400000 + a.age, '2000-01-01', a.age
  FROM (SELECT z.n * 10 + u.n AS age FROM (VALUES (0), (1), (2), (3), (4), (5), (6), (7), (8), (9)) AS u(n) CROSS JOIN (VALUES (0), (1), (2), (3), (4), (5), (6), (7), (8), (9), (10)) AS z(n) WHERE z.n * 10 + u.n <= 100) AS a;
INSERT INTO [dbo].[IPAT1006_TA_PRODT] ([ID_TA_PRODT], [DA_DEBUT_EFCTI], [VA_AGE]) VALUES (500000, '2000-01-01', 0);
INSERT INTO [dbo].[IPAT1005_PALIER] ([ID_TA_PRODT], [ID_DETL_VARTN_TA], [MO_MAXM_PALR]) SELECT [ID_TA_PRODT], 42, 99999999 FROM [dbo].[IPAT1006_TA_PRODT] WHERE [ID_TA_PRODT] >= 400000 AND [ID_TA_PRODT] < 500000;
INSERT INTO [dbo].[IPAT1005_PALIER] ([ID_TA_PRODT], [ID_DETL_VARTN_TA], [MO_MAXM_PALR]) VALUES (500000, 52, 99999999);
INSERT INTO [dbo].[IPAT1007_DETL_TA_PRODT] ([ID_TA_PRODT], [CO_TYP_TA_PRODT], TA_DUREE_0, TA_DUREE_1, TA_DUREE_2, TA_DUREE_3, TA_DUREE_4, TA_DUREE_5, TA_DUREE_6, TA_DUREE_7, TA_DUREE_8, TA_DUREE_9, TA_DUREE_10, TA_DUREE_11, TA_DUREE_12, TA_DUREE_13, TA_DUREE_14, TA_DUREE_15, TA_DUREE_16, TA_DUREE_17, TA_DUREE_18, TA_DUREE_19, TA_DUREE_20, TA_DUREE_21, TA_DUREE_22, TA_DUREE_23, TA_DUREE_24, TA_DUREE_25, TA_DUREE_26, TA_DUREE_27, TA_DUREE_28, TA_DUREE_29, TA_DUREE_30, TA_DUREE_31, TA_DUREE_32, TA_DUREE_33, TA_DUREE_34, TA_DUREE_35, TA_DUREE_36, TA_DUREE_37, TA_DUREE_38, TA_DUREE_39, TA_DUREE_40, TA_DUREE_41, TA_DUREE_42, TA_DUREE_43, TA_DUREE_44, TA_DUREE_45, TA_DUREE_46, TA_DUREE_47, TA_DUREE_48, TA_DUREE_49, TA_DUREE_50, TA_DUREE_51, TA_DUREE_52, TA_DUREE_53, TA_DUREE_54, TA_DUREE_55, TA_DUREE_56, TA_DUREE_57, TA_DUREE_58, TA_DUREE_59, TA_DUREE_60, TA_DUREE_61, TA_DUREE_62, TA_DUREE_63, TA_DUREE_64, TA_DUREE_65, TA_DUREE_66, TA_DUREE_67, TA_DUREE_68, TA_DUREE_69, TA_DUREE_70, TA_DUREE_71, TA_DUREE_72, TA_DUREE_73, TA_DUREE_74, TA_DUREE_75, TA_DUREE_76, TA_DUREE_77, TA_DUREE_78, TA_DUREE_79, TA_DUREE_80, TA_DUREE_81, TA_DUREE_82, TA_DUREE_83, TA_DUREE_84, TA_DUREE_85, TA_DUREE_86, TA_DUREE_87, TA_DUREE_88, TA_DUREE_89, TA_DUREE_90, TA_DUREE_91, TA_DUREE_92, TA_DUREE_93, TA_DUREE_94, TA_DUREE_95, TA_DUREE_96, TA_DUREE_97, TA_DUREE_98, TA_DUREE_99, TA_DUREE_100)
SELECT [ID_TA_PRODT], 'COM', 3000000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000, 500000
  FROM [dbo].[IPAT1006_TA_PRODT] WHERE [ID_TA_PRODT] >= 400000 AND [ID_TA_PRODT] < 500000;
INSERT INTO [dbo].[IPAT1007_DETL_TA_PRODT] ([ID_TA_PRODT], [CO_TYP_TA_PRODT], TA_DUREE_0, TA_DUREE_1, TA_DUREE_2, TA_DUREE_3, TA_DUREE_4, TA_DUREE_5, TA_DUREE_6, TA_DUREE_7, TA_DUREE_8, TA_DUREE_9, TA_DUREE_10, TA_DUREE_11, TA_DUREE_12, TA_DUREE_13, TA_DUREE_14, TA_DUREE_15, TA_DUREE_16, TA_DUREE_17, TA_DUREE_18, TA_DUREE_19, TA_DUREE_20, TA_DUREE_21, TA_DUREE_22, TA_DUREE_23, TA_DUREE_24, TA_DUREE_25, TA_DUREE_26, TA_DUREE_27, TA_DUREE_28, TA_DUREE_29, TA_DUREE_30, TA_DUREE_31, TA_DUREE_32, TA_DUREE_33, TA_DUREE_34, TA_DUREE_35, TA_DUREE_36, TA_DUREE_37, TA_DUREE_38, TA_DUREE_39, TA_DUREE_40, TA_DUREE_41, TA_DUREE_42, TA_DUREE_43, TA_DUREE_44, TA_DUREE_45, TA_DUREE_46, TA_DUREE_47, TA_DUREE_48, TA_DUREE_49, TA_DUREE_50, TA_DUREE_51, TA_DUREE_52, TA_DUREE_53, TA_DUREE_54, TA_DUREE_55, TA_DUREE_56, TA_DUREE_57, TA_DUREE_58, TA_DUREE_59, TA_DUREE_60, TA_DUREE_61, TA_DUREE_62, TA_DUREE_63, TA_DUREE_64, TA_DUREE_65, TA_DUREE_66, TA_DUREE_67, TA_DUREE_68, TA_DUREE_69, TA_DUREE_70, TA_DUREE_71, TA_DUREE_72, TA_DUREE_73, TA_DUREE_74, TA_DUREE_75, TA_DUREE_76, TA_DUREE_77, TA_DUREE_78, TA_DUREE_79, TA_DUREE_80, TA_DUREE_81, TA_DUREE_82, TA_DUREE_83, TA_DUREE_84, TA_DUREE_85, TA_DUREE_86, TA_DUREE_87, TA_DUREE_88, TA_DUREE_89, TA_DUREE_90, TA_DUREE_91, TA_DUREE_92, TA_DUREE_93, TA_DUREE_94, TA_DUREE_95, TA_DUREE_96, TA_DUREE_97, TA_DUREE_98, TA_DUREE_99, TA_DUREE_100) VALUES
    (500000, 'COM', 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000, 2000000);
