#!/usr/bin/env bash
# Builds and serves the telvoFen site: MariaDB, fastcgi-mono-server4 and nginx, all on 127.0.0.1.
#   ./run.sh start   build, then serve http://127.0.0.1:8080/ until Ctrl-C
#   ./run.sh stop    stop what start left running
#   ./run.sh test    build, serve a copy of the site on http://127.0.0.1:8081/ against its own
#                    database, run the tests against it, then stop it
set -euo pipefail
top=$(cd "$(dirname "$0")" && pwd)
state=/tmp/telvofen

database() { # $1: the database to create (if missing, or anew with $2=fresh) and fill with the schema
  if ! mysqladmin ping --silent 2>/dev/null; then
    mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
    (mysqld_safe > /dev/null 2>&1 &)
    for i in $(seq 60); do mysqladmin ping --silent 2>/dev/null && break; sleep 1; done
  fi
  [ "${2:-}" = fresh ] && mysql -u root -e "DROP DATABASE IF EXISTS $1"
  mysql -u root <<SQL
CREATE DATABASE IF NOT EXISTS $1 CHARACTER SET utf8mb4 COLLATE utf8mb4_unicode_ci;
CREATE USER IF NOT EXISTS 'telvofen'@'127.0.0.1' IDENTIFIED BY 'telvofen';
CREATE USER IF NOT EXISTS 'telvofen'@'localhost' IDENTIFIED BY 'telvofen';
GRANT ALL ON $1.* TO 'telvofen'@'127.0.0.1';
GRANT ALL ON $1.* TO 'telvofen'@'localhost';
SQL
  mysql -u root "$1" < "$top/src/App_Data/schema.sql"
}

serve() { # $1: site root, $2: http port, $3: fastcgi port, $4: name of its state folder
  local dir=$state/$4
  mkdir -p "$dir"
  fastcgi-mono-server4 /applications=/:"$1" /socket=tcp:127.0.0.1:"$3" > "$dir/mono.log" 2>&1 &
  echo $! > "$dir/pids"
  cat > "$dir/nginx.conf" <<CONF
daemon off; pid $dir/nginx.pid; error_log $dir/nginx.log;
events {}
http {
  access_log off;
  client_max_body_size 20m;
  server {
    listen 127.0.0.1:$2;
    root $1;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:$3;
    }
  }
}
CONF
  nginx -c "$dir/nginx.conf" &
  echo $! >> "$dir/pids"
  for i in $(seq 120); do
    curl -sf -o /dev/null "http://127.0.0.1:$2/Account/LogOn" && return 0
    sleep 1
  done
  echo "the site on port $2 did not start; see $dir/mono.log" >&2
  return 1
}

halt() { # $1: name of the state folder
  [ -f "$state/$1/pids" ] && kill $(cat "$state/$1/pids") 2>/dev/null || true
  rm -f "$state/$1/pids"
}

case "${1:-start}" in
  start)
    dotnet build "$top/src/telvoFen.csproj" -nologo -v q
    database telvofen
    trap 'halt site; mysqladmin -u root shutdown 2>/dev/null || true' EXIT
    serve "$top/src" 8080 9000 site
    echo "telvoFen runs on http://127.0.0.1:8080/ (Ctrl-C stops it)"
    wait
    ;;
  stop)
    halt site
    mysqladmin -u root shutdown 2>/dev/null || true
    ;;
  test)
    dotnet build "$top/src/telvoFen.csproj" -nologo -v q
    database telvofen_test fresh
    site=$state/test/site
    rm -rf "$site" && mkdir -p "$site/Content/Upload"
    cp -r "$top/src/bin" "$top/src/Views" "$top/src/Global.asax" "$site/"
    sed -e 's/Database=telvofen;/Database=telvofen_test;/' -e 's/key="Page" value="10"/key="Page" value="2"/' "$top/src/Web.config" > "$site/Web.config"
    trap 'halt test' EXIT
    serve "$site" 8081 9001 test
    TELVOFEN_URL=http://127.0.0.1:8081 dotnet test "$top/tests/telvoFen.Tests.csproj" -nologo
    ;;
  *)
    echo "usage: $0 start|stop|test" >&2
    exit 2
    ;;
esac
