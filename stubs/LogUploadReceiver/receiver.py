#!/usr/bin/env python3
"""Stand-in for the log upload server (not the real one).

Takes the multipart POST that LogFileUploader sends, saves each posted file into a folder and
answers "true" ("false" when the post held no file). It listens on 127.0.0.1 only.
Usage: receiver.py [port] [folder]    (defaults: 8765, ./uploads)
"""
import email.parser
import email.policy
import os
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer

PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 8765
FOLDER = sys.argv[2] if len(sys.argv) > 2 else "uploads"


class Receiver(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        head = ("Content-Type: %s\r\n\r\n" % self.headers.get("Content-Type", "")).encode()
        message = email.parser.BytesParser(policy=email.policy.HTTP).parsebytes(head + body)
        saved = 0
        for part in message.iter_parts() if message.is_multipart() else []:
            name = part.get_filename()
            if name:
                os.makedirs(FOLDER, exist_ok=True)
                with open(os.path.join(FOLDER, os.path.basename(name)), "wb") as saved_file:
                    saved_file.write(part.get_payload(decode=True))
                saved += 1
        reply = b"true" if saved else b"false"
        self.send_response(200)
        self.send_header("Content-Length", str(len(reply)))
        self.end_headers()
        self.wfile.write(reply)


HTTPServer(("127.0.0.1", PORT), Receiver).serve_forever()
