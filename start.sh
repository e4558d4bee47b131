#!/usr/bin/env bash
# Starts the app: builds it, runs the content API stand-in (stubs/ContentApi) on a free loopback port and
# the Android device stand-in (stubs/Device) against it, as a tablet or a phone. The SMS the server sends
# show up here too. Usage: ./start.sh [tablet|phone]   (EVRINIA_DATA=folder keeps the app's data)
set -euo pipefail
cd "$(dirname "$0")"
idiom="${1:-${EVRINIA_IDIOM:-tablet}}"

dotnet build stubs/ContentApi/ContentApi.csproj -nologo -v q -clp:ErrorsOnly
dotnet build stubs/Device/Device.csproj -nologo -v q -clp:ErrorsOnly

log="$(mktemp -t evrinia-contentapi.XXXXXX)"
dotnet stubs/ContentApi/bin/Debug/net10.0/ContentApi.dll --urls http://127.0.0.1:0 >"$log" 2>&1 &
server=$!
sms=""
trap 'kill $server $sms 2>/dev/null || true; rm -f "$log"' EXIT

address=""
for _ in $(seq 1 100); do
    address="$(grep -o 'http://127\.0\.0\.1:[0-9]*' "$log" | head -n 1 || true)"
    [ -n "$address" ] && break
    kill -0 $server 2>/dev/null || { cat "$log" >&2; exit 1; }
    sleep 0.2
done
[ -n "$address" ] || { echo "the content API did not start" >&2; cat "$log" >&2; exit 1; }
echo "content API at $address"
tail -n +1 -F "$log" 2>/dev/null | grep --line-buffered '^SMS' &
sms=$!

EVRINIA_API="${address#http://}" dotnet stubs/Device/bin/Debug/net10.0/Device.dll "$idiom"
