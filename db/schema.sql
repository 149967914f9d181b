CREATE TABLE Teste (TesteID serial PRIMARY KEY, Nome varchar(20) NOT NULL, Quando timestamp, Valor integer);
