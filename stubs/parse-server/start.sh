#!/usr/bin/env bash
# Starts PostgreSQL and parse-server on 127.0.0.1 for the game's remote settings, waits until it answers,
# and creates the game's classes, empty, so that its queries find no rows rather than a missing class.
set -euo pipefail
cd "$(dirname "$0")"
port=${PARSE_PORT:-1337}
app=${PARSE_APPLICATION_ID:-sniperGame}
master=${PARSE_MASTER_KEY:-localMasterKey}
server="http://127.0.0.1:$port/parse"
health="$server/health"
create_classes() {
  for class in config AdSwitches; do
    curl -s -o /dev/null -X POST -H "X-Parse-Application-Id: $app" -H "X-Parse-Master-Key: $master" \
      "$server/schemas/$class"
  done
}

if curl -sf "$health" >/dev/null 2>&1; then create_classes; echo "parse-server already answers on $port"; exit 0; fi

if ! command -v pg_lsclusters >/dev/null 2>&1; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq postgresql >/dev/null
fi
if [ -z "$(pg_lsclusters -h)" ]; then
  pg_createcluster "$(ls /usr/lib/postgresql | sort -n | tail -n 1)" main >/dev/null
fi
read -r version cluster _ < <(pg_lsclusters -h | head -n 1)
pg_ctlcluster "$version" "$cluster" start 2>/dev/null || true
pgport=$(pg_lsclusters -h | awk -v v="$version" -v c="$cluster" '$1 == v && $2 == c {print $3}')
for _ in $(seq 1 30); do pg_isready -q -h 127.0.0.1 -p "$pgport" && break; sleep 1; done
su postgres -c "psql -p $pgport -qtc \"select 1 from pg_roles where rolname = 'parse'\"" | grep -q 1 ||
  su postgres -c "psql -p $pgport -qc \"create role parse login password 'parse'\""
su postgres -c "psql -p $pgport -qtc \"select 1 from pg_database where datname = 'parse'\"" | grep -q 1 ||
  su postgres -c "createdb -p $pgport -O parse parse"

[ -d node_modules/parse-server ] || npm install --no-audit --no-fund --loglevel=error
PARSE_SERVER_LOGS_FOLDER=/tmp/parse-server-logs nohup node_modules/.bin/parse-server --appId "$app" --masterKey "$master" --port "$port" --host 127.0.0.1 \
  --databaseURI "postgres://parse:parse@127.0.0.1:$pgport/parse" --serverURL "$server" \
  > /tmp/parse-server.log 2>&1 &
for _ in $(seq 1 60); do
  if curl -sf "$health" >/dev/null 2>&1; then create_classes; echo "parse-server answers on $port"; exit 0; fi
  sleep 1
done
echo "parse-server did not start; see /tmp/parse-server.log" >&2
exit 1
