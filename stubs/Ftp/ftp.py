# Stand-in for the document-exchange FTP server (Utils.FTPutils, XMLDocExchange): Debian's pyftpdlib on 127.0.0.1,
# with the accounts the program logs in with (App.config's FTP_*_USER and FTP_*_PASSWORD); what is uploaded is kept under the data folder.
import os
import sys
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer

port = int(os.environ.get("STUB_FTP_PORT", "2121"))
data = os.path.join(os.environ.get("STUB_SERVERS_DATA", os.path.join(os.environ.get("TMPDIR", "/tmp"), "almenix-servers")), "ftp")
os.makedirs(data, exist_ok=True)
authorizer = DummyAuthorizer()
for user, password in [("upload@files.example", "FTP_PASSWORD_PLACEHOLDER"),
                       ("exchange@files.example", "<FTP_EXCHANGE_PASSWORD>"),
                       ("import@files.example", "<FTP_IMPORT_PASSWORD>")]:
    authorizer.add_user(user, password, data, perm="elradfmw")
handler = FTPHandler
handler.authorizer = authorizer
handler.passive_ports = range(60000, 60100)
server = FTPServer(("127.0.0.1", port), handler)
server.serve_forever()
