#!/usr/bin/env bash
# Makes the stand-in's self-signed certificate (cert/standin.crt, cert/standin.key) for 127.0.0.1,
# localhost and the Amazon service hosts, and makes this machine trust it: the system store
# (update-ca-certificates) and Mono's (cert-sync). Run as root (or with sudo); safe to run again.
set -euo pipefail
cd "$(dirname "$0")"
SUDO=""
[ "$(id -u)" -eq 0 ] || SUDO=sudo

need=()
command -v openssl >/dev/null 2>&1 || need+=(openssl)
command -v update-ca-certificates >/dev/null 2>&1 || need+=(ca-certificates)
command -v cert-sync >/dev/null 2>&1 || need+=(ca-certificates-mono)
if [ ${#need[@]} -gt 0 ]; then
  $SUDO apt-get update
  DEBIAN_FRONTEND=noninteractive $SUDO apt-get install -y "${need[@]}"
fi

mkdir -p cert
if [ ! -s cert/standin.crt ] || [ ! -s cert/standin.key ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=web services stand-in" \
    -keyout cert/standin.key -out cert/standin.crt \
    -addext "subjectAltName=IP:127.0.0.1,DNS:localhost,DNS:webservices.amazon.com,DNS:webservices.amazon.co.uk" \
    -addext "basicConstraints=critical,CA:TRUE" \
    -addext "keyUsage=critical,digitalSignature,keyEncipherment,keyCertSign" \
    -addext "extendedKeyUsage=serverAuth"
  chmod 644 cert/standin.key
fi

$SUDO mkdir -p /usr/local/share/ca-certificates
$SUDO cp cert/standin.crt /usr/local/share/ca-certificates/web-services-standin.crt
$SUDO update-ca-certificates
$SUDO cert-sync /etc/ssl/certs/ca-certificates.crt
