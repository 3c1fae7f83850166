#!/usr/bin/env bash
# Installs the Debian packages the project needs where they are missing, then builds everything
# into bin/. "./build.sh deps" only installs.
set -euo pipefail
cd "$(dirname "$0")"

packages="mono-devel libmono-system-windows-forms4.0-cil xvfb xauth socat gcc libc6-dev cups printer-driver-cups-pdf"
missing=""
for package in $packages; do
    dpkg -s "$package" >/dev/null 2>&1 || missing="$missing $package"
done
if [ -n "$missing" ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi
[ "${1:-}" = deps ] && exit 0

dotnet build EDAT.slnx
gcc -shared -fPIC -O2 -o bin/libptyshim.so stubs/ptyshim/ptyshim.c -ldl
