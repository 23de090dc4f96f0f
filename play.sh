#!/usr/bin/env bash
# Starts the news server stand-in, then the player with the proxy setting pointed at it; the arguments
# go to the player (screen width and height). NEWS_PORT sets the server's port, 8765 when not set.
set -eu
cd "$(dirname "$0")"
dotnet build game.slnx -v q -nologo -clp:NoSummary -p:WarningLevel=0 > /dev/null
port=${NEWS_PORT:-8765}
dotnet stubs/news_server/bin/Debug/net10.0/NewsServer.dll "$port" | sed -u 's/^/news server: /' &
trap 'kill $(jobs -p) 2> /dev/null' EXIT
until (exec 3<> "/dev/tcp/127.0.0.1/$port") 2> /dev/null; do sleep 0.1; done
http_proxy=http://127.0.0.1:$port dotnet player/bin/Debug/net10.0/Player.dll "$@"
