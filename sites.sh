#!/usr/bin/env bash
# 启动两个网站（JdglWeb 在 /Jdgl，KhfwWeb 在 /Khfw）或者再跑测试。
#   ./sites.sh start   安装缺少的软件、启动私有 MariaDB、重新载入两个数据库、编译、启动 nginx + fastcgi-mono-server4
#   ./sites.sh test    同上，然后运行 tests/ 里的测试，结束后停止服务
# 运行时文件（数据库数据、日志、nginx 临时目录）都在 var/ 下。
set -euo pipefail
cd "$(dirname "$0")"
top=$(pwd)
var=$top/var
jdgl=$top/001_C/src/JdglWeb
khfw=$top/002_KhfwWeb/src/KhfwWeb
sock=$var/mysqld.sock

case "${1:-}" in
	start|test) ;;
	*) echo "usage: $0 start|test" >&2; exit 2 ;;
esac

# 安装
if ! command -v fastcgi-mono-server4 >/dev/null || ! command -v nginx >/dev/null || ! command -v mariadbd >/dev/null || ! command -v curl >/dev/null; then
	apt-get update -q
	DEBIAN_FRONTEND=noninteractive apt-get install -y -q mono-fastcgi-server4 nginx-light mariadb-server curl
	# 软件包自己启动的服务会占用 80 和 3306 端口
	for s in nginx mariadb; do service "$s" stop >/dev/null 2>&1 || true; done
fi

# 停掉上次启动的服务
stop() {
	for p in nginx fastcgi mariadb; do
		[ -f "$var/$p.pid" ] || continue
		pid=$(cat "$var/$p.pid")
		rm -f "$var/$p.pid"
		kill "$pid" 2>/dev/null || continue
		for i in $(seq 100); do kill -0 "$pid" 2>/dev/null || break; sleep 0.2; done
		kill -9 "$pid" 2>/dev/null || true
	done
}
mkdir -p "$var"
stop
[ "$1" = test ] && trap stop EXIT

# 私有的 MariaDB 实例
if [ ! -d "$var/mysql/mysql" ]; then
	mariadb-install-db --user=root --datadir="$var/mysql" --auth-root-authentication-method=normal >"$var/install-db.log"
fi
setsid mariadbd --user=root --datadir="$var/mysql" --socket="$sock" --port=3306 --bind-address=127.0.0.1 \
	--lower-case-table-names=1 --log-error="$var/mariadb.log" </dev/null >/dev/null 2>&1 &
echo $! >"$var/mariadb.pid"
for i in $(seq 100); do mariadb-admin --socket="$sock" -uroot ping >/dev/null 2>&1 && break; sleep 0.2; done
mariadb --socket="$sock" -uroot <001_C/jdgl.sql
mariadb --socket="$sock" -uroot <002_KhfwWeb/khfw.sql

# 编译，输出到两个 Web 根目录的 bin/
dotnet build -nologo -v q 001_C/JdglWeb.csproj
dotnet build -nologo -v q 002_KhfwWeb/KhfwWeb.csproj

# ASP.NET 宿主：fastcgi-mono-server4，前面是 80 端口上的 nginx
setsid fastcgi-mono-server4 /applications=/Jdgl:$jdgl/,/Khfw:$khfw/ /socket=tcp:127.0.0.1:9000 \
	</dev/null >"$var/fastcgi.log" 2>&1 &
echo $! >"$var/fastcgi.pid"
mkdir -p "$var/nginx"
cat >"$var/nginx.conf" <<EOF
daemon off;
user root;
pid $var/nginx/nginx.pid;
error_log $var/nginx/error.log;
events {}
http {
	access_log $var/nginx/access.log;
	client_body_temp_path $var/nginx/body;
	proxy_temp_path $var/nginx/proxy;
	fastcgi_temp_path $var/nginx/fastcgi;
	uwsgi_temp_path $var/nginx/uwsgi;
	scgi_temp_path $var/nginx/scgi;
	server {
		listen 127.0.0.1:80;
		charset utf-8;	# Mono 的响应不带 charset，页面是 UTF-8
		location /Jdgl/ { alias $jdgl/; fastcgi_pass 127.0.0.1:9000; include /etc/nginx/fastcgi_params; fastcgi_param PATH_INFO ""; fastcgi_param SCRIPT_FILENAME \$request_filename; }
		location /Khfw/ { alias $khfw/; fastcgi_pass 127.0.0.1:9000; include /etc/nginx/fastcgi_params; fastcgi_param PATH_INFO ""; fastcgi_param SCRIPT_FILENAME \$request_filename; }
	}
}
EOF
setsid nginx -c "$var/nginx.conf" </dev/null >"$var/nginx/stderr.log" 2>&1 &
echo $! >"$var/nginx.pid"

# 等两个网站第一次编译页面并应答
for site in Jdgl Khfw; do
	curl -sf -o /dev/null --retry 150 --retry-delay 1 --retry-all-errors "http://127.0.0.1/$site/Default.aspx" \
		|| { echo "$site does not answer; see $var/fastcgi.log" >&2; exit 1; }
done

if [ "$1" = start ]; then
	echo "酒店管理 JdglWeb:  http://127.0.0.1/Jdgl/Default.aspx"
	echo "客户服务 KhfwWeb:  http://127.0.0.1/Khfw/Default.aspx"
	echo "登录: admin / admin"
else
	dotnet test tests/Tests.csproj -nologo
fi
