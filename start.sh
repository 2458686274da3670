#!/usr/bin/env bash
# Starts the panel stand-in (stubs/PanelSim, port PANEL_PORT, default 6004) and the cloud stand-in
# (stubs/CloudServer, at PRILAZA_SERVER, default http://127.0.0.1:5080) on 127.0.0.1 in the
# background, then the app on the text host: dotnet run --project PrilaZa.Droid. Arguments go to
# the app as Intent extras (key=value). Their logs go to $PRILAZA_LOGS (default /tmp/prilaza-logs).
set -euo pipefail
cd "$(dirname "$0")"
export PRILAZA_SERVER="${PRILAZA_SERVER:-http://127.0.0.1:5080}"
port="${PANEL_PORT:-6004}"
logs="${PRILAZA_LOGS:-/tmp/prilaza-logs}"
mkdir -p "$logs"
pids=()
trap 'for p in "${pids[@]}"; do kill -- "-$p" 2>/dev/null || true; done' EXIT

# Waits until something listens on 127.0.0.1:$1 (30 s at most).
listening() { for _ in $(seq 60); do (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null && return 0; sleep 0.5; done; echo "nothing on port $1, see $logs" >&2; }

if [ -f stubs/PanelSim/PanelSim.csproj ]; then
  dotnet build stubs/PanelSim -nologo -v:q >"$logs/panel-build.log"
  setsid dotnet run --no-build --project stubs/PanelSim -- "$port" </dev/null >"$logs/panel.log" 2>&1 &
  pids+=($!)
  listening "$port"
fi
if [ -f stubs/CloudServer/CloudServer.csproj ]; then
  dotnet build stubs/CloudServer -nologo -v:q >"$logs/cloud-build.log"
  setsid dotnet run --no-build --project stubs/CloudServer -- --urls "$PRILAZA_SERVER" </dev/null >"$logs/cloud.log" 2>&1 &
  pids+=($!)
  server="${PRILAZA_SERVER#*://}"
  listening "${server##*:}"
fi
dotnet build PrilaZa.Droid -nologo -v:q >"$logs/app-build.log" || { cat "$logs/app-build.log"; exit 1; }
dotnet run --no-build --project PrilaZa.Droid -- "$@"
