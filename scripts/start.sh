#!/usr/bin/env bash
# Starts the program: MariaDB up, database "osiguranje" created from db/schema.sql the first
# time, a build, then Osiguranje.exe from its folder (under xvfb-run only when there is no DISPLAY).
source "$(dirname "$0")/okruzenje.sh"
if [ -z "$(koren_sql -N -e "SHOW DATABASES LIKE 'osiguranje'")" ]; then
  nova_baza osiguranje
fi
cd "$KOREN"
dotnet build src/Osiguranje -c Release -nologo -v q
cd "$KOREN/src/Osiguranje/bin/Release/net48"
pokreni_ekran mono Osiguranje.exe "$@"
