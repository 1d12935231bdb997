#!/usr/bin/env bash
# Starts the service with what it needs from stubs/: MariaDB with the schema, the ElvoNexSync
# stand-in, a SEPAS node folder (a copy of stubs/SDK/node, kept between starts) and the
# first-start settings pointing at this machine where they are not set yet.
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/services.sh elvonex_pharmacy

node=${SEPAS_NODE:-/var/lib/elvonex/sepas-node}
[ -d "$node" ] || { mkdir -p "$node"; cp -r stubs/SDK/node/. "$node"; }
mariadb elvonex_pharmacy <<SQL
INSERT IGNORE INTO GeneralSetting (Parameter, Value) VALUES
  ('HIX_ElvoNexGuyCode', '1001'),
  ('SRV_ElvoNexWSUrl', 'http://localhost:10236/Service.asmx'),
  ('PIS_Setting_PharmacyName', 'داروخانه نمونه'),
  ('PIS_Setting_SIAMId', '1001'),
  ('PIS_Setting_NodeURL', '$node');
SQL
cd ElvoNexPISManager/bin/Debug/net48
exec mono ElvoNexPISManager.exe
