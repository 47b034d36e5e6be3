#!/bin/bash
# Builds all four parts, starts the server site with its database, and runs the tests under Xvfb.
set -e
cd "$(dirname "$0")"
dotnet build QuaviVel.slnx
QuaviVel.Server/start-site.sh
export MONO_IOMAP=all
xvfb-run -a dotnet test tests/QuaviVel.Tests/QuaviVel.Tests.csproj
