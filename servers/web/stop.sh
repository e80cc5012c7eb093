#!/usr/bin/env bash
# Stops what start.sh started: "stop.sh" stops both instances and Redis, "stop.sh N" only instance N.
root=$(cd "$(dirname "$0")/../.." && pwd)
for instance in ${1:-1 2}; do
  run=$root/.run/web$([ "$instance" = 1 ] || echo "$instance")
  [ -f "$run/nginx.pid" ] && nginx -c "$run/nginx.conf" -s stop 2>/dev/null
  if [ -f "$run/fastcgi.pid" ]; then
    kill -- -"$(cat "$run/fastcgi.pid")" 2>/dev/null || kill "$(cat "$run/fastcgi.pid")" 2>/dev/null
    rm -f "$run/fastcgi.pid"
  fi
done
if [ -z "${1:-}" ] && [ -f "$root/.run/redis/redis.pid" ]; then
  redis-cli -p 10379 shutdown nosave >/dev/null 2>&1 || kill "$(cat "$root/.run/redis/redis.pid")" 2>/dev/null
fi
exit 0
