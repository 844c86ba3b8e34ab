#!/usr/bin/env python3
"""Stand-in for the video-wall controller device, which these machines lack: not the device,
only enough of its two links for the program's own code to run.

Serial: a pseudo-terminal whose name is linked at --link (COM1 in the working folder by
default); Mono opens it with libptyioctl.so preloaded (see ptyioctl.c).
TCP: --host:--port (127.0.0.1:9760), one connection after another.

A request is 7A C1 5F, a length byte counting itself and what follows, then the command.
  connect 7A C1 5F 04 04 00 08: 23 bytes, 7A C1 5F AA, the MAC in bytes 13 to 18, the rest 0.
  IP      7A C1 5F 03 93 00:    19 bytes, 7A C1 5F AA, the TCP side's IP in bytes 4 to 7.
On TCP a reply comes without its first three bytes. Anything else gets no answer.
"""
import argparse
import os
import signal
import socket
import socketserver
import sys
import threading
import tty

HEADER = b"\x7a\xc1\x5f"


def replies(args):
    mac = bytes.fromhex(args.mac)
    connect = HEADER + b"\xaa" + bytes(9) + mac + bytes(4)
    ip = HEADER + b"\xaa" + socket.inet_aton(args.host) + bytes(11)
    return {b"\x04\x00\x08": connect, b"\x93\x00": ip}


def answer(buf, table):
    """Takes whole requests off the front of buf; returns the replies and what is left."""
    out = []
    while True:
        start = buf.find(HEADER)
        if start < 0:
            return out, buf[-2:]
        buf = buf[start:]
        if len(buf) < 4 or len(buf) < 3 + buf[3]:
            return out, buf
        frame, buf = buf[:3 + buf[3]], buf[3 + buf[3]:]
        reply = table.get(frame[4:])
        if reply:
            out.append(reply)


def serve_serial(master, table):
    buf = b""
    while True:
        buf += os.read(master, 256)
        out, buf = answer(buf, table)
        for reply in out:
            os.write(master, reply)


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--link", default="COM1")
    parser.add_argument("--host", default="127.0.0.1")
    parser.add_argument("--port", type=int, default=9760)
    parser.add_argument("--mac", default="020A35C47B1E")
    args = parser.parse_args()
    table = replies(args)

    master, slave = os.openpty()
    tty.setraw(slave)  # the slave stays open here, so the pty lives while the program reopens it
    if os.path.lexists(args.link):
        os.remove(args.link)
    os.symlink(os.ttyname(slave), args.link)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))

    class Handler(socketserver.BaseRequestHandler):
        def handle(self):
            buf = b""
            while True:
                data = self.request.recv(256)
                if not data:
                    return
                out, buf = answer(buf + data, table)
                for reply in out:
                    self.request.sendall(reply[3:])

    socketserver.ThreadingTCPServer.allow_reuse_address = True
    server = socketserver.ThreadingTCPServer((args.host, args.port), Handler)
    server.daemon_threads = True
    threading.Thread(target=serve_serial, args=(master, table), daemon=True).start()
    print("device stand-in: serial at %s (%s), TCP at %s:%d, MAC %s"
          % (args.link, os.ttyname(slave), args.host, args.port, args.mac.upper()), flush=True)
    try:
        server.serve_forever()
    finally:
        os.remove(args.link)


if __name__ == "__main__":
    main()
