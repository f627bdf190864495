#!/usr/bin/env bash
# Creates the PostgreSQL role the tests use (dlkit / dlkit on 127.0.0.1); each test makes its own databases.
set -euo pipefail
su postgres -c "psql -q -v ON_ERROR_STOP=1" <<'SQL'
DO $$ BEGIN
  IF NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'dlkit') THEN
    CREATE ROLE dlkit LOGIN CREATEDB PASSWORD 'dlkit';
  END IF;
END $$;
SQL
