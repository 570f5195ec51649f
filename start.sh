#!/usr/bin/env bash
# Compila um site e o serve em 127.0.0.1:PORTA (nginx na frente do fastcgi-mono-server4), em primeiro plano.
# Uso: ./start.sh PASTA_DO_SITE PORTA
set -euo pipefail
site=$(cd "$1" && pwd)
porta=$2
fastcgi=$((porta + 10000))

dotnet build "$site"

conf=$(mktemp -d)
cat > "$conf/nginx.conf" <<NGINX
pid $conf/nginx.pid;
error_log $conf/error.log;
events {}
http {
    access_log off;
    server {
        listen 127.0.0.1:$porta;
        location / {
            root $site;
            fastcgi_pass 127.0.0.1:$fastcgi;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
NGINX
nginx -c "$conf/nginx.conf"
trap 'nginx -c "$conf/nginx.conf" -s stop' EXIT
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$fastcgi
