-- Part 40: protocols, commands, parameters, alerts and configuration lists

CREATE TABLE Protocolo (
    ProtocoloID serial PRIMARY KEY,
    Designacao varchar(100) NOT NULL,
    Handler integer NOT NULL
);

-- TipoComandoEnum names no fixed row yet
CREATE TABLE TipoComando (
    TipoComandoID serial PRIMARY KEY,
    Designacao varchar(100) NOT NULL
);

CREATE TABLE Comando (
    ComandoID serial PRIMARY KEY,
    ProtocoloID integer REFERENCES Protocolo (ProtocoloID),
    Designacao varchar(100) NOT NULL,
    CommandSTR varchar(255) NOT NULL,
    TipoComando integer NOT NULL REFERENCES TipoComando (TipoComandoID)
);

CREATE TABLE Parametro (
    ParametroID serial PRIMARY KEY,
    ProtocoloID integer REFERENCES Protocolo (ProtocoloID),
    ComandoID integer REFERENCES Comando (ComandoID),
    Nome varchar(100) NOT NULL,
    TipoDados integer NOT NULL
);

-- alert definitions of a protocol, keyed by their value
CREATE TABLE Alertas (
    ProtocoloID integer NOT NULL REFERENCES Protocolo (ProtocoloID),
    Valor varchar(50) NOT NULL,
    PRIMARY KEY (ProtocoloID, Valor)
);

-- alerts set up per race and vehicle (safety box)
CREATE TABLE AlertasProva (
    ProvaID integer NOT NULL,
    VeiculoID integer NOT NULL,
    Valor varchar(50) NOT NULL,
    PRIMARY KEY (ProvaID, VeiculoID, Valor)
);

CREATE TABLE ListaConfiguracoes (
    ListaID serial PRIMARY KEY,
    ProtocoloID integer REFERENCES Protocolo (ProtocoloID),
    GrupoOperadorID integer
);

CREATE TABLE ConfiguracaoComando (
    ListaID integer NOT NULL REFERENCES ListaConfiguracoes (ListaID),
    ProtocoloID integer NOT NULL REFERENCES Protocolo (ProtocoloID),
    ComandoID integer NOT NULL REFERENCES Comando (ComandoID),
    PRIMARY KEY (ListaID, ProtocoloID, ComandoID)
);

CREATE TABLE ConfiguracaoParametro (
    ListaID integer NOT NULL,
    ComandoID integer NOT NULL,
    ProtocoloID integer NOT NULL,
    ParametroID integer NOT NULL REFERENCES Parametro (ParametroID),
    PRIMARY KEY (ListaID, ComandoID, ProtocoloID, ParametroID),
    FOREIGN KEY (ListaID, ProtocoloID, ComandoID)
        REFERENCES ConfiguracaoComando (ListaID, ProtocoloID, ComandoID)
);
