#!/usr/bin/env bash
# Builds every project of Project.sln and runs every test project (Tests/*) under Mono and Xvfb.
# Closes with the line "N passed, N failed"; exits non-zero when a build or a test fails.
set -u
cd "$(dirname "$0")"
dotnet build Project.sln -nologo -v q -clp:ErrorsOnly || { echo "0 passed, 1 failed"; exit 1; }
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
passed=0; failed=0
# Tests that scan open the scanner stand-in's pty, which needs ptyshim.so (built with Tests.Devices) preloaded.
shim="$PWD/stubs/scanner/bin/ptyshim.so"
for dll in Tests/*/bin/Debug/net48/Tests.*.dll; do
  out=$(LD_PRELOAD=$shim MONO_IOMAP=all xvfb-run -a mono "$runner" "$dll" -parallel none -noshadow 2>&1)
  echo "$out"
  sum=$(echo "$out" | grep -oE 'Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+' | tail -1)
  if [ -z "$sum" ]; then failed=$((failed + 1)); continue; fi
  read -r total errors fails skipped <<<"$(echo "$sum" | grep -oE '[0-9]+' | tr '\n' ' ')"
  passed=$((passed + total - fails - skipped)); failed=$((failed + fails + errors))
done
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
