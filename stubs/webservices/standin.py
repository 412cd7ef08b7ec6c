#!/usr/bin/env python3
"""Stand-in for the web services the album browser calls, which cannot be reached here:
the Last.fm web service (artist.getsimilar, album.getinfo, artist/<name>/info.xml and the
cover images it links to), the lyrics service (lookup.php, getlyr.php), Wikipedia's search API,
avaxsearch, the vendor's ban list (and the trial-mode flag counter), and the Amazon product
SOAP service (ItemSearch, SimilarityLookup, signed headers) with its image links.

It answers from the small data set in data.json beside it and says "not found" the way each
service does when the query is not in the data.

It listens on 127.0.0.1 only and acts as an HTTP proxy: with http_proxy=http://127.0.0.1:PORT
the absolute URLs arrive unchanged.  The same port speaks https (CONNECT through the proxy, or
a direct TLS connection, e.g. the Amazon endpoint https://127.0.0.1:PORT/onca/soap) with the
certificate made by setup-cert.sh.

    python3 standin.py [--port N] [--data data.json] [--cert DIR]
Prints "listening on <port>" when ready (port 0 picks a free port).
"""
import argparse
import base64
import hashlib
import hmac
import html
import json
import os
import re
import socket
import ssl
import struct
import sys
import zlib
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, quote, unquote, urlsplit
from xml.etree import ElementTree as ET
from xml.sax.saxutils import escape

HERE = os.path.dirname(os.path.abspath(__file__))
SOAP_ENV = "http://schemas.xmlsoap.org/soap/envelope/"
AWS_NS = "http://webservices.amazon.com/AWSECommerceService/2011-08-01"
SEC_NS = "http://security.amazonaws.com/doc/2007-01-01/"

LASTFM_IMG = "http://userserve-ak.last.fm/serve/{size}/{slug}.png"
LASTFM_SIZES = [("small", "34s", 34), ("medium", "64s", 64), ("large", "126", 126), ("extralarge", "300x300", 300)]
AMAZON_IMG = "http://ecx.images-amazon.com/images/I/{asin}._{size}_.png"
AMAZON_SIZES = [("SmallImage", "SL75", 75), ("MediumImage", "SL160", 160), ("LargeImage", "SL500", 500)]


def norm(s):
    """Search key: lower case words, '+' and '&' as spaces, without 'and' and 'the'."""
    words = re.findall(r"[a-z0-9]+", s.lower().replace("+", " ").replace("&", " "))
    return " ".join(w for w in words if w not in ("and", "the"))


def words(s):
    return set(norm(s).split())


def slug(s):
    return norm(s).replace(" ", "-")


def png(size, seed):
    """A plain square PNG in a colour taken from seed."""
    h = hashlib.md5(seed.encode("utf-8")).digest()
    row = b"\x00" + bytes(h[:3]) * size
    raw = zlib.compress(row * size)

    def chunk(kind, data):
        body = kind + data
        return struct.pack(">I", len(data)) + body + struct.pack(">I", zlib.crc32(body) & 0xffffffff)
    return (b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", size, size, 8, 2, 0, 0, 0))
            + chunk(b"IDAT", raw) + chunk(b"IEND", b""))


class Data:
    def __init__(self, path):
        with open(path, encoding="utf-8") as f:
            d = json.load(f)
        self.vendor = d.get("vendor", {})
        self.accounts = d.get("amazon", {}).get("accounts", {})
        self.redirects = d.get("lastfm", {}).get("redirects", {})
        self.artists = d["artists"]
        self.albums = []        # (artist, album)
        self.items = {}         # ASIN -> (artist, album, edition or None)
        self.tracks = []        # (id, artist, album, track)
        self.images = {}        # image URL -> (size, seed)
        for a in self.artists:
            if a.get("images", True):
                for name, code, px in LASTFM_SIZES:
                    self.images[LASTFM_IMG.format(size=code, slug=slug(a["name"]))] = (px, a["name"])
            for al in a.get("albums", []):
                self.albums.append((a, al))
                if al.get("lastfmImages", True):
                    for name, code, px in LASTFM_SIZES:
                        self.images[LASTFM_IMG.format(size=code, slug=slug(a["name"] + " " + al["title"]))] = (px, al["title"])
                for ed in [None] + al.get("editions", []):
                    asin = (ed or al)["asin"]
                    self.items[asin] = (a, al, ed)
                    for name, code, px in AMAZON_SIZES:
                        self.images[AMAZON_IMG.format(asin=asin, size=code)] = (px, asin)
                for t in al.get("tracks", []):
                    self.tracks.append((str(1000 + len(self.tracks)), a, al, t))

    def artist(self, name):
        for a in self.artists:
            if norm(a["name"]) == norm(name):
                return a
        return None

    def album(self, artist, title):
        for a, al in self.albums:
            if norm(a["name"]) == norm(artist) and norm(al["title"]) == norm(title):
                return a, al
        return None, None


