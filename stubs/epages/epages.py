#!/usr/bin/env python3
"""Stand-in for an ePages shop's SOAP web services (used for the ePages and the strato shops), a
plain replacement, not the shop.

It answers the SOAP 1.1 rpc/encoded operations that src/model/shops/ePages calls through the
proxies in src/*ServiceRef, each told apart by its SOAPAction
urn://epages.de/WebService/<Service>/<version>#<op>:
  OrderService/2011/01         find, getInfo, update
  CustomerService/2011/01      getInfo
  ProductService/2011/10       find, getInfo, create, update
  ProductTypeService2/2007/11  create, update
  CatalogService/2011/03       getRoot, exists, create, update, getInfo
  AssignmentService/2005/01    assignProductToCatalog, getCatalogsAssignedToProduct
  PriceListService/2005/01     create, update
  PriceListAssignmentService/2005/01  setScalePrices
  ProductImageService/2006/03  upload
Shapes and namespaces follow ePages' WSDL/XSD of these versions. It keeps one shop in memory,
seeded from the data file, answers from what it holds and stores what it is sent. Requests are
read with their multi-ref (href="#id") parts; every array of an answer carries SOAP-ENC:arrayType.
Errors of single items go into the item's Error/Message, as the shop does.

Credentials (HTTP Basic): the user "/Shops/<Shop>/Users/<name>" with the password of <name> in
Users; the strato form "/Shops/<Shop>/Users/<name>\\x01<token 1>" with "<password>\\x01<token 2>"
must also match SecurityTokens.

Usage: epages.py PORT DATAFILE [--save FILE]
  PORT 0 picks a free port; the bound address is printed as "listening on http://127.0.0.1:PORT".
  DATAFILE is JSON: Shop, Languages, Users, SecurityTokens, TaxClasses and the lists Catalogs,
  ProductTypes, Products, PriceLists, Customers, Orders (objects with the fields of the XSD; an
  object's Path is made from its Alias; the Catalogs of a product and the Customer of an order
  may be given by alias). With --save the whole store is written to FILE, in the same format,
  after every call that changes it.
"""
import argparse
import base64
import json
import threading
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape

ENV = "http://schemas.xmlsoap.org/soap/envelope/"
ENC = "http://schemas.xmlsoap.org/soap/encoding/"
XSI = "http://www.w3.org/2001/XMLSchema-instance"
WS = "urn://epages.de/WebService/"
EPAGES, ORDER, SHOP, PRODUCT = "EpagesTypes/2005/01", "OrderTypes/2011/01", "ShopTypes/2011/01", "ProductTypes/2011/10"
STRING = "string"

# Type of a struct, or of the items of an array, in answers, by the field that holds it.
FIELD_TYPES = {
    "Error": (EPAGES, "TError"),
    "Name": (EPAGES, "TLocalizedValue"), "Description": (EPAGES, "TLocalizedValue"),
    "LocalizedValues": (EPAGES, "TLocalizedValue"),
    "Attributes": (EPAGES, "TAttribute"), "VariationAttributes": (EPAGES, "TAttribute"),
    "ProductPrices": (PRODUCT, "TProductPrice"), "DepositPrices": (PRODUCT, "TProductPrice"),
    "BillingAddress": (SHOP, "TAddressNamed"), "ShippingAddress": (SHOP, "TAddressNamed"),
    "LineItemContainer": (ORDER, "TLineItemContainerOut"),
    "ProductLineItems": (ORDER, "TProductLineItemOut"), "TaxLineItems": (ORDER, "TTaxLineItem"),
    "PaymentLineItem": (ORDER, "TPaymentLineItem"), "ShippingLineItem": (ORDER, "TShippingLineItem"),
    "CouponLineItems": (ORDER, "TCouponLineItem"),
    "ShippingOptionLineItems": (ORDER, "TShippingOptionLineItem"),
    "GlobalValueDiscountLineItems": (ORDER, "TGlobalValueDiscountLineItem"),
    "PaymentDiscountLineItems": (ORDER, "TPaymentDiscountLineItem"),
    "Catalogs": ("AssignmentTypes/2005/01", "TAssignedCatalog"),
}
# Order status flags of OrderService find: Is<flag> / Not<flag> test the order's <flag>On date.
ORDER_FLAGS = ("Viewed", "Cancelled", "InProcess", "Pending", "ReadyForShipping", "PartlyDispatched",
               "Dispatched", "Shipped", "PartlyPaid", "Paid", "Closed", "Archived", "PartlyInvoiced",
               "Invoiced")
