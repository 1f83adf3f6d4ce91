#!/usr/bin/env bash
# Starts parse-server for the remote-settings tests, then builds every project and runs the tests.
set -euo pipefail
cd "$(dirname "$0")"
bash stubs/parse-server/start.sh
dotnet test tests
