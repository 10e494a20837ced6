#!/usr/bin/env python3
"""Stand-in for the web shop host and its server-side scripts (a plain replacement, not the shop).

It stands in for the three families the library talks to, told apart by the request path:
  - the PHP bridge of the PHP shops (xtcommerce, gambio, veyton, prestashop, oscommerce, koobi,
    ecodoo, virtuemart, virtuemart2, shopware, xaran, individuell, magento):
    <base>/orgamax_osc_val.php, _osc.php, _osc_del.php, _osc_sync.php (and the mb_ variants),
    used by src/model/shops/PHPFileConnector.cs;
  - the magento2 module: <base>/welrotix/orgamax/<op> and <base>/welrotix/meinbuero/<op>,
    used by src/model/shops/magento/magento2.cs;
  - the shopware4 plugin: <base>/VelviFen/<op> and <base>/VelviFenMB/<op>,
    used by src/model/shops/shopware/shopware4.cs.

It keeps one catalogue and one order list (whatever shp_system and ERP path a request names) in
memory for the process lifetime, seeded from the data folder; it stores what it is sent and
answers from what it holds. The only credential is the User-Agent, which must equal the login
(default "shopconnector").
Paged article packages (offset and limit given) are encrypted as CipherUtility.DecryptPhp
(src/helperclass/CipherUtility.cs) reads them when a password is set.

Usage: webshop.py PORT DATA_DIR [--login L] [--password P] [--import-limit N] [--unsupported F,G]
                  [--fail STATUS:TEXT ...]
  PORT 0 picks a free port; the bound address is printed as "listening on http://127.0.0.1:PORT".
  --import-limit is shopware4's page size (default 2, 0 = unpaged); --unsupported names the
  functions that check_function answers with "0".
  --fail answers each request whose path with query, or whose body, contains TEXT with STATUS and
  a plain error text instead of the shop's answer (STATUS 0 closes the connection unanswered), as
  a shop does when one script or one call breaks.
Data folder:
  articles.xml     <Artikelimport><row>...</row></Artikelimport>, the seed catalogue
  orders.xml       <OrderNotification><Bestellvorgang>...</Bestellvorgang></OrderNotification>
"""
import argparse
import base64
import copy
import os
import sys
import threading
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, unquote, urlsplit

# IV of the PHP transfer: the UTF-8 bytes of CipherUtility.SALT
IV = b"SALT_PLACEHOLDER"
IGNORE = ("DSC_IGNORE",)
# the stock reader of XmlFileCaller also takes the spelling without underscore
STOCK_IGNORE = ("DSC_IGNORE", "DSCIGNORE")
REFUSED = "<html><head><title>Zugriff verweigert</title></head><body>Zugriff verweigert</body></html>"


# ---------------------------------------------------------------- AES-CBC, zero padding

def _xtime(b):
    return ((b << 1) ^ 0x1B) & 0xFF if b & 0x80 else b << 1


def _make_sbox():
    sbox = [0x63] * 256
    p = q = 1
    while True:
        p ^= _xtime(p)                      # p * 3
        q ^= q << 1
        q ^= q << 2
        q ^= q << 4
        q &= 0xFF
        if q & 0x80:
            q ^= 0x09                       # q / 3
        rot = lambda x, n: ((x << n) | (x >> (8 - n))) & 0xFF
        sbox[p] = q ^ rot(q, 1) ^ rot(q, 2) ^ rot(q, 3) ^ rot(q, 4) ^ 0x63
        if p == 1:
            return sbox


SBOX = _make_sbox()


def _round_keys(key):
    nk = len(key) // 4
    words = [list(key[4 * i:4 * i + 4]) for i in range(nk)]
    rcon = 1
    for i in range(nk, 4 * (nk + 7)):
        t = list(words[i - 1])
        if i % nk == 0:
            t = [SBOX[b] for b in t[1:] + t[:1]]
            t[0] ^= rcon
            rcon = _xtime(rcon)
        elif nk > 6 and i % nk == 4:
            t = [SBOX[b] for b in t]
        words.append([a ^ b for a, b in zip(words[i - nk], t)])
    return [sum(words[4 * r:4 * r + 4], []) for r in range(nk + 7)]


def _encrypt_block(keys, block):
    s = [b ^ k for b, k in zip(block, keys[0])]
    for r in range(1, len(keys)):
        s = [SBOX[b] for b in s]
        s = [s[(i + 4 * (i % 4)) % 16] for i in range(16)]          # ShiftRows
        if r < len(keys) - 1:                                        # MixColumns
            t = []
            for c in range(4):
                a = s[4 * c:4 * c + 4]
                x = a[0] ^ a[1] ^ a[2] ^ a[3]
                t += [a[j] ^ x ^ _xtime(a[j] ^ a[(j + 1) % 4]) for j in range(4)]
            s = t
        s = [b ^ k for b, k in zip(s, keys[r])]
    return s


