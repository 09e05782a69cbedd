#!/usr/bin/env bash
# Builds and starts the program, with the sample database servers of db/servidores.sh running
# (stopped again on exit when this script started them); under Xvfb when no display is set.
set -e
cd "$(dirname "$0")"
dotnet build GalleTor.sln -nologo -v q
bash db/servidores.sh iniciar
trap 'bash db/servidores.sh parar' EXIT
export MONO_IOMAP=all LANG=pt_BR.UTF-8
xvfb=(); [ -n "$DISPLAY" ] || xvfb=(xvfb-run -a -s "-screen 0 1024x768x24")
"${xvfb[@]}" mono 001_GalleTorPresentation/bin/Debug/net48/GalleTorPresentation.exe
