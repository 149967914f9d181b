-- Part 60 (misc): pending queues, communication log, received alerts, stop incidents.

-- One item of a race's pending queue; Fila names the queue. Pop takes the lowest ID first.
CREATE TABLE Pendente (
    PendenteID serial PRIMARY KEY,
    ProvaID integer NOT NULL,
    Fila varchar(10) CHECK (Fila IN ('Voz', 'Dados', 'Rotas', 'GPRS'))
);
CREATE INDEX pendente_prova_fila_idx ON Pendente (ProvaID, Fila, PendenteID);

-- Communication log of a race stage; the command type comes from Comando.TipoComandoID.
CREATE TABLE LogComunicacao (
    LogComunicacaoID serial PRIMARY KEY,
    ProvaID integer NOT NULL,
    EtapaID integer NOT NULL,
    VeiculoID integer,
    ComandoID integer,
    Sucesso boolean
);
CREATE INDEX logcomunicacao_prova_etapa_idx ON LogComunicacao (ProvaID, EtapaID, LogComunicacaoID);

-- Alerts received from vehicles, written by the communication side; latest = highest ID.
CREATE TABLE AlertaRecebido (
    AlertaRecebidoID serial PRIMARY KEY,
    ProvaID integer,
    EtapaID integer,
    VeiculoID integer
);
CREATE INDEX alertarecebido_prova_etapa_idx ON AlertaRecebido (ProvaID, EtapaID, VeiculoID, AlertaRecebidoID);

-- Stop incidents of a race stage.
CREATE TABLE AnomaliaParagem (
    AnomaliaParagemID serial PRIMARY KEY,
    ProvaID integer NOT NULL,
    EtapaID integer NOT NULL
);
