#!/bin/sh
# Starts the stand-ins in the background, building nothing (build first: dotnet build QuantumFastSell.sln, or
# stubs/SqlServer/SqlServer.csproj and stubs/Services/Services.csproj): the SQL Server stand-in and the web service
# stand-ins (head office SOAP, update server, Inpos web API). Ports, folders and the log folder can be set from the
# environment. Stop them with: kill <the pids printed>
cd "$(dirname "$0")" || exit 1
SQL_PORT=${SQL_PORT:-14330}
SQL_DATA=${SQL_DATA:-sqldata}
HEADOFFICE_PORT=${HEADOFFICE_PORT:-12255}
UPDATE_PORT=${UPDATE_PORT:-12256}
INPOS_PORT=${INPOS_PORT:-12257}
SERVICES_DATA=${SERVICES_DATA:-stubs/Services/data}
LOG_DIR=${LOG_DIR:-logs}
for dll in stubs/SqlServer/bin/SqlServer.dll stubs/Services/bin/Services.dll; do
  [ -f "$dll" ] || { echo "missing $dll: build first" >&2; exit 1; }
done
mkdir -p "$LOG_DIR"
dotnet stubs/SqlServer/bin/SqlServer.dll "$SQL_PORT" "$SQL_DATA" > "$LOG_DIR/sqlserver.log" 2>&1 &
echo "SQL Server stand-in    pid $!  127.0.0.1,$SQL_PORT  (databases in $SQL_DATA, log $LOG_DIR/sqlserver.log)"
dotnet stubs/Services/bin/Services.dll "$HEADOFFICE_PORT" "$UPDATE_PORT" "$INPOS_PORT" "$SERVICES_DATA" > "$LOG_DIR/services.log" 2>&1 &
echo "web service stand-ins  pid $!  head office http://127.0.0.1:$HEADOFFICE_PORT/RetailService.asmx," \
     "updates http://127.0.0.1:$UPDATE_PORT/, Inpos API http://127.0.0.1:$INPOS_PORT  (data $SERVICES_DATA, log $LOG_DIR/services.log)"
