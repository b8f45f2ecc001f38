#!/usr/bin/env bash
# Starts a program on the headless host (stubs/HeadlessHost) with the stand-in servers it needs,
# all on 127.0.0.1. The program reads its commands from stdin (type "help").
#   ./start.sh featureinstaller
#   ./start.sh carscanner
set -euo pipefail
cd "$(dirname "$0")"
export HEADLESS_DATA="${HEADLESS_DATA:-$PWD/.run/data}"
mkdir -p .run
pids=()
trap 'kill "${pids[@]}" 2>/dev/null || true' EXIT
serve() { dotnet build -v:q -clp:NoSummary "$1" >/dev/null; dotnet run --no-build --project "$@" > ".run/$(basename "$1").log" 2>&1 & pids+=($!); }
case "${1:-}" in
  featureinstaller)
    export FI_PROBE_ADDRESS=127.0.0.1 FI_DISCOVERY_TARGET=127.0.0.1:6811
    serve stubs/RemoteServices -- 5080 .run/remote-services
    serve stubs/HsfzGateway -- --tcp 6801 --udp 6811
    dotnet run --project 002_FeatureInstaller
    ;;
  carscanner)
    # The main app as its Android head starts (examples/CarScannerStart); crash reports go to the
    # remote services stand-in.
    # The ELM327 adapter stand-in (Wi-Fi mode; the Bluetooth stand-in's socket reaches it too) on
    # the connection settings' default address, 127.0.0.1:35000.
    serve stubs/RemoteServices -- 5080 .run/remote-services
    serve stubs/Elm327 -- --port 35000
    dotnet run --project examples/CarScannerStart
    ;;
  *) echo "usage: $0 featureinstaller|carscanner"; exit 2 ;;
esac
