#!/usr/bin/env python3
"""STAND-IN for the licence server (LicenseService.FtpServer, an FTP server that cannot be had here).

It speaks just enough FTP to refuse: greets, asks for the password after USER, and answers
530 to every login and every other command, so no licence can ever be fetched from it.
Each command it receives is printed (the password hidden).

    python3 stubs/licence_ftp.py PORT      # listens on 127.0.0.1:PORT until stopped
"""
import socketserver
import sys


class Refuse(socketserver.StreamRequestHandler):
    def handle(self):
        self.reply("220 licence server stand-in")
        for raw in self.rfile:
            line = raw.decode("utf-8", "replace").strip()
            cmd = line.split(" ", 1)[0].upper()
            print("PASS ****" if cmd == "PASS" else line, flush=True)
            if cmd == "USER":
                self.reply("331 Password required")
            elif cmd == "QUIT":
                self.reply("221 Bye")
                return
            else:
                self.reply("530 Not logged in")

    def reply(self, text):
        self.wfile.write((text + "\r\n").encode("ascii"))


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


if __name__ == "__main__":
    with Server(("127.0.0.1", int(sys.argv[1])), Refuse) as srv:
        srv.serve_forever()
