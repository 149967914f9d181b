-- Part 30: SIM cards, operator groups and communication devices (modems, safety boxes, data loggers).

-- One ID space for all devices, so that CartaoGrupo.DispositivoID names one device.
CREATE SEQUENCE dispositivo_seq;

CREATE TABLE EstadoCartaoSIM (
    EstadoCartaoSIMID serial PRIMARY KEY,
    Status varchar(50) NOT NULL,
    Observacoes text NOT NULL
);

CREATE TABLE CartaoSIM (
    CartaoSIMID serial PRIMARY KEY,
    Numero varchar(9) NOT NULL UNIQUE,
    Nome varchar(100) NOT NULL,
    HasPin boolean NOT NULL DEFAULT false,
    Pin varchar(20),
    EstadoCartaoSIMID integer REFERENCES EstadoCartaoSIM (EstadoCartaoSIMID)
);

CREATE TABLE GrupoOperador (
    GrupoOperadorID serial PRIMARY KEY,
    Description varchar(100) NOT NULL,
    Smsc varchar(30) NOT NULL
);

CREATE TABLE Marca (
    MarcaID serial PRIMARY KEY,
    MarcaValue varchar(100) NOT NULL
);

CREATE TABLE Modem (
    ModemID integer PRIMARY KEY DEFAULT nextval('dispositivo_seq'),
    Designacao varchar(100) NOT NULL,
    MarcaID integer NOT NULL REFERENCES Marca (MarcaID),
    IMEI varchar(15) NOT NULL UNIQUE,
    Baudrate varchar(10) NOT NULL,
    Handler integer NOT NULL
);

CREATE TABLE SafetyBox (
    SafetyBoxID integer PRIMARY KEY DEFAULT nextval('dispositivo_seq'),
    Designacao varchar(100) NOT NULL,
    MarcaID integer NOT NULL REFERENCES Marca (MarcaID),
    Password varchar(50) NOT NULL,
    UnitID varchar(50) NOT NULL,
    ApagarPosicoes boolean NOT NULL DEFAULT false
);

CREATE TABLE DataLogger (
    DataLoggerID integer PRIMARY KEY DEFAULT nextval('dispositivo_seq'),
    Designacao varchar(100) NOT NULL,
    MarcaID integer NOT NULL REFERENCES Marca (MarcaID)
);

-- Which SIM card a device uses for an operator group. DispositivoID is a ModemID,
-- SafetyBoxID or DataLoggerID (no FK: it may point to any of the three).
CREATE TABLE CartaoGrupo (
    DispositivoID integer NOT NULL,
    GrupoOperadorID integer NOT NULL REFERENCES GrupoOperador (GrupoOperadorID),
    CartaoSIMID integer NOT NULL REFERENCES CartaoSIM (CartaoSIMID),
    PRIMARY KEY (DispositivoID, GrupoOperadorID)
);