# ---------------------------------------------------------------- Last.fm

def lastfm_error(code, message):
    return 400, "text/xml", '<?xml version="1.0" encoding="utf-8"?>\n<lfm status="failed">\n<error code="%d">%s</error>\n</lfm>' % (code, escape(message))


def lastfm_images(seed, present):
    if not present:
        return ""
    return "".join('<image size="%s">%s</image>' % (name, escape(LASTFM_IMG.format(size=code, slug=slug(seed))))
                   for name, code, px in LASTFM_SIZES)


def lastfm(data, path, q):
    m = re.match(r"^/2\.0/artist/([^/]+)/info\.xml$", path)
    if m:
        name = unquote(m.group(1))
        if name in data.redirects or name.replace("+", " ") in data.redirects:
            target = data.redirects.get(name, data.redirects.get(name.replace("+", " ")))
            summary = 'This is an incorrect tag for <a href="http://www.last.fm/music/%s">%s</a>.' % (quote(target.replace(" ", "+"), safe="+"), target)
            return 200, "text/xml", '<?xml version="1.0" encoding="utf-8"?>\n<artist name="%s"><bio><summary>%s</summary><content>%s</content></bio></artist>' % (
                escape(name), escape(summary), escape(summary))
        a = data.artist(name)
        if a is None:
            return 404, "text/plain", "Artist not found"
        return 200, "text/xml", ('<?xml version="1.0" encoding="utf-8"?>\n<artist name="%s"><url>http://www.last.fm/music/%s</url>%s'
                                 '<bio><summary>%s</summary><content>%s</content></bio></artist>') % (
            escape(a["name"]), escape(a["name"].replace(" ", "+")), lastfm_images(a["name"], a.get("images", True)),
            escape(a["summary"]), escape(a["content"]))
    if path not in ("/2.0/", "/2.0"):
        return 404, "text/plain", "Not found"
    if not q.get("api_key", [""])[0]:
        return lastfm_error(10, "Invalid API key - You must be granted a valid key by last.fm")
    method = q.get("method", [""])[0].lower()
    if method == "artist.getsimilar":
        a = data.artist(q.get("artist", [""])[0])
        if a is None:
            return lastfm_error(6, "The artist you supplied could not be found")
        out = ['<?xml version="1.0" encoding="utf-8"?>\n<lfm status="ok">\n<similarartists artist="%s">' % escape(a["name"])]
        for name, match in a.get("similar", []):
            out.append("<artist><name>%s</name><mbid></mbid><match>%s</match><url>http://www.last.fm/music/%s</url>%s</artist>" % (
                escape(name), match, escape(name.replace(" ", "+")), lastfm_images(name, data.artist(name) is not None)))
        out.append("</similarartists></lfm>")
        return 200, "text/xml", "\n".join(out)
    if method == "album.getinfo":
        a, al = data.album(q.get("artist", [""])[0], q.get("album", [""])[0])
        if al is None:
            return lastfm_error(6, "Album not found")
        return 200, "text/xml", ('<?xml version="1.0" encoding="utf-8"?>\n<lfm status="ok">\n<album><name>%s</name><artist>%s</artist>'
                                 '<url>http://www.last.fm/music/%s/%s</url><releasedate>%s</releasedate>%s'
                                 '<wiki><summary>%s</summary><content>%s</content></wiki></album></lfm>') % (
            escape(al["title"]), escape(a["name"]), escape(a["name"].replace(" ", "+")), escape(al["title"].replace(" ", "+")),
            al.get("year", ""), lastfm_images(a["name"] + " " + al["title"], al.get("lastfmImages", True)),
            escape(al["summary"]), escape(al["content"]))
    return lastfm_error(3, "Invalid Method - No method with that name in this package")


