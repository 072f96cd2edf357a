#!/bin/sh
# Starts the stand-in NFC reader (nfc_reader.py) on a pseudo-terminal with the tag memory file TAG
# (created when missing), lists it in a Mono file registry and runs COMMAND with what Mono needs
# to reach it: MONO_REGISTRY_PATH, and LD_PRELOAD of ptyshim.so (built here with gcc). The reader
# stops when COMMAND ends; without COMMAND the script prints that environment and keeps the
# reader until Ctrl-C.
# Usage: stubs/start-nfc-reader.sh TAG [COMMAND [ARGS...]]
set -e
here=$(cd "$(dirname "$0")" && pwd)
tag=${1:?usage: $0 TAG [COMMAND [ARGS...]]}
shift
shim=$here/obj/ptyshim.so
if [ ! "$shim" -nt "$here/ptyshim.c" ]; then
    mkdir -p "$here/obj"
    gcc -shared -fPIC -o "$shim" "$here/ptyshim.c" -ldl
fi
reg=$(mktemp -d)
mkfifo "$reg/ready"
python3 "$here/nfc_reader.py" "$tag" --registry "$reg" >"$reg/ready" &
reader=$!
trap 'kill $reader 2>/dev/null; rm -rf "$reg"' EXIT
trap 'exit 130' INT TERM
read -r pty <"$reg/ready"
echo "reader on $pty; export MONO_REGISTRY_PATH=$reg LD_PRELOAD=$shim" >&2
export MONO_REGISTRY_PATH="$reg" LD_PRELOAD="$shim"
if [ $# -gt 0 ]; then "$@"; else wait $reader; fi
