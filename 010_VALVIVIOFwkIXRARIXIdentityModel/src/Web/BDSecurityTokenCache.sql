-- Tables de la cache des jetons de session (BDSecurityTokenCache), base SecurityTokenCache.
-- SEST0101 : jetons sérialisés par clé (ContextId, KeyGeneration, EndpointId) au format "N" des GUID.
-- SEST0102 : lien entre la clé d'avant et la clé d'après une réémission.
CREATE TABLE SEST0101_SECRT_TOKN_CACH (
    CONTX_ID     VARCHAR(32)    NOT NULL,
    KEY_GENRT    VARCHAR(32)    NOT NULL,
    END_POINT_ID VARCHAR(50)    NOT NULL,
    TOKN_CONTN   VARBINARY(MAX) NOT NULL,
    DA_CREAT     DATETIME       NOT NULL,
    CONSTRAINT PK_SEST0101 PRIMARY KEY (CONTX_ID, KEY_GENRT, END_POINT_ID)
);

CREATE TABLE SEST0102_RELAT_TOKN_ID (
    CONTX_ID_BEFR     VARCHAR(32) NOT NULL,
    KEY_GENRT_BEFR    VARCHAR(32) NOT NULL,
    END_POINT_ID_BEFR VARCHAR(50) NOT NULL,
    CONTX_ID_AFTR     VARCHAR(32) NOT NULL,
    KEY_GENRT_AFTR    VARCHAR(32) NOT NULL,
    END_POINT_ID_AFTR VARCHAR(50) NULL
);
