#!/bin/bash
# Starts the stand-ins: the database (MariaDB as SQL Server) and the outside servers (stubs/Servers) on 127.0.0.1.
# Idempotent: what already runs is left alone. Stops nothing it did not start.
set -e
here="$(cd "$(dirname "$0")" && pwd)"
"$here/SqlServer/start-db.sh"
port="${STUB_SERVERS_PORT:-8090}"
if ! (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null; then
  dotnet build -nologo -v q "$here/Servers/Servers.csproj" >/dev/null
  nohup dotnet "$here/Servers/bin/Debug/net10.0/Servers.dll" > "${TMPDIR:-/tmp}/almenix-servers.log" 2>&1 &
  for i in $(seq 1 60); do (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null && break; sleep 0.5; done
fi
