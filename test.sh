#!/bin/bash
# Installs what the build and the tests need, builds the solution and runs the tests under Mono and Xvfb.
set -e
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v chronyd >/dev/null \
    || ! dpkg -s fonts-noto-cjk >/dev/null 2>&1; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete xvfb xauth fonts-noto-cjk chrony >/dev/null
fi
dotnet build Ixvilix.Construction.slnx -nologo -v q
run=$(mktemp -d)
# chrony as an NTP server on 127.0.0.1, leaving the clock alone, for the SNTP tests.
printf 'port 123\nbindaddress 127.0.0.1\nallow 127.0.0.1\nlocal stratum 10\ncmdport 0\npidfile %s/chronyd.pid\n' "$run" > "$run/chrony.conf"
chronyd -x -f "$run/chrony.conf"
trap 'kill $(cat "$run/chronyd.pid") 2>/dev/null || true' EXIT
mkdir -p "$run/eventlog"
export MONO_IOMAP=all MONO_EVENTLOG_TYPE="local:$run/eventlog"
cd tests/bin/Debug/net48
timeout 1800 xvfb-run -a mono Ixvilix.Construction.Tests.exe ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe -parallel none
