#!/bin/bash
# Starts the stand-ins: the database (MariaDB as SQL Server) and the outside servers (stubs/Servers) on 127.0.0.1.
# Idempotent: what already runs is left alone. Stops nothing it did not start.
set -e
here="$(cd "$(dirname "$0")" && pwd)"
"$here/SqlServer/start-db.sh"
port="${STUB_SERVERS_PORT:-8090}"

# A demo fiscalisation certificate (made here, never committed): the program's FISKAL_CERT_PATH setting points at it,
# and the CIS stand-in keeps a copy of its key, as the authority that issued it, to check the ZKI.
data="${STUB_SERVERS_DATA:-${TMPDIR:-/tmp}/almenix-servers}"
cert=/tmp/AlmeNix/certifikat/demo.p12
if [ ! -f "$cert" ] || [ ! -f "$data/cis/kljucevi/demo.pem" ]; then
  mkdir -p /tmp/AlmeNix/certifikat "$data/cis/kljucevi"
  openssl req -x509 -newkey rsa:2048 -nodes -keyout "$data/cis/kljucevi/demo.pem" -out /tmp/AlmeNix/certifikat/demo.pem \
    -days 365 -subj "/CN=AlmeNix demo/O=Demo d.o.o./C=HR" 2>/dev/null
  openssl pkcs12 -export -inkey "$data/cis/kljucevi/demo.pem" -in /tmp/AlmeNix/certifikat/demo.pem -out "$cert" -passout pass:demo \
    -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1
fi
if ! (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null; then
  dotnet build -nologo -v q "$here/Servers/Servers.csproj" >/dev/null
  nohup dotnet "$here/Servers/bin/Debug/net10.0/Servers.dll" > "${TMPDIR:-/tmp}/almenix-servers.log" 2>&1 &
  for i in $(seq 1 60); do (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null && break; sleep 0.5; done
  (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null || { echo "the stand-in servers did not start; see ${TMPDIR:-/tmp}/almenix-servers.log" >&2; exit 1; }
fi

# The document-exchange FTP server (stubs/Ftp, Debian's python3-pyftpdlib).
ftpport="${STUB_FTP_PORT:-2121}"
if ! (exec 3<>/dev/tcp/127.0.0.1/$ftpport) 2>/dev/null; then
  nohup /usr/bin/python3 "$here/Ftp/ftp.py" > "${TMPDIR:-/tmp}/almenix-ftp.log" 2>&1 &
  for i in $(seq 1 20); do (exec 3<>/dev/tcp/127.0.0.1/$ftpport) 2>/dev/null && break; sleep 0.5; done
fi