# ---------------------------------------------------------------- lyrics

def lyrics(data, path, q):
    if path == "/lookup.php":
        query = q.get("q", [""])[0]
        artist, _, title = query.partition(" - ")
        lines = []
        for tid, a, al, t in data.tracks:
            if t.get("lyrics") and words(artist) <= words(a["name"]) and words(title) and words(title) <= words(t["title"]):
                lines.append("%s\\%s\\%s" % (tid, t["title"], a["name"]))
        return 200, "text/plain", "\n".join(lines)
    if path == "/getlyr.php":
        for tid, a, al, t in data.tracks:
            if tid == q.get("q", [""])[0] and t.get("lyrics"):
                return 200, "text/plain", t["lyrics"] + "\n"
        return 200, "text/plain", "error:no lyrics with that id"
    return 404, "text/plain", "Not found"


# ---------------------------------------------------------------- Wikipedia

def wiki_pages(data):
    for a in data.artists:
        yield a["name"], a["content"]
        for al in a.get("albums", []):
            yield "%s (album)" % al["title"], "%s %s" % (al["content"], " ".join(t["title"] for t in al.get("tracks", [])))


def wikipedia(data, path, q):
    if path == "/w/api.php" and q.get("list", [""])[0] == "search":
        terms = words(q.get("srsearch", [""])[0])
        limit = int(q.get("srlimit", ["10"])[0] or 10)
        hits = [(t, text) for t, text in wiki_pages(data) if terms and terms <= words(t + " " + text)][:limit]
        out = ['<?xml version="1.0"?><api><query><searchinfo totalhits="%d" /><search>' % len(hits)]
        for t, text in hits:
            snippet = " ".join('<span class="searchmatch">%s</span>' % w if norm(w) in terms else w for w in text.split()[:20])
            out.append('<p ns="0" title="%s" snippet="%s" size="%d" wordcount="%d" />' % (
                html.escape(t), html.escape(snippet), len(text), len(text.split())))
        out.append("</search></query></api>")
        return 200, "text/xml", "".join(out)
    m = re.match(r"^/wiki/(.+)$", path)
    if m:
        title = unquote(m.group(1)).replace("_", " ")
        for t, text in wiki_pages(data):
            if t == title:
                return 200, "text/html", "<html><head><title>%s</title></head><body><h1>%s</h1><p>%s</p></body></html>" % (
                    html.escape(t), html.escape(t), html.escape(text))
        return 404, "text/html", "<html><body>Wikipedia does not have an article with this exact name.</body></html>"
    return 404, "text/plain", "Not found"


# ---------------------------------------------------------------- avaxsearch

def avax(data, path, q):
    if path == "/avaxhome_search":
        terms = words(q.get("q", [""])[0])
        out = ["<html><body><h2>Search results</h2>"]
        for a, al in data.albums:
            if terms and terms <= words(a["name"] + " " + al["title"]):
                out.append('<div class="result"><a href="/music/%s.html">%s - %s</a> <a href="http://avaxsearch.com/music/%s.html" class="details">Details</a></div>' % (
                    slug(a["name"] + " " + al["title"]), html.escape(a["name"]), html.escape(al["title"]), slug(a["name"] + " " + al["title"])))
        if len(out) == 1:
            out.append("<p>Nothing found</p>")
        out.append("</body></html>")
        return 200, "text/html", "\n".join(out)
    m = re.match(r"^/music/([a-z0-9-]+)\.html$", path)
    if m:
        for a, al in data.albums:
            if slug(a["name"] + " " + al["title"]) == m.group(1):
                tracks = "<br>".join("%d. %s" % (i + 1, html.escape(t["title"])) for i, t in enumerate(al.get("tracks", [])))
                return 200, "text/html", ("<html><body><div class='title'><h1>%s - %s (%s)</h1></div><div class='text'>%s<br>%s</div>"
                                          "<div class='actions'>Share</div></body></html>") % (
                    html.escape(a["name"]), html.escape(al["title"]), al.get("year", ""), html.escape(al["summary"]), tracks)
    return 404, "text/html", "<html><body>Page not found</body></html>"


