// seed.js: fills the Azurite blob service (dev-storage account devstoreaccount1 on
// 127.0.0.1:10000, reached with UseDevelopmentStorage=true) with the files of a folder.
//
// Usage: node seed.js DIR
//
// Each top-level folder of DIR is a container (created if missing, with public read access to
// its blobs, as the app hands thumbnail blob URIs to the image view); every file below it is
// uploaded as a blob named by its path under that folder, with '/' separators. Files lying
// directly in DIR are skipped. Prints one line per uploaded blob ("container/blob").
// with-azurite.sh runs it when AZURITE_SEED names a folder.
"use strict";

const fs = require("fs");
const path = require("path");
const { BlobServiceClient } = require("@azure/storage-blob");

function filesUnder(dir) {
    const found = [];
    for (const entry of fs.readdirSync(dir, { withFileTypes: true })) {
        const full = path.join(dir, entry.name);
        if (entry.isDirectory()) found.push(...filesUnder(full));
        else if (entry.isFile()) found.push(full);
    }
    return found.sort();
}

async function main() {
    const dir = process.argv[2];
    if (!dir) {
        console.error("usage: node seed.js DIR");
        process.exit(2);
    }
    if (!fs.existsSync(dir) || !fs.statSync(dir).isDirectory()) {
        console.error(`seed: "${dir}" is not a folder; nothing to seed`);
        process.exit(1);
    }

    const service = BlobServiceClient.fromConnectionString("UseDevelopmentStorage=true");
    const containers = fs.readdirSync(dir, { withFileTypes: true })
        .filter((e) => e.isDirectory())
        .map((e) => e.name)
        .sort();
    for (const name of containers) {
        const container = service.getContainerClient(name);
        await container.createIfNotExists({ access: "blob" });
        const root = path.join(dir, name);
        for (const file of filesUnder(root)) {
            const blobName = path.relative(root, file).split(path.sep).join("/");
            await container.getBlockBlobClient(blobName).uploadFile(file);
            console.log(`${name}/${blobName}`);
        }
    }
}

main().catch((err) => {
    console.error(`seed: upload failed: ${err.message}`);
    process.exit(1);
});
