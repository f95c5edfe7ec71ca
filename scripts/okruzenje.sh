# Sourced by test.sh and start.sh: installs what is missing, starts MariaDB on 127.0.0.1
# (lower_case_table_names=1) unless it already answers, and sets the environment Mono needs.
set -e
KOREN="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
PODACI="${OSIG_DATA:-$HOME/.osiguranje-mariadb}"
SOKET="$PODACI/mysqld.sock"

nedostaje=""
command -v mono >/dev/null || nedostaje="$nedostaje mono-complete"
command -v mariadbd >/dev/null || nedostaje="$nedostaje mariadb-server"
command -v xvfb-run >/dev/null || nedostaje="$nedostaje xvfb"
command -v xauth >/dev/null || nedostaje="$nedostaje xauth"
command -v xdg-open >/dev/null || nedostaje="$nedostaje xdg-utils"
if [ -n "$nedostaje" ]; then
  SUDO=""; [ "$(id -u)" = 0 ] || SUDO=sudo
  $SUDO apt-get update -qq
  DEBIAN_FRONTEND=noninteractive $SUDO apt-get install -y -qq $nedostaje >/dev/null
fi

koren_sql() { mariadb --socket="$SOKET" -uroot "$@"; }

if ! mariadb-admin --socket="$SOKET" -uroot ping >/dev/null 2>&1; then
  if [ ! -d "$PODACI/mysql" ]; then
    mkdir -p "$PODACI"
    mariadb-install-db --datadir="$PODACI" --user="$(id -un)" --skip-test-db \
      --lower-case-table-names=1 >/dev/null
  fi
  mariadbd --datadir="$PODACI" --socket="$SOKET" --port=3306 --bind-address=127.0.0.1 \
    --user="$(id -un)" --lower-case-table-names=1 --pid-file="$PODACI/mysqld.pid" \
    --log-error="$PODACI/greske.log" >/dev/null 2>&1 &
  for i in $(seq 60); do
    mariadb-admin --socket="$SOKET" -uroot ping >/dev/null 2>&1 && break
    sleep 1
  done
  koren_sql -e "CREATE USER IF NOT EXISTS 'osiguranje'@'localhost' IDENTIFIED BY 'osiguranje';
    CREATE USER IF NOT EXISTS 'osiguranje'@'127.0.0.1' IDENTIFIED BY 'osiguranje';
    GRANT ALL ON \`osiguranje%\`.* TO 'osiguranje'@'localhost';
    GRANT ALL ON \`osiguranje%\`.* TO 'osiguranje'@'127.0.0.1';"
fi

# Loads db/schema.sql into a fresh database $1.
nova_baza() {
  koren_sql -e "DROP DATABASE IF EXISTS \`$1\`; CREATE DATABASE \`$1\` CHARACTER SET utf8 COLLATE utf8_general_ci;"
  koren_sql "$1" < "$KOREN/db/schema.sql"
}

export LANG=sr_RS.UTF-8@latin
export MONO_IOMAP=all
pokreni_ekran() { if [ -n "$DISPLAY" ]; then "$@"; else xvfb-run -a "$@"; fi; }
