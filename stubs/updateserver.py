#!/usr/bin/env python3
# Stand-in for the software update server (http://updates.example/downloads/) that Tools > Update Software
# reads: this machine can't reach it. It serves the page (downloads/updates.htm) and the .CAB file from the
# folder it is given, on 127.0.0.1 only. The program reaches it as its web proxy, through the http_proxy
# setting that Mono's WebRequest honours; the request line then holds the whole address
# ("GET http://updates.example/downloads/updates.htm"), and the path part is served from the folder.
#
#   python3 stubs/updateserver.py --folder DIR --port PORT [--version N]
#   http_proxy=http://127.0.0.1:PORT MONO_IOMAP=all mono DL4m.exe
#
# --version N first writes DIR/downloads/updates.htm naming SetupDL4mVN.CAB, and a small file of that name:
# 115 is newer than the program (v1.1.4), 114 the same, and a name that isn't a number (e.g. x1) a broken page.
# --port 0 takes a free port. The port is printed on the first line.
import argparse
import functools
import http.server
import os
import sys
import urllib.parse


class Handler(http.server.SimpleHTTPRequestHandler):
    def translate_path(self, path):
        return super().translate_path(urllib.parse.urlsplit(path).path)


def main():
    parser = argparse.ArgumentParser(description="Stand-in for the software update server.")
    parser.add_argument("--folder", required=True)
    parser.add_argument("--port", type=int, default=8080)
    parser.add_argument("--version")
    args = parser.parse_args()

    if args.version is not None:
        downloads = os.path.join(args.folder, "downloads")
        os.makedirs(downloads, exist_ok=True)
        name = "SetupDL4mV%s.CAB" % args.version
        with open(os.path.join(downloads, "updates.htm"), "w") as page:
            page.write('<html><body><a href="%s">%s</a></body></html>\n' % (name, name))
        with open(os.path.join(downloads, name), "wb") as cab:
            cab.write(b"MSCF stand-in setup file\n" * 2000)

    server = http.server.HTTPServer(("127.0.0.1", args.port),
                                    functools.partial(Handler, directory=args.folder))
    print("port %d" % server.server_address[1], flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    sys.exit(main())
