#!/usr/bin/env bash
# Starts the PO detail panel on this machine: builds, lays out site/, creates the database from src/Database when it is absent,
# then runs fastcgi-mono-server4 behind nginx, both on 127.0.0.1. Settings: IXLELIN_PORT (8080), IXLELIN_FCGI_PORT (9000), IXLELIN_DB.
set -euo pipefail
cd "$(dirname "$0")"
PORT=${IXLELIN_PORT:-8080}
FCGI_PORT=${IXLELIN_FCGI_PORT:-9000}
SITE=$PWD/site
export IXLELIN_DB=${IXLELIN_DB:-$SITE/ixlelin.db}
mkdir -p "$SITE/bin" "$SITE/nginx"
dotnet build src/Ixlelin.csproj -nologo -v q -o "$SITE/bin"
cp src/Web/Web.config "$SITE/"
[ -f "$IXLELIN_DB" ] || cat src/Database/schema.sql src/Database/seed.sql | sqlite3 "$IXLELIN_DB"
[ -f "$SITE/nginx/nginx.pid" ] && nginx -p "$SITE/nginx" -c "$SITE/nginx/nginx.conf" -s stop 2>/dev/null || true
pkill -f "fastcgi-mono-server4.*--applications=/:$SITE" || true
sleep 1
cat > "$SITE/nginx/nginx.conf" <<CONF
pid $SITE/nginx/nginx.pid;
error_log $SITE/nginx/error.log;
events { }
http {
    access_log off;
    client_body_temp_path $SITE/nginx;
    fastcgi_temp_path $SITE/nginx;
    server {
        listen 127.0.0.1:$PORT;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME $SITE\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:$FCGI_PORT;
        }
    }
}
CONF
nohup fastcgi-mono-server4 --applications=/:$SITE --socket=tcp:127.0.0.1:$FCGI_PORT > "$SITE/fastcgi.log" 2>&1 &
nginx -p "$SITE/nginx" -c "$SITE/nginx/nginx.conf"
echo "Open http://127.0.0.1:$PORT/UID02808B.axd?ZZLiveBlock=LB-ADMIN&ZZP.UID02808A.XPO_NO=PO2026001"
