-- Part 10: foreign keys to tables of other parts.
ALTER TABLE Cheque ADD FOREIGN KEY (ProvaID) REFERENCES Prova (ProvaID);
ALTER TABLE Caucao ADD FOREIGN KEY (ProvaID) REFERENCES Prova (ProvaID);
