#!/usr/bin/env python3
"""Stand-in for a SqueezeCenter (Squeezebox) server's command-line interface (CLI).

It speaks the text CLI over TCP on 127.0.0.1 that the SlimServer client sends:
one command per line, one reply line per command, echoing the command's terms escaped the way the
server escapes them, with a query's "?" replaced by its value. It keeps a few players, each with
a current playlist, play mode, elapsed time and mixer, and the server's saved playlists, which it
reads from the playlists folder (*.m3u) at start and on "rescan playlists".

    python3 squeezecenter.py PORT PLAYLISTS_FOLDER [PLAYER_ID=NAME ...]

PORT 0 takes a free port. The first line written to standard output is "listening on <port>".
Without players on the command line there are two: 00:04:20:00:00:01 Kitchen and
00:04:20:00:00:02 Living Room. It runs until stopped (SIGTERM or Ctrl+C).
"""
import os
import socketserver
import sys
import threading
import time
from urllib.parse import quote, unquote

VERSION = "7.3.3"
SAFE = "-_.!~*'()"          # kept unescaped, like the server's URI escaping


def esc(term):
    return quote(str(term), safe=SAFE)


class Player:
    def __init__(self, pid, name):
        self.pid = pid
        self.name = name
        self.playlist = []      # paths
        self.index = 0
        self.mode = "stop"
        self.offset = 0.0       # elapsed seconds when the clock last (re)started
        self.since = None       # time.time() while playing
        self.shuffle = 0
        self.mixer = {"volume": 50, "balance": 0, "base": 50, "treble": 50}

    def elapsed(self):
        if self.mode == "play" and self.since is not None:
            return self.offset + time.time() - self.since
        return self.offset

    def set_mode(self, mode):
        self.offset = self.elapsed()
        if mode == "play" and not self.playlist:
            mode = "stop"
        self.mode = mode
        self.since = time.time() if mode == "play" else None
        if mode in ("stop", "off"):
            self.offset = 0.0

    def start(self, index):
        self.index = index
        self.offset = 0.0
        self.mode = "stop"
        self.set_mode("play")

    def current(self):
        if 0 <= self.index < len(self.playlist):
            return self.playlist[self.index]
        return None


