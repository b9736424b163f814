#!/usr/bin/env bash
# Builds both programs and runs every test on a clean checkout: installs the Debian packages,
# starts MariaDB with the schema and seed, runs xunit under mono inside Xvfb and prints
# "N passed, N failed".
set -uo pipefail
ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1 MONO_IOMAP=all
bash "$ROOT/.ci/setup.sh" || exit 1
bash "$ROOT/.ci/db.sh" || exit 1
RUNNER="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
rc=0
: > /tmp/selection-tests.sum
# The tests run in an empty home so that Mono's remembered dialog folder and registry start fresh.
TESTHOME=$(mktemp -d /tmp/selection-home.XXXXXX)
# Each test assembly gets its own display number: one just closed may still hold its socket.
display=99
for proj in "$ROOT"/tests/*/*.csproj; do
  dotnet build "$proj" -c Release -nologo -v q || exit 1
  name=$(basename "$proj" .csproj)
  dll="$(dirname "$proj")/bin/Release/net48/$name.dll"
  xml="/tmp/$name-results.xml"; rm -f "$xml"
  HOME="$TESTHOME" timeout 1200 xvfb-run -a -n $display -s "-screen 0 1280x1024x24" mono --debug "$RUNNER" "$dll" -parallel none -noshadow -xml "$xml" || rc=1
  [ -s "$xml" ] || rc=1
  [ -s "$xml" ] && grep -o '<assembly [^>]*>' "$xml" >> /tmp/selection-tests.sum
  display=$((display + 1))
done
awk '{ for (i = 1; i <= NF; i++) if (match($i, /^(passed|failed|skipped|errors)="[0-9]+"/)) {
      split($i, kv, "\""); k = substr($i, 1, index($i, "=") - 1); n[k] += kv[2] } }
  END { printf "%d passed, %d failed, %d skipped\n", n["passed"], n["failed"] + n["errors"], n["skipped"] }' /tmp/selection-tests.sum
exit $rc