ORDER_DATES = tuple(flag + "On" for flag in ORDER_FLAGS)
# Fields of the product answer (ProductTypes/2011/10 TGetInfo_Return) the store can hold.
PRODUCT_INFO = ("Path", "Alias", "Class", "Name", "Description", "TaxClass", "OrderUnit", "PriceQuantity",
                "Weight", "WeightUnit", "StockLevel", "StockLevelAlert", "DeliveryPeriod", "IsNew",
                "IsDownloadProduct", "SuperProduct", "VariationAttributes", "ProductPrices", "DepositPrices")
KINDS = ("Catalogs", "ProductTypes", "Products", "PriceLists", "Customers", "Orders")


class Fault(Exception):
    pass


def error(message):
    return {"Message": message}


# ---------------------------------------------------------------- SOAP encoding

def decode(element, ids):
    """The value of an rpc/encoded element: a list for an array, a dict for a struct, else text."""
    if "href" in element.attrib:
        element = ids[element.attrib["href"].lstrip("#")]
    if element.attrib.get("{%s}nil" % XSI) in ("true", "1"):
        return None
    if "{%s}arrayType" % ENC in element.attrib or element.attrib.get("{%s}type" % XSI, "").endswith(":Array"):
        return [decode(item, ids) for item in element]
    if len(element):
        return {child.tag.rsplit("}", 1)[-1]: decode(child, ids) for child in element}
    return element.text or ""


class Encoder:
    def __init__(self):
        self.prefixes = {}

    def qname(self, typ):
        if typ == STRING:
            return "xsd:string"
        prefix = self.prefixes.setdefault(typ[0], "t%d" % len(self.prefixes))
        return "%s:%s" % (prefix, typ[1])

    def value(self, name, value, typ=None):
        typ = typ or FIELD_TYPES.get(name)
        if value is None:
            return '<%s xsi:nil="true"/>' % name
        if isinstance(value, list):
            items = "".join(self.value("item", item, typ or STRING) for item in value)
            return '<%s xsi:type="SOAP-ENC:Array" SOAP-ENC:arrayType="%s[%d]">%s</%s>' % (
                name, self.qname(typ or STRING), len(value), items, name)
        if isinstance(value, dict):
            fields = "".join(self.value(key, field) for key, field in value.items())
            kind = ' xsi:type="%s"' % self.qname(typ) if typ and typ != STRING else ""
            return "<%s%s>%s</%s>" % (name, kind, fields, name)
        if isinstance(value, bool):
            value = "true" if value else "false"
        return "<%s>%s</%s>" % (name, escape(str(value)), name)

    def envelope(self, service, op, part, value, typ):
        body = self.value(part, value, typ)
        spaces = "".join(' xmlns:%s="%s%s"' % (p, WS, ns) for ns, p in self.prefixes.items())
        return ('<?xml version="1.0" encoding="utf-8"?>'
                '<SOAP-ENV:Envelope xmlns:SOAP-ENV="%s" xmlns:SOAP-ENC="%s" xmlns:xsi="%s" '
                'xmlns:xsd="http://www.w3.org/2001/XMLSchema"%s SOAP-ENV:encodingStyle="%s"><SOAP-ENV:Body>'
                '<m:%sResponse xmlns:m="%s%s">%s</m:%sResponse></SOAP-ENV:Body></SOAP-ENV:Envelope>'
                % (ENV, ENC, XSI, spaces, ENC, op, WS, service, body, op))


def fault(text):
    return ('<?xml version="1.0" encoding="utf-8"?><SOAP-ENV:Envelope xmlns:SOAP-ENV="%s"><SOAP-ENV:Body>'
            '<SOAP-ENV:Fault><faultcode>SOAP-ENV:Server</faultcode><faultstring>%s</faultstring>'
            '</SOAP-ENV:Fault></SOAP-ENV:Body></SOAP-ENV:Envelope>' % (ENV, escape(text)))