# ---------------------------------------------------------------- vendor, flag counter

def vendor(data, path, q):
    if path == "/vbl_muso.txt":
        return 200, "text/plain", "|%s|%s|" % (data.vendor.get("latestVersion", ""), "|".join(data.vendor.get("banned", [])))
    return 404, "text/plain", "Not found"


counter = {"hits": 0}


def flagcounter(data, path, q):
    if path.startswith("/count/"):
        counter["hits"] += 1
        return 200, "image/png", png(1, str(counter["hits"]))
    return 404, "text/plain", "Not found"


# ---------------------------------------------------------------- Amazon SOAP

def el(name, text):
    return "<%s>%s</%s>" % (name, escape(str(text)), name) if text not in (None, "") else ""


def soap(body):
    return ('<?xml version="1.0" encoding="UTF-8"?><soap:Envelope xmlns:soap="%s"><soap:Body>%s</soap:Body></soap:Envelope>'
            % (SOAP_ENV, body))


def soap_fault(code, message):
    return 500, "text/xml; charset=utf-8", soap("<soap:Fault><faultcode>soap:Client</faultcode><faultstring>%s: %s</faultstring></soap:Fault>"
                                                % (escape(code), escape(message)))


def amazon_item(data, asin, groups):
    a, al, ed = data.items[asin]
    title = (ed or {}).get("title", al["title"])
    parts = [el("ASIN", asin)]
    small = groups & {"Small", "Medium", "Large"}
    if small:
        parts.append(el("DetailPageURL", "http://www.amazon.co.uk/dp/%s" % asin))
    if groups & {"Images", "Medium", "Large"}:
        for name, code, px in AMAZON_SIZES:
            parts.append("<%s>%s<Height>%d</Height><Width>%d</Width></%s>" % (name, el("URL", AMAZON_IMG.format(asin=asin, size=code)), px, px, name))
    if small:
        attrs = el("Artist", a["name"]) + el("Title", title)
        if groups & {"Medium", "Large"}:
            price = (ed or al).get("price")
            if price:
                attrs += "<ListPrice>%s</ListPrice>" % el("FormattedPrice", price)
        parts.append("<ItemAttributes>%s</ItemAttributes>" % attrs)
    if groups & {"Medium", "Large"}:
        lowest = (ed or al).get("lowestNew")
        parts.append("<OfferSummary>%s</OfferSummary>" % ("<LowestNewPrice>%s</LowestNewPrice>" % el("FormattedPrice", lowest) if lowest else ""))
        if al.get("editorial"):
            parts.append("<EditorialReviews>%s</EditorialReviews>" % "".join(
                "<EditorialReview>%s%s</EditorialReview>" % (el("Source", s), el("Content", c)) for s, c in al["editorial"]))
    if groups & {"Reviews", "Large"} and al.get("reviews"):
        parts.append("<CustomerReviews>%s%s</CustomerReviews>" % (el("AverageRating", al.get("averageRating", "")), "".join(
            "<Review>%s%s%s</Review>" % (el("Rating", r), el("Summary", s), el("Content", c)) for r, s, c in al["reviews"])))
    if groups & {"Tracks", "Large"} and al.get("tracks"):
        parts.append('<Tracks><Disc Number="1">%s</Disc></Tracks>' % "".join(
            '<Track Number="%d">%s</Track>' % (i + 1, escape(t["title"])) for i, t in enumerate(al["tracks"])))
    if groups & {"Similarities", "Large"}:
        similar = similar_asins(data, asin)
        if similar:
            parts.append("<SimilarProducts>%s</SimilarProducts>" % "".join(
                "<SimilarProduct>%s%s</SimilarProduct>" % (el("ASIN", s), el("Title", data.items[s][1]["title"])) for s in similar))
    return "<Item>%s</Item>" % "".join(parts)


