#!/bin/bash
# Builds, starts the site through start.sh, runs the checks; the last line is "N passed, N failed".
cd "$(dirname "$0")/.."
dotnet build -v q Welveria.Web || exit 1
db=$(mktemp -u --suffix=.db)
setsid bash start.sh $db & pid=$!
u=http://localhost:1482
for i in $(seq 60); do curl -sf $u/websvr/websvr.asmx >/dev/null && break; sleep 1; done
for i in $(seq 20); do echo "INSERT INTO qiwen VALUES ($i,'Title $i','T$i');"; done | sqlite3 $db
p=0 f=0
t() { if $1; then p=$((p+1)); else f=$((f+1)); echo "FAIL: $1"; fi; }

test_delnews() {
  curl -s -H 'Content-Type: text/xml' -H 'SOAPAction: "http://tempuri.org/DelNews"' $u/websvr/websvr.asmx \
    -d '<Envelope xmlns="http://schemas.xmlsoap.org/soap/envelope/"><Body><DelNews xmlns="http://tempuri.org/"><getid>3,5,</getid></DelNews></Body></Envelope>' |
    grep -q '<DelNewsResult>3,5,</DelNewsResult>' &&
    [ "$(curl -s -H 'Content-Type: application/json' -d '{"getid":"3,5,"}' $u/websvr/websvr.asmx/DelNews)" = '{"d":"3,5,"}' ]
}
t test_delnews

ids() { grep -o '>[0-9]*</label>' | tr -dc '0-9\n' | paste -sd,; }
test_list_pages() {
  local one=$(curl -s $u/Admin/default.aspx)
  [ "$(ids <<<"$one")" = "$(seq -s, 9)" ] &&
    [ "$(grep -o 'href="[^"]*' <<<"$one" | paste -sd' ')" = 'href="default.aspx?page=1 href="default.aspx?page=2 href="default.aspx?page=3' ] &&
    [ "$(curl -s "$u/Admin/default.aspx?page=3" | ids)" = 19,20 ]
}
t test_list_pages

test_select_all() {
  local one=$(curl -s $u/Admin/default.aspx)
  [ "$(grep -c "ItemCheckBox_[0-9]*').checked = bAll" <<<"$one")" = 9 ] &&
    grep -q 'TopCheckBox" onclick="CheckStatus()"' <<<"$one" &&
    ! curl -s "$u/Admin/default.aspx?page=4" | grep -q 'CheckStatus\|</label>'
}
t test_select_all

post() {
  local one=$(curl -s $u/Admin/default.aspx) k
  for k in __VIEWSTATE __EVENTVALIDATION; do set -- "$@" --data-urlencode "$k=$(grep -o "id=\"$k\" value=\"[^\"]*" <<<"$one" | cut -d'"' -f4)"; done
  curl -s $u/Admin/default.aspx -d btn_DelAll=Delete "$@"
}
test_delete_all() {
  post -d 'Rep_List$ctl03$ItemCheckBox=on' -d 'Rep_List$ctl05$ItemCheckBox=on' | grep -q '^3,5,<html>' &&
    post | grep -q '^<html>'
}
t test_delete_all

kill -- -$pid; wait $pid; rm $db
echo "$p passed, $f failed"
[ $f = 0 ]
