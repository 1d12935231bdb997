#!/usr/bin/env bash
# Brings up what the service and its tests need on this machine: Mono and MariaDB (installed
# when missing), database $1 with its user and schema, the build, and the ElvoNexSync stand-in.
set -euo pipefail
cd "$(dirname "$0")/.."
db=${1:-elvonex_pharmacy}

if ! command -v mono >/dev/null || ! command -v mariadb >/dev/null; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete mariadb-server >/dev/null
fi

if ! mariadb-admin ping >/dev/null 2>&1; then
  service mariadb start >/dev/null 2>&1 || (mysqld_safe >/dev/null 2>&1 &)
  for _ in $(seq 30); do mariadb-admin ping >/dev/null 2>&1 && break; sleep 1; done
fi
mariadb <<SQL
CREATE DATABASE IF NOT EXISTS \`$db\` CHARACTER SET utf8mb4 COLLATE utf8mb4_unicode_ci;
CREATE USER IF NOT EXISTS 'elvonex'@'localhost' IDENTIFIED BY 'elvonex';
GRANT ALL ON \`$db\`.* TO 'elvonex'@'localhost';
SQL
mariadb "$db" < database/schema.sql

dotnet build ElvoNexPharmacyService.slnx -nologo -v q -clp:NoSummary

if ! (exec 3<>/dev/tcp/localhost/10236) 2>/dev/null; then
  nohup mono stubs/ElvoNexSync/bin/Debug/net48/ElvoNexSync.exe > /tmp/elvonexsync.log 2>&1 &
  for _ in $(seq 30); do (exec 3<>/dev/tcp/localhost/10236) 2>/dev/null && break; sleep 1; done
fi
