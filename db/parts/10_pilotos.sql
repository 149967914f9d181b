-- Part 10: drivers, teams, vehicles, staff, contacts, banks, cheques, deposits.

-- Shared ID sequence of persons (Piloto, Funcionario), so Contacto.PessoaID names one person.
CREATE SEQUENCE pessoa_seq;

CREATE TABLE Categoria (
    CategoriaID serial PRIMARY KEY,
    Descricao varchar(100) NOT NULL
);

CREATE TABLE MarcaVeiculo (
    MarcaVeiculoID serial PRIMARY KEY,
    MarcaValue varchar(100) NOT NULL
);

CREATE TABLE Equipa (
    EquipaID serial PRIMARY KEY,
    Empresa varchar(200) NOT NULL,
    Nome varchar(200) NOT NULL
);

-- Categoria and Marca hold the IDs of a Categoria and a MarcaVeiculo.
CREATE TABLE Veiculo (
    VeiculoID serial PRIMARY KEY,
    Categoria integer NOT NULL REFERENCES Categoria (CategoriaID),
    Marca integer NOT NULL REFERENCES MarcaVeiculo (MarcaVeiculoID)
);

CREATE TABLE Piloto (
    PilotoID integer PRIMARY KEY DEFAULT nextval('pessoa_seq'),
    Nome varchar(200) NOT NULL
);

CREATE TABLE Funcao (
    FuncaoID serial PRIMARY KEY,
    FuncaoDescr varchar(100) NOT NULL,
    NivelAcesso integer NOT NULL
);

CREATE TABLE Funcionario (
    FuncionarioID integer PRIMARY KEY DEFAULT nextval('pessoa_seq'),
    Nome varchar(200) NOT NULL
);

CREATE TABLE TipoContacto (
    TipoContactoID serial PRIMARY KEY,
    Designacao varchar(100) NOT NULL
);

-- PessoaID is a PilotoID or a FuncionarioID (no FK).
CREATE TABLE Contacto (
    ContactoID serial PRIMARY KEY,
    PessoaID integer,
    Valor varchar(200) NOT NULL
);

CREATE TABLE Banco (
    BancoID serial PRIMARY KEY,
    Nome varchar(200) NOT NULL
);

CREATE TABLE Cheque (
    ChequeID serial PRIMARY KEY,
    ProvaID integer,
    Data timestamp
);

-- A deposit of the participation (ProvaID, VeiculoID), paid with a cheque.
CREATE TABLE Caucao (
    CaucaoID serial PRIMARY KEY,
    ProvaID integer,
    VeiculoID integer REFERENCES Veiculo (VeiculoID),
    ChequeID integer REFERENCES Cheque (ChequeID)
);
