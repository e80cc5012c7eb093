#!/usr/bin/env bash
# Stops the mail servers that start.sh started (run from the repository's root), and waits until
# their ports are free.
run=$(pwd)/.run/mail
for f in "$run/base/master.pid" "$run/smtpd.pid"; do
  if [ -f "$f" ]; then
    kill "$(cat "$f")" 2>/dev/null
    rm -f "$f"
  fi
done
for i in $(seq 1 100); do
  busy=0
  for port in 10025 10026 10110 10143; do
    (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null && busy=1
  done
  [ "$busy" = 0 ] && break
  sleep 0.1
done
exit 0
