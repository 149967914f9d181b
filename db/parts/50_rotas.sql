-- Part 50: routes (Rotas): reference route, GPS/raw/SMS positions, checkpoints,
-- image groups, radar zones and infringements.

-- Reference route of a stage, in position order.
CREATE TABLE Rota (
    RotaID serial PRIMARY KEY,
    ProvaID integer NOT NULL,
    EtapaID integer NOT NULL,
    Posicao integer
);
CREATE INDEX rota_prova_etapa_idx ON Rota (ProvaID, EtapaID, Posicao);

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
CREATE INDEX rotagps_veiculo_idx ON RotaGPS (ProvaID, EtapaID, VeiculoID, Data);
CREATE INDEX rotagps_safetybox_idx ON RotaGPS (SafetyBoxID, Data);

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
CREATE INDEX rotaraw_prova_idx ON RotaRaw (ProvaID, SafetyID, Data);

-- Positions received by SMS.
CREATE TABLE RotaSMS (
    RotaSMSID serial PRIMARY KEY,
    ProvaID integer NOT NULL,
    EtapaID integer NOT NULL,
    VeiculoID integer NOT NULL,
    Data timestamp
);
CREATE INDEX rotasms_veiculo_idx ON RotaSMS (ProvaID, EtapaID, VeiculoID, Data);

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
CREATE INDEX infraccao_prova_idx ON Infraccao (ProvaID, EtapaID, ZonaRadarID, VeiculoID);
