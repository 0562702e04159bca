#!/usr/bin/env bash
# Starts the render server stand-in (Program.cs) on 127.0.0.1:8090, where the site's Web.config
# points "ecrionService" and RemoteReportService:address, unless something already answers there.
# Needs Mono and Debian's fop; builds the stand-in when it is not built yet.
set -euo pipefail
HERE="$(cd "$(dirname "$0")" && pwd)"
PORT=8090; DIR=/tmp/ecrionxf-standin
up() { (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null; }
mkdir -p "$DIR"
[ -f "$HERE/bin/Debug/EcrionXF.exe" ] || dotnet build "$HERE/EcrionXF.csproj" -v q -nologo >"$DIR/build.log" 2>&1 || { cat "$DIR/build.log"; exit 1; }
if ! up; then
  nohup mono "$HERE/bin/Debug/EcrionXF.exe" --address 127.0.0.1 --port "$PORT" >"$DIR/standin.out" 2>&1 &
  echo $! >"$DIR/standin.pid"
  for _ in $(seq 30); do up && break; sleep 1; done
fi
up || { cat "$DIR/standin.out"; exit 1; }
echo "Render server stand-in on 127.0.0.1:$PORT (log: $DIR/standin.out)"
