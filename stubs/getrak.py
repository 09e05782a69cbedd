#!/usr/bin/env python3
"""Stand-in for the Getrak web API, as GetrakService calls it (stub, not the real service).

Serves the records of a JSON data file on 127.0.0.1. POST /newkoauth/oauth/token with a Basic
Authorization header issues a bearer token; every GET <recurso>/integracao?sistema=S with that token
answers the records of system S from position "posicao_inicial", "tamanho_bloco" at a time (an
empty list past the end). Trackers are split by "equipamentoAssociado": Y for those whose module a
vehicle carries, N for the rest.

    python3 stubs/getrak.py --dados Tests/dados/getrak.json --porta 8082
"""
import argparse
import json
import secrets
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse

# route: list in the data file
ROTAS = {
    '/clientes/integracao': 'clientes',
    '/subclientes/integracao': 'subclientes',
    '/veiculos/integracao': 'veiculos',
    '/veiculos/suspender/integracao': 'veiculos_desativados',
    '/equipamentos/integracao': 'equipamentos',
    '/veiculos/clientes/integracao': 'veiculos_clientes',
    '/veiculos/subclientes/integracao': 'veiculos_subclientes',
}


class Getrak(BaseHTTPRequestHandler):
    def responder(self, codigo, corpo):
        dados = json.dumps(corpo, ensure_ascii=False).encode()
        self.send_response(codigo)
        self.send_header('Content-Type', 'application/json; charset=utf-8')
        self.send_header('Content-Length', str(len(dados)))
        self.end_headers()
        self.wfile.write(dados)

    def do_POST(self):
        self.rfile.read(int(self.headers.get('Content-Length', 0)))
        if urlparse(self.path).path != '/newkoauth/oauth/token' or not self.headers.get('Authorization', '').startswith('Basic '):
            return self.responder(401, {'error': 'unauthorized'})
        token = secrets.token_hex(16)
        self.server.tokens.add(token)
        self.responder(200, {'access_token': token, 'token_type': 'bearer', 'expires_in': 3600})

    def do_GET(self):
        url = urlparse(self.path)
        consulta = {k: v[-1] for k, v in parse_qs(url.query).items()}
        if self.headers.get('Authorization', '').removeprefix('Bearer ') not in self.server.tokens:
            return self.responder(401, {'error': 'invalid_token'})
        if url.path not in ROTAS:
            return self.responder(404, {'error': 'not_found'})
        registros = [r for r in self.server.dados.get(ROTAS[url.path], []) if r.get('sistema', consulta.get('sistema')) == consulta.get('sistema')]
        if url.path == '/equipamentos/integracao' and 'equipamentoAssociado' in consulta:
            modulos = {str(v.get('modulo')) for v in self.server.dados.get('veiculos', [])}
            associado = consulta['equipamentoAssociado'] == 'Y'
            registros = [r for r in registros if (str(r.get('modulo')) in modulos) == associado]
        inicio, tamanho = int(consulta.get('posicao_inicial', 0)), int(consulta.get('tamanho_bloco', 100))
        self.responder(200, registros[inicio:inicio + tamanho])


def main():
    argumentos = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    argumentos.add_argument('--dados', required=True)
    argumentos.add_argument('--porta', type=int, default=8082)
    a = argumentos.parse_args()
    servidor = ThreadingHTTPServer(('127.0.0.1', a.porta), Getrak)
    with open(a.dados, encoding='utf-8') as arquivo:
        servidor.dados = json.load(arquivo)
    servidor.tokens = set()
    servidor.serve_forever()


if __name__ == '__main__':
    main()
