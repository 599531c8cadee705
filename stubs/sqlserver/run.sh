#!/usr/bin/env bash
# Runs a command against the SQL Server stand-in (server.py beside this script): starts it on
# 127.0.0.1:1433, sets what the client needs, runs the command and stops the server.
#   usage: run.sh [--data DIR] COMMAND [ARG...]
#   --data DIR  keeps the SQLite database files in DIR across runs; by default a new temporary
#               folder is used and removed afterwards.
# The client logs in with integrated security through GSSAPI, which needs Debian's gss-ntlmssp;
# NTLM_USER_FILE hands it a credential for the current user (the stand-in takes any password).
set -u
here=$(cd "$(dirname "$0")" && pwd)
work=$(mktemp -d)
data=$work/data
if [ "${1:-}" = "--data" ]; then
  data=$2
  shift 2
fi
echo "WORKGROUP:$(id -un):secret" > "$work/ntlm_user"
export NTLM_USER_FILE=$work/ntlm_user
export TESTDB_SERVER=127.0.0.1

python3 "$here/server.py" "$data" "$here/../../DAL.TestDB/TestDB.sql" > "$work/server.log" 2>&1 &
pid=$!
for _ in $(seq 100); do
  grep -q '^listening' "$work/server.log" && break
  kill -0 "$pid" 2>/dev/null || break
  sleep 0.1
done
if ! grep -q '^listening' "$work/server.log"; then
  echo "run.sh: the SQL Server stand-in did not start:" >&2
  cat "$work/server.log" >&2
  kill "$pid" 2>/dev/null
  rm -rf "$work"
  exit 1
fi

"$@"
status=$?
kill "$pid"
wait "$pid" 2>/dev/null
if [ "$status" -ne 0 ] && [ -s "$work/server.log" ]; then
  echo "run.sh: the stand-in's log:" >&2
  cat "$work/server.log" >&2
fi
rm -rf "$work"
exit "$status"
