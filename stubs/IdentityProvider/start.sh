#!/usr/bin/env bash
# Starts the identity provider stand-in (the site's WS-Federation sign-in service) on 127.0.0.1 at the
# port of IdentityProvider.json. Needs the .NET SDK.
set -euo pipefail
HERE="$(cd "$(dirname "$0")" && pwd)"
setting() { sed -n "s/.*\"$1\": *\"\{0,1\}\([^\",]*\).*/\1/p" "$HERE/IdentityProvider.json"; }
PORT=$(setting Port); DIR=$(setting Folder)
up() { (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null; }
mkdir -p "$DIR"
dotnet build "$HERE/IdentityProvider.csproj" -c Release -o "$DIR/bin" -v q -nologo >"$DIR/build.log" 2>&1 || { cat "$DIR/build.log"; exit 1; }
if ! up; then
  nohup dotnet "$DIR/bin/IdentityProvider.dll" "$HERE/IdentityProvider.json" >"$DIR/idp.out" 2>&1 &
  echo $! >"$DIR/idp.pid"
  for _ in $(seq 30); do up && break; sleep 1; done
fi
up || { cat "$DIR/idp.out"; exit 1; }
echo "Identity provider stand-in on http://127.0.0.1:$PORT/"
