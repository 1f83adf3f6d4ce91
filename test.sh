#!/usr/bin/env bash
# Builds every project and runs the tests.
set -euo pipefail
cd "$(dirname "$0")"
dotnet test tests
