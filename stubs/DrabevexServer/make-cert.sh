#!/usr/bin/env bash
# Stand-in's TLS: makes a throw-away CA and a server certificate for 127.0.0.1/localhost in certs/.
# Install certs/ca.crt into the machine's trust store so the client's plain HttpClient trusts it:
#   cp stubs/DrabevexServer/certs/ca.crt /usr/local/share/ca-certificates/drabevex-stub-ca.crt && update-ca-certificates
# The CA key is deleted right after signing; rerunning makes a new pair (install the new ca.crt).
set -euo pipefail
dir="$(cd "$(dirname "$0")" && pwd)/certs"
mkdir -p "$dir" && cd "$dir"
openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=Drabevex stand-in CA" \
  -keyout ca.key -out ca.crt -addext "basicConstraints=critical,CA:TRUE" -addext "keyUsage=critical,keyCertSign,cRLSign" 2>/dev/null
openssl req -newkey rsa:2048 -nodes -subj "/CN=127.0.0.1" -keyout server.key -out server.csr 2>/dev/null
printf 'basicConstraints=CA:FALSE\nkeyUsage=critical,digitalSignature,keyEncipherment\nextendedKeyUsage=serverAuth\nsubjectAltName=IP:127.0.0.1,DNS:localhost\n' > server.ext
openssl x509 -req -in server.csr -CA ca.crt -CAkey ca.key -CAcreateserial -days 825 -extfile server.ext -out server.crt 2>/dev/null
rm -f ca.key ca.srl server.csr server.ext
echo "$dir/server.crt (CA: $dir/ca.crt)"
