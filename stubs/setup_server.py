# Stand-in for the game's setup service: on 127.0.0.1 at the port given, answers every GET with the
# bytes of the file given, or 404 while that file is missing.
# Usage: python3 stubs/setup_server.py PORT BODY_FILE
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        try:
            with open(sys.argv[2], 'rb') as body_file:
                body = body_file.read()
            self.send_response(200)
        except FileNotFoundError:
            body = b''
            self.send_response(404)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)


HTTPServer(('127.0.0.1', int(sys.argv[1])), Handler).serve_forever()
