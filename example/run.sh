#!/usr/bin/env bash
# Starts the server stand-in with the newer build, then the example against it (through the
# standard proxy setting), and stops the server when the example ends.
set -e
cd "$(dirname "$0")/.."
PORT=${PORT:-8980}
dotnet build stubs/Server/Server.csproj -v q -nologo >/dev/null
dotnet build example/Example.csproj -v q -nologo >/dev/null
dotnet stubs/Server/bin/Debug/net10.0/GameServer.dll example/server "http://127.0.0.1:$PORT" &
SERVER=$!
trap 'kill $SERVER' EXIT
sleep 2
http_proxy="http://127.0.0.1:$PORT" dotnet example/bin/Debug/net10.0/Example.dll "$@"
