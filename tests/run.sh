#!/usr/bin/env bash
cd "$(dirname "$0")/.." && dotnet build src || exit 1
fastcgi-mono-server4 /applications=/:src /socket=tcp:127.0.0.1:9000 & mono=$!
nginx -p . -c nginx.conf & web=$!
trap 'kill $mono $web' EXIT
for i in $(seq 60); do curl -sf -o /dev/null 127.0.0.1:8080/Home/GetNames && break; sleep 2; done
pass=0 fail=0
check() {
  if curl -s -i "127.0.0.1:8080$2" | grep -qz "$3"; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: $1"; fi
}
check index / '<h1>Dropdown Bug</h1>'
check yes-no /Home/GetYesNoValues '"Text":"Yes","Value":"True"},{.*"Text":"No","Value":"False"'
check names /Home/GetNames '"Text":"Bora","Value":"5"},{.*"Text":"Dana","Value":"6"'
check api /api/Home 'No HTTP resource was found'
check error "/Home/GridReadData?filter=Name2~gt~'A'" 'HTTP/1.1 500.*an error occurred'
check page-sort '/Home/GridReadData?page=2&pageSize=1&sort=Name2-desc' '"Data":\[{"Id":5,"HasCell2":true,"Name2":"Alan"}\],"Total":2}'
check sort-keys "/Home/GridReadData?sort=HasCell2-asc~Name2-asc&filter=Name2~neq~'x'" '"Name2":"Bora"},{[^]]*"Name2":"Alan"}\],"Total":2}'
check filter "/Home/GridReadData?filter=(Name2~eq~'Alan'~or~Name2~contains~'or')~and~HasCell2~eq~false" '"Data":\[{[^]]*"Name2":"Bora"}\],"Total":1}'
check bug-model /Home/BugModel 'id="HasCell" name="HasCell" type="text" value="True".*read: "/Home/GetYesNoValues"'
check normal-model /Home/NormalModel 'id="NameId" name="NameId" type="text" value="5".*read: "/Home/GetNames"'
for f in %40progress/kendo-theme-default/dist/all.css jquery/dist/jquery.min.js kendo-ui-core/umd/kendo.ui.core.min.js; do
  check "$f" /node_modules/$f 'HTTP/1.1 200'
done
echo "$pass passed, $fail failed"
[ $fail = 0 ]
