#!/usr/bin/env bash
# ビルドして印刷メニューを起こす。引数は現場ファイル (なければ同梱の SampleJob.xml)。DISPLAY がなければ :99 (scripts/test.sh の Xvfb)。
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build ObveDex.Mobile.App.csproj -nologo -v q >/dev/null
DISPLAY="${DISPLAY:-:99}" exec mono bin/Debug/net48/ObveDex.Mobile.App.exe "$@"
