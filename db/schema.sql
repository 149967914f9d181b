-- Drivers, teams, vehicles, staff, contacts, banks, cheques, deposits.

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

-- Races (Provas), their stages, states, participations and race configuration.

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

-- SIM cards, operator groups and communication devices (modems, safety boxes, data loggers).

-- One ID space for all devices, so that CartaoGrupo.DispositivoID names one device.
CREATE SEQUENCE dispositivo_seq;

CREATE TABLE EstadoCartaoSIM (
    EstadoCartaoSIMID serial PRIMARY KEY,
    Status varchar(50) NOT NULL,
    Observacoes text NOT NULL
);

CREATE TABLE CartaoSIM (
    CartaoSIMID serial PRIMARY KEY,
    Numero varchar(9) NOT NULL,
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
    IMEI varchar(15) NOT NULL,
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

-- Protocols, commands, parameters, alerts and configuration lists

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

-- Routes (Rotas): reference route, GPS/raw/SMS positions, checkpoints,
-- image groups, radar zones and infringements.

-- Reference route of a stage, in position order.
CREATE TABLE Rota (
    RotaID serial PRIMARY KEY,
    ProvaID integer NOT NULL,
    EtapaID integer NOT NULL,
    Posicao integer
);

-- GPS positions sent by a vehicle's safety box.
CREATE TABLE RotaGPS (
    RotaGPSID serial PRIMARY KEY,
    ProvaID integer NOT NULL,
    EtapaID integer NOT NULL,
    VeiculoID integer NOT NULL,
    SafetyBoxID integer NOT NULL,
    LogComunicacaoID integer,
    Data timestamp NOT NULL,
    Latitude double precision,
    Longitude double precision,
    Velocidade integer,
    Rumo integer,
    Altitude double precision,
    Satelites integer,
    Inputs integer,
    Outputs integer,
    CustomInput_1 integer,
    CustomInput_2 integer,
    Cobertura boolean,
    Sensores integer
);

-- Raw positions of a race; SafetyID is the safety box (a SafetyBoxID).
CREATE TABLE RotaRaw (
    RotaRawID serial PRIMARY KEY,
    ProvaID integer NOT NULL,
    SafetyID integer NOT NULL,
    Data timestamp NOT NULL,
    Latitude double precision,
    Longitude double precision,
    Rumo integer,
    Sensores integer,
    Cobertura boolean
);

-- Positions received by SMS.
CREATE TABLE RotaSMS (
    RotaSMSID serial PRIMARY KEY,
    ProvaID integer NOT NULL,
    EtapaID integer NOT NULL,
    VeiculoID integer NOT NULL,
    Data timestamp
);

-- Simulated SMS positions: rows of the RotaSMS entity, so the key keeps its name RotaSMSID.
CREATE TABLE RotaSMSSimul (
    RotaSMSID serial PRIMARY KEY,
    ProvaID integer,
    EtapaID integer,
    VeiculoID integer NOT NULL,
    Data timestamp
);

-- Checkpoints of a stage.
CREATE TABLE Marco (
    MarcoID serial PRIMARY KEY,
    ProvaID integer NOT NULL,
    EtapaID integer NOT NULL
);

-- Image groups.
CREATE TABLE GrupoImagem (
    GrupoImagemID serial PRIMARY KEY
);

-- Kinds of infringement.
CREATE TABLE TipoInfraccao (
    TipoInfraccaoID serial PRIMARY KEY
);

-- Radar zones: the route positions from PosicaoInicial to PosicaoFinal.
CREATE TABLE ZonaRadar (
    ZonaRadarID serial PRIMARY KEY,
    ProvaID integer NOT NULL,
    EtapaID integer NOT NULL,
    PosicaoInicial integer,
    PosicaoFinal integer
);

-- Infringements of a vehicle, by type and radar zone.
CREATE TABLE Infraccao (
    InfraccaoID serial PRIMARY KEY,
    ProvaID integer NOT NULL,
    EtapaID integer NOT NULL,
    VeiculoID integer NOT NULL,
    TipoInfraccaoID integer NOT NULL REFERENCES TipoInfraccao (TipoInfraccaoID),
    ZonaRadarID integer REFERENCES ZonaRadar (ZonaRadarID)
);

-- Pending queues, communication log, received alerts, stop incidents.

-- One item of a race's pending queue; Fila names the queue (SRODL.FilaPendente).
CREATE TABLE Pendente (
    PendenteID serial PRIMARY KEY,
    ProvaID integer NOT NULL,
    Fila varchar(10) NOT NULL
);

-- Communication log of a race stage; the command type comes from Comando.TipoComando.
CREATE TABLE LogComunicacao (
    LogComunicacaoID serial PRIMARY KEY,
    ProvaID integer NOT NULL,
    EtapaID integer NOT NULL,
    VeiculoID integer,
    ComandoID integer,
    Sucesso boolean
);

-- Alerts received from vehicles, written by the communication side; latest = highest ID.
CREATE TABLE AlertaRecebido (
    AlertaRecebidoID serial PRIMARY KEY,
    ProvaID integer,
    EtapaID integer,
    VeiculoID integer
);

-- Stop incidents of a race stage.
CREATE TABLE AnomaliaParagem (
    AnomaliaParagemID serial PRIMARY KEY,
    ProvaID integer NOT NULL,
    EtapaID integer NOT NULL
);

-- Foreign keys across the sections above, added once every table exists.
-- Cheques and deposits.
ALTER TABLE Cheque ADD FOREIGN KEY (ProvaID) REFERENCES Prova (ProvaID);
ALTER TABLE Caucao ADD FOREIGN KEY (ProvaID) REFERENCES Prova (ProvaID);

-- Participations, modem configurations and route limits.
ALTER TABLE ParticipacaoProva ADD FOREIGN KEY (VeiculoID) REFERENCES Veiculo (VeiculoID);
ALTER TABLE ParticipacaoProva ADD FOREIGN KEY (PilotoID) REFERENCES Piloto (PilotoID);
ALTER TABLE ParticipacaoProva ADD FOREIGN KEY (SafetyBoxID) REFERENCES SafetyBox (SafetyBoxID);
ALTER TABLE ParticipacaoProva ADD FOREIGN KEY (DataLoggerID) REFERENCES DataLogger (DataLoggerID);
ALTER TABLE ConfigModem ADD FOREIGN KEY (ModemID) REFERENCES Modem (ModemID);
ALTER TABLE LimitacaoRota ADD FOREIGN KEY (VeiculoID) REFERENCES Veiculo (VeiculoID);

-- Alerts and configuration lists.
ALTER TABLE AlertasProva ADD FOREIGN KEY (ProvaID) REFERENCES Prova (ProvaID);
ALTER TABLE AlertasProva ADD FOREIGN KEY (VeiculoID) REFERENCES Veiculo (VeiculoID);
ALTER TABLE ListaConfiguracoes ADD FOREIGN KEY (GrupoOperadorID) REFERENCES GrupoOperador (GrupoOperadorID);

-- Routes.
ALTER TABLE Rota ADD FOREIGN KEY (ProvaID) REFERENCES Prova (ProvaID);
ALTER TABLE Rota ADD FOREIGN KEY (EtapaID) REFERENCES Etapa (EtapaID);

ALTER TABLE RotaGPS ADD FOREIGN KEY (ProvaID) REFERENCES Prova (ProvaID);
ALTER TABLE RotaGPS ADD FOREIGN KEY (EtapaID) REFERENCES Etapa (EtapaID);
ALTER TABLE RotaGPS ADD FOREIGN KEY (VeiculoID) REFERENCES Veiculo (VeiculoID);
ALTER TABLE RotaGPS ADD FOREIGN KEY (SafetyBoxID) REFERENCES SafetyBox (SafetyBoxID);
ALTER TABLE RotaGPS ADD FOREIGN KEY (LogComunicacaoID) REFERENCES LogComunicacao (LogComunicacaoID);

ALTER TABLE RotaRaw ADD FOREIGN KEY (ProvaID) REFERENCES Prova (ProvaID);
ALTER TABLE RotaRaw ADD FOREIGN KEY (SafetyID) REFERENCES SafetyBox (SafetyBoxID);

ALTER TABLE RotaSMS ADD FOREIGN KEY (ProvaID) REFERENCES Prova (ProvaID);
ALTER TABLE RotaSMS ADD FOREIGN KEY (EtapaID) REFERENCES Etapa (EtapaID);
ALTER TABLE RotaSMS ADD FOREIGN KEY (VeiculoID) REFERENCES Veiculo (VeiculoID);

ALTER TABLE Marco ADD FOREIGN KEY (ProvaID) REFERENCES Prova (ProvaID);
ALTER TABLE Marco ADD FOREIGN KEY (EtapaID) REFERENCES Etapa (EtapaID);

ALTER TABLE ZonaRadar ADD FOREIGN KEY (ProvaID) REFERENCES Prova (ProvaID);
ALTER TABLE ZonaRadar ADD FOREIGN KEY (EtapaID) REFERENCES Etapa (EtapaID);

ALTER TABLE Infraccao ADD FOREIGN KEY (ProvaID) REFERENCES Prova (ProvaID);
ALTER TABLE Infraccao ADD FOREIGN KEY (EtapaID) REFERENCES Etapa (EtapaID);
ALTER TABLE Infraccao ADD FOREIGN KEY (VeiculoID) REFERENCES Veiculo (VeiculoID);

-- Pending queues, communication log, received alerts and stop incidents.
ALTER TABLE Pendente ADD FOREIGN KEY (ProvaID) REFERENCES Prova (ProvaID);
ALTER TABLE LogComunicacao ADD FOREIGN KEY (ProvaID) REFERENCES Prova (ProvaID);
ALTER TABLE LogComunicacao ADD FOREIGN KEY (EtapaID) REFERENCES Etapa (EtapaID);
ALTER TABLE LogComunicacao ADD FOREIGN KEY (VeiculoID) REFERENCES Veiculo (VeiculoID);
ALTER TABLE LogComunicacao ADD FOREIGN KEY (ComandoID) REFERENCES Comando (ComandoID);
ALTER TABLE AlertaRecebido ADD FOREIGN KEY (ProvaID) REFERENCES Prova (ProvaID);
ALTER TABLE AlertaRecebido ADD FOREIGN KEY (EtapaID) REFERENCES Etapa (EtapaID);
ALTER TABLE AlertaRecebido ADD FOREIGN KEY (VeiculoID) REFERENCES Veiculo (VeiculoID);
ALTER TABLE AnomaliaParagem ADD FOREIGN KEY (ProvaID) REFERENCES Prova (ProvaID);
ALTER TABLE AnomaliaParagem ADD FOREIGN KEY (EtapaID) REFERENCES Etapa (EtapaID);

