#!/usr/bin/env bash
# 必要なものを入れ (apt-get)、CUPS (既定のプリンタ PDF = CUPS-PDF) と Xvfb (:99) を起こし、ビルドしてテストを走らせる。
# 何度走らせてもよい: 入っているもの・動いているものはそのまま使う。
set -euo pipefail
cd "$(dirname "$0")/.."

export DEBIAN_FRONTEND=noninteractive
apt-get update -qq
apt-get install -y -qq --no-install-recommends \
    mono-complete cups printer-driver-cups-pdf xvfb xauth fonts-ipafont-gothic poppler-utils >/dev/null

# CUPS と PDF プリンタ (印刷した PDF は ~/PDF に出る)
pgrep -x cupsd >/dev/null || cupsd
for i in $(seq 1 30); do lpstat -r >/dev/null 2>&1 && break; sleep 1; done
if ! lpstat -p PDF >/dev/null 2>&1; then
    lpadmin -p PDF -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null || { lpadmin -x PDF 2>/dev/null; exit 1; }
fi
cupsenable PDF
cupsaccept PDF
lpadmin -d PDF

# 画面 (Xvfb :99)
if ! pgrep -f "Xvfb :99" >/dev/null; then
    rm -f /tmp/.X99-lock /tmp/.X11-unix/X99
    Xvfb :99 -screen 0 1280x1024x24 >/dev/null 2>&1 &
    for i in $(seq 1 30); do [ -e /tmp/.X11-unix/X99 ] && break; sleep 1; done
fi

dotnet build tests/ObveDex.Mobile.App.Tests.csproj -nologo -v q
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
set +e
DISPLAY=:99 mono "$runner" tests/bin/Debug/net48/ObveDex.Mobile.App.Tests.dll | tee /tmp/obvedex-tests.log
status=${PIPESTATUS[0]}
set -e
awk '/Total:/ { gsub(",", ""); for (i = 1; i <= NF; i++) { if ($i == "Total:") t = $(i+1); if ($i == "Failed:") f = $(i+1); if ($i == "Errors:") e = $(i+1) } }
     END { if (t != "") printf "tests: %d passed, %d failed\n", t - f - e, f + e }' /tmp/obvedex-tests.log
exit "$status"