def encrypt_php(text, password):
    """base64(AES-CBC(text as UTF-8, zero padded)); key = the UTF-8 password zero-padded to 16/32."""
    key = password.encode("utf-8")
    key += b"\0" * (-len(key) % 16)
    keys = _round_keys(key)
    data = text.encode("utf-8")
    data += b"\0" * (-len(data) % 16)
    prev, out = list(IV), bytearray()
    for i in range(0, len(data), 16):
        prev = _encrypt_block(keys, [a ^ b for a, b in zip(data[i:i + 16], prev)])
        out += bytes(prev)
    return base64.b64encode(bytes(out)).decode("ascii")


# ---------------------------------------------------------------- shop state

def xml_text(root):
    ET.indent(root)
    return '<?xml version="1.0" encoding="UTF-8"?>\n' + ET.tostring(root, encoding="unicode")


def protocol(status, total, done):
    root = ET.Element("Exportprotokoll")
    ET.SubElement(root, "Export_Status").text = status
    ET.SubElement(root, "Anzahl_Datensaetze_Gesamt").text = str(total)
    ET.SubElement(root, "Anzahl_Datensaetze_Erfolgreich_Uebergeben").text = str(done)
    return xml_text(root)


def number_of(element):
    return (element.findtext("ArtikelnummerWebshop") or "").strip()


class Shop:
    def __init__(self, data_dir, password, import_limit, unsupported):
        self.lock = threading.Lock()
        self.password = password
        self.import_limit = import_limit
        self.articles = {}                  # ArtikelnummerWebshop -> row element, in insert order
        for row in ET.parse(os.path.join(data_dir, "articles.xml")).getroot().findall("row"):
            self.articles[number_of(row)] = row
        self.orders = ET.parse(os.path.join(data_dir, "orders.xml")).getroot().findall("Bestellvorgang")
        self.done = set()
        self.unsupported = set(unsupported)

    def function_supported(self, name):
        return "0" if name in self.unsupported else "1"

    def open_orders(self):
        return [o for o in self.orders if o.findtext("BestellnummerShop") not in self.done]

    def order_notification(self):
        root = ET.Element("OrderNotification")
        with self.lock:
            root.extend(copy.deepcopy(o) for o in self.open_orders())
        return xml_text(root)

    def open_order_count(self):
        with self.lock:
            return str(len(self.open_orders()))

    def mark_done(self, number):
        with self.lock:
            if any(o.findtext("BestellnummerShop") == number for o in self.orders):
                self.done.add(number)
                return "1"
            return "0"

    def article_count(self):
        with self.lock:
            return str(len(self.articles))

    def paging_informations(self):
        root = ET.Element("PagingInformations")
        ET.SubElement(root, "ArticleCount").text = self.article_count()
        return xml_text(root)

    def plugin_configuration(self):
        root = ET.Element("PluginConfiguration")
        ET.SubElement(root, "ArticlesImportLimit").text = str(self.import_limit)
        return xml_text(root)

    def article_import(self, offset=None, limit=None):
        """All articles, or one page of them (encrypted when a password is set)."""
        root = ET.Element("Artikelimport")
        with self.lock:
            rows = list(self.articles.values())
            if offset is not None:
                rows = rows[offset:offset + limit]
            root.extend(copy.deepcopy(r) for r in rows)
        text = xml_text(root)
        if offset is not None and self.password:
            return encrypt_php(text, self.password)
        return text

    def article_list(self):
        root = ET.Element("ArtikelListeWebshop")
        with self.lock:
            for number, article in self.articles.items():
                row = ET.SubElement(root, "row")
                ET.SubElement(row, "ArtikelnummerWebshop").text = number
                ET.SubElement(row, "Artikelbeschreibung").text = article.findtext("Artikelbeschreibung") or ""
        return xml_text(root)

    def store(self, body, root_tag, row_tag, known_only, ignore):
        """Takes all rows or none: ROLLBACK when a row lacks its number or names an unknown article."""
        try:
            root = ET.fromstring(body)
        except ET.ParseError:
            return protocol("ROLLBACK", 0, 0)
        if root.tag != root_tag:
            return protocol("ROLLBACK", 0, 0)
        rows = root.findall(row_tag)
        with self.lock:
            for row in rows:
                number = number_of(row)
                if not number or (known_only and number not in self.articles):
                    return protocol("ROLLBACK", len(rows), 0)
            for row in rows:
                number = number_of(row)
                article = self.articles.setdefault(number, ET.Element("row"))
                for field in row:
                    if (field.text or "").strip() in ignore:
                        continue
                    old = article.find(field.tag)
                    if old is None:
                        article.append(copy.deepcopy(field))
                    else:
                        article[list(article).index(old)] = copy.deepcopy(field)
        return protocol("SUCCESS", len(rows), len(rows))

    def store_articles(self, body):
        return self.store(body, "Artikelexport", "row", False, IGNORE)

    def store_prices(self, body):
        return self.store(body, "Artikelpreisexport", "row", True, IGNORE)

    def store_stock(self, body):
        return self.store(body, "LagerbestandExport", "Artikel", True, STOCK_IGNORE)


