#!/bin/bash
# Serves a copy of the site on a fresh database with the README's example, and drives it with curl as a browser does.
cd "$(dirname "$0")"
t=$(mktemp -d)
cp -r run.sh nginx.conf src $t
db=$t/src/WebSite/App_Data/shop.db
rm -f $db
sqlite3 $db < $t/src/WebSite/App_Data/schema.sql
sed -n 's/^    sqlite3 [^ ]* "\(.*\)"$/\1/p' README.md | sqlite3 $db
sqlite3 $db "INSERT INTO Admin VALUES ('d''Arcy', 'clerk', '')"
LANG=de_DE.UTF-8 $t/run.sh > $t/log 2>&1 &
trap "kill $!; rm -rf $t" EXIT
u=http://127.0.0.1:8080/admin
for i in $(seq 60); do curl -sf -o /dev/null $u/Login.aspx && break; sleep 1; done
pass=0
fail=0
ok() { if "$@"; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $*"; fi; }
has() { grep -q "$1" $t/p; }
rows() { sqlite3 $db "SELECT COUNT(*) FROM peiSong"; }
get() { curl -s -b $t/c -c $t/c -L "$u/$1" > $t/p; }
post() {
    f() { grep -o "id=\"$1\" value=\"[^\"]*" $t/p | cut -d'"' -f4; }
    curl -s -b $t/c -c $t/c -L "$u/$1" --data-urlencode "__VIEWSTATE=$(f __VIEWSTATE)" --data-urlencode "__EVENTVALIDATION=$(f __EVENTVALIDATION)" "${@:2}" > $t/p
}
login() { post "Login.aspx?ReturnUrl=%2fadmin%2flogistics%2fupLogistics.aspx" -d "Login1\$UserName=$1" -d "Login1\$Password=$2" -d "Login1\$LoginButton=x"; }

get logistics/upLogistics.aspx
ok has 'Login1\$Password'
login admin wrong
ok has 'not successful'
login admin admin
ok has 'selected="selected" value="1">顺丰'
ok has 'hidMoney" value="0"'
post logistics/update.aspx -d BtnArchive=x -d MoneyValue=1 -d MoneyValue= -d MoneyValue=3
ok has "alert('快递到 北京 的价格尚没有输入')"
ok test "$(rows)" = 0
for i in 1 2; do
    get logistics/upLogistics.aspx
    post logistics/update.aspx -d BtnArchive=x -d MoneyValue=1 -d MoneyValue=2 -d MoneyValue=3.5
done
ok has "alert('操作成功！');location.href='upLogistics.aspx'"
ok test "$(rows)" = 3
ok test "$(sqlite3 $db "SELECT Pmoney FROM peiSong WHERE ComName=1 AND provinceName='北京'")" = 2.0
get logistics/upLogistics.aspx
ok has 'value="3.5"'
ok has 'hidMoney" value="1"'
sqlite3 $db "INSERT INTO BaseTable VALUES (6, 'Xi''an', '10')"
get logistics/upLogistics.aspx
ok test "$(grep -A1 '>北京<' $t/p | grep -o 'value="[^"]*')" = 'value="2'
post logistics/update.aspx -d BtnArchive=x -d MoneyValue= -d MoneyValue=1 -d MoneyValue=2 -d MoneyValue=3.5
ok has 'Xi\\u0027an'
post logistics/update.aspx -d BtnArchive=x -d MoneyValue=4 -d MoneyValue=1 -d MoneyValue=2 -d MoneyValue=3.5
ok test "$(rows)" = 4
post logistics/update.aspx -d __EVENTTARGET=DropComName -d DropComName=2
ok has 'selected="selected" value="2">圆通'
ok has 'hidMoney" value="0"'
rm $t/c
get logistics/upLogistics.aspx
login "d'Arcy" clerk
ok has '没有此操作的权限'
echo "$pass passed, $fail failed"
[ $fail = 0 ]
