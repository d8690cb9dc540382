#!/usr/bin/env bash
# Builds, then runs the stand-in game with this mod, each case in a fresh empty folder.
cd "$(dirname "$0")/.." && dotnet build src -nologo -v q >/dev/null || exit 1
root=$PWD passed=0 failed=0

# check NAME killed|loads FILE...; under Mono, C:\ is a folder of that name.
check() {
  local name=$1 want=$2 dir out code; shift 2; dir=$(mktemp -d)
  for f in "$@"; do mkdir -p "$dir/$(dirname "$f")" && touch "$dir/$f"; done
  out=$(cd "$dir" && LANG=C.UTF-8 mono "$root/stubs/bin/Debug/net472/Assembly-CSharp.exe" "$root" 2>&1); code=$?
  rm -rf "$dir"
  case $want in
    killed) [[ $code = 137 && $out = *检测到原神* && $out != *loaded* ]] ;;
    loads) [[ $code = 0 && $out = *loaded* && $out != *检测到原神* ]] ;;
  esac && [[ $out = *检测中* ]] && { passed=$((passed + 1)); return; }
  failed=$((failed + 1)); echo "FAILED: $name (exit $code)"; echo "$out"
}

check "nothing there" loads
check "YuanShen.exe in a drive's root" killed 'C:\/YuanShen.exe'
check "launcher on another drive" killed 'I:\/Program Files (x86)/miHoYo Launcher/launcher.exe'
check "launcher folder without launcher.exe" loads 'D:\/Games/miHoYo Launcher/config.ini'
check "YuanShen.exe in an unlisted folder" loads 'C:\/Users/YuanShen.exe'
check "drive past I" loads 'J:\/YuanShen.exe'

echo "$passed passed, $failed failed"
[ $failed = 0 ]
