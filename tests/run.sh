#!/bin/bash
# Builds, serves stubs/ on 127.0.0.1 and runs both jobs under Mono.
cd "$(dirname "$0")/.." && dotnet build -v q -nologo || exit 1
python3 -m http.server 8321 -b 127.0.0.1 -d stubs >/dev/null 2>&1 &
srv=$!; trap 'kill $srv' EXIT; sleep 2
d=bin/Debug/net48; u=http://127.0.0.1:8321; pass=0; fail=0
check() { if eval "$2"; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: $1"; fi; }
rm -f $d/OACV.xml $d/OAdmin_log.txt
mono $d/OADwnldSecuredFile.exe $u/currency.xml; rc=$?
check download "[ $rc = 0 ] && cmp -s $d/OACV.xml stubs/currency.xml"
mono $d/OADwnldSecuredFile.exe $u/none.xml; rc=$?
check "failure log" "[ $rc = 255 ] && grep -q 'OADwnldSecuredFile: $u/none.xml\$' $d/OAdmin_log.txt && grep -q 'OADwnldSecuredFile: .*404' $d/OAdmin_log.txt"
echo "$pass passed, $fail failed"; [ $fail = 0 ]
