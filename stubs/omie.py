#!/usr/bin/env python3
"""Stand-in for the Omie web API, as OmieService calls it (stub, not the real service).

Serves the records of a JSON data file on 127.0.0.1: every call is a POST of
{"call", "app_key", "app_secret", "param": [{...}]} to one of the routes below. Lists are paged with
the request's "pagina" and "registros_por_pagina"; an empty result answers Omie's fault
"SOAP-ENV:Client-5113", as OmieService expects.

    python3 stubs/omie.py --dados Tests/dados/omie.json --porta 8081 --app-key KEY --app-secret SECRET
"""
import argparse
import json
import math
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

# route: (call, list in the data file, list in the answer)
ROTAS = {
    '/geral/clientes/': ('ListarClientes', 'clientes', 'clientes_cadastro'),
    '/servicos/contrato/': ('ListarContratos', 'contratos', 'contratoCadastro'),
    '/geral/produtos/': ('ListarProdutos', 'produtos', 'produto_servico_cadastro'),
    '/financas/contapagar/': ('ListarContasPagar', 'contas_pagar', 'conta_pagar_cadastro'),
    '/financas/contareceber/': ('ListarContasReceber', 'contas_receber', 'conta_receber_cadastro'),
    '/financas/pesquisartitulos/': ('PesquisarLancamentos', 'lancamentos', 'titulosEncontrados'),
    '/geral/cenarios/': ('ListarImpostosCenario', 'cenarios', None),
}


class Omie(BaseHTTPRequestHandler):
    def responder(self, codigo, corpo):
        dados = json.dumps(corpo, ensure_ascii=False).encode()
        self.send_response(codigo)
        self.send_header('Content-Type', 'application/json; charset=utf-8')
        self.send_header('Content-Length', str(len(dados)))
        self.end_headers()
        self.wfile.write(dados)

    def falha(self, codigo, texto):
        self.responder(500, {'faultstring': texto, 'faultcode': f'SOAP-ENV:Client-{codigo}'})

    def do_POST(self):
        corpo = json.loads(self.rfile.read(int(self.headers.get('Content-Length', 0))) or b'{}')
        if isinstance(corpo, str):  # a body sent as a JSON string holding the JSON request
            corpo = json.loads(corpo)
        rota = ROTAS.get(self.path)
        if rota is None or corpo.get('call') != rota[0]:
            return self.falha(6, f'Método não encontrado: {corpo.get("call")} em {self.path}')
        if corpo.get('app_key') != self.server.app_key or corpo.get('app_secret') != self.server.app_secret:
            return self.falha(1, 'A chave de acesso não é válida.')
        param = (corpo.get('param') or [{}])[0]
        chamada, origem, destino = rota
        registros = self.server.dados.get(origem, [])

        if chamada == 'ListarImpostosCenario':
            cenario = next((c for c in registros if str(c.get('codigo_cliente_omie')) == str(param.get('codigo_cliente_omie'))
                            and str(c.get('codigo_produto')) == str(param.get('codigo_produto'))), None)
            return self.responder(200, cenario) if cenario else self.falha(5113, 'Não existem registros para a página [1]!')

        if chamada == 'PesquisarLancamentos':
            registros = [t for t in registros if str(t['cabecTitulo'].get('nCodTitulo')) == str(param.get('nCodTitulo'))]
            pagina, por_pagina = 1, max(1, len(registros))
        else:
            pagina, por_pagina = int(param.get('pagina', 1)), int(param.get('registros_por_pagina', 50))
        paginas = max(1, math.ceil(len(registros) / por_pagina))
        trecho = registros[(pagina - 1) * por_pagina:pagina * por_pagina]
        if not trecho:
            return self.falha(5113, f'Não existem registros para a página [{pagina}]!')
        self.responder(200, {'pagina': pagina, 'total_de_paginas': paginas, 'registros': len(trecho),
                             'total_de_registros': len(registros), destino: trecho})


def main():
    argumentos = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    argumentos.add_argument('--dados', required=True)
    argumentos.add_argument('--porta', type=int, default=8081)
    argumentos.add_argument('--app-key', required=True)
    argumentos.add_argument('--app-secret', required=True)
    a = argumentos.parse_args()
    servidor = ThreadingHTTPServer(('127.0.0.1', a.porta), Omie)
    with open(a.dados, encoding='utf-8') as arquivo:
        servidor.dados = json.load(arquivo)
    servidor.app_key, servidor.app_secret = a.app_key, a.app_secret
    servidor.serve_forever()


if __name__ == '__main__':
    main()
