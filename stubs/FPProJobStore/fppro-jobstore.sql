-- Stand-in for the job store of FP Pro, the CAD host, which owns it: the jobs, their items and the
-- fitting-category lists that DLKDRV imports into the DLKit store. It is the DLKit schema with a
-- few sample jobs (one of them past its end date) and the FITTINGCATEGORY list.
-- Load it into an empty database with psql, from this folder or any other:
--   createdb -h 127.0.0.1 -U dlkit fppro
--   psql -h 127.0.0.1 -U dlkit -d fppro -v ON_ERROR_STOP=1 -f stubs/FPProJobStore/fppro-jobstore.sql

\ir ../../DorraLor.DLKData/DLKit.sql

DELETE FROM DLKIT_VERSION;
INSERT INTO DLKIT_VERSION (VERSION) VALUES ('1.0');

-- ITEMTYPE: 1 pipe, 2 fitting, 3 valve, 4 spool
INSERT INTO JOB (CODE, FULLCODE, NAME, DESCRIPTION, CUSTOMER, SITE, STATUS, STARTPRODUCTIONDATE, ENDPRODUCTIONDATE) VALUES
    (1001, 'J-1001', 'PUMPSTATION', 'Pump station manifold', 'Acme Water', 'North plant', 1, CURRENT_DATE - 10, CURRENT_DATE + 20),
    (1002, 'J-1002', 'BOILERROOM', 'Boiler room piping', 'Heat & Co', 'Main street', 1, CURRENT_DATE - 5, CURRENT_DATE + 40),
    (1003, 'J-1003', 'COOLINGLOOP', 'Cooling loop, delivered', 'Acme Water', 'South plant', 1, CURRENT_DATE - 60, CURRENT_DATE - 3);

INSERT INTO JOBITEM (JOBCODE, ID, ITEMTYPE, NAME, DESCRIPTION) VALUES
    (1001, 1, 1, 'P-001', 'Pipe DN100 x 2000'),
    (1001, 2, 1, 'P-002', 'Pipe DN100 x 1500'),
    (1001, 3, 2, 'F-001', 'Elbow 90 DN100'),
    (1001, 4, 3, 'V-001', 'Gate valve DN100'),
    (1002, 1, 1, 'P-001', 'Pipe DN50 x 3000'),
    (1002, 2, 2, 'F-001', 'Tee DN50'),
    (1002, 3, 4, 'S-001', 'Spool SP-1'),
    (1003, 1, 1, 'P-001', 'Pipe DN80 x 1000'),
    (1003, 2, 2, 'F-001', 'Reducer DN80-DN50');

INSERT INTO FITTINGCATEGORY (LISTNAME, CATEGORY, DESCRIPTION) VALUES
    ('FITTINGCATEGORY', 'ELBOW', 'Elbows'),
    ('FITTINGCATEGORY', 'TEE', 'Tees'),
    ('FITTINGCATEGORY', 'REDUCER', 'Reducers'),
    ('FITTINGCATEGORY', 'FLANGE', 'Flanges'),
    ('FITTINGCATEGORY', 'VALVE', 'Valves');
