#!/usr/bin/env bash
# Installs what is missing, starts MariaDB (test database elvonex_pharmacy_test) and the
# ElvoNexSync stand-in, builds, and runs every test.
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/services.sh elvonex_pharmacy_test
dotnet test tests/ElvoNex.Tests/ElvoNex.Tests.csproj --no-build -nologo
