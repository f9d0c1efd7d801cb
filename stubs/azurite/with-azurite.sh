#!/usr/bin/env bash
# with-azurite.sh: runs a command while Azurite (the npm package `azurite`, a local server for
# the real Azure blob storage API) serves blob storage on 127.0.0.1:10000.
#
# Usage: stubs/azurite/with-azurite.sh COMMAND [ARGS...]
#
#        AZURITE_SEED=DIR stubs/azurite/with-azurite.sh COMMAND [ARGS...]
#
# Installs Azurite and @azure/storage-blob (npm ci, pinned in package-lock.json) on first use,
# starts Azurite with its data in a fresh temp folder, exports
# AZURE_STORAGE_CONNECTION_STRING=UseDevelopmentStorage=true (which BlobStorageService reads),
# runs COMMAND, then stops Azurite, removes the temp folder and exits with COMMAND's exit code.
# When AZURITE_SEED names a folder, `node seed.js "$AZURITE_SEED"` first uploads its files
# (each top-level folder a container, the path below it the blob name); if seeding fails,
# Azurite is stopped and COMMAND is not run. Works from any current directory.
set -euo pipefail

if [ "$#" -eq 0 ]; then
    echo "usage: $0 COMMAND [ARGS...]" >&2
    exit 2
fi

here="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
host=127.0.0.1
port=10000
wait_seconds=30

port_open() {
    (exec 3<>"/dev/tcp/$host/$port") 2>/dev/null
}

if [ ! -d "$here/node_modules/azurite" ] || [ ! -d "$here/node_modules/@azure/storage-blob" ]; then
    echo "with-azurite: installing Azurite and @azure/storage-blob (npm ci in $here)" >&2
    (cd "$here" && npm ci --no-audit --no-fund --loglevel=error) >&2
fi

if port_open; then
    echo "with-azurite: $host:$port is already in use; stop whatever listens there first" >&2
    exit 1
fi

tmp="$(mktemp -d "${TMPDIR:-/tmp}/azurite.XXXXXX")"
# Azurite's own messages go to a log here (not to the command's output), shown if it fails.
log="$tmp/azurite.log"
azurite_pid=""

cleanup() {
    local rc=$?
    trap - EXIT INT TERM
    if [ -n "$azurite_pid" ]; then
        if kill "$azurite_pid" 2>/dev/null; then
            wait "$azurite_pid" 2>/dev/null || true
        else
            # Azurite had already stopped by itself: show why.
            wait "$azurite_pid" 2>/dev/null || true
            echo "with-azurite: Azurite stopped early; its output:" >&2
            cat "$log" >&2 || true
        fi
    fi
    rm -rf "$tmp"
    exit "$rc"
}
trap cleanup EXIT
trap 'exit 130' INT
trap 'exit 143' TERM

# --skipApiVersionCheck: seed.js's @azure/storage-blob 12.34.0 sends API version 2026-10-06,
# newer than the newest Azurite 3.37.0 accepts (2026-06-06); older clients are unaffected.
node "$here/node_modules/azurite/dist/src/blob/main.js" \
    --blobHost "$host" --blobPort "$port" --location "$tmp/data" --silent --disableTelemetry \
    --skipApiVersionCheck >"$log" 2>&1 &
azurite_pid=$!

deadline=$((SECONDS + wait_seconds))
until port_open; do
    if ! kill -0 "$azurite_pid" 2>/dev/null; then
        echo "with-azurite: Azurite exited before listening on $host:$port" >&2
        exit 1
    fi
    if [ "$SECONDS" -ge "$deadline" ]; then
        echo "with-azurite: Azurite did not accept connections on $host:$port within ${wait_seconds}s; its output:" >&2
        cat "$log" >&2 || true
        exit 1
    fi
    sleep 0.2
done

export AZURE_STORAGE_CONNECTION_STRING="UseDevelopmentStorage=true"

if [ -n "${AZURITE_SEED:-}" ]; then
    echo "with-azurite: seeding blob storage from $AZURITE_SEED" >&2
    if ! node "$here/seed.js" "$AZURITE_SEED" >&2; then
        echo "with-azurite: seeding from $AZURITE_SEED failed" >&2
        exit 1
    fi
fi

rc=0
"$@" || rc=$?
exit "$rc"
