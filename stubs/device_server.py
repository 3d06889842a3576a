#!/usr/bin/env python3
"""Stand-in for the device-management server (RspUrl) that RaltaVik polls; the real one is not
available here. Plain JSON over HTTP on 127.0.0.1: POST /<call> with a JSON body, answer
{"code": ..., "data": {...}}. Devices come from a table (devices.json beside this file, or the
path given as the second argument), re-read on each request so that a device's state can be
changed while the service runs.

usage: device_server.py [port=8765] [table=devices.json]"""
import json
import os
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 8765
TABLE = sys.argv[2] if len(sys.argv) > 2 else os.path.join(os.path.dirname(os.path.abspath(__file__)), "devices.json")


def answer(call, body, table):
    devices = table["devices"]
    if call == "getLatestVersion":
        return 1, {"versionName": table["versionName"]}
    if call == "getDeviceStatus":
        device = devices.get(body.get("CDKey"))
        if device is None:
            return 5035, {}  # unknown device: the RD must not run
        data = {key: device[key] for key in ("Cookie", "rspId", "deviceId", "name") if key in device}
        return device["state"], data
    if call == "getAppConfig":
        device = devices.get(body.get("CDKey"))
        if device is None:
            return 0, {}
        return 1, dict(table["appConfig"], deviceId=device["deviceId"])
    if call == "updateDeviceLocation":
        device = next((d for d in devices.values() if d["deviceId"] == body.get("deviceId")), None)
        if device is None:
            return -1000, {}  # unknown deviceId: the client fetches its state again
        data = {"versionName": table["versionName"]}
        if "orient" in device:
            data["orient"] = device["orient"]
        return 1, data
    return 0, {}


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        call = self.path.strip("/")
        body = json.loads(self.rfile.read(int(self.headers.get("Content-Length", 0))) or b"{}")
        with open(TABLE, encoding="utf-8") as f:
            table = json.load(f)
        code, data = answer(call, body, table)
        print(f"{call} {json.dumps(body)} -> {code}", flush=True)  # keeps each request, reports included
        out = json.dumps({"code": code, "data": data}).encode()
        self.send_response(200)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(out)))
        self.end_headers()
        self.wfile.write(out)

    def log_message(self, format, *args):
        pass


if __name__ == "__main__":
    print(f"device server on 127.0.0.1:{PORT}, table {TABLE}", flush=True)
    ThreadingHTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
