#!/usr/bin/env bash
# Builds, then starts the stand-in publication service and the stand-in Outlook host with the built add-in,
# under Xvfb where there is no display.
set -e
cd "$(dirname "$0")"
dotnet build -v q
mono stubs/Server/bin/Debug/net48/Server.exe &
server=$!
trap 'kill $server' EXIT
if [ -n "${DISPLAY:-}" ]; then display=(); else display=(xvfb-run -a -s "-screen 0 1280x800x24"); fi
"${display[@]}" mono stubs/Outlook/bin/Debug/net48/Outlook.exe src/bin/Debug/net48/cyvenor.dll
