-- Part 20: foreign keys to tables of other parts.
ALTER TABLE ParticipacaoProva ADD FOREIGN KEY (VeiculoID) REFERENCES Veiculo (VeiculoID);
ALTER TABLE ParticipacaoProva ADD FOREIGN KEY (PilotoID) REFERENCES Piloto (PilotoID);
ALTER TABLE ParticipacaoProva ADD FOREIGN KEY (SafetyBoxID) REFERENCES SafetyBox (SafetyBoxID);
ALTER TABLE ParticipacaoProva ADD FOREIGN KEY (DataLoggerID) REFERENCES DataLogger (DataLoggerID);
ALTER TABLE ConfigModem ADD FOREIGN KEY (ModemID) REFERENCES Modem (ModemID);
ALTER TABLE LimitacaoRota ADD FOREIGN KEY (VeiculoID) REFERENCES Veiculo (VeiculoID);
