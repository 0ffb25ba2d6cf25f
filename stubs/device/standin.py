#!/usr/bin/env python3
"""Device stand-in: plays the radio module (not rebuilt) that the program talks to.

One program with a mode per technology and stream (mode_<name>.py beside this file). It serves either
the device side of a pseudo-terminal that socat links under a port name Mono lists (--port
/dev/ttyUSB<N>), or a loopback TCP port (--tcp N) for the REMOTE connection. Each reply is written in one
burst: the program splits frames on read timeouts. The mode keeps real state (registers, a small
simulated network); nothing is a canned transcript.

    python3 standin.py --mode meshlite --port /dev/ttyUSB0
    python3 standin.py --mode zigbee --tcp 5000
"""
import argparse
import importlib
import os
import select
import signal
import socket
import subprocess
import sys
import termios
import time
import tty


class Device:
    """Base of every mode: received() gets the bytes as they come, send() writes one burst,
    tick() runs about every 20 ms for what the device does on its own."""

    def __init__(self, options):
        self.options = options
        self.link = None

    def connected(self):
        pass

    def received(self, data):
        pass

    def tick(self, now):
        pass

    def send(self, data):
        if self.link is not None and data:
            self.log("OUT " + bytes(data).hex())
            self.link.write(bytes(data))

    def log(self, text):
        if self.options.verbose:
            sys.stderr.write("[%s] %s\n" % (self.options.mode, text))


class PtyLink:
    def __init__(self, port):
        self.device_side = "/tmp/zentanex-standin-" + os.path.basename(port)
        for path in (port, self.device_side):
            if os.path.islink(path) or os.path.exists(path):
                os.remove(path)
        self.socat = subprocess.Popen(["socat", "pty,raw,echo=0,link=" + port,
                                       "pty,raw,echo=0,link=" + self.device_side],
                                      stdout=subprocess.DEVNULL)
        for _ in range(100):
            if os.path.exists(self.device_side) and os.path.exists(port):
                break
            time.sleep(0.05)
        self.fd = os.open(self.device_side, os.O_RDWR | os.O_NOCTTY)
        tty.setraw(self.fd, termios.TCSANOW)

    def fileno(self):
        return self.fd

    def read(self):
        return os.read(self.fd, 4096)

    def write(self, data):
        os.write(self.fd, data)

    def close(self):
        self.socat.terminate()


class TcpLink:
    def __init__(self, sock):
        self.sock = sock

    def fileno(self):
        return self.sock.fileno()

    def read(self):
        return self.sock.recv(4096)

    def write(self, data):
        self.sock.sendall(data)

    def close(self):
        self.sock.close()


def main():
    parser = argparse.ArgumentParser(description="Radio module stand-in")
    parser.add_argument("--mode", required=True)
    parser.add_argument("--port", help="serial port name to link, e.g. /dev/ttyUSB0")
    parser.add_argument("--tcp", type=int, help="loopback TCP port for the REMOTE connection")
    parser.add_argument("--verbose", action="store_true")
    options, extra = parser.parse_known_args()
    options.extra = extra
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    sys.path.insert(0, os.path.dirname(os.path.abspath(__file__)))
    mode = importlib.import_module("mode_" + options.mode.replace("-", "_"))

    listener = None
    links = []
    devices = {}
    if options.tcp:                              # first: a port in use leaves no socat behind
        listener = socket.socket(socket.AF_INET, socket.SOCK_STREAM)
        listener.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
        listener.bind(("127.0.0.1", options.tcp))
        listener.listen(8)
    if options.port:
        link = PtyLink(options.port)
        links.append(link)
    for link in links:
        devices[link] = mode.Mode(options)
        devices[link].link = link
        devices[link].connected()
    sys.stdout.write("ready\n")
    sys.stdout.flush()
    try:
        while True:
            waiting = links + ([listener] if listener else [])
            readable, _, _ = select.select(waiting, [], [], 0.02)
            for item in readable:
                if item is listener:
                    sock, _ = listener.accept()
                    link = TcpLink(sock)
                    links.append(link)
                    devices[link] = mode.Mode(options)
                    devices[link].link = link
                    devices[link].connected()
                    continue
                try:
                    data = item.read()
                except OSError:
                    data = b""
                if not data:
                    if isinstance(item, TcpLink):
                        links.remove(item)
                        del devices[item]
                        item.close()
                    else:
                        time.sleep(0.05)   # the pty's far side is gone: no busy loop
                    continue
                devices[item].log("IN  " + data.hex())
                devices[item].received(data)
            now = time.time()
            for device in list(devices.values()):
                device.tick(now)
    except (KeyboardInterrupt, SystemExit):
        pass
    finally:
        for link in links:
            link.close()


if __name__ == "__main__":
    main()
