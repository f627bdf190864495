-- DLKit schema: jobs, their items, fitting-category lists and quality data.
-- Run by DLKitDataSource.Upgrade (DLKDRV with no argument), which then writes the version row.
-- Every statement can run again on an existing store.

CREATE TABLE IF NOT EXISTS DLKIT_VERSION (
    VERSION varchar(20) NOT NULL
);

-- Jobs of the job manager; STATUS 1 = production, 2 = history.
CREATE TABLE IF NOT EXISTS JOB (
    CODE integer PRIMARY KEY,
    FULLCODE varchar(50),
    NAME varchar(100) NOT NULL UNIQUE,
    DESCRIPTION varchar(255),
    CUSTOMER varchar(100),
    SITE varchar(100),
    STATUS integer NOT NULL DEFAULT 1,
    STARTPRODUCTIONDATE timestamp,
    ENDPRODUCTIONDATE timestamp,
    IMPORTTYPE integer NOT NULL DEFAULT 0
);

-- Items of a job; ID counts from 1 within the job, ITEMTYPE as JobItemType.
CREATE TABLE IF NOT EXISTS JOBITEM (
    JOBCODE integer NOT NULL REFERENCES JOB (CODE) ON DELETE CASCADE,
    ID integer NOT NULL,
    ITEMTYPE integer NOT NULL DEFAULT 0,
    NAME varchar(100),
    DESCRIPTION varchar(255),
    PRIMARY KEY (JOBCODE, ID)
);

-- Named lists of fitting categories (the default list is FITTINGCATEGORY).
CREATE TABLE IF NOT EXISTS FITTINGCATEGORY (
    LISTNAME varchar(50) NOT NULL,
    CATEGORY varchar(50) NOT NULL,
    DESCRIPTION varchar(255),
    PRIMARY KEY (LISTNAME, CATEGORY)
);

CREATE TABLE IF NOT EXISTS QUALITYACCOUNT (
    ID serial PRIMARY KEY,
    NAME varchar(50) NOT NULL,
    DESCRIPTION varchar(255),
    PASSWORD varchar(100) NOT NULL
);

CREATE TABLE IF NOT EXISTS QUALITYFEATURE (
    ID serial PRIMARY KEY,
    DESCRIPTION varchar(255)
);

CREATE TABLE IF NOT EXISTS QUALITYACCEPTANCE (
    ID serial PRIMARY KEY,
    DESCRIPTION varchar(255)
);

-- FREQUENCY: share of the items checked, 0..1.
CREATE TABLE IF NOT EXISTS QUALITYSAMPLING (
    ID serial PRIMARY KEY,
    DESCRIPTION varchar(255),
    FREQUENCY double precision NOT NULL DEFAULT 1
);

-- FILENAME: relative to the QualityRoot folder.
CREATE TABLE IF NOT EXISTS QUALITYDOCUMENT (
    ID serial PRIMARY KEY,
    NAME varchar(100),
    DESCRIPTION varchar(255),
    FILENAME varchar(255)
);

-- EXPIRATION null: the utensil does not expire.
CREATE TABLE IF NOT EXISTS QUALITYUTENSIL (
    ID serial PRIMARY KEY,
    NAME varchar(100),
    DESCRIPTION varchar(255),
    EXPIRATION date
);

-- PHASETYPE as JobQualityPhaseType: 0 for the job, 1 for each item.
CREATE TABLE IF NOT EXISTS QUALITYPHASE (
    ID serial PRIMARY KEY,
    NAME varchar(100) NOT NULL,
    DESCRIPTION varchar(255),
    POSITION integer NOT NULL DEFAULT 0,
    PHASETYPE integer NOT NULL DEFAULT 0
);

-- A check of a phase; features, acceptances and phases in use cannot be deleted.
CREATE TABLE IF NOT EXISTS QUALITYCHECK (
    ID serial PRIMARY KEY,
    NAME varchar(100) NOT NULL,
    DESCRIPTION varchar(255),
    POSITION integer NOT NULL DEFAULT 0,
    JOBITEMTYPE integer NOT NULL DEFAULT 0,
    PHASEID integer REFERENCES QUALITYPHASE (ID),
    FEATUREID integer REFERENCES QUALITYFEATURE (ID),
    DOCUMENTID integer REFERENCES QUALITYDOCUMENT (ID) ON DELETE SET NULL,
    ACCEPTANCEID integer REFERENCES QUALITYACCEPTANCE (ID),
    SAMPLINGID integer REFERENCES QUALITYSAMPLING (ID) ON DELETE SET NULL,
    UTENSILID integer REFERENCES QUALITYUTENSIL (ID) ON DELETE SET NULL
);

-- PLANOPTION as JobQualityPlanOption (1 = default plan of its item type).
CREATE TABLE IF NOT EXISTS QUALITYPLAN (
    ID serial PRIMARY KEY,
    NAME varchar(100) NOT NULL,
    DESCRIPTION varchar(255),
    JOBITEMTYPE integer NOT NULL DEFAULT 0,
    PLANOPTION integer NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS QUALITYPLANCHECK (
    PLANID integer NOT NULL REFERENCES QUALITYPLAN (ID) ON DELETE CASCADE,
    CHECKID integer NOT NULL REFERENCES QUALITYCHECK (ID) ON DELETE CASCADE,
    PRIMARY KEY (PLANID, CHECKID)
);

CREATE TABLE IF NOT EXISTS QUALITYNONCONFORMITY (
    ID serial PRIMARY KEY,
    NAME varchar(100) NOT NULL,
    DESCRIPTION varchar(255)
);

CREATE TABLE IF NOT EXISTS QUALITYNONCONFORMITYSOLUTION (
    ID serial PRIMARY KEY,
    NAME varchar(100) NOT NULL,
    DESCRIPTION varchar(255),
    NONCONFORMITYID integer REFERENCES QUALITYNONCONFORMITY (ID) ON DELETE CASCADE
);

-- Checks mapped onto a job (ITEMID 0) or onto one of its items; kept when the job goes to history.
CREATE TABLE IF NOT EXISTS JOBQUALITYCHECKMAPPED (
    ID serial PRIMARY KEY,
    JOBCODE integer NOT NULL,
    ITEMID integer NOT NULL DEFAULT 0,
    CHECKID integer NOT NULL REFERENCES QUALITYCHECK (ID) ON DELETE CASCADE,
    PLANID integer REFERENCES QUALITYPLAN (ID) ON DELETE SET NULL
);

-- Executed checks, written by the shop-floor program: one set per phase and verification date.
CREATE TABLE IF NOT EXISTS JOBQUALITYHISTORYSET (
    ID serial PRIMARY KEY,
    JOBCODE integer NOT NULL,
    PHASEID integer,
    VERIFICATIONDATE timestamp NOT NULL
);

-- STATUS as JobQualityCheckStatus: 0 not executed, 1 compliant, 2 not compliant,
-- 3 not compliant and solved, 4 not verified. ITEMID 0: the whole job.
CREATE TABLE IF NOT EXISTS JOBQUALITYHISTORYCHECK (
    ID serial PRIMARY KEY,
    SETID integer NOT NULL REFERENCES JOBQUALITYHISTORYSET (ID) ON DELETE CASCADE,
    CHECKID integer,
    ITEMID integer NOT NULL DEFAULT 0,
    STATUS integer NOT NULL DEFAULT 0,
    ACCOUNTID integer,
    SAMPLINGID integer,
    VERIFICATIONDATE timestamp,
    NONCONFORMITYID integer,
    SOLUTIONID integer,
    NOTE varchar(255)
);
