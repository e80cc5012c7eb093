#!/usr/bin/env bash
# The one test command: installs what the tests need, starts the local servers, builds the whole
# solution, runs every test project and ends with one line "N passed, N failed".
#   servers/<name>/apt.txt   Debian packages that server or test needs (one per line)
#   servers/<name>/start.sh  starts it on 127.0.0.1 (run from the repository's root)
#   servers/<name>/stop.sh   stops it again
# A test project whose TargetFramework is net48 runs under Mono's xunit console; the others
# run under dotnet test.
set -u
cd "$(dirname "$0")"
root=$(pwd)
export MONO_IOMAP=all

packages=$(cat servers/*/apt.txt 2>/dev/null | grep -v '^#' | sort -u | tr '\n' ' ')
if [ -n "${packages// }" ]; then
  missing=$(for p in $packages; do dpkg -s "$p" >/dev/null 2>&1 || echo "$p"; done)
  if [ -n "$missing" ]; then
    # No package may start a system service: the servers run only as this script starts them.
    policy=/usr/sbin/policy-rc.d; own_policy=
    [ -e $policy ] || { printf '#!/bin/sh\nexit 101\n' > $policy; chmod +x $policy; own_policy=1; }
    apt-get update -qq >/dev/null
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq --no-install-recommends $missing >/dev/null
    status=$?
    [ -n "$own_policy" ] && rm -f $policy
    [ $status -eq 0 ] || exit 1
  fi
fi

stop_servers() {
  for s in servers/*/stop.sh; do [ -f "$s" ] && bash "$s" >/dev/null 2>&1; done
}
trap stop_servers EXIT
for s in servers/*/start.sh; do
  [ -f "$s" ] || continue
  bash "$s" || { echo "could not start $(dirname "$s")"; exit 1; }
done

dotnet build All.slnx -nologo -v q -clp:ErrorsOnly || exit 1

passed=0; failed=0; broken=0
for proj in tests/*/*.csproj; do
  name=$(basename "$proj" .csproj)
  if grep -q '<TargetFramework>net48</TargetFramework>' "$proj"; then
    runner=$(ls ~/.nuget/packages/xunit.runner.console/*/tools/net472/xunit.console.exe | tail -1)
    out=$(mono "$runner" "$(dirname "$proj")/bin/Debug/net48/$name.dll" 2>&1)
    echo "$out" | grep -E '^\s+\[FAIL\]|Total:' 
    line=$(echo "$out" | grep -E 'Total: [0-9]+' | tail -1)
    t=$(echo "$line" | sed -E 's/.*Total: ([0-9]+).*/\1/'); f=$(echo "$line" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
    [ -n "$line" ] || { broken=1; echo "$out" | tail -20; continue; }
    passed=$((passed + t - f)); failed=$((failed + f))
  else
    out=$(dotnet test "$proj" --no-build -nologo 2>&1)
    echo "$out" | grep -E '^\s+Failed |Passed!|Failed!'
    line=$(echo "$out" | grep -E '(Passed|Failed)! +- +Failed: +[0-9]+' | tail -1)
    [ -n "$line" ] || { broken=1; echo "$out" | tail -20; continue; }
    p=$(echo "$line" | sed -E 's/.*Passed: +([0-9]+).*/\1/'); f=$(echo "$line" | sed -E 's/.*Failed: +([0-9]+),.*/\1/')
    passed=$((passed + p)); failed=$((failed + f))
  fi
done
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ] && [ "$broken" -eq 0 ]