def similar_asins(data, asin):
    """The albums in the data by the artists Last.fm lists as similar to this item's artist."""
    a = data.items[asin][0]
    out = []
    for name, match in a.get("similar", []):
        other = data.artist(name)
        if other is not None:
            out.extend(al["asin"] for al in other.get("albums", []))
    return out


def items_xml(request_xml, item_xml, error=None):
    req = "<Request><IsValid>True</IsValid>%s%s</Request>" % (request_xml, "<Errors><Error>%s%s</Error></Errors>" % (
        el("Code", error[0]), el("Message", error[1])) if error else "")
    return "<Items>%s<TotalResults>%d</TotalResults>%s</Items>" % (req, len(item_xml), "".join(item_xml))


def amazon(data, path, body):
    if path != "/onca/soap":
        return 404, "text/plain", "Not found"
    try:
        env = ET.fromstring(body)
    except ET.ParseError as e:
        return soap_fault("AWS.InvalidSOAPRequest", str(e))
    op = env.find("{%s}Body" % SOAP_ENV)
    op = op[0] if op is not None and len(op) else None
    if op is None:
        return soap_fault("AWS.InvalidSOAPRequest", "No operation in the request body.")
    operation = op.tag.split("}")[-1]
    hdr = {h.tag.split("}")[-1]: (h.text or "") for h in env.findall("{%s}Header/{%s}*" % (SOAP_ENV, SEC_NS))}
    secret = data.accounts.get(hdr.get("AWSAccessKeyId", ""))
    if secret is None:
        return soap_fault("AWS.InvalidClientTokenId", "The AWS Access Key Id you provided does not exist in our records.")
    expected = base64.b64encode(hmac.new(secret.encode("utf-8"), (operation + hdr.get("Timestamp", "")).encode("utf-8"), hashlib.sha256).digest()).decode()
    if not hdr.get("Timestamp") or not hmac.compare_digest(expected, hdr.get("Signature", "")):
        return soap_fault("AWS.SignatureDoesNotMatch", "The request signature we calculated does not match the signature you provided.")

    def text(e, name):
        x = e.find("{%s}%s" % (AWS_NS, name))
        return (x.text or "") if x is not None else ""

    out = []
    for req in op.findall("{%s}Request" % AWS_NS):
        groups = set(g.text for g in req.findall("{%s}ResponseGroup" % AWS_NS)) or {"Small"}
        if operation == "ItemSearch":
            artist, title = words(text(req, "Artist")), words(text(req, "Title"))
            found = []
            if text(req, "SearchIndex") == "Music":
                for asin, (a, al, ed) in data.items.items():
                    if artist <= words(a["name"]) and title <= words((ed or al).get("title", al["title"])) and (artist or title):
                        found.append(asin)
            echo = el("Artist", text(req, "Artist")) + el("Title", text(req, "Title"))
            if found:
                out.append(items_xml("<ItemSearchRequest>%s</ItemSearchRequest>" % echo, [amazon_item(data, s, groups) for s in found]))
            else:
                out.append(items_xml("<ItemSearchRequest>%s</ItemSearchRequest>" % echo, [],
                                     ("AWS.ECommerceService.NoExactMatches", "We did not find any matches for your request.")))
        elif operation == "SimilarityLookup":
            ids = [i.text or "" for i in req.findall("{%s}ItemId" % AWS_NS)]
            bad = [i for i in ids if i not in data.items]
            echo = "<SimilarityLookupRequest>%s</SimilarityLookupRequest>" % "".join(el("ItemId", i) for i in ids)
            if bad or not ids:
                out.append(items_xml(echo, [], ("AWS.InvalidParameterValue", "%s is not a valid value for ItemId." % ",".join(bad))))
            else:
                similar = [s for i in ids for s in similar_asins(data, i) if s not in ids]
                if similar:
                    out.append(items_xml(echo, [amazon_item(data, s, groups) for s in similar]))
                else:
                    out.append(items_xml(echo, [], ("AWS.ECommerceService.NoSimilarities", "There are no similar items for this ASIN: %s." % ",".join(ids))))
        else:
            return soap_fault("AWS.InvalidOperationParameter", "The Operation parameter is invalid.")
    return 200, "text/xml; charset=utf-8", soap('<%sResponse xmlns="%s">%s</%sResponse>' % (operation, AWS_NS, "".join(out), operation))


