#!/usr/bin/env bash
# Makes this machine's PostgreSQL ready for the project: starts the local cluster when it is down
# (installing postgresql first where it is missing), creates the role and the database named in
# SRBL_CONNECTION when they are missing, and loads db/schema.sql into an empty database.
set -euo pipefail
cd "$(dirname "$0")"

CONNECTION="${SRBL_CONNECTION:-Host=localhost;Port=5432;Database=srbl;Username=srbl;Password=srbl}"
setting() { echo "$CONNECTION" | tr ';' '\n' | grep -i "^$1=" | head -n 1 | cut -d= -f2-; }
DB="$(setting Database)"
ROLE="$(setting Username)"
PASSWORD="$(setting Password)"

if ! command -v pg_ctlcluster >/dev/null 2>&1; then
    apt-get update -q && apt-get install -y -q postgresql
fi
VERSION="$(pg_lsclusters -h | awk 'NR == 1 { print $1 }')"
CLUSTER="$(pg_lsclusters -h | awk 'NR == 1 { print $2 }')"
if [ "$(pg_lsclusters -h | awk 'NR == 1 { print $4 }')" != "online" ]; then
    pg_ctlcluster "$VERSION" "$CLUSTER" start
fi

as_postgres() { su postgres -c "psql -v ON_ERROR_STOP=1 -q $*"; }
if [ -z "$(as_postgres "-tAc \"SELECT 1 FROM pg_roles WHERE rolname = '$ROLE'\"")" ]; then
    as_postgres "-c \"CREATE ROLE \\\"$ROLE\\\" LOGIN PASSWORD '$PASSWORD'\""
fi
if [ -z "$(as_postgres "-tAc \"SELECT 1 FROM pg_database WHERE datname = '$DB'\"")" ]; then
    as_postgres "-c \"CREATE DATABASE \\\"$DB\\\" OWNER \\\"$ROLE\\\"\""
fi
as_postgres "-d \"$DB\" -c \"SET client_min_messages TO warning\" -c \"DROP SCHEMA IF EXISTS public CASCADE\" -c \"CREATE SCHEMA public AUTHORIZATION \\\"$ROLE\\\"\""
PGPASSWORD="$PASSWORD" psql -v ON_ERROR_STOP=1 -q -h localhost -U "$ROLE" -d "$DB" -f schema.sql >/dev/null
echo "Database $DB ready."
