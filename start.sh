#!/usr/bin/env bash
# Builds and starts the program, with the sample database servers of db/servidores.sh and the web API
# replacements of stubs/ running (each stopped again on exit when this script started it); under Xvfb
# when no display is set.
set -e
cd "$(dirname "$0")"
dotnet build GalleTor.sln -nologo -v q
# For this run Getrak asks for its token at its replacement; App.config keeps the service's address.
sed -i 's|https://api.getrak.com/|http://127.0.0.1:8082/|' 001_GalleTorPresentation/bin/Debug/net48/GalleTorPresentation.exe.config
bash db/servidores.sh iniciar
apis=()
trap 'kill "${apis[@]}" 2>/dev/null || true; bash db/servidores.sh parar' EXIT
api() { # port, replacement, its arguments: started unless something answers on the port already
    (exec 3<>/dev/tcp/127.0.0.1/$1) 2>/dev/null && return
    python3 "stubs/$2.py" --dados "Tests/dados/$2.json" --porta "$1" "${@:3}" 2>/dev/null &
    apis+=($!)
}
api 8081 omie --app-key chave --app-secret segredo
api 8082 getrak
api 8083 fulltrack --apikey chave --secretkey segredo
export MONO_IOMAP=all LANG=pt_BR.UTF-8
xvfb=(); [ -n "$DISPLAY" ] || xvfb=(xvfb-run -a -s "-screen 0 1024x768x24")
"${xvfb[@]}" mono 001_GalleTorPresentation/bin/Debug/net48/GalleTorPresentation.exe
