-- SAMPLE VALUES, for trying the site: two representatives of network 2, each with a business card,
-- and the role their token gives them (DSIGN_IREPRESENTANT) holding the REP profile's features; an
-- actuary of the same network (ACT0001), who may make special quotations; a representative of the
-- network coded 9 (REP0003, at the end), whose representatives pair a reference.
-- On the web, representatives and their cards come from outside the program (the identity
-- provider and the data behind it); stubs/IdentityProvider signs in these same codes. Loaded into
-- the site's FendeVan catalog once its migrations made it (README, Start); run again, it adds
-- nothing. The network, its financial centres and designations are the reference rows of the
-- migrations; each card takes the network's default financial centre and designation.
DECLARE @IdReseau int;
DECLARE @IdCentreFinancier int;
DECLARE @IdDesignationPro int;
DECLARE @IdRole int;
DECLARE @IdCategorie int;
DECLARE @IdAgent int;

SELECT @IdReseau = IdReseau FROM dbo.IEBT1006_Reseau WHERE CodeReseau = 2;
SELECT @IdCentreFinancier = MIN(IdCentreFinancier) FROM dbo.IEBT1002_CentreFinancier WHERE IdReseau = @IdReseau AND EstDefaut = 1;
SELECT @IdDesignationPro = MIN(IdDesignationPro) FROM dbo.IEBT1004_DesignationPro WHERE IdReseau = @IdReseau AND EstDefaut = 1;

-- The role of the representatives' token, with one permission per feature of the REP profile (as
-- the desktop stores the profile it receives: AgentController.ObtenirClaimsDesktop).
IF NOT EXISTS (SELECT 1 FROM dbo.tblPermissionCategory WHERE Name = 'Illustration')
    INSERT INTO dbo.tblPermissionCategory (Name) VALUES ('Illustration');
SELECT @IdCategorie = PermissionCategoryId FROM dbo.tblPermissionCategory WHERE Name = 'Illustration';

INSERT INTO dbo.tblPermission (Name, Description, PermissionCategoryId)
SELECT f.Name, f.Name, @IdCategorie
FROM (SELECT 'DSIGN_IACCCOORD' AS Name UNION ALL SELECT 'DSIGN_IACCESSITE' UNION ALL SELECT 'DSIGN_ISAUVILLUSTR'
      UNION ALL SELECT 'DSIGN_IREATRIBILLUSTR' UNION ALL SELECT 'DSIGN_IACCILLUSTRRESEAU' UNION ALL SELECT 'DSIGN_IRECHILLUSTR'
      UNION ALL SELECT 'DSIGN_IRENOMMILLUSTR' UNION ALL SELECT 'DSIGN_ISAUVPROP' UNION ALL SELECT 'DSIGN_ISUPPRILLUSTR'
      UNION ALL SELECT 'DSIGN_ISUPPTI') f
WHERE NOT EXISTS (SELECT 1 FROM dbo.tblPermission p WHERE p.Name = f.Name);

IF NOT EXISTS (SELECT 1 FROM dbo.tblRole WHERE Name = 'DSIGN_IREPRESENTANT')
    INSERT INTO dbo.tblRole (Name) VALUES ('DSIGN_IREPRESENTANT');
SELECT @IdRole = RoleId FROM dbo.tblRole WHERE Name = 'DSIGN_IREPRESENTANT';

INSERT INTO dbo.tblRolePermission (RoleId, PermissionId)
SELECT @IdRole, p.PermissionId
FROM dbo.tblPermission p
WHERE p.PermissionCategoryId = @IdCategorie
  AND NOT EXISTS (SELECT 1 FROM dbo.tblRolePermission rp WHERE rp.RoleId = @IdRole AND rp.PermissionId = p.PermissionId);

-- REP0001, Marie Tremblay.
IF NOT EXISTS (SELECT 1 FROM dbo.tblAgent WHERE Code = 'REP0001')
BEGIN
    INSERT INTO dbo.tblAgent (Code, FirstName, LastName, CompanyName, Email, IsGuest, UserGroup, CreatedDate, ModifiedDate, IdReseau, NomRecherche, PrenomRecherche, Discriminator)
    VALUES ('REP0001', 'Marie', 'Tremblay', 'Cabinet Tremblay', 'marie.tremblay@exemple.ca', 0, 'A', GETDATE(), GETDATE(), @IdReseau, 'TREMBLAY', 'MARIE', 'IPAAgentEx');
    SELECT @IdAgent = AgentId FROM dbo.tblAgent WHERE Code = 'REP0001';
    INSERT INTO dbo.tblAgentRole (AgentId, RoleId) VALUES (@IdAgent, @IdRole);
    INSERT INTO dbo.tblBusinessCard (AgentId, FirstName, LastName, Title, Company, BusinessPhone, BusinessPhoneExt, CellPhone, Fax, Email, DefaultCard,
                                     AdresseLigne1, AdresseLigne2, Ville, CodePostal, CodeProvince, IdDesignationPro, IdCentreFinancier, IdReseau, Discriminator)
    VALUES (@IdAgent, 'Marie', 'Tremblay', 'Conseillère', 'Cabinet Tremblay', '514 555-0101', '12', '514 555-0102', '514 555-0103', 'marie.tremblay@exemple.ca', 1,
            '100, rue de l''Exemple', 'Bureau 200', 'Montréal', 'H2X 1Y4', 110, @IdDesignationPro, @IdCentreFinancier, @IdReseau, 'IPABusinessCardEx');
