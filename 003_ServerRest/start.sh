#!/bin/bash
# Serves Server_Rest on http://127.0.0.1:8080/ until stopped: nginx passes every request
# over FastCGI to Mono's ASP.NET host, fastcgi-mono-server4, which runs the application at /.
here=$(cd "$(dirname "$0")" && pwd)
conf=$(mktemp -d)
cat > "$conf/nginx.conf" <<NGINX
daemon off;
error_log stderr;
pid $conf/nginx.pid;
events
{
}
http
{
    access_log off;
    server
    {
        listen 127.0.0.1:8080;
        location /
        {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:9000;
        }
    }
}
NGINX
nginx -p "$conf" -c "$conf/nginx.conf" &
trap 'kill $!' EXIT
fastcgi-mono-server4 /applications=/:"$here/src/Server_Rest/Server_Rest" /socket=tcp:127.0.0.1:9000
