#!/usr/bin/env bash
# Serves a copy of src/ with its own database through ./start.sh on 127.0.0.1:80 and checks each page with curl.
set -u
REPO=$(cd "$(dirname "$0")/.." && pwd)
for port in 80 9000; do
  if (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null; then echo "port $port is taken: stop what serves it first"; exit 1; fi
done
T=$(mktemp -d)
cp -r "$REPO/src" "$T/src"
rm -f "$T/src/App_Data/Program.db"
sqlite3 "$T/src/App_Data/Program.db" < "$REPO/src/App_Data/schema.sql"
sqlite3 "$T/src/App_Data/Program.db" < "$REPO/tests/data.sql"
ROOT=$T setsid "$REPO/start.sh" > "$T/site.log" 2>&1 &
SITE=$!
trap 'kill -TERM -- -$SITE 2>/dev/null; sleep 1; rm -rf "$T"' EXIT
B=http://127.0.0.1/User/PromotUnion
J=$T/jar
up() { curl -sf -o /dev/null --max-time 120 "$B/Default.aspx"; }
for i in $(seq 60); do up && break; sleep 1; done
up || { cat "$T/site.log"; echo "the site did not start"; exit 1; }

pass=0; fail=0
check() { if eval "$2"; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $1"; fi; }
has() { grep -qF -- "$1" <<<"$PAGE"; }
sql() { sqlite3 "$T/src/App_Data/Program.db" "$1"; }
get() { URL=$1; PAGE=$(curl -s -i -b "$J" -c "$J" "$URL"); }
field() { grep -o "<input [^>]*id=\"$1\"[^>]*>" <<<"$PAGE" | grep -o 'value="[^"]*"' | sed 's/^value="//; s/"$//'; }
# Posts the page back with its view state; each argument is a name=value form field.
post() {
  local a=() f
  for f; do a+=(--data-urlencode "$f"); done
  PAGE=$(curl -s -i -b "$J" -c "$J" "$URL" --data-urlencode "__VIEWSTATE=$(field __VIEWSTATE)" --data-urlencode "__EVENTVALIDATION=$(field __EVENTVALIDATION)" "${a[@]}")
}
login() { get "$1"; post txtUserName="$2" txtPassword="$3" btnLogin=登录; }

# Frame: login, landing page, Dir_email
for p in Userunionshop userunioninviteview; do
  get "$B/$p.aspx"
  check "$p redirects to the login with its URL" "has 'Location: /User/Login.aspx?ReturnUrl=http%3a%2f%2f127.0.0.1%2fUser%2fPromotUnion%2f$p.aspx'"
done
get "$B/ref_email.aspx"
check "ref_email redirects to the login" "has 'Location: /User/Login.aspx'"
login "http://127.0.0.1/User/Login.aspx?ReturnUrl=http%3a%2f%2f127.0.0.1%2fUser%2fPromotUnion%2fUserunionshop.aspx" alice wrong
check "a wrong password is refused" "has '用户名或密码错误' && ! has 'Location:'"
post txtUserName=alice txtPassword=secret btnLogin=登录
check "the right password returns to the page" "has 'Location: http://127.0.0.1/User/PromotUnion/Userunionshop.aspx'"
get "$B/Default.aspx"
check "Default links the section's pages" "has 'href=\"Userunionshop.aspx\"' && has 'href=\"userunioninviteview.aspx\"' && has 'href=\"ref_email.aspx\"'"
get "$B/Dir_email.aspx?url=http%3a%2f%2f127.0.0.1%2fgo.aspx%3f1"
check "Dir_email shows the link" "[ \"\$(field unionprolink)\" = 'http://127.0.0.1/go.aspx?1' ]"

# ref_email: only the user's own red envelopes are found
get "$B/ref_email.aspx"
post email_name=a@x.com btnsubmit=查询
check "a sent address redirects to its link" "has 'Location: Dir_email.aspx?url=http://127.0.0.1/hb?1'"
get "$B/Dir_email.aspx?url=http://127.0.0.1/hb?1"
check "the link is shown" "[ \"\$(field unionprolink)\" = 'http://127.0.0.1/hb?1' ]"
for mail in b@x.com ''; do
  get "$B/ref_email.aspx"
  post email_name="$mail" btnsubmit=查询
  check "'$mail' gets the alert" "has '还没有发送过红包' && ! has 'Location:'"
done

# Userunionshop: union links and the promotion row
get "$B/Userunionshop.aspx"
check "every shop is a radio item" "[ \$(grep -o 'name=\"rblShop\" value' <<<\"\$PAGE\" | wc -l) = 3 ]"
check "the first class's shops are listed" "has '<option value=\"3\">Shop Three</option>'"
post __EVENTTARGET=rblShop rblShop=2 youmtype=1 youmtype_small=1
check "picking a shop shows its link" "[ \"\$(field goodshoplink)\" = 'http://127.0.0.1/go.aspx?2?two?1' ]"
post __EVENTTARGET=youmtype youmtype=2
check "the empty class lists no shop" "! has 'Shop One</option>'"
post youmtype=2 btn=生成链接
check "the button writes no row without a shop" "[ \$(sql 'SELECT COUNT(*) FROM Promotion') = 0 ]"
post __EVENTTARGET=youmtype youmtype=1
post youmtype=1 youmtype_small=3 btn=生成链接
check "the button shows the link" "[ \"\$(field unionlink)\" = 'http://127.0.0.1/go.aspx?3?three?1' ]"
check "the button records the promotion" "[ \"\$(sql 'SELECT userId, PromoUrl, LinkUrl, type FROM Promotion')\" = '1|3|http://127.0.0.1/go.aspx?3?three?1|5' ]"

# userunioninviteview: valid invites, commission and the move into the rebate balance
get "$B/userunioninviteview.aspx"
check "the counts are shown" "has 'id=\"lblCountNum\">3<' && has 'id=\"lblCountIsVal\">2<'"
check "an invite with an order is marked valid" "[ \$(sql 'SELECT isValid FROM InviteRecord WHERE id = 2') = 1 ]"
check "each row shows whether it is valid" "[ \"\$(grep -o '<td>[是否]</td>' <<<\"\$PAGE\" | tr -d '\n')\" = '<td>是</td><td>是</td><td>否</td>' ]"
check "the commission is worked out" "has '0.5*3+2*2=5.50'"
get "$B/userunioninviteview.aspx?Currentpage=2&txtPage=2"
check "the second page holds one row" "has 'id=\"Nowpage\">2<' && has 'id=\"PageSize\">2<' && [ \$(grep -c '<td>[是否]</td>' <<<\"\$PAGE\") = 1 ]"
get "$B/userunioninviteview.aspx"
post btnRe=转入返利余额
check "the move succeeds" "has '转入成功' && has '还没有邀请记录'"
check "the balance is raised" "[ \$(sql 'SELECT RebatesBalance FROM Users WHERE UserID = 1') = 5.5 ]"
check "only the user's invites are flagged" "[ \"\$(sql 'SELECT group_concat(isReset) FROM InviteRecord')\" = '1,1,1,0' ]"
post btnRe=转入返利余额
check "a second move fails and pays nothing" "has '转入失败' && [ \$(sql 'SELECT RebatesBalance FROM Users WHERE UserID = 1') = 5.5 ]"

echo "$pass passed, $fail failed"
[ "$fail" = 0 ]