END;

-- REP0002, Jean Gagnon.
IF NOT EXISTS (SELECT 1 FROM dbo.tblAgent WHERE Code = 'REP0002')
BEGIN
    INSERT INTO dbo.tblAgent (Code, FirstName, LastName, CompanyName, Email, IsGuest, UserGroup, CreatedDate, ModifiedDate, IdReseau, NomRecherche, PrenomRecherche, Discriminator)
    VALUES ('REP0002', 'Jean', 'Gagnon', 'Services financiers Gagnon', 'jean.gagnon@exemple.ca', 0, 'A', GETDATE(), GETDATE(), @IdReseau, 'GAGNON', 'JEAN', 'IPAAgentEx');
    SELECT @IdAgent = AgentId FROM dbo.tblAgent WHERE Code = 'REP0002';
    INSERT INTO dbo.tblAgentRole (AgentId, RoleId) VALUES (@IdAgent, @IdRole);
    INSERT INTO dbo.tblBusinessCard (AgentId, FirstName, LastName, Title, Company, BusinessPhone, BusinessPhoneExt, CellPhone, Fax, Email, DefaultCard,
                                     AdresseLigne1, AdresseLigne2, Ville, CodePostal, CodeProvince, IdDesignationPro, IdCentreFinancier, IdReseau, Discriminator)
    VALUES (@IdAgent, 'Jean', 'Gagnon', 'Représentant', 'Services financiers Gagnon', '418 555-0201', NULL, NULL, NULL, 'jean.gagnon@exemple.ca', 1,
            '200, boulevard de l''Exemple', NULL, 'Québec', 'G1R 2B5', 110, @IdDesignationPro, @IdCentreFinancier, @IdReseau, 'IPABusinessCardEx');
END;

-- ACT0001, Luc Bouchard: an actuary of network 2, whose token's role (DSIGN_IACTUAIRE) holds the
-- ACTUAIRE profile's features (ContexteUtilisateurDev.ProfilActuraire), among them the special
-- quotation's DSIGN_IPERMCOTSPEC. The features the REP profile lacks stand in a category of their
-- own, so that the representatives' role above does not take them.
IF NOT EXISTS (SELECT 1 FROM dbo.tblPermissionCategory WHERE Name = 'Actuariat')
    INSERT INTO dbo.tblPermissionCategory (Name) VALUES ('Actuariat');
SELECT @IdCategorie = PermissionCategoryId FROM dbo.tblPermissionCategory WHERE Name = 'Actuariat';

INSERT INTO dbo.tblPermission (Name, Description, PermissionCategoryId)
SELECT f.Name, f.Name, @IdCategorie
FROM (SELECT 'DSIGN_IACCILLUSTRTOUSRES' AS Name UNION ALL SELECT 'DSIGN_IACCMODELOCAL' UNION ALL SELECT 'DSIGN_IAJOUTILLUSTR'
      UNION ALL SELECT 'DSIGN_ICHANGRESEAU' UNION ALL SELECT 'DSIGN_IGERERENVIG' UNION ALL SELECT 'DSIGN_IMODIFILLUSTR'
      UNION ALL SELECT 'DSIGN_IOUTREGLANTIDAT' UNION ALL SELECT 'DSIGN_IStartEApp' UNION ALL SELECT 'DSIGN_IPERMCOTSPEC'
      UNION ALL SELECT 'DSIGN_IREATRIBILLUSTRSS' UNION ALL SELECT 'DSIGN_IREATRIBILLUSTRRES' UNION ALL SELECT 'DSIGN_ISTATISTIQUES') f
WHERE NOT EXISTS (SELECT 1 FROM dbo.tblPermission p WHERE p.Name = f.Name);

IF NOT EXISTS (SELECT 1 FROM dbo.tblRole WHERE Name = 'DSIGN_IACTUAIRE')
    INSERT INTO dbo.tblRole (Name) VALUES ('DSIGN_IACTUAIRE');
SELECT @IdRole = RoleId FROM dbo.tblRole WHERE Name = 'DSIGN_IACTUAIRE';

