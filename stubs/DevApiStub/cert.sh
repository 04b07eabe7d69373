#!/usr/bin/env bash
# Development only: makes a self-signed certificate for localhost, hands it to the DevApi stand-in
# (Mono's HttpListener reads ~/.config/.mono/httplistener/<port>.cer and .pvk) and puts it in this
# user's Mono trust store, so the client checks and accepts the stand-in's https. Run: cert.sh [port]
set -euo pipefail
dir=~/.config/.mono/httplistener; trust=~/.config/.mono/new-certs/Trust; port=${1:-8080}; key=$(mktemp)
mkdir -p "$dir" "$trust"
# Mono's TLS takes a key only when each of its numbers fills its whole length: make keys until one does
until openssl req -x509 -newkey rsa:2048 -nodes -subj /CN=localhost -addext subjectAltName=DNS:localhost \
        -days 3650 -keyout "$key" -out "$dir/$port.cer" 2>/dev/null || exit
    openssl rsa -in "$key" -noout -text | tr -d ' :' | awk '/^[0-9a-f]+$/ {h[f] = h[f] $0; next} {f = $0}
        END {for (f in h) {sub(/^00/, "", h[f]); if (length(h[f]) != (f ~ /modulus|privateExponent/ ? 512 : 256)) exit 1}}'
do :; done
openssl rsa -in "$key" -outform PVK -pvk-none -out "$dir/$port.pvk" 2>/dev/null
rm "$key"
cp "$dir/$port.cer" "$trust/$(openssl x509 -noout -hash -in "$dir/$port.cer").0"