# ---------------------------------------------------------------- HTTP

REST_PREFIXES = ("welrotix/orgamax/", "welrotix/meinbuero/", "VelviFen/", "VelviFenMB/")


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"
    shop = None
    login = None
    failures = ()

    def do_GET(self):
        self.dispatch(b"")

    def do_POST(self):
        length = int(self.headers.get("Content-Length") or 0)
        self.dispatch(self.rfile.read(length) if length else b"")

    def answer(self, status, text, content_type="text/xml; charset=utf-8"):
        data = text.encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def dispatch(self, body):
        url = urlsplit(self.path)
        path = unquote(url.path)
        query = {k: v[0] for k, v in parse_qs(url.query, keep_blank_values=True).items()}
        name = path.rsplit("/", 1)[-1]
        rest = next((path.split("/" + p, 1)[1] for p in REST_PREFIXES if "/" + p in path), None)
        is_php = name.split("_", 1)[0] in ("orgamax", "mb") and name.endswith(".php")
        if not is_php and rest is None:
            return self.answer(404, "<html><body>404 Not Found</body></html>", "text/html")
        for status, text in self.failures:
            if text in self.path or text.encode("utf-8") in body:
                if not status:
                    self.close_connection = True
                    return
                return self.answer(status, "Fehler: die Anfrage konnte nicht bearbeitet werden", "text/plain; charset=utf-8")
        if (self.headers.get("User-Agent") or "") != self.login:
            # a PHP script prints its refusal page with the default status, the REST modules refuse
            return self.answer(200 if is_php else 401, REFUSED, "text/html")
        try:
            result = self.php(name.split("_", 1)[1], query, body) if is_php else self.rest(rest, query, body)
        except (ValueError, KeyError) as err:
            return self.answer(400, str(err), "text/plain; charset=utf-8")
        if result is None:
            return self.answer(404, "<html><body>404 Not Found</body></html>", "text/html")
        self.answer(200, result)

    @staticmethod
    def page(query):
        if "offset" not in query:
            return {}
        offset, limit = int(query["offset"]), int(query.get("limit", ""))
        if offset < 0 or limit < 1:
            raise ValueError("offset and limit out of range")
        return {"offset": offset, "limit": limit}

    def php(self, script, query, body):
        shop = self.shop
        if script == "osc_val.php":
            return shop.function_supported(query.get("function_name", ""))
        if script == "osc.php":
            return shop.order_notification()
        if script == "osc_del.php":
            return shop.mark_done(query.get("id", ""))
        if script != "osc_sync.php":
            return None
        sync = query.get("sync")
        if sync == "check_open_orders":
            return shop.open_order_count()
        if sync == "paging_informationen":
            return shop.paging_informations()
        if sync == "shop_to_omx":
            return shop.article_import(**self.page(query))
        if sync == "articlelist_from_shop":
            return shop.article_list()
        if sync == "omx_to_shop":
            return shop.store_articles(body)
        if sync == "pricelist_to_shop":
            return shop.store_prices(body)
        if sync == "stockvalue_to_shop":
            return shop.store_stock(body)
        return None

    def rest(self, op, query, body):
        shop = self.shop
        parts = op.split("/")
        if parts[0] == "setOrderStatus" and len(parts) == 3 and parts[1] == "id":
            return shop.mark_done(parts[2])
        return {
            "getConnection": lambda: "1",
            "getOpenOrders": shop.order_notification,
            "getOpenOrdersCount": shop.open_order_count,
            "getArticleList": shop.article_list,
            "getArticles": lambda: shop.article_import(**self.page(query)),
            "getArticlesCount": shop.article_count,
            "getPluginConfiguration": shop.plugin_configuration,
            "setArticles": lambda: shop.store_articles(body),
            "setStock": lambda: shop.store_stock(body),
            "setArticlePrices": lambda: shop.store_prices(body),
        }.get(op, lambda: None)()


def main():
    parser = argparse.ArgumentParser(description="Stand-in for the web shop and its scripts.")
    parser.add_argument("port", type=int)
    parser.add_argument("data_dir")
    parser.add_argument("--login", default="shopconnector")
    parser.add_argument("--password", default="")
    parser.add_argument("--import-limit", type=int, default=2)
    parser.add_argument("--unsupported", default="", help="comma-separated function names")
    parser.add_argument("--fail", action="append", default=[], metavar="STATUS:TEXT",
                        help="answer requests whose path or body contains TEXT with STATUS (0: no answer)")
    args = parser.parse_args()

    if len(args.password.encode("utf-8")) > 32:
        parser.error("a password longer than 32 bytes gives no AES key")

    Handler.shop = Shop(args.data_dir, args.password, args.import_limit, [u for u in args.unsupported.split(",") if u])
    Handler.login = args.login
    Handler.failures = [(int(status), text) for status, text in (f.split(":", 1) for f in args.fail)]
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    print("listening on http://127.0.0.1:%d" % server.server_address[1], flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    main()
