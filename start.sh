#!/bin/bash
# Starts the SQL Server stand-in on the SQLite file $1 (welveria.db when none is named) and the site on
# http://localhost:1482/ (Admin/default.aspx, websvr/websvr.asmx).
cd "$(dirname "$0")"
db=${1:-welveria.db}
[ -f "$db" ] || sqlite3 "$db" < Welveria.BusFacade/qiwen.sql
python3 stubs/sqlserver.py "$db" &
fastcgi-mono-server4 /applications=/:$PWD/Welveria.Web/src /socket=tcp:127.0.0.1:9000 &
echo "Open http://localhost:1482/Admin/default.aspx"
exec nginx -p "$PWD" -c nginx.conf
