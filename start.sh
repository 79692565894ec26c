#!/bin/bash
# Starts the program (001) under Mono on the X display in DISPLAY (without one: xvfb-run -a bash start.sh), against
# the licence-server stand-in (stubs/ActivationServer, which always refuses) on 127.0.0.1:8731. The profile's site URI
# (AppSettingsClient.xml below ~/.config under Mono) is pointed at the stand-in first; the event log is kept in
# ~/.local/share/Ixvilix/EventLog.
set -e
cd "$(dirname "$0")"
dotnet build Ixvilix.Construction.Activation.ActClient/Ixvilix.Construction.Activation.ActClient.csproj -nologo -v q
dotnet build stubs/ActivationServer/ActivationServer.csproj -nologo -v q
mono stubs/ActivationServer/bin/Debug/net48/ActivationServer.exe 8731 &
trap "kill $! 2>/dev/null || true" EXIT
until (exec 3<>/dev/tcp/127.0.0.1/8731) 2>/dev/null; do sleep 0.2; done
uri=http://127.0.0.1:8731/ActivationService1.asmx
profile=${XDG_CONFIG_HOME:-$HOME/.config}/Ixvilix/ActClient/AppSettingsClient.xml
if [ -f "$profile" ]; then
    sed -i "s#<SiteUriString>.*</SiteUriString>#<SiteUriString>$uri</SiteUriString>#" "$profile"
else
    mkdir -p "$(dirname "$profile")"
    echo "<AppSettingsClient><Apps><SiteUriString>$uri</SiteUriString></Apps></AppSettingsClient>" > "$profile"
fi
eventlog=${XDG_DATA_HOME:-$HOME/.local/share}/Ixvilix/EventLog
mkdir -p "$eventlog"
MONO_IOMAP=all MONO_EVENTLOG_TYPE=local:$eventlog mono Ixvilix.Construction.Activation.ActClient/bin/Debug/net48/Ixvilix.Construction.Activation.ActClient.exe
