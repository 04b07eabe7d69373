#!/usr/bin/env bash
# Development only: makes a self-signed certificate for localhost, hands it to the DevApi stand-in
# (Mono's HttpListener reads ~/.config/.mono/httplistener/<port>.cer and .pvk) and puts it in this
# user's Mono trust store, so the client checks and accepts the stand-in's https. Run: cert.sh [port]
set -euo pipefail
dir=~/.config/.mono/httplistener; trust=~/.config/.mono/new-certs/Trust; port=${1:-8080}; key=$(mktemp)
mkdir -p "$dir" "$trust"
openssl req -x509 -newkey rsa:2048 -nodes -subj /CN=localhost -addext subjectAltName=DNS:localhost \
    -days 3650 -keyout "$key" -out "$dir/$port.cer" 2>/dev/null
openssl rsa -in "$key" -outform PVK -pvk-none -out "$dir/$port.pvk" 2>/dev/null
rm "$key"
cp "$dir/$port.cer" "$trust/$(openssl x509 -noout -hash -in "$dir/$port.cer").0"
