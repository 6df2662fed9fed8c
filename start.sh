#!/usr/bin/env bash
# Starts the trading server stand-in on 127.0.0.1:18080 (the line of the shipped service list),
# then the program under Mono. Where there is no display, run it as: xvfb-run -a ./start.sh
set -e
cd "$(dirname "$0")"
dotnet build stubs/TradeServer/TradeServer.csproj -o out/server
dotnet build src/MemberClient.csproj -o out/client
dotnet out/server/TradeServer.dll --urls http://127.0.0.1:18080 &
server=$!
trap 'kill $server' EXIT
cd out/client
MONO_IOMAP=all mono MemberClient.exe
# A restart (market status change, forced logout) starts a new instance as this one ends:
# the stand-in stays until the last instance has ended.
while pgrep -f MemberClient.exe >/dev/null; do sleep 1; done
