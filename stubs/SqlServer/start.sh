#!/usr/bin/env bash
# Starts the SQL Server stand-in: a PostgreSQL cluster of its own on 127.0.0.1, then the TDS
# program in front of it. Ports and folder come from SqlServer.json beside this script.
# Needs Debian's postgresql and the .NET SDK; run as root (or as the owner of the folder).
set -euo pipefail
HERE="$(cd "$(dirname "$0")" && pwd)"
setting() { sed -n "s/.*\"$1\": *\"\{0,1\}\([^\",]*\).*/\1/p" "$HERE/SqlServer.json"; }
PORT=$(setting Port); PGPORT=$(setting PostgreSqlPort); DIR=$(setting Folder)
PGBIN=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -1)
as_pg() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }
up() { (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null; }
mkdir -p "$DIR/pg" && cd "$DIR"
if [ "$(id -u)" = 0 ]; then chown postgres: "$DIR/pg"; fi
if [ ! -f pg/PG_VERSION ]; then
  as_pg "$PGBIN/initdb" -D "$DIR/pg" -U postgres -A trust -E UTF8 --locale=C.UTF-8 >/dev/null
fi
if ! as_pg "$PGBIN/pg_ctl" -D "$DIR/pg" status >/dev/null 2>&1; then
  as_pg "$PGBIN/pg_ctl" -D "$DIR/pg" -l "$DIR/pg/postgresql.log" -w start \
    -o "-p $PGPORT -c listen_addresses=127.0.0.1 -c unix_socket_directories=$DIR/pg -c fsync=off -c max_connections=200" >/dev/null
fi
dotnet build "$HERE/SqlServer.csproj" -c Release -o "$DIR/bin" -v q -nologo >"$DIR/build.log" 2>&1 || { cat "$DIR/build.log"; exit 1; }
if ! up; then
  nohup dotnet "$DIR/bin/SqlServer.dll" "$HERE/SqlServer.json" >"$DIR/standin.out" 2>&1 &
  echo $! >"$DIR/standin.pid"
  for _ in $(seq 60); do up && break; sleep 1; done
fi
up || { cat "$DIR/standin.out"; exit 1; }
echo "SQL Server stand-in on 127.0.0.1,$PORT (PostgreSQL on 127.0.0.1:$PGPORT); statements logged in $DIR/statements.log"
