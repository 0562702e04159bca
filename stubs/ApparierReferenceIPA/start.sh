#!/usr/bin/env bash
# Starts the reference service stand-in (the pairing's BASEURL_ApparierReferenceIPA) on 127.0.0.1 at the
# port of ApparierReferenceIPA.json. Needs the .NET SDK; the tokens it accepts are the identity
# provider stand-in's (stubs/IdentityProvider), whose metadata it reads at each request.
set -euo pipefail
HERE="$(cd "$(dirname "$0")" && pwd)"
setting() { sed -n "s/.*\"$1\": *\"\{0,1\}\([^\",]*\).*/\1/p" "$HERE/ApparierReferenceIPA.json"; }
PORT=$(setting Port); DIR=$(setting Folder)
up() { (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null; }
mkdir -p "$DIR"
dotnet build "$HERE/ApparierReferenceIPA.csproj" -c Release -o "$DIR/bin" -v q -nologo >"$DIR/build.log" 2>&1 || { cat "$DIR/build.log"; exit 1; }
if ! up; then
  nohup dotnet "$DIR/bin/ApparierReferenceIPA.dll" "$HERE/ApparierReferenceIPA.json" >"$DIR/service.out" 2>&1 &
  echo $! >"$DIR/service.pid"
  for _ in $(seq 30); do up && break; sleep 1; done
fi
up || { cat "$DIR/service.out"; exit 1; }
echo "Reference service stand-in on http://127.0.0.1:$PORT/"
