#!/bin/bash
# The start: lays the stand-ins of stubs/ into the program's build output folder, with the
# keyfob stand-in (the link /dev/ttyUSB1 -> /dev/ptmx and the LD_PRELOAD library keyfob.so),
# and runs ST7_Programmer.exe there under Mono (through xvfb-run where there is no display).
#   stubs/start.sh             start the program
#   KEYFOB=0 stubs/start.sh    start it without the keyfob
#   stubs/start.sh test        run the tests with the keyfob stand-in in place
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
out=$root/ST7_Programmer/bin/Debug/net48
dotnet build "$root/ST7Programmer.sln" -nologo -v q
cp "$root"/stubs/asm.exe "$root"/stubs/lyn.exe "$root"/stubs/obsend.exe "$root"/stubs/FlashLoader.exe "$root/stubs/SMC_GEN_01.dat" "$out/"
gcc -shared -fPIC -o "$root/stubs/keyfob.so" "$root/stubs/keyfob.c" -ldl
if [ "${KEYFOB:-1}" = 1 ]; then ln -sfn /dev/ptmx /dev/ttyUSB1; else rm -f /dev/ttyUSB1; fi
export MONO_IOMAP=all LD_PRELOAD=$root/stubs/keyfob.so
run() { if [ -n "$DISPLAY" ]; then "$@"; else xvfb-run -a "$@"; fi; }
if [ "$1" = test ]; then
  cd "$root" && run dotnet test ST7Programmer.sln --no-build
else
  cd "$out" && run mono ST7_Programmer.exe
fi
