-- SDR tables that AccesDonneesExigencesSDR and ListesDonneesSDR read (connection SelectionDesRisques),
-- with the same code table, requirements and relations as regles.xml of the XML mode.
IF OBJECT_ID(N'dbo.SDRT0116_RELTN_EXIGN') IS NOT NULL DROP TABLE [dbo].[SDRT0116_RELTN_EXIGN];
IF OBJECT_ID(N'dbo.SDRT0114_LISTE_EXIGN') IS NOT NULL DROP TABLE [dbo].[SDRT0114_LISTE_EXIGN];
IF OBJECT_ID(N'dbo.SDRT0113_CO_SYSTM_SOURC') IS NOT NULL DROP TABLE [dbo].[SDRT0113_CO_SYSTM_SOURC];
IF OBJECT_ID(N'dbo.SDRT0112_CORSP_CO_XPERT') IS NOT NULL DROP TABLE [dbo].[SDRT0112_CORSP_CO_XPERT];

CREATE TABLE [dbo].[SDRT0112_CORSP_CO_XPERT] (
    [id_corsp_co_xpert] int NOT NULL PRIMARY KEY,
    [catgr_corsp] varchar(50) NOT NULL,
    [va_co_xpert] varchar(100) NOT NULL);

CREATE TABLE [dbo].[SDRT0113_CO_SYSTM_SOURC] (
    [id_corsp_co_xpert] int NOT NULL REFERENCES [dbo].[SDRT0112_CORSP_CO_XPERT] ([id_corsp_co_xpert]),
    [nom_systm_sourc] varchar(50) NOT NULL,
    [va_co_systm_sourc] varchar(50) NOT NULL);

CREATE TABLE [dbo].[SDRT0114_LISTE_EXIGN] (
    [id_exign] int NOT NULL PRIMARY KEY,
    [va_exign] varchar(10) NOT NULL UNIQUE,
    [typ_exign] varchar(50) NOT NULL,
    [in_niv_polc] bit NOT NULL,
    [IN_EXIGN_INTER] bit NOT NULL,
    [in_excut_exign] bit NOT NULL);

CREATE TABLE [dbo].[SDRT0116_RELTN_EXIGN] (
    [id_exign_paren] int NOT NULL REFERENCES [dbo].[SDRT0114_LISTE_EXIGN] ([id_exign]),
    [id_exign_inclu] int NOT NULL REFERENCES [dbo].[SDRT0114_LISTE_EXIGN] ([id_exign]));

-- XPert codes by category; a Chart_Name value is also a chart of AGE_AND_AMOUNT_VIEW.
INSERT INTO [dbo].[SDRT0112_CORSP_CO_XPERT] ([id_corsp_co_xpert], [catgr_corsp], [va_co_xpert]) VALUES
    (1, 'Type_Preneur', 'PERS'), (2, 'Type_Preneur', 'ENTR'),
    (3, 'Ind_Preneur', '1'), (4, 'Ind_Preneur', '2'),
    (5, 'Ind_Taux_Pref', 'Y'), (6, 'Ind_Taux_Pref', 'N'),
    (7, 'Type_Demande', 'NEW'), (8, 'Type_Demande', 'CHG'),
    (9, 'Plan_Code', 'TERM20'), (10, 'Plan_Code', 'CI10'),
    (11, 'Chart_Name', 'VIE'), (12, 'Chart_Name', 'Default'),
    (13, 'Couverture_Code', 'LIFE'), (14, 'Couverture_Code', 'CI'),
    (21, 'Type_Preneur', 'PolicyOwnerType'),
    (22, 'Ind_Preneur', 'PolicyOwnerInd'),
    (23, 'Ind_Taux_Pref', 'PreferredRateInd'),
    (24, 'Type_Demande', 'CaseType'),
    (25, 'Plan_Code', 'ProductCode'),
    (26, 'Chart_Name', 'ChartName'),
    (27, 'Couverture_Code', 'CoverageCode'),
    (28, 'Couverture_Code', 'LIFE_PREF'),
    (29, 'Systeme_Appelant', 'CallingSystem'),
    (30, 'Ligne_Affaire', 'LineOfBusiness'),
    (31, 'Reseau_Distrib', 'DistributionNetwork'),
    (32, 'Age_Assure', 'InsuredAge'),
    (33, 'Mnt_Couverture_Vie', 'LifeCoverageAmt'),
    (34, 'Mnt_Couverture_CI', 'CriticalIllnessAmt');

-- The code each source system sends for an XPert code; system Individuel names the XPert variables.
INSERT INTO [dbo].[SDRT0113_CO_SYSTM_SOURC] ([id_corsp_co_xpert], [nom_systm_sourc], [va_co_systm_sourc]) VALUES
    (1, 'IPA', 'P'), (2, 'IPA', 'E'),
    (3, 'IPA', 'P'), (4, 'IPA', 'E'),
    (5, 'IPA', 'O'), (6, 'IPA', 'N'),
    (7, 'IPA', 'NA'), (8, 'IPA', 'MM'),
    (9, 'IPA', 'T20'), (10, 'IPA', 'C10'),
    (11, 'IPA', 'T20'), (12, 'IPA', 'C10'),
    (13, 'IPA', 'Life'), (14, 'IPA', 'CI'),
    (21, 'Individuel', 'ValeurXPert'),
    (22, 'Individuel', 'ValeurXPert'),
    (23, 'Individuel', 'ValeurXPert'),
    (24, 'Individuel', 'ValeurXPert'),
    (25, 'Individuel', 'ValeurXPert'),
    (26, 'Individuel', 'ValeurXPert'),
    (27, 'Individuel', 'ValeurXPert'),
    (28, 'Individuel', 'Life_Pref'),
    (29, 'Individuel', 'ValeurXPert'),
    (30, 'Individuel', 'ValeurXPert'),
    (31, 'Individuel', 'ValeurXPert'),
    (32, 'Individuel', 'ValeurXPert'),
    (33, 'Individuel', 'ValeurXPert'),
    (34, 'Individuel', 'ValeurXPert');

-- in_excut_exign: the requirement's rule expression is read from RULEBASE_CONDITION_VIEW.
INSERT INTO [dbo].[SDRT0114_LISTE_EXIGN] ([id_exign], [va_exign], [typ_exign], [in_niv_polc], [IN_EXIGN_INTER], [in_excut_exign]) VALUES
    (1, 'QM', 'Medical', 0, 0, 0),
    (2, 'ECG', 'Medical', 0, 0, 0),
    (3, 'EXAM', 'Medical', 0, 0, 0),
    (4, 'RAPINS', 'Inspection', 0, 1, 1),
    (5, 'QCI', 'Questionnaire', 0, 0, 1),
    (6, 'PROPOS', 'Administratif', 1, 0, 1),
    (7, 'FINENT', 'Financier', 1, 0, 1);

-- EXAM includes QM.
INSERT INTO [dbo].[SDRT0116_RELTN_EXIGN] ([id_exign_paren], [id_exign_inclu]) VALUES (3, 1);
