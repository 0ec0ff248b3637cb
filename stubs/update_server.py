#!/usr/bin/env python3
"""Stand-in for the update web server (www.updates.example), which can't be reached here.

Python's http.server does the real work: it serves ROOT with directory listings and Last-Modified
headers, laid out as ROOT/<NAME>/ftp/... The program reaches it through http_proxy=http://127.0.0.1:PORT,
so requests arrive with the absolute URL in the request line; only that URL's path is served.

    python3 stubs/update_server.py PORT ROOT
"""
import functools, http.server, sys, urllib.parse


class Handler(http.server.SimpleHTTPRequestHandler):
    def translate_path(self, path):
        return super().translate_path(urllib.parse.urlsplit(path).path)


if __name__ == "__main__":
    port, root = int(sys.argv[1]), sys.argv[2]
    server = http.server.ThreadingHTTPServer(("127.0.0.1", port), functools.partial(Handler, directory=root))
    print(f"serving {root} on 127.0.0.1:{port}", flush=True)
    server.serve_forever()