# ---------------------------------------------------------------- server

HOSTS = {
    "ws.audioscrobbler.com": lastfm,
    "webservices.lyrdb.com": lyrics,
    "en.wikipedia.org": wikipedia,
    "avaxsearch.com": avax,
    "musovendor.example": vendor,
    "s04.flagcounter.com": flagcounter,
}


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"
    server_version = "StandIn/1.0"
    timeout = 60
    tunnel = None

    def setup(self):
        super().setup()
        # a direct TLS connection (the Amazon endpoint pointed straight at this port)
        try:
            first = self.connection.recv(1, socket.MSG_PEEK)
        except OSError:
            first = b""
        if first == b"\x16" and self.server.tls is not None:
            self.start_tls()

    def start_tls(self):
        self.connection = self.server.tls.wrap_socket(self.connection, server_side=True)
        self.request = self.connection
        self.rfile = self.connection.makefile("rb", self.rbufsize)
        self.wfile = self.connection.makefile("wb", 0)

    def log_message(self, fmt, *args):
        if self.server.verbose:
            sys.stderr.write("standin: " + (fmt % args) + "\n")

    def do_CONNECT(self):
        if self.server.tls is None:
            self.answer(502, "text/plain", "no certificate: run setup-cert.sh")
            return
        self.tunnel = self.path.split(":")[0]
        self.send_response(200, "Connection established")
        self.send_header("Content-Length", "0")
        self.end_headers()
        self.wfile.flush()
        self.start_tls()

    def target(self):
        u = urlsplit(self.path)
        host = u.hostname or self.tunnel or (self.headers.get("Host") or "").split(":")[0]
        return host.lower(), u.path or "/", parse_qs(u.query, keep_blank_values=True)

    def do_GET(self):
        host, path, q = self.target()
        if host in HOSTS:
            self.answer(*HOSTS[host](self.server.data, path, q))
        elif "http://%s%s" % (host, path) in self.server.data.images:
            size, seed = self.server.data.images["http://%s%s" % (host, path)]
            self.answer(200, "image/png", png(size, seed))
        else:
            self.answer(404, "text/plain", "Not found: %s%s" % (host, path))

    def do_POST(self):
        host, path, q = self.target()
        body = self.rfile.read(int(self.headers.get("Content-Length") or 0))
        if path == "/onca/soap":
            self.answer(*amazon(self.server.data, path, body))
        else:
            self.answer(404, "text/plain", "Not found")

    def answer(self, status, ctype, body):
        if isinstance(body, str):
            body = body.encode("utf-8")
            if "charset" not in ctype:
                ctype += "; charset=utf-8"
        self.send_response(status)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)
        self.wfile.flush()


def main():
    p = argparse.ArgumentParser(description="stand-in web services for the album browser")
    p.add_argument("--port", type=int, default=8642)
    p.add_argument("--data", default=os.path.join(HERE, "data.json"))
    p.add_argument("--cert", default=os.path.join(HERE, "cert"), help="folder with standin.crt and standin.key")
    p.add_argument("--verbose", action="store_true")
    args = p.parse_args()
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    server.daemon_threads = True
    server.data = Data(args.data)
    server.verbose = args.verbose
    server.tls = None
    crt, key = os.path.join(args.cert, "standin.crt"), os.path.join(args.cert, "standin.key")
    if os.path.exists(crt) and os.path.exists(key):
        server.tls = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
        server.tls.load_cert_chain(crt, key)
    else:
        sys.stderr.write("standin: no certificate in %s, https is off (run setup-cert.sh)\n" % args.cert)
    print("listening on %d" % server.server_address[1], flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    main()
