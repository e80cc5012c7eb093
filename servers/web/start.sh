#!/usr/bin/env bash
# Starts Redis on 127.0.0.1:10379 and the web application on 127.0.0.1:10080 (nginx in front of
# fastcgi-mono-server4 on 10090). "start.sh 2" starts a second instance on 10081 (fastcgi 10091)
# that shares the same Redis. Run from the repository's root; state goes under .run/web*/.
set -eu
root=$(pwd)
instance=${1:-1}
port=$((10079 + instance)); fcgi=$((10089 + instance))
run=$root/.run/web$([ "$instance" = 1 ] || echo "$instance")
redis=$root/.run/redis
mkdir -p "$run/tmp" "$run/site/App_Data/Packages" "$redis"

if ! redis-cli -p 10379 ping >/dev/null 2>&1; then
  redis-server --bind 127.0.0.1 --port 10379 --daemonize yes --dir "$redis" \
    --pidfile "$redis/redis.pid" --logfile "$redis/redis.log" --save "" --appendonly no
fi

dotnet build UiPath.Web/UiPath.Web.csproj -nologo -v q -clp:ErrorsOnly >"$run/build.log" 2>&1 || { cat "$run/build.log"; exit 1; }
rm -rf "$run/site/bin"
cp -r UiPath.Web/bin/Debug/net48 "$run/site/bin"
cp UiPath.Web/Web.config "$run/site/Web.config"
cp UiPath.Web/App_Data/data.json "$run/site/App_Data/data.json"

bash "$root/servers/web/stop.sh" "$instance" >/dev/null 2>&1 || true
setsid fastcgi-mono-server4 /applications=/:"$run/site/" /socket=tcp:127.0.0.1:$fcgi \
  >"$run/fastcgi.log" 2>&1 < /dev/null &
echo $! >"$run/fastcgi.pid"
sed -e "s#@RUN@#$run#g" -e "s#@PORT@#$port#g" -e "s#@FCGI@#$fcgi#g" \
  "$root/servers/web/nginx.conf.template" >"$run/nginx.conf"
nginx -c "$run/nginx.conf"

# The first request starts the application (a few seconds under Mono).
for i in $(seq 1 60); do
  code=$(curl -s -o /dev/null -w '%{http_code}' "http://127.0.0.1:$port/Activities/Packages()" || true)
  [ "$code" = 200 ] && { echo "web application on http://127.0.0.1:$port"; exit 0; }
  sleep 1
done
echo "web application did not answer on port $port (see $run/fastcgi.log)"; exit 1
