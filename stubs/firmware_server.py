#!/usr/bin/env python3
"""Stand-in for the firmware server, which can't be had here. It serves, on 127.0.0.1 only:
  GET /catalogue                   the catalogue file data/catalogue.xml as it stands
  GET /releases/CDA                the releases of a package: one per folder
                                   data/releases/CDA/VERSION_REVISION_NETWORK; an unknown package
                                   gives an empty <releases/>
  GET /files/CDA/VERSION/ID        the bytes of one file of a release; unknown: 404
A release's files are the files of its folder, sorted by name; their ids (1, 2, ...), sizes and
checksums (CRC-32) are computed from them. It stops when the process that started it ends.
Usage: firmware_server.py PORT"""
import os
import sys
import threading
import time
import zlib
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import quoteattr

DATA = os.path.join(os.path.dirname(os.path.abspath(__file__)), "data")
RELEASES = os.path.join(DATA, "releases")


def releases(cda):
    """(version, revision, network, [file paths]) for each release of a known package."""
    if cda not in os.listdir(RELEASES):
        return []
    found = []
    for name in sorted(os.listdir(os.path.join(RELEASES, cda))):
        folder = os.path.join(RELEASES, cda, name)
        version, revision, network = name.split("_")
        found.append((version, revision, network, [os.path.join(folder, f) for f in sorted(os.listdir(folder))]))
    return found


def releases_xml(cda):
    lines = ["<releases>"]
    for version, revision, network, files in releases(cda):
        lines.append("  <release version=%s revision=%s network=%s>" % (quoteattr(version), quoteattr(revision), quoteattr(network)))
        for number, path in enumerate(files, 1):
            with open(path, "rb") as f:
                data = f.read()
            lines.append('    <file id="%d" name=%s size="%d" compressed="%d" flags="0" checksum="%d"/>'
                         % (number, quoteattr(os.path.basename(path)), len(data), len(data), zlib.crc32(data)))
        lines.append("  </release>")
    lines.append("</releases>")
    return "\n".join(lines).encode("utf-8")


def file_bytes(cda, version, number):
    for release_version, _, _, files in releases(cda):
        if release_version == version and number.isdigit() and 1 <= int(number) <= len(files):
            with open(files[int(number) - 1], "rb") as f:
                return f.read()
    return None


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        parts = self.path.strip("/").split("/")
        body, kind = None, "application/xml"
        if parts == ["catalogue"]:
            with open(os.path.join(DATA, "catalogue.xml"), "rb") as f:
                body = f.read()
        elif len(parts) == 2 and parts[0] == "releases":
            body = releases_xml(parts[1])
        elif len(parts) == 4 and parts[0] == "files":
            body, kind = file_bytes(parts[1], parts[2], parts[3]), "application/octet-stream"
        if body is None:
            self.send_error(404)
            return
        self.send_response(200)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


def stop_with_parent(parent):
    while os.getppid() == parent:
        time.sleep(1)
    os._exit(0)


if __name__ == "__main__":
    threading.Thread(target=stop_with_parent, args=(os.getppid(),), daemon=True).start()
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
