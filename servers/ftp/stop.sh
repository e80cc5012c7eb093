#!/usr/bin/env bash
# Stops the servers that servers/ftp/start.sh started (by the pids it wrote under .run/ftp).
run="$(pwd)/.run/ftp"
for name in ftpd sshd; do
  if [ -f "$run/$name.pid" ]; then
    pid=$(cat "$run/$name.pid")
    # Only a process that is still that server (the pid may have been reused since).
    grep -qa -e pyftpdlib -e sshd "/proc/$pid/cmdline" 2>/dev/null && kill "$pid"
    rm -f "$run/$name.pid"
  fi
done
exit 0
