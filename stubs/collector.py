#!/usr/bin/env python3
"""Stand-in for the error-reporting (Sentry) and analytics servers that src/TrueView/App.config
names. Takes POSTs on 127.0.0.1:8765, prints each request's path and body (gunzipped where it was
sent compressed) and answers 200.
"""
import gzip
from http.server import BaseHTTPRequestHandler, HTTPServer


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        if self.headers.get("Content-Encoding") == "gzip":
            body = gzip.decompress(body)
        print(self.path, body.decode("utf-8", "replace"), flush=True)
        self.send_response(200)
        self.end_headers()


if __name__ == "__main__":
    HTTPServer(("127.0.0.1", 8765), Handler).serve_forever()
