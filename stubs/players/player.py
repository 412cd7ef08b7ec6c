#!/usr/bin/env python3
"""Stand-in for the Winamp and foobar2000 programs, as the Player starts them with a track file.

    winamp.exe [/ADD] FILE...        foobar2000.exe [/add] FILE...

A file alone replaces the playlist and plays; after /ADD (/add) it is added at the end. The
playlist is kept in <program name>.m3u beside the program (winamp.m3u, foobar2000.m3u), one file a
line, the first the one playing; each call is also appended to <program name>.log.
"""
import fcntl
import os
import sys


def main(argv):
    here = os.path.dirname(os.path.abspath(argv[0]))
    name = os.path.splitext(os.path.basename(argv[0]))[0]
    args = argv[1:]
    add = bool(args) and args[0].lower() == "/add"
    files = args[1:] if add else args
    playlist = os.path.join(here, name + ".m3u")
    with open(os.path.join(here, name + ".log"), "a", encoding="utf-8") as log:
        fcntl.flock(log, fcntl.LOCK_EX)       # one call at a time
        entries = []
        if add and os.path.exists(playlist):
            with open(playlist, encoding="utf-8") as f:
                entries = f.read().splitlines()
        entries += files
        with open(playlist, "w", encoding="utf-8") as f:
            f.write("".join(e + "\n" for e in entries))
        log.write(("ADD " if add else "PLAY ") + " ".join(files) + "\n")
    return 0


if __name__ == "__main__":
    sys.exit(main(sys.argv))
