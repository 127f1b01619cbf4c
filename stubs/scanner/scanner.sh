#!/usr/bin/env bash
# Stand-in for the serial barcode scanner. Usage: scanner.sh DIR
# Starts socat with a pty pair: DIR/port is the program's serial port (Setting "Barcode"),
# DIR/gun is the scanner (a scan: printf 'LOT1\r\n' > DIR/gun). Runs until stopped.
# Builds stubs/scanner/bin/ptyshim.so first; programs that open DIR/port start with
# LD_PRELOAD=<repo>/stubs/scanner/bin/ptyshim.so (Mono's SerialPort.Open needs it on a pty).
set -e
here="$(cd "$(dirname "$0")" && pwd)"
dir="${1:?usage: scanner.sh DIR}"
mkdir -p "$dir" "$here/bin"
[ "$here/bin/ptyshim.so" -nt "$here/ptyshim.c" ] || gcc -shared -fPIC -O2 -o "$here/bin/ptyshim.so" "$here/ptyshim.c" -ldl
exec socat pty,raw,echo=0,link="$dir/port" pty,raw,echo=0,link="$dir/gun"
