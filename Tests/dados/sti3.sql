-- Sample Sti3 database (MySQL/MariaDB): the tables and columns Sti3_ServiceQueries reads.
DROP DATABASE IF EXISTS sti3;
CREATE DATABASE sti3 CHARACTER SET utf8mb4;
USE sti3;

CREATE TABLE clientes (codigo_cliente INT PRIMARY KEY, nome VARCHAR(100), fantasia VARCHAR(100), cnpj_cpf VARCHAR(20), juridico TINYINT,
  insc_rg VARCHAR(20), logradouro VARCHAR(100), numero VARCHAR(10), bairro VARCHAR(60), cidade VARCHAR(60), uf CHAR(2), cep VARCHAR(9),
  fone VARCHAR(20), celular VARCHAR(20), fax VARCHAR(20), email VARCHAR(100), emailNfe VARCHAR(100), dataCadastro DATE,
  diaVectoMensalidade INT, InicioMensalidade DATE);
CREATE TABLE fornecedores (codigo INT PRIMARY KEY, razao VARCHAR(100), fantasia VARCHAR(100), cnpj VARCHAR(20), endereco VARCHAR(100),
  numero VARCHAR(10), bairro VARCHAR(60), cidade VARCHAR(60), uf CHAR(2), cep VARCHAR(9), fone VARCHAR(20), celular VARCHAR(20),
  fax VARCHAR(20), email VARCHAR(100));
CREATE TABLE compras (codigo INT PRIMARY KEY, codfor INT, dataEmissao DATE, numdocto VARCHAR(20), dataPrevRecto DATE,
  valortotal DECIMAL(12,2), status VARCHAR(20), dadosAdic VARCHAR(200));
CREATE TABLE boletos (idboletos INT PRIMARY KEY, cliente_idCliente INT, `data` DATE, numeroDocumento VARCHAR(20), vencimento DATE,
  valor DECIMAL(12,2), status VARCHAR(20), nossoNumero VARCHAR(20));
CREATE TABLE marcas (codigo INT PRIMARY KEY, descricao VARCHAR(60));
CREATE TABLE produtos (codPro INT PRIMARY KEY, descricao VARCHAR(100), unidade VARCHAR(5), codFabricante VARCHAR(20), codigoCEST VARCHAR(10),
  inativo TINYINT, CodMarca INT);
CREATE TABLE itens_vendas (codProd INT, cst VARCHAR(5), dataemissao DATE, valorAVista DECIMAL(12,4));
CREATE TABLE servicos_cadastro (codigo INT PRIMARY KEY, descricao VARCHAR(100));
CREATE TABLE clientes_mensalidades (codCliente INT, codServico INT, valor DECIMAL(12,2), datainicio DATE);

INSERT INTO clientes VALUES
 (1, 'Transportes Andrade Ltda', 'Andrade Cargas', '12345678000190', 1, '110042001', 'Rua das Acácias', '120', 'Centro', 'Curitiba', 'PR', '80010-000',
  '4133224455', '41999887766', '', 'contato@andrade.com.br', 'nfe@andrade.com.br', '2019-03-14', 10, '2019-04-01'),
 (2, 'Maria Souza', 'Maria Souza', '98765432100', 0, '45123987', 'Av. Brasil', '45', 'Jardim', 'Londrina', 'PR', '86010-100',
  '4332211100', '43988776655', '', 'maria@email.com', '', '2021-07-02', 5, '2021-08-01');
INSERT INTO fornecedores VALUES
 (501, 'Rastreadores do Sul SA', 'RSul', '22333444000155', 'Rua Industrial', '900', 'Distrito', 'Joinville', 'SC', '89200-000', '4734445566', '', '', 'vendas@rsul.com.br');
INSERT INTO compras VALUES
 (7001, 501, '2024-01-10', 'NF-1001', '2024-02-10', 1500.00, 'Liberado', 'Lote de rastreadores'),
 (7002, 501, '2024-03-05', 'NF-1020', '2024-04-05', 820.50, 'Pendente', '');
INSERT INTO boletos VALUES
 (9001, 1, '2024-05-01', '3001-1', '2024-05-10', 250.00, 'pago', '000123'),
 (9002, 1, '2024-06-01', '3001-2', '2024-06-10', 250.00, 'aberto', '000124'),
 (9003, 2, '2024-06-01', '3002', '2024-06-05', 89.90, 'aberto', '000125');
INSERT INTO marcas VALUES (1, 'Suntech'), (2, 'Queclink');
INSERT INTO produtos VALUES (10, 'Rastreador ST310', 'UN', 'ST310U', '0123400', 0, 1), (11, 'Rastreador GV50', 'UN', 'GV50', '', 1, 2);
INSERT INTO itens_vendas VALUES (10, '060', '2024-02-01', 349.9000), (10, '000', '2023-02-01', 300.0000), (11, '020', '2022-01-01', 410.5555);
INSERT INTO servicos_cadastro VALUES (1, 'Monitoramento 24h'), (2, 'Manutenção preventiva');
INSERT INTO clientes_mensalidades VALUES (1, 1, 89.90, '2019-04-01'), (2, 2, 45.00, '2021-08-01');
