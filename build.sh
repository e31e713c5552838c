#!/usr/bin/env bash
# bash build.sh test     installs what is missing, builds, runs the tests under Xvfb
# bash build.sh example  installs what is missing, builds, starts the example on $DISPLAY
#                        (under an Xvfb of its own when there is none)
# The code keeps pointers in 4-byte words, so it runs under Debian's 32-bit Mono: its runtime and
# libgdiplus are unpacked into .mono32/, the class libraries come from the system's Mono.
set -euo pipefail
cd "$(dirname "$0")"
top=$PWD
mono32=$top/.mono32

case "$(dpkg --print-architecture)" in
    arm64) arch32=armhf ;;
    *) arch32=i386 ;;
esac
packages="mono-devel libmono-system-windows-forms4.0-cil xvfb"
packages32="libc6 libcairo2 libexif12 libfontconfig1 libgif7 libglib2.0-0 libharfbuzz0b libjpeg62-turbo
    libpango-1.0-0 libpangocairo-1.0-0 libpng16-16 libtiff6 libx11-6 zlib1g libgssapi-krb5-2"

install() {
    local wanted="$packages" missing="" p
    for p in $packages32; do wanted="$wanted $p:$arch32"; done
    for p in $wanted; do
        dpkg-query -W -f='${Status}' "$p" 2>/dev/null | grep -q "ok installed" || missing="$missing $p"
    done
    if [ -n "$missing" ] || [ ! -x "$mono32/usr/bin/mono-sgen" ]; then
        dpkg --print-foreign-architectures | grep -qx "$arch32" || dpkg --add-architecture "$arch32"
        apt-get update -q
    fi
    if [ -n "$missing" ]; then
        DEBIAN_FRONTEND=noninteractive apt-get install -y -q $missing
    fi
    if [ ! -x "$mono32/usr/bin/mono-sgen" ]; then
        local debs
        debs=$(mktemp -d)
        chmod 777 "$debs"
        (cd "$debs" && apt-get download -q mono-runtime-sgen:$arch32 mono-runtime-common:$arch32 libgdiplus:$arch32)
        rm -rf "$mono32"
        for p in "$debs"/*.deb; do dpkg -x "$p" "$mono32"; done
        rm -rf "$debs"
        ln -sfn /usr/lib/mono "$mono32/usr/lib/mono"
    fi
}

mono32() {
    LD_LIBRARY_PATH="$mono32/usr/lib" MONO_CFG_DIR="$mono32/etc" "$mono32/usr/bin/mono-sgen" "$@"
}

xvfb_pid=""
start_xvfb() {
    local n=90
    while [ -e "/tmp/.X$n-lock" ]; do n=$((n + 1)); done
    Xvfb ":$n" -screen 0 1280x1024x24 -nolisten tcp >/dev/null 2>&1 &
    xvfb_pid=$!
    trap 'kill "$xvfb_pid" 2>/dev/null || true' EXIT
    export DISPLAY=":$n"
    for _ in $(seq 50); do [ -e "/tmp/.X11-unix/X$n" ] && return; sleep 0.1; done
}

case "${1:-}" in
    test)
        install
        dotnet build tests/EscGrid.Tests.csproj -nologo -v q
        start_xvfb
        runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
        status=0
        mono32 "$runner" tests/bin/Debug/net48/EscGrid.Tests.dll -noappdomain -parallel none | tee "$top/tests/bin/results.txt" || status=$?
        # The plain closing line: N passed, N failed.
        sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$top/tests/bin/results.txt" |
            { read -r total errors failed skipped && echo "$((total - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"; }
        exit $status
        ;;
    example)
        install
        dotnet build example/EscGrid.Example.csproj -nologo -v q
        [ -n "${DISPLAY:-}" ] || start_xvfb
        mono32 example/bin/Debug/net48/EscGrid.Example.exe
        ;;
    *)
        echo "usage: bash build.sh test|example" >&2
        exit 2
        ;;
esac
