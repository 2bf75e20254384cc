#!/bin/bash
# Starts the site on http://localhost:1482/ (Admin/default.aspx, websvr/websvr.asmx).
cd "$(dirname "$0")"
fastcgi-mono-server4 /applications=/:$PWD/002_WelveriaWeb/src /socket=tcp:127.0.0.1:9000 &
echo "Open http://localhost:1482/Admin/default.aspx"
exec nginx -p "$PWD" -c nginx.conf
