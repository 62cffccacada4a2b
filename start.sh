#!/usr/bin/env bash
# Starts the program on the sample solution: builds if needed, starts the LN server stand-in on
# 127.0.0.1:8312 with the sample data, runs the host stand-in (it loads the add-in from its
# registration file and opens its window) and stops the server when the host ends.
#
#   ./start.sh [--open Project/Folder/Report.rdl] [--dirty Project/Folder/Report.rdl] ...
#
# --open: the report is open in the editor; --dirty: open with unsaved changes.
# The add-in writes its stores beside the sample solution (stubs/sample/LNConfiguratorStore) and
# beside its DLL, and its actions change the sample reports in place.
set -euo pipefail

root="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
cd "$root"

port=8312
out="$root/src/BusinessIntelligenceStudio/LNConfigurator/bin/Debug/net48"
server="$root/stubs/LNServer/bin/Debug/net48/LNServer.exe"

export MONO_IOMAP=all
# The host stand-in's font setting: sans-serif with Arial metrics, as the panels' layout expects.
export FONTCONFIG_FILE="$root/stubs/VisualStudio/fonts.conf"

# An incremental build: it does nothing when the outputs are up to date.
dotnet build LNConfigurator.sln --nologo -v quiet

if (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; then
    echo "start.sh: port $port is in use; stop what listens there first." >&2
    exit 1
fi

mono "$server" "$port" "$root/stubs/sample/lndata.xml" &
server_pid=$!
trap 'kill "$server_pid" 2>/dev/null || true; wait "$server_pid" 2>/dev/null || true' EXIT

# Wait until the server listens (or has stopped).
for _ in $(seq 1 100); do
    if (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; then
        break
    fi
    if ! kill -0 "$server_pid" 2>/dev/null; then
        echo "start.sh: the LN server stand-in did not start." >&2
        exit 1
    fi
    sleep 0.1
done

host=(mono "$out/VisualStudio.StandIn.exe" --addin "$out/LNConfigurator.AddIn" "$root/stubs/sample/Reports.sln" "$@")
if [ -z "${DISPLAY:-}" ]; then
    host=(xvfb-run -a "${host[@]}")
fi
"${host[@]}"
