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
    # The billing stand-in's catalogue: the one-time products the Google Play purchase manager
    # names, each offered once (purchases still end "not purchased").
    export BILLING_CATALOGUE="$PWD/.run/billing-catalogue.txt"
    grep -o '"[a-z.]*\.pro[0-9]"' 001_CarScannerMauiDroid/src/InApp/PluginInAppManagerV2GooglePlay.cs | tr -d '"' |
      awk '{ n = NR; printf "%s;InAppPurchase;Pro %d;Pro licence %d;%d.99 EUR;%d990000;EUR\n", $0, n, n, 5 * n - 1, 5 * n - 1 }' > "$BILLING_CATALOGUE"
    dotnet run --project examples/CarScannerStart
    ;;
  *) echo "usage: $0 featureinstaller|carscanner"; exit 2 ;;
esac
