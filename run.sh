#!/usr/bin/env bash
# Runs the tool as its users do, on this machine: starts the ERP Link stand-in with the sample data
# and runs the v370b tool under Mono on a working copy of the sample database.
#   ./run.sh -batch        ./run.sh -get all        ./run.sh -import o:1001
# The working copy (settings.xml, navision.xml, orders/, the stand-in's data in service/) is kept
# in ./work between runs; delete it to start again from the sample data.
set -euo pipefail
root="$(cd "$(dirname "$0")" && pwd)"
work="$root/work"
port="${ERPLINK_PORT:-$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')}"

dotnet build "$root/ErpLink.sln" -nologo -v q >/dev/null
mkdir -p "$work"
[ -d "$work/service" ] || cp -r "$root/stubs/data" "$work/service"
[ -f "$work/navision.xml" ] || cp "$root/stubs/navision.xml" "$work/navision.xml"
sed -e "s#127.0.0.1:8090#127.0.0.1:$port#" -e "s#<DatabaseName>navision.xml#<DatabaseName>$work/navision.xml#" \
  "$root/stubs/settings.xml" > "$work/settings.xml"

export MONO_IOMAP=all
mono "$root/stubs/ErpLinkService/bin/Debug/net48/ErpLinkService.exe" "$port" "$work/service" > "$work/service.log" 2>&1 &
service=$!
trap 'kill $service 2>/dev/null || true' EXIT
for _ in $(seq 1 100); do
  grep -q Listening "$work/service.log" && break
  kill -0 $service 2>/dev/null || { cat "$work/service.log"; exit 1; }
  sleep 0.2
done

cd "$work"
mono "$root/002_SelletecErpLinkNavisionv370b/bin/Debug/net48/Selletec.ErpLink.Navision.v370b.exe" "f:$work/orders" "$@"
