#!/usr/bin/env python3
"""Stand-in for the Fulltrack web API, as FulltrackService calls it (stub, not the real service).

Serves the records of a JSON data file on 127.0.0.1 to GET requests that carry the "apikey" and
"secretkey" headers given at start, as {"status", "message", "data"}. Contacts are those of the
client named by the "id" parameter.

    python3 stubs/fulltrack.py --dados Tests/dados/fulltrack.json --porta 8083 --apikey KEY --secretkey SECRET
"""
import argparse
import json
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse

# route: entry of the data file
ROTAS = {
    '/clients/all': 'clientes',
    '/vehicles/all': 'veiculos',
    '/trackers/all': 'rastreadores',
    '/contacts/single/id/': 'contatos',
    '/vehicles/manufacturer': 'fabricantes',
    '/vehicles/types': 'tipos_veiculo',
    '/trackers/products': 'modelos_rastreador',
}


class Fulltrack(BaseHTTPRequestHandler):
    def responder(self, codigo, status, mensagem, dados):
        corpo = json.dumps({'status': status, 'message': mensagem, 'data': dados}, ensure_ascii=False).encode()
        self.send_response(codigo)
        self.send_header('Content-Type', 'application/json; charset=utf-8')
        self.send_header('Content-Length', str(len(corpo)))
        self.end_headers()
        self.wfile.write(corpo)

    def do_GET(self):
        url = urlparse(self.path)
        if self.headers.get('apikey') != self.server.apikey or self.headers.get('secretkey') != self.server.secretkey:
            return self.responder(401, False, 'Invalid apikey or secretkey', [])
        if url.path not in ROTAS:
            return self.responder(404, False, 'Route not found', [])
        dados = self.server.dados.get(ROTAS[url.path], [])
        if url.path == '/contacts/single/id/':
            cliente = parse_qs(url.query).get('id', [''])[-1]
            dados = [c for c in dados if str(c.get('ras_ucc_id_cliente')) == cliente]
            if not dados:
                return self.responder(200, False, 'No contacts found', [])
        self.responder(200, True, '', dados)


def main():
    argumentos = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    argumentos.add_argument('--dados', required=True)
    argumentos.add_argument('--porta', type=int, default=8083)
    argumentos.add_argument('--apikey', required=True)
    argumentos.add_argument('--secretkey', required=True)
    a = argumentos.parse_args()
    servidor = ThreadingHTTPServer(('127.0.0.1', a.porta), Fulltrack)
    with open(a.dados, encoding='utf-8') as arquivo:
        servidor.dados = json.load(arquivo)
    servidor.apikey, servidor.secretkey = a.apikey, a.secretkey
    servidor.serve_forever()


if __name__ == '__main__':
    main()
