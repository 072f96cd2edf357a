#!/bin/sh
# Runs COMMAND the way the tests need to reach the stand-in devices on pseudo-terminals: with
# LD_PRELOAD of ptyshim.so (built here with gcc) and a fresh Mono file registry in
# MONO_REGISTRY_PATH, where a test lists its stand-in's pty as a serial port.
# Usage: stubs/test-env.sh COMMAND [ARGS...]
set -e
here=$(cd "$(dirname "$0")" && pwd)
shim=$here/obj/ptyshim.so
if [ ! "$shim" -nt "$here/ptyshim.c" ]; then
    mkdir -p "$here/obj"
    gcc -shared -fPIC -o "$shim" "$here/ptyshim.c" -ldl
fi
reg=$(mktemp -d)
trap 'rm -rf "$reg"' EXIT
export MONO_REGISTRY_PATH="$reg" LD_PRELOAD="$shim"
"$@"