INSERT INTO dbo.tblRolePermission (RoleId, PermissionId)
SELECT @IdRole, p.PermissionId
FROM dbo.tblPermission p
WHERE (p.PermissionCategoryId = @IdCategorie OR p.Name IN ('DSIGN_IACCCOORD', 'DSIGN_IACCESSITE', 'DSIGN_ISAUVILLUSTR', 'DSIGN_IREATRIBILLUSTR',
                                                           'DSIGN_IACCILLUSTRRESEAU', 'DSIGN_IRECHILLUSTR', 'DSIGN_IRENOMMILLUSTR',
                                                           'DSIGN_ISUPPRILLUSTR', 'DSIGN_ISUPPTI'))
  AND NOT EXISTS (SELECT 1 FROM dbo.tblRolePermission rp WHERE rp.RoleId = @IdRole AND rp.PermissionId = p.PermissionId);

IF NOT EXISTS (SELECT 1 FROM dbo.tblAgent WHERE Code = 'ACT0001')
BEGIN
    INSERT INTO dbo.tblAgent (Code, FirstName, LastName, CompanyName, Email, IsGuest, UserGroup, CreatedDate, ModifiedDate, IdReseau, NomRecherche, PrenomRecherche, Discriminator)
    VALUES ('ACT0001', 'Luc', 'Bouchard', 'Actuariat', 'luc.bouchard@exemple.ca', 0, 'A', GETDATE(), GETDATE(), @IdReseau, 'BOUCHARD', 'LUC', 'IPAAgentEx');
    SELECT @IdAgent = AgentId FROM dbo.tblAgent WHERE Code = 'ACT0001';
    INSERT INTO dbo.tblAgentRole (AgentId, RoleId) VALUES (@IdAgent, @IdRole);
    INSERT INTO dbo.tblBusinessCard (AgentId, FirstName, LastName, Title, Company, BusinessPhone, BusinessPhoneExt, CellPhone, Fax, Email, DefaultCard,
                                     AdresseLigne1, AdresseLigne2, Ville, CodePostal, CodeProvince, IdDesignationPro, IdCentreFinancier, IdReseau, Discriminator)
    VALUES (@IdAgent, 'Luc', 'Bouchard', 'Actuaire', 'Actuariat', '514 555-0301', NULL, NULL, NULL, 'luc.bouchard@exemple.ca', 1,
            '300, rue de l''Exemple', NULL, 'Montréal', 'H3B 1A1', 110, @IdDesignationPro, @IdCentreFinancier, @IdReseau, 'IPABusinessCardEx');
END;

-- REP0003, Sophie Lavoie: a representative (DSIGN_IREPRESENTANT) of the network coded 9, the one
-- whose representatives pair an illustration with a reference (IllustrationController.ApparierReference).
SELECT @IdReseau = IdReseau FROM dbo.IEBT1006_Reseau WHERE CodeReseau = 9;
SELECT @IdCentreFinancier = MIN(IdCentreFinancier) FROM dbo.IEBT1002_CentreFinancier WHERE IdReseau = @IdReseau AND EstDefaut = 1;
SELECT @IdDesignationPro = MIN(IdDesignationPro) FROM dbo.IEBT1004_DesignationPro WHERE IdReseau = @IdReseau AND EstDefaut = 1;
SELECT @IdRole = RoleId FROM dbo.tblRole WHERE Name = 'DSIGN_IREPRESENTANT';

IF NOT EXISTS (SELECT 1 FROM dbo.tblAgent WHERE Code = 'REP0003')
BEGIN
    INSERT INTO dbo.tblAgent (Code, FirstName, LastName, CompanyName, Email, IsGuest, UserGroup, CreatedDate, ModifiedDate, IdReseau, NomRecherche, PrenomRecherche, Discriminator)
    VALUES ('REP0003', 'Sophie', 'Lavoie', 'Caisse Lavoie', 'sophie.lavoie@exemple.ca', 0, 'A', GETDATE(), GETDATE(), @IdReseau, 'LAVOIE', 'SOPHIE', 'IPAAgentEx');
    SELECT @IdAgent = AgentId FROM dbo.tblAgent WHERE Code = 'REP0003';
    INSERT INTO dbo.tblAgentRole (AgentId, RoleId) VALUES (@IdAgent, @IdRole);
    INSERT INTO dbo.tblBusinessCard (AgentId, FirstName, LastName, Title, Company, BusinessPhone, BusinessPhoneExt, CellPhone, Fax, Email, DefaultCard,
                                     AdresseLigne1, AdresseLigne2, Ville, CodePostal, CodeProvince, IdDesignationPro, IdCentreFinancier, IdReseau, Discriminator)
    VALUES (@IdAgent, 'Sophie', 'Lavoie', 'Conseillère', 'Caisse Lavoie', '819 555-0401', NULL, NULL, NULL, 'sophie.lavoie@exemple.ca', 1,
            '400, rue de l''Exemple', NULL, 'Sherbrooke', 'J1H 1A1', 110, @IdDesignationPro, @IdCentreFinancier, @IdReseau, 'IPABusinessCardEx');
END;