# ---------------------------------------------------------------- the shop

class Store:
    def __init__(self, data, save):
        self.data, self.save_to, self.lock = data, save, threading.Lock()
        self.base = "/Shops/" + data["Shop"]
        self.root = self.base + "/Categories"
        for kind in KINDS:
            data.setdefault(kind, [])
        for kind, folder in (("Catalogs", "/Categories/"), ("ProductTypes", "/ProductTypes/"),
                             ("Products", "/Products/"), ("PriceLists", "/PriceLists/"),
                             ("Customers", "/Customers/")):
            for obj in data[kind]:
                obj.setdefault("Path", self.base + folder + obj["Alias"])
        for product in data["Products"]:
            product["Catalogs"] = [self.path("/Categories/", c) for c in product.get("Catalogs", [])]
        for order in data["Orders"]:
            order["Customer"] = self.path("/Customers/", order["Customer"])
            order.setdefault("Path", order["Customer"] + "/Orders/" + order["Alias"])

    def path(self, folder, name):
        return name if name.startswith("/") else self.base + folder + name

    def find(self, kind, path):
        return next((obj for obj in self.data[kind] if obj["Path"] == path), None)

    def save(self):
        if self.save_to:
            with open(self.save_to, "w", encoding="utf-8") as f:
                json.dump(self.data, f, ensure_ascii=False, indent=1)

    def authorized(self, user, password):
        user, _, token1 = user.partition("\x01")
        password, strato, token2 = password.partition("\x01")
        shop, _, name = user.partition(self.base + "/Users/")
        if shop or self.data.get("Users", {}).get(name) != password:
            return False
        return not strato or [token1, token2] == self.data.get("SecurityTokens", ["", ""])

    def localized(self, values):
        """Localized values in every shop language, as getInfo answers them without LanguageCodes."""
        given = {v.get("LanguageCode"): v.get("Value") for v in values or []}
        return [{"LanguageCode": lang, "Value": given.get(lang)} for lang in self.data.get("Languages", ["de"])]

    # ------------------------------------------------------------ orders and customers

    def order_find(self, search):
        search = search if isinstance(search, dict) else {}
        found = []
        for order in self.data["Orders"]:
            keep = search.get("Alias", "") in order["Alias"]
            for flag in ORDER_FLAGS:
                done = bool(order.get(flag + "On"))
                if search.get("Is" + flag) == "true" and not done or search.get("Not" + flag) == "true" and done:
                    keep = False
            if keep:
                found.append(order["Path"])
        return found

    def order_info(self, paths, attributes, *_):
        answers = []
        for path in paths:
            order = self.find("Orders", path)
            if order is None:
                answers.append({"Path": path, "Error": error("order %s not found" % path)})
                continue
            info = {k: order[k] for k in ("Path", "Alias", "Customer", "CreationDate", "LineItemContainer",
                                          "BillingAddress", "ShippingAddress") if k in order}
            info.update({k: order[k] for k in ORDER_DATES if order.get(k)})
            info["Attributes"] = [{"Name": a, "Value": order.get(a)} for a in attributes or []]
            answers.append(info)
        return answers

    def order_update(self, orders):
        answers = []
        for item in orders:
            order = self.find("Orders", item.get("Path"))
            unknown = [a.get("Name") for a in item.get("Attributes") or []
                       if a.get("Name") not in ORDER_DATES + ("CustomerComment",)]
            if order is None or unknown:
                answers.append({"Path": item.get("Path"), "Error": error(
                    "order not found" if order is None else "unknown attribute %s" % ", ".join(unknown))})
                continue
            for attribute in item.get("Attributes") or []:
                order[attribute["Name"]] = attribute.get("Value")
            answers.append({"Path": order["Path"]})
        return answers

    def customer_info(self, paths, *_):
        answers = []
        for path in paths:
            customer = self.find("Customers", path)
            answers.append(dict(customer) if customer else {"Path": path, "Error": error("customer not found")})
        return answers

    # ------------------------------------------------------------ products

    def product_find(self, search):
        search = search if isinstance(search, dict) else {}
        return [p["Path"] for p in self.data["Products"]
                if search.get("Alias") in (None, "", p["Alias"]) and search.get("Class") in (None, "", p.get("Class"))]

    def product_info(self, paths, *_):
        answers = []
        for path in paths:
            product = self.find("Products", path)
            if product is None:
                answers.append({"Path": path, "Error": error("product %s not found" % path)})
                continue
            info = {k: product[k] for k in PRODUCT_INFO if k in product}
            info["Name"], info["Description"] = self.localized(product.get("Name")), self.localized(product.get("Description"))
            answers.append(info)
        return answers

    def product_fields(self, product, item):
        """Takes the fields sent for a product; the error of a reference that does not resolve."""
        if item.get("TaxClass") and item["TaxClass"] not in self.data.get("TaxClasses", []):
            return "tax class %s not found" % item["TaxClass"]
        if item.get("Class") and not self.find("ProductTypes", item["Class"]):
            return "product type %s not found" % item["Class"]
        for key, value in item.items():
            if key in PRODUCT_INFO and key not in ("Path", "Alias"):
                product[key] = value
        return None

    def product_create(self, products):
        answers = []
        for item in products:
            alias = item.get("Alias") or ""
            path = self.base + "/Products/" + alias
            problem = "alias missing" if not alias else (
                "an object with the alias %s already exists" % alias if self.find("Products", path) else None)
            product = {"Path": path, "Alias": alias, "Catalogs": []}
            problem = problem or self.product_fields(product, item)
            if problem:
                answers.append({"Alias": alias, "created": False, "Error": error(problem)})
            else:
                self.data["Products"].append(product)
                answers.append({"Alias": alias, "Path": path, "created": True})
        return answers

    def product_update(self, products):
        answers = []
        for item in products:
            product = self.find("Products", item.get("Path"))
            problem = self.product_fields(product, item) if product else "product %s not found" % item.get("Path")
            answers.append({"Path": item.get("Path"), "Error": error(problem)} if problem else {"Path": product["Path"]})
        return answers

    # ------------------------------------------------------------ types, catalogs, price lists

    def create(self, kind, folder, items, fields):
        answers = []
        for item in items:
            alias = item.get("Alias") or ""
            path = self.base + folder + alias
            if not alias or self.find(kind, path):
                answers.append({"Alias": alias, "created": False, "Error": error(
                    "an object with the alias %s already exists" % alias if alias else "alias missing")})
                continue
            self.data[kind].append(dict({k: item[k] for k in fields if k in item}, Path=path, Alias=alias))
            answers.append({"Alias": alias, "Path": path, "created": True})
        return answers

    def update(self, kind, items, fields):
        answers = []
        for item in items:
            obj = self.find(kind, item.get("Path"))
            if obj is None:
                answers.append({"Path": item.get("Path"), "Error": error("%s not found" % item.get("Path"))})
                continue
            obj.update({k: item[k] for k in fields if k in item})
            answers.append({"Path": obj["Path"]})
        return answers

    def catalog_create(self, catalogs):
        answers = []
        for item in catalogs:
            parent = item.get("ParentCatalog") or ""
            alias = item.get("Alias") or ""
            path = parent + "/" + alias
            if parent != self.root and not self.find("Catalogs", parent):
                problem = "parent catalog %s not found" % parent
            elif not alias or self.find("Catalogs", path):
                problem = "an object with the alias %s already exists" % alias if alias else "alias missing"
            else:
                self.data["Catalogs"].append({"Path": path, "Alias": alias, "Name": item.get("Name"),
                                              "IsVisible": item.get("IsVisible", "true")})
                answers.append({"Alias": alias, "Path": path, "created": True})
                continue
            answers.append({"Alias": alias, "created": False, "Error": error(problem)})
        return answers

    def catalog_exists(self, paths):
        return [{"Path": path, "exists": path == self.root or self.find("Catalogs", path) is not None}
                for path in paths]

    def catalog_info(self, paths, *_):
        answers = []
        for path in paths:
            catalog = self.find("Catalogs", path)
            answers.append({"Path": path, "Alias": catalog["Alias"], "Name": self.localized(catalog.get("Name"))}
                           if catalog else {"Path": path, "Error": error("catalog %s not found" % path)})
        return answers

    def assign(self, assignments):
        answers = []
        for item in assignments:
            product = self.find("Products", item.get("Product"))
            catalog = self.find("Catalogs", item.get("Catalog"))
            answer = {"Catalog": item.get("Catalog"), "Product": item.get("Product")}
            if product is None or catalog is None:
                answer["Error"] = error("%s not found" % (item.get("Product") if product is None else item.get("Catalog")))
            elif catalog["Path"] not in product["Catalogs"]:
                product["Catalogs"].append(catalog["Path"])
            answers.append(answer)
        return answers

    def assigned_catalogs(self, paths):
        answers = []
        for path in paths:
            product = self.find("Products", path)
            answers.append({"Product": path, "Catalogs": [{"Path": c} for c in product["Catalogs"]]}
                           if product else {"Product": path, "Error": error("product %s not found" % path)})
        return answers

    def scale_prices(self, items):
        answers = []
        for item in items:
            product = self.find("Products", item.get("Product"))
            price_list = self.find("PriceLists", item.get("PriceList"))
            answer = {"Product": item.get("Product"), "PriceList": item.get("PriceList")}
            if product is None or price_list is None:
                answer["Error"] = error("%s not found" % (item.get("Product") if product is None else item.get("PriceList")))
            else:
                entries = [e for e in price_list.setdefault("Products", []) if e["Product"] != product["Path"]]
                price_list["Products"] = entries + [{"Product": product["Path"], "ScalePrices": item.get("ScalePrices") or []}]
            answers.append(answer)
        return answers

    def upload(self, path, upload):
        product = self.find("Products", path)
        answers = []
        for image in (upload or {}).get("ImageData") or []:
            if product is None:
                answers.append({"File": image.get("FileName"), "WriteOK": False, "Error": error("product %s not found" % path)})
                continue
            content = base64.b64decode(image.get("Content") or "")
            product.setdefault("Images", []).append({"FileName": image.get("FileName"),
                                                     "Content": base64.b64encode(content).decode("ascii")})
            answers.append({"File": image.get("FileName"), "WriteOK": True})
        return answers

    # ------------------------------------------------------------ dispatch

    def operations(self):
        """(service, op) -> (handler, answer part, item type of the answer array or None, changes)."""
        named = ("Alias", "Name")
        return {
            ("OrderService/2011/01", "find"): (self.order_find, "Orders", STRING, False),
            ("OrderService/2011/01", "getInfo"): (self.order_info, "Orders", (ORDER, "TGetInfo_Return"), False),
            ("OrderService/2011/01", "update"): (self.order_update, "Orders", (ORDER, "TUpdate_Return"), True),
            ("CustomerService/2011/01", "getInfo"): (self.customer_info, "Customers", ("CustomerTypes/2011/01", "TGetInfo_Return"), False),
            ("ProductService/2011/10", "find"): (self.product_find, "Products", STRING, False),
            ("ProductService/2011/10", "getInfo"): (self.product_info, "Products", (PRODUCT, "TGetInfo_Return"), False),
            ("ProductService/2011/10", "create"): (self.product_create, "Products", (PRODUCT, "TCreate_Return"), True),
            ("ProductService/2011/10", "update"): (self.product_update, "Products", (PRODUCT, "TUpdate_Return"), True),
            ("ProductTypeService2/2007/11", "create"): (
                lambda items: self.create("ProductTypes", "/ProductTypes/", items, named),
                "ProductTypes", ("ProductTypeTypes2/2007/11", "TCreate_Return"), True),
            ("ProductTypeService2/2007/11", "update"): (
                lambda items: self.update("ProductTypes", items, ("Name",)),
                "ProductTypes", ("ProductTypeTypes2/2007/11", "TUpdate_Return"), True),
            ("CatalogService/2011/03", "getRoot"): (lambda: {"Path": self.root}, "Root", ("CatalogService/2011/03", "TGetRoot_Return"), False),
            ("CatalogService/2011/03", "exists"): (self.catalog_exists, "Catalogs", ("CatalogTypes/2011/03", "TExists_Return"), False),
            ("CatalogService/2011/03", "create"): (self.catalog_create, "Catalogs", ("CatalogTypes/2011/03", "TCreate_Return"), True),
            ("CatalogService/2011/03", "update"): (
                lambda items: self.update("Catalogs", items, ("Name", "IsVisible")),
                "Catalogs", ("CatalogTypes/2011/03", "TUpdate_Return"), True),
            ("CatalogService/2011/03", "getInfo"): (self.catalog_info, "Catalogs", ("CatalogTypes/2011/03", "TGetInfo_Return"), False),
            ("AssignmentService/2005/01", "assignProductToCatalog"): (
                self.assign, "Assignments", ("AssignmentTypes/2005/01", "TAssignProductToCatalog_Return"), True),
            ("AssignmentService/2005/01", "getCatalogsAssignedToProduct"): (
                self.assigned_catalogs, "Assignments", ("AssignmentTypes/2005/01", "TGetCatalogsAssignedToProduct_Return"), False),
            ("PriceListService/2005/01", "create"): (
                lambda items: self.create("PriceLists", "/PriceLists/", items, named + ("CurrencyID", "TaxModel", "ValidFrom", "ValidTo")),
                "PriceLists", ("PriceListTypes/2005/01", "TCreate_Return"), True),
            ("PriceListService/2005/01", "update"): (
                lambda items: self.update("PriceLists", items, ("Name", "TaxModel")),
                "PriceLists", ("PriceListTypes/2005/01", "TUpdate_Return"), True),
            ("PriceListAssignmentService/2005/01", "setScalePrices"): (
                self.scale_prices, "Products", ("PriceListAssignmentTypes/2005/01", "TSetScalePrices_Return"), True),
            ("ProductImageService/2006/03", "upload"): (
                self.upload, "Files", ("ProductImageTypes/2006/03", "TUpload_Return"), True),
        }

    def call(self, action, body):
        service, _, op = action.strip('"').partition(WS)[2].partition("#")
        entry = self.operations().get((service, op))
        if entry is None:
            raise Fault("unknown SOAPAction " + action)
        handler, part, typ, changes = entry
        root = ET.fromstring(body)
        body_element = root.find("{%s}Body" % ENV)
        ids = {e.attrib["id"]: e for e in body_element.iter() if "id" in e.attrib}
        call = next(e for e in body_element if "href" not in e.attrib and "id" not in e.attrib)
        arguments = [decode(argument, ids) for argument in call]
        with self.lock:
            result = handler(*arguments)
            if changes:
                self.save()
        return Encoder().envelope(service, op, part, result, typ)


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"
    store = None

    def do_POST(self):
        length = int(self.headers.get("Content-Length") or 0)
        body = self.rfile.read(length) if length else b""
        kind, _, credentials = (self.headers.get("Authorization") or "").partition(" ")
        try:
            user, _, password = base64.b64decode(credentials).decode("utf-8").partition(":")
        except ValueError:
            user = password = ""
        if kind != "Basic" or not self.store.authorized(user, password):
            return self.answer(401, "Unauthorized", "text/plain", [("WWW-Authenticate", 'Basic realm="ePages"')])
        try:
            self.answer(200, self.store.call(self.headers.get("SOAPAction") or "", body))
        except (Fault, ET.ParseError, StopIteration, TypeError) as err:
            self.answer(500, fault(str(err) or type(err).__name__))

    def answer(self, status, text, content_type="text/xml; charset=utf-8", headers=()):
        data = text.encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(data)))
        for header in headers:
            self.send_header(*header)
        self.end_headers()
        self.wfile.write(data)


def main():
    parser = argparse.ArgumentParser(description="Stand-in for an ePages shop's SOAP web services.")
    parser.add_argument("port", type=int)
    parser.add_argument("datafile")
    parser.add_argument("--save", help="write the store to this JSON file after every change")
    args = parser.parse_args()
    with open(args.datafile, encoding="utf-8") as f:
        Handler.store = Store(json.load(f), args.save)
    Handler.store.save()
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    print("listening on http://127.0.0.1:%d" % server.server_address[1], flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    main()
