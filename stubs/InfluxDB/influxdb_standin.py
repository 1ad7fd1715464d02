#!/usr/bin/env python3
# Stand-in for an InfluxDB 2.x server: answers /ping and /health, accepts /api/v2/write line protocol on 127.0.0.1 and keeps each write (org, bucket, lines) in a file.
import json, sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import urlparse, parse_qs

PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 8086
STORE = sys.argv[2] if len(sys.argv) > 2 else "influx_writes.jsonl"


class Handler(BaseHTTPRequestHandler):
    def reply(self, code, body=b""):
        self.send_response(code)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        path = urlparse(self.path).path
        if path == "/ping":
            self.reply(204)
        elif path == "/health":
            self.reply(200, b'{"status":"pass"}')
        else:
            self.reply(404)

    do_HEAD = do_GET

    def do_POST(self):
        url = urlparse(self.path)
        if url.path != "/api/v2/write":
            return self.reply(404)
        q = parse_qs(url.query)
        data = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8")
        with open(STORE, "a") as f:
            f.write(json.dumps({"org": q.get("org", [""])[0], "bucket": q.get("bucket", [""])[0],
                                "lines": data.splitlines()}) + "\n")
        self.reply(204)

    def log_message(self, *args):
        pass


HTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
