#!/usr/bin/env bash
# ./run.sh       builds and starts the program
# ./run.sh test  builds and runs the tests
# Both first start, when they are not running yet, the gateway stand-in (stubs/gateway.py) on
# 127.0.0.1, serving the folder $GATEWAY_ROOT (default .gateway), and Xvfb when there is no display.
set -euo pipefail
cd "$(dirname "$0")"
export GATEWAY_ROOT="${GATEWAY_ROOT:-$PWD/.gateway}"
packages="${NUGET_PACKAGES:-$HOME/.nuget/packages}"
started=()
trap '[ ${#started[@]} -eq 0 ] || kill "${started[@]}" 2>/dev/null' EXIT

if ! (exec 3<>/dev/tcp/127.0.0.1/12345) 2>/dev/null; then
    mkdir -p "$GATEWAY_ROOT"
    /usr/bin/python3 -W ignore stubs/gateway.py --root "$GATEWAY_ROOT" --password PASSWORD_PLACEHOLDER \
        > "$GATEWAY_ROOT/../gateway.log" 2>&1 &
    started+=($!)
    for _ in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/12345) 2>/dev/null && break; sleep 0.2; done
fi
if [ -z "${DISPLAY:-}" ]; then
    Xvfb :99 -screen 0 1280x1024x24 > /dev/null 2>&1 &
    started+=($!)
    export DISPLAY=:99
    sleep 1
fi

if [ "${1:-}" = test ]; then
    dotnet build tests/Config_Utility.Tests -c Release -nologo -v q
    mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
        tests/Config_Utility.Tests/bin/Release/net48/Config_Utility.Tests.dll
else
    dotnet build src/Config_Utility.csproj -c Release -nologo -v q
    mono src/bin/Release/net48/Config_Utility.exe
fi
