#!/bin/bash
cd "$(dirname "$0")"
db=src/WebSite/App_Data/shop.db
[ -f $db ] || sqlite3 $db < src/WebSite/App_Data/schema.sql
trap 'kill $(jobs -p)' EXIT
fastcgi-mono-server4 /applications=/:$PWD/src/WebSite /socket=tcp:127.0.0.1:9000 &
nginx -p "$PWD" -c nginx.conf -e stderr -g 'daemon off;' &
echo "Serving http://127.0.0.1:8080/admin/logistics/upLogistics.aspx"
wait
