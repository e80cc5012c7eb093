#!/usr/bin/env bash
# Starts the mail servers in the background on 127.0.0.1 (run from the repository's root):
# Dovecot IMAP 10143, POP3 10110, LMTP 10026, and OpenSMTPD SMTP 10025, which delivers into
# the Dovecot mailboxes. Mailboxes start empty; state and logs are under .run/mail.
set -eu
conf=$(cd "$(dirname "$0")" && pwd)
run=$(pwd)/.run/mail
bash "$conf/stop.sh" >/dev/null 2>&1 || true
rm -rf "$run"
mkdir -p "$run/home"
chown mail:mail "$run/home"
sed -e "s|@RUN@|$run|g" -e "s|@CONF@|$conf|g" "$conf/dovecot.conf" > "$run/dovecot.conf"
/usr/sbin/dovecot -c "$run/dovecot.conf"
nohup /usr/sbin/smtpd -d -f "$conf/smtpd.conf" > "$run/smtpd.log" 2>&1 &
echo $! > "$run/smtpd.pid"
for i in $(seq 1 50); do
  if (exec 3<>/dev/tcp/127.0.0.1/10025) 2>/dev/null && (exec 3<>/dev/tcp/127.0.0.1/10143) 2>/dev/null; then
    echo "mail servers: SMTP 127.0.0.1:10025, IMAP 127.0.0.1:10143, POP3 127.0.0.1:10110"
    exit 0
  fi
  sleep 0.2
done
echo "mail servers did not start; see $run/dovecot.log and $run/smtpd.log" >&2
exit 1
