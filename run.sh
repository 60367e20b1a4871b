#!/usr/bin/env bash
# ./run.sh test   builds everything and runs all tests against the database agile_pos_test
# ./run.sh start  builds and starts cry_manage against the database agile_pos
set -euo pipefail
cd "$(dirname "$(readlink -f "$0")")"
ROOT=$PWD
OUT=$ROOT/src/bin/Debug/net48
export LANG=zh_CN.UTF-8 LC_ALL=zh_CN.UTF-8 MONO_IOMAP=all MONO_VISUAL_STYLES=gtkplus DISPLAY=${DISPLAY:-:99}
DB_USER=agile DB_PASSWORD=agile

install_packages() {
	local missing=()
	for p in mono-complete libgtk2.0-0 xvfb mariadb-server unixodbc odbc-mariadb locales; do
		dpkg -s "$p" >/dev/null 2>&1 || missing+=("$p")
	done
	if ((${#missing[@]})); then
		apt-get update -q
		DEBIAN_FRONTEND=noninteractive apt-get install -y -q "${missing[@]}"
	fi
	if ! locale -a | grep -qi '^zh_CN.utf8$'; then
		sed -i 's/^# *zh_CN.UTF-8 UTF-8/zh_CN.UTF-8 UTF-8/' /etc/locale.gen
		locale-gen
	fi
}

start_services() {
	if ! mysqladmin ping >/dev/null 2>&1; then
		service mariadb start >/dev/null
	fi
	if ! pgrep -f "Xvfb $DISPLAY" >/dev/null; then
		Xvfb "$DISPLAY" -screen 0 1280x1024x24 >/dev/null 2>&1 &
		sleep 1
	fi
}

# The review service stand-in, reached under its own host name on this machine.
start_review_service() {
	grep -q 'www.review-service.example' /etc/hosts || echo '127.0.0.1 www.review-service.example' >> /etc/hosts
	if ! pgrep -f 'stubs/review_service.py' >/dev/null; then
		python3 "$ROOT/stubs/review_service.py" "$ROOT/stubs/reviews.json" 82 >/dev/null 2>&1 &
		sleep 1
	fi
}

# create_database NAME [fresh]: loads db/agile_pos.sql into NAME when absent (always when fresh).
create_database() {
	local name=$1
	if [[ ${2:-} == fresh ]]; then mysql -e "DROP DATABASE IF EXISTS $name"; fi
	if ! mysql -e "USE $name" 2>/dev/null; then
		mysql -e "CREATE DATABASE $name CHARACTER SET utf8mb4"
		mysql "$name" < db/agile_pos.sql
	fi
	mysql -e "CREATE USER IF NOT EXISTS '$DB_USER'@'localhost' IDENTIFIED BY '$DB_PASSWORD';
		GRANT ALL ON $name.* TO '$DB_USER'@'localhost'"
}

# write_dsn FILE DATABASE: the ODBC DSN agile_pos, named by ODBCINI, pointing at DATABASE.
write_dsn() {
	cat > "$1" <<DSN
[agile_pos]
Driver=MariaDB Unicode
Server=localhost
Socket=/run/mysqld/mysqld.sock
Database=$2
User=$DB_USER
Password=$DB_PASSWORD
DSN
	export ODBCINI=$1
}

build() {
	dotnet build "$1" -nologo -v q
}

case "${1:-}" in
test)
	install_packages
	start_services
	start_review_service
	create_database agile_pos_test fresh
	mysql agile_pos_test < tests/fixture.sql
	build tests/Tests.csproj
	write_dsn "$ROOT/tests/bin/Debug/net48/odbc.ini" agile_pos_test
	cd tests/bin/Debug/net48
	mono xunit.console.exe Tests.dll -noshadow -appdomains denied "${@:2}"
	;;
start)
	install_packages
	start_services
	start_review_service
	create_database agile_pos
	build src/cry_manage.csproj
	write_dsn "$OUT/odbc.ini" agile_pos
	cd "$OUT"
	exec mono cry_manage.exe "${@:2}"
	;;
*)
	echo "usage: $0 test|start [id password]" >&2
	exit 2
	;;
esac
