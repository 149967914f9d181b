-- Part 20: races (Provas), their stages, states, participations and race configuration.

CREATE TABLE EstadoEtapaProva (
    EstadoEtapaProvaID serial PRIMARY KEY,
    Estado varchar(50) NOT NULL
);

CREATE TABLE EstadoParticipacao (
    EstadoParticipacaoID serial PRIMARY KEY,
    Estado varchar(50) NOT NULL
);

CREATE TABLE ModoFuncionamento (
    ModoFuncionamentoID serial PRIMARY KEY,
    Modo varchar(50) NOT NULL
);

CREATE TABLE Organizador (
    OrganizadorID serial PRIMARY KEY,
    Nome varchar(100) NOT NULL
);

CREATE TABLE Indicativo (
    IndicativoID serial PRIMARY KEY,
    Codigo varchar(10) NOT NULL,
    Pais varchar(100) NOT NULL
);

CREATE TABLE Prova (
    ProvaID serial PRIMARY KEY,
    Nome varchar(100) NOT NULL,
    Localizacao varchar(100) NOT NULL,
    EstadoEtapaProvaID integer REFERENCES EstadoEtapaProva (EstadoEtapaProvaID)
);

CREATE TABLE Etapa (
    EtapaID serial PRIMARY KEY,
    ProvaID integer NOT NULL REFERENCES Prova (ProvaID),
    Nome varchar(100) NOT NULL,
    EstadoEtapaProvaID integer REFERENCES EstadoEtapaProva (EstadoEtapaProvaID),
    Virtual boolean NOT NULL DEFAULT false
);

-- A vehicle takes part in a race once.
CREATE TABLE ParticipacaoProva (
    ProvaID integer NOT NULL REFERENCES Prova (ProvaID),
    VeiculoID integer NOT NULL,
    PilotoID integer,
    SafetyBoxID integer,
    DataLoggerID integer,
    EstadoParticipacaoID integer REFERENCES EstadoParticipacao (EstadoParticipacaoID),
    PRIMARY KEY (ProvaID, VeiculoID)
);

-- A modem configured for a race.
CREATE TABLE ConfigModem (
    ProvaID integer NOT NULL REFERENCES Prova (ProvaID),
    ModemID integer NOT NULL,
    PRIMARY KEY (ProvaID, ModemID)
);

CREATE TABLE ConfigSB (
    ConfigSBID serial PRIMARY KEY,
    ProvaID integer REFERENCES Prova (ProvaID)
);

CREATE TABLE ConfigSBDetalhe (
    ConfigSBDetalheID serial PRIMARY KEY,
    ConfigSBID integer REFERENCES ConfigSB (ConfigSBID)
);

CREATE TABLE FuncaoProva (
    FuncaoProvaID serial PRIMARY KEY,
    ProvaID integer REFERENCES Prova (ProvaID)
);

CREATE TABLE LimitacaoRota (
    LimitacaoRotaID serial PRIMARY KEY,
    ProvaID integer REFERENCES Prova (ProvaID),
    EtapaID integer REFERENCES Etapa (EtapaID),
    VeiculoID integer
);

-- Fixed rows named by EstadoEtapaProvaEnum.
INSERT INTO EstadoEtapaProva (EstadoEtapaProvaID, Estado) VALUES (1, 'Em curso');
SELECT setval('estadoetapaprova_estadoetapaprovaid_seq', 1);
