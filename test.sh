#!/usr/bin/env bash
# Builds every part, starts the SQL Server stand-in on 127.0.0.1,14330 with the database
# script and the sign-in tables, runs all tests under Mono, and stops the stand-in.
set -eu
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build Backend.slnx -nologo -v quiet
mono stubs/SqlServer/bin/Debug/SqlServer.exe 14330 Database/database.sql stubs/Membership/aspnet.sql > stubs/SqlServer/bin/standin.log 2>&1 &
standin=$!
trap 'kill $standin 2>/dev/null || true' EXIT
for i in $(seq 1 100); do
	grep -q listening stubs/SqlServer/bin/standin.log && break
	kill -0 $standin 2>/dev/null || { cat stubs/SqlServer/bin/standin.log; exit 1; }
	sleep 0.2
done
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
set +e
mono "$runner" tests/bin/Debug/Tests.dll -noshadow | tee tests/bin/xunit.log
status=${PIPESTATUS[0]}
awk '/Tests  Total:/ { gsub(",", ""); print ($3 - $5 - $7 - $9) " passed, " ($5 + $7) " failed, " $9 " skipped" }' tests/bin/xunit.log
exit $status