class Server:
    def __init__(self, folder, players):
        self.folder = folder
        self.players = players
        self.playlists = {}     # id -> [name, paths]
        self.next_id = 1
        self.track_ids = {}     # path -> id, given as paths are first seen
        self.ratings = {}       # path -> percent
        self.lock = threading.Lock()
        self.rescan()

    def rescan(self):
        """Adds the playlists of the folder's m3u files, or refreshes those already known;
        playlists whose file has gone stay until deleted."""
        if not os.path.isdir(self.folder):
            return
        for fname in sorted(os.listdir(self.folder)):
            if not fname.lower().endswith(".m3u"):
                continue
            name = fname[:-4]
            paths = read_m3u(os.path.join(self.folder, fname))
            for p in paths:
                self.track_id(p)
            for entry in self.playlists.values():
                if entry[0] == name:
                    entry[1] = paths
                    break
            else:
                self.playlists[self.next_id] = [name, paths]
                self.next_id += 1

    def track_id(self, path):
        if path not in self.track_ids:
            self.track_ids[path] = len(self.track_ids) + 1
        return self.track_ids[path]

    def player(self, term):
        for p in self.players:
            if p.pid.lower() == term.lower():
                return p
        return None

    def handle(self, line):
        terms = [unquote(t) for t in line.split(" ") if t != ""]
        if not terms:
            return ""
        with self.lock:
            result = self.command(terms)
        echo = [esc(t) for t in terms]
        if result is None:
            return " ".join(echo)
        if isinstance(result, tuple):       # a query's value replaces its "?"
            value, = result
            if echo and echo[-1] == "%3F":
                echo = echo[:-1]
            return " ".join(echo + [esc(value)])
        return " ".join(echo + [esc(r) for r in result])

    def command(self, t):
        """None: echo only; (value,): the value of a query; a list: tagged results to append."""
        n = len(t)
        if t[0] == "login" and n >= 3:
            t[2] = "******"
            return None
        if t[0] == "version" and n == 2:
            return (VERSION,)
        if t[0] == "player" and n >= 3:
            if t[1] == "count":
                return (len(self.players),)
            if t[1] in ("id", "name") and n == 4 and t[2].isdigit() and int(t[2]) < len(self.players):
                p = self.players[int(t[2])]
                return (p.pid if t[1] == "id" else p.name,)
            return None
        if t[0] == "playlists":
            if n == 3 and t[1] == "delete" and t[2].startswith("playlist_id:"):
                self.playlists.pop(int(t[2].split(":", 1)[1]), None)
                return None
            if n >= 3 and t[1].isdigit() and t[2].isdigit():
                ids = sorted(self.playlists)
                start, count = int(t[1]), int(t[2])
                res = []
                for i in ids[start:start + count]:
                    res += ["id:%d" % i, "playlist:" + self.playlists[i][0]]
                return res + ["count:%d" % len(ids)]
            return None
        if t[0] == "rescan":
            if n == 2 and t[1] == "?":
                return (0,)         # the rescan runs to its end before its reply
            self.rescan()
            return None
        p = self.player(t[0])
        if p is None:
            return None
        return self.player_command(p, t[1:])

    def player_command(self, p, t):
        n = len(t)
        if n == 0:
            return None
        cmd = t[0]
        if cmd == "mode" and n == 2:
            if t[1] == "?":
                return (p.mode,)
            if t[1] in ("play", "stop", "pause"):
                p.set_mode(t[1])
            return None
        if cmd == "pause":
            if n == 1 or t[1] == "":
                p.set_mode("play" if p.mode == "pause" else "pause")
            elif t[1] == "1" and p.mode == "play":
                p.set_mode("pause")
            elif t[1] == "0" and p.mode == "pause":
                p.set_mode("play")
            return None
        if cmd == "play" and n == 1:
            if p.mode != "play":
                p.set_mode("play")
            return None
        if cmd == "time" and n == 2:
            if t[1] == "?":
                return ("%.3f" % p.elapsed() if p.current() else 0,)
            try:
                v = float(t[1])
            except ValueError:
                return None
            target = p.elapsed() + v if t[1][0] in "+-" else v
            p.offset = max(0.0, target)
            if p.mode == "play":
                p.since = time.time()
            return None
        if cmd in ("duration", "genre", "artist", "album", "title", "path") and n == 2 and t[1] == "?":
            return (info(cmd, p.current()),)
        if cmd == "button" and n == 2:
            if t[1] == "volume_down":
                p.mixer["volume"] = max(0, p.mixer["volume"] - 2)
            return None
        if cmd == "mixer" and n == 3 and t[1] in p.mixer:
            if t[2] == "?":
                return (p.mixer[t[1]],)
            try:
                v = int(float(t[2]))
            except ValueError:
                return None
            if t[1] == "volume":    # a signed volume is a step up or down
                v = p.mixer["volume"] + v if t[2][0] in "+-" else v
                v = min(100, max(0, v))
            p.mixer[t[1]] = v
            return None
        if cmd == "trackstat" and n == 4 and t[1] == "setrating":
            key, value = t[2], t[3].rstrip("%")
            path = None
            if key.isdigit():
                path = next((k for k, v in self.track_ids.items() if v == int(key)), None)
            elif key in self.track_ids or os.path.exists(key):
                path = key
            if path is None or not value.isdigit():
                return None
            self.track_id(path)
            self.ratings[path] = int(value)
            return ["rating:%d" % round(int(value) / 20.0), "ratingpercentage:%d" % int(value)]
        if cmd == "playlist" and n >= 2:
            return self.playlist_command(p, t[1:])
        return None

    def playlist_command(self, p, t):
        n = len(t)
        cmd = t[0]
        if cmd == "tracks" and n == 2 and t[1] == "?":
            return (len(p.playlist),)
        if cmd == "index" and n == 2:
            if t[1] == "?":
                return (p.index if p.playlist else "",)
            i = int(t[1])
            if 0 <= i < len(p.playlist):
                p.start(i)
            return None
        if cmd in ("genre", "artist", "album", "title", "duration", "path") and n == 3 and t[2] == "?":
            i = int(t[1]) if t[1].isdigit() else -1
            return (info(cmd, p.playlist[i] if 0 <= i < len(p.playlist) else None),)
        if cmd in ("play", "add") and n == 2:
            paths = self.resolve(t[1])
            if cmd == "play":
                p.playlist = paths
                p.start(0)
            else:
                p.playlist += paths
            return None
        if cmd == "shuffle" and n == 2 and t[1].isdigit():
            p.shuffle = int(t[1])
            return None
        if cmd == "move" and n == 3:
            a, b = int(t[1]), int(t[2])
            if 0 <= a < len(p.playlist) and 0 <= b < len(p.playlist):
                p.playlist.insert(b, p.playlist.pop(a))
                if a == p.index:
                    p.index = b
                elif a < p.index <= b:
                    p.index -= 1
                elif b <= p.index < a:
                    p.index += 1
            return None
        return None

    def resolve(self, path):
        """A track path, or an m3u playlist's tracks."""
        if path.lower().endswith(".m3u") and os.path.isfile(path):
            paths = read_m3u(path)
        else:
            paths = [path]
        for x in paths:
            self.track_id(x)
        return paths


def read_m3u(path):
    with open(path, encoding="utf-8", errors="replace") as f:
        return [line.strip() for line in f if line.strip() and not line.startswith("#")]


def info(field, path):
    if path is None:
        return ""
    if field == "path":
        return path
    if field == "title":
        return os.path.splitext(os.path.basename(path.replace("\\", "/")))[0]
    if field == "duration":     # a stream has none
        return "" if "://" in path else 0
    return ""


class Handler(socketserver.StreamRequestHandler):
    def handle(self):
        for raw in self.rfile:
            line = raw.decode("utf-8", "replace").strip("\r\n")
            reply = self.server.squeeze.handle(line)
            self.wfile.write((reply + "\n").encode("utf-8"))
            self.wfile.flush()


class TCPServer(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


def main(argv):
    if len(argv) < 3:
        print(__doc__, file=sys.stderr)
        return 2
    port, folder = int(argv[1]), argv[2]
    players = []
    for spec in argv[3:]:
        pid, _, name = spec.partition("=")
        players.append(Player(pid, name or pid))
    if not players:
        players = [Player("00:04:20:00:00:01", "Kitchen"), Player("00:04:20:00:00:02", "Living Room")]
    server = TCPServer(("127.0.0.1", port), Handler)
    server.squeeze = Server(folder, players)
    print("listening on %d" % server.server_address[1], flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass
    return 0


if __name__ == "__main__":
    sys.exit(main(sys.argv))
