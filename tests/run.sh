#!/usr/bin/env bash
# Runs every test against the instrument's stand-in.
cd "$(dirname "$0")/.."
setsid dotnet run stubs/Instrument.cs -- 5025 > "$(mktemp)" 2>&1 &
for i in $(seq 60); do (: > /dev/tcp/127.0.0.1/5025) 2>/dev/null && break; sleep 1; done
dotnet test tests
status=$?
kill -- -$!
exit $status
