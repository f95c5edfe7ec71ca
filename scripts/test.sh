#!/usr/bin/env bash
# Builds the program and its tests and runs the tests under Mono against a fresh database
# (name: $OSIG_TEST_DB, default osiguranje_test).
source "$(dirname "$0")/okruzenje.sh"
BAZA="${OSIG_TEST_DB:-osiguranje_test}"
nova_baza "$BAZA"
cd "$KOREN"
dotnet build tests/Osiguranje.Tests -c Release -nologo -v q
IZLAZ="$KOREN/tests/Osiguranje.Tests/bin/Release/net48"
sed "s/^DB==.*/DB==Database=$BAZA/" "$KOREN/src/Osiguranje/Konfiguracija.conf" > "$IZLAZ/Konfiguracija.conf"
RUNNER="$(ls -d ${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48)/xunit.console.exe"
cd "$IZLAZ"
set +e
pokreni_ekran mono "$RUNNER" Osiguranje.Tests.dll -noshadow "$@" 2>&1 | tee "$KOREN/tests/rezultat.log" | grep -v "^SQL: \|^Otvorena konekcija\|^Spreman upit\|^Izvrsen upit\|^Prosledjen upit\|^Citam: \|^Upisujem: "
exit ${PIPESTATUS[0]}
