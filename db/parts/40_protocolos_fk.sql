-- Part 40: foreign keys to other parts' tables
ALTER TABLE AlertasProva ADD FOREIGN KEY (ProvaID) REFERENCES Prova (ProvaID);
ALTER TABLE AlertasProva ADD FOREIGN KEY (VeiculoID) REFERENCES Veiculo (VeiculoID);
ALTER TABLE ListaConfiguracoes ADD FOREIGN KEY (GrupoOperadorID) REFERENCES GrupoOperador (GrupoOperadorID);
