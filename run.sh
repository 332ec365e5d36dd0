#!/usr/bin/env bash
# Starts the app: builds the host and the server stand-in, runs the server on 127.0.0.1:$PORT (5080 by default; its
# data from $DATA_FILE, else stubs/server/data.json) and
# the host on this terminal (commands on stdin, screen on stdout, Debug logs in host.log; CLEAR_TOSS=1 sets ClearData's
# ClearIt); stops the server at the end.
set -euo pipefail
cd "$(dirname "$0")"
PORT="${PORT:-5080}"
export SERVER_URL="http://127.0.0.1:$PORT"
export PLAYERPREFS_FILE="${PLAYERPREFS_FILE:-$PWD/.playerprefs.json}"

for project in stubs/server/Server.csproj host/Host.csproj; do
	if ! log=$(dotnet build "$project" -c Release -v q -nologo 2>&1); then
		echo "$log" >&2
		exit 1
	fi
done

# A server already answering on $PORT (another ./run.sh's) is used as it is: a second start of the app on the same server.
if ! (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null; then
	dotnet stubs/server/bin/Release/net10.0/Server.dll "$PORT" ${DATA_FILE:+"$DATA_FILE"} &
	server=$!
	trap 'kill "$server" 2>/dev/null || true' EXIT
	until (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null; do
		kill -0 "$server" 2>/dev/null || { echo "the server stand-in did not start" >&2; exit 1; }
		sleep 0.1
	done
fi

dotnet host/bin/Release/net10.0/Host.dll 2>>host.log
