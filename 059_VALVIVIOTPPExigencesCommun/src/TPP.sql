-- XPert rule base that AccesDonneesExigencesXPert reads (connection TPP), with the same rule
-- expressions and age-and-amount charts as regles.xml of the XML mode.
IF OBJECT_ID(N'dbo.RULEBASE_CONDITION_VIEW') IS NOT NULL DROP TABLE [dbo].[RULEBASE_CONDITION_VIEW];
IF OBJECT_ID(N'dbo.AGE_AND_AMOUNT_VIEW') IS NOT NULL DROP TABLE [dbo].[AGE_AND_AMOUNT_VIEW];

CREATE TABLE [dbo].[RULEBASE_CONDITION_VIEW] (
    [valvivio_reqt_code] varchar(10) NOT NULL,
    [acord_code] int NOT NULL,
    [rule_expr] nvarchar(max) NOT NULL);

CREATE TABLE [dbo].[AGE_AND_AMOUNT_VIEW] (
    [chart_nm] varchar(50) NOT NULL,
    [case_typ_cd] varchar(10) NOT NULL,
    [prod_cd] varchar(20) NOT NULL,
    [min_amt] decimal(15, 2) NOT NULL,
    [min_age] int NOT NULL,
    [valvivio_reqt_code] varchar(10) NOT NULL,
    [acord_code] int NOT NULL);

INSERT INTO [dbo].[RULEBASE_CONDITION_VIEW] ([valvivio_reqt_code], [acord_code], [rule_expr]) VALUES
    ('PROPOS', 1, 'DEFAULT'),
    ('RAPINS', 2, 'LifeCoverageAmt >= 500000'),
    ('QCI', 3, 'CoverageCode == "CI"'),
    ('FINENT', 4, 'PolicyOwnerType == "ENTR" && LineOfBusiness == "IN"');

-- Chart VIE, case type NEW, product TERM20: from 0 and from 500 000, from age 0 and from age 51.
INSERT INTO [dbo].[AGE_AND_AMOUNT_VIEW] ([chart_nm], [case_typ_cd], [prod_cd], [min_amt], [min_age], [valvivio_reqt_code], [acord_code]) VALUES
    ('VIE', 'NEW', 'TERM20', 0, 0, 'QM', 11),
    ('VIE', 'NEW', 'TERM20', 0, 51, 'QM', 11),
    ('VIE', 'NEW', 'TERM20', 0, 51, 'ECG', 12),
    ('VIE', 'NEW', 'TERM20', 500000, 0, 'QM', 11),
    ('VIE', 'NEW', 'TERM20', 500000, 0, 'EXAM', 13),
    ('VIE', 'NEW', 'TERM20', 500000, 51, 'QM', 11),
    ('VIE', 'NEW', 'TERM20', 500000, 51, 'EXAM', 13),
    ('VIE', 'NEW', 'TERM20', 500000, 51, 'ECG', 12);
