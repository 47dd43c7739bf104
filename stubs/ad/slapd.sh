#!/bin/sh
# Starts and stops a throwaway slapd that stands in for an Active Directory domain controller
# (see slapd.conf and ad.schema here). It listens on 127.0.0.1 only.
#   slapd.sh start PORT DIR [PASSWORD [LDIF...]]  makes DIR, loads base.ldif and the given LDIF files,
#                                                 starts slapd on ldap://127.0.0.1:PORT/ and waits for it
#   slapd.sh stop DIR                             ends the slapd started with DIR and removes DIR
# The directory's admin is cn=admin,dc=ad,dc=test with PASSWORD (default: secret).
set -e
STUB=$(cd "$(dirname "$0")" && pwd)
case "$1" in
start)
	PORT=$2; DIR=$3; PW=secret
	shift 3
	if [ $# -gt 0 ]; then PW=$1; shift; fi
	mkdir -p "$DIR/data"
	sed -e "s|@DIR@|$DIR|g" -e "s|@PW@|$PW|g" -e "s|@STUB@|$STUB|g" "$STUB/slapd.conf" > "$DIR/slapd.conf"
	{ cat "$STUB/base.ldif"; for f in "$@"; do echo; cat "$f"; done; } | slapadd -q -f "$DIR/slapd.conf"
	slapd -f "$DIR/slapd.conf" -h "ldap://127.0.0.1:$PORT/"
	for i in $(seq 50); do
		ldapsearch -x -H "ldap://127.0.0.1:$PORT/" -b "" -s base >/dev/null 2>&1 && exit 0
		sleep 0.1
	done
	echo "slapd did not start" >&2; exit 1 ;;
stop)
	DIR=$2
	if [ -f "$DIR/slapd.pid" ]; then
		PID=$(cat "$DIR/slapd.pid")
		kill "$PID" 2>/dev/null || true
		for i in $(seq 100); do kill -0 "$PID" 2>/dev/null || break; sleep 0.1; done
	fi
	rm -rf "$DIR" ;;
*)
	sed -n '2,8p' "$0"; exit 2 ;;
esac
