#!/usr/bin/env python3
"""Stand-in for the review service at www.review-service.example:82 that viewReport's online
reviews report reads. GET /api/get_comments/<shop id>/?count=N answers with up to N reviews of
that shop, read from the JSON data file given on the command line ({"<shop id>": [{"username":
..., "kouwei": ..., "huanjing": ..., "fuwu": ..., "pinglun": ..., "shijian": ...}, ...]}), as
<response><resource>...</resource></response>; a shop with no reviews gets an empty <response/>.
Usage: review_service.py DATA_FILE [PORT]"""
import json
import re
import sys
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

FIELDS = ("username", "kouwei", "huanjing", "fuwu", "pinglun", "shijian")


def comments(data, shop_id, count):
    root = ET.Element("response")
    for review in data.get(shop_id, [])[:count]:
        resource = ET.SubElement(root, "resource")
        for field in FIELDS:
            ET.SubElement(resource, field).text = str(review.get(field, ""))
    return ET.tostring(root, encoding="utf-8", xml_declaration=True)


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        match = re.fullmatch(r"/api/get_comments/([^/]+)/?", url.path)
        if not match:
            self.send_error(404)
            return
        count = int(parse_qs(url.query).get("count", ["100"])[0])
        with open(sys.argv[1], encoding="utf-8") as f:
            body = comments(json.load(f), match.group(1), count)
        self.send_response(200)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == "__main__":
    port = int(sys.argv[2]) if len(sys.argv) > 2 else 82
    ThreadingHTTPServer(("0.0.0.0", port), Handler).serve_forever()
