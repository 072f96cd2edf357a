#!/bin/sh
# Starts the stand-in NFC reader (nfc_reader.py) on a pseudo-terminal with the tag memory file TAG
# (created when missing), lists it in a Mono file registry and runs COMMAND with what Mono needs
# to reach it: MONO_REGISTRY_PATH, and LD_PRELOAD of ptyshim.so (both set up by test-env.sh). The reader
# stops when COMMAND ends; without COMMAND the script prints that environment and keeps the
# reader until Ctrl-C.
# Usage: stubs/start-nfc-reader.sh TAG [COMMAND [ARGS...]]
set -e
here=$(cd "$(dirname "$0")" && pwd)
case "$LD_PRELOAD" in *ptyshim.so*) ;; *) exec "$here/test-env.sh" "$0" "$@" ;; esac
tag=${1:?usage: $0 TAG [COMMAND [ARGS...]]}
shift
reg=$MONO_REGISTRY_PATH
fifo=$reg/ready.$$
mkfifo "$fifo"
python3 "$here/nfc_reader.py" "$tag" --registry "$reg" >"$fifo" &
reader=$!
trap 'kill $reader 2>/dev/null; rm -f "$fifo"' EXIT
trap 'exit 130' INT TERM
read -r pty <"$fifo"
echo "reader on $pty; export MONO_REGISTRY_PATH=$reg LD_PRELOAD=$LD_PRELOAD" >&2
if [ $# -gt 0 ]; then "$@"; else wait $reader; fi
