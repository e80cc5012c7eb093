#!/usr/bin/env bash
# Starts the FTP part's servers on 127.0.0.1, in the background, with their state in .run/ftp:
#   FTP  (pyftpdlib) port 10021, passive ports 10030-10040, user ftpuser / ftp-pass-1
#   SFTP (sshd)      port 10022, user ftpuser / ftp-pass-1, or one of the generated keys:
#        .run/ftp/id_plain (no pass phrase), .run/ftp/id_phrase (pass phrase "key-phrase-1")
# Run from the repository's root; servers/ftp/stop.sh stops both.
set -eu
root=$(pwd)
run="$root/.run/ftp"
user=ftpuser
password=ftp-pass-1
phrase=key-phrase-1
mkdir -p "$run/ftproot"
bash "$root/servers/ftp/stop.sh"

# The SFTP login is a system user: created if missing, its password set each time.
id -u "$user" >/dev/null 2>&1 || useradd -m -s /bin/sh "$user"
echo "$user:$password" | chpasswd

# Host key and the two login keys, made once.
[ -f "$run/ssh_host_ed25519_key" ] || ssh-keygen -q -t ed25519 -N '' -f "$run/ssh_host_ed25519_key"
[ -f "$run/id_plain" ] || ssh-keygen -q -t ed25519 -N '' -C plain -f "$run/id_plain"
[ -f "$run/id_phrase" ] || ssh-keygen -q -t ed25519 -N "$phrase" -C phrase -f "$run/id_phrase"
cat "$run/id_plain.pub" "$run/id_phrase.pub" > "$run/authorized_keys"

nohup /usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p 10021 -r 10030-10040 -w -d "$run/ftproot" \
  -u "$user" -P "$password" >"$run/ftpd.log" 2>&1 &
echo $! > "$run/ftpd.pid"

mkdir -p /run/sshd
/usr/sbin/sshd -f "$root/servers/ftp/sshd_config" -h "$run/ssh_host_ed25519_key" \
  -o "PidFile=$run/sshd.pid" -o "AuthorizedKeysFile=$run/authorized_keys" -E "$run/sshd.log"

for port in 10021 10022; do
  for i in $(seq 50); do
    (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null && break
    [ "$i" = 50 ] && { echo "nothing listens on 127.0.0.1:$port"; exit 1; }
    sleep 0.1
  done
done
echo "FTP on 127.0.0.1:10021, SFTP on 127.0.0.1:10022 (user $user)"
