CREATE TABLE IF NOT EXISTS Tarefa (
    CodTarefa INT AUTO_INCREMENT PRIMARY KEY,
    CodEmpr INT NOT NULL,
    CodFunc INT NOT NULL,
    CodCli INT,
    DescricaoTarefa VARCHAR(255),
    FlagFinalizadaTarefa INT NOT NULL DEFAULT 0,
    DtHrCadTarefa DATETIME,
    DtHrCheckIn DATETIME,
    DtHrCheckOut DATETIME,
    DescricaoServico VARCHAR(255),
    Observacoes VARCHAR(255),
    LatitudeCheckIn VARCHAR(30),
    LongitudeCheckIn VARCHAR(30),
    LatitudeCheckOut VARCHAR(30),
    LongitudeCheckOut VARCHAR(30),
    Distancia DOUBLE
);

CREATE TABLE IF NOT EXISTS AnexoTarefa (
    CodAnexoTarefa INT AUTO_INCREMENT PRIMARY KEY,
    CodTarefa INT NOT NULL,
    CodReembolso INT NOT NULL,
    NomeDocumento VARCHAR(50),
    UrlDoc VARCHAR(255),
    DocBin LONGBLOB
);

CREATE TABLE IF NOT EXISTS TarefaTrajeto (
    CodTarefaTrajeto INT AUTO_INCREMENT PRIMARY KEY,
    CodTarefa INT NOT NULL,
    LogradouroInicial VARCHAR(255),
    LatitudeLogIni VARCHAR(30),
    LongitudeLogIni VARCHAR(30),
    LogradouroFinal VARCHAR(255),
    LatitudeLogFin VARCHAR(30),
    LongitudeLogFin VARCHAR(30),
    Km DOUBLE
);

CREATE TABLE IF NOT EXISTS TipoCliente (
    CodTipoCliente INT AUTO_INCREMENT PRIMARY KEY,
    CodEmpr INT NOT NULL,
    NomeTipoCliente VARCHAR(100),
    FlagAtivoTipoCliente INT NOT NULL DEFAULT 1,
    DtHrCadTipoCliente DATETIME
);

CREATE TABLE IF NOT EXISTS TipoDespesa (
    CodTipoDespesa INT AUTO_INCREMENT PRIMARY KEY,
    CodEmpr INT NOT NULL,
    NomeDespesa VARCHAR(100),
    FlagAtivoTipoDespesa INT NOT NULL DEFAULT 1,
    DtHrCadTipoDespesa DATETIME
);

CREATE TABLE IF NOT EXISTS ReembolsoDespesa (
    CodReembolsoDespesa INT AUTO_INCREMENT PRIMARY KEY,
    CodEmpr INT NOT NULL,
    CodFunc INT NOT NULL,
    CodDespesa INT NOT NULL,
    DtHrCadReembolsoDespesa DATETIME,
    Observacao VARCHAR(255),
    ValorDespesa DOUBLE,
    QtdKm DOUBLE
);

CREATE TABLE IF NOT EXISTS Usuario (
    CodUsu INT AUTO_INCREMENT PRIMARY KEY,
    CodEmpr INT NOT NULL,
    CodFunc INT,
    NomeUsu VARCHAR(100),
    Tel1Func VARCHAR(20),
    LatitudeEnd DOUBLE,
    LongitudeEnd DOUBLE,
    DtHrUltimaAtualizacao DATETIME,
    PorcentagemBateria DOUBLE
);

CREATE TABLE IF NOT EXISTS Cliente (
    CodCli INT AUTO_INCREMENT PRIMARY KEY,
    CodEmpr INT NOT NULL,
    CodFunc INT,
    CGCCPFCli VARCHAR(20),
    RazaoCli VARCHAR(100) NOT NULL,
    NReduzCli VARCHAR(100),
    IECli VARCHAR(20),
    Tel1Cli VARCHAR(20),
    LogrEnd VARCHAR(100),
    ComplEnd VARCHAR(50),
    NumEnd VARCHAR(10),
    BairroEnd VARCHAR(50),
    CidadeEnd VARCHAR(50),
    CodUF VARCHAR(2),
    CEP VARCHAR(10),
    FlagAtivoCli INT NOT NULL DEFAULT 1,
    DtHrCadCli DATETIME,
    LatitudeEnd VARCHAR(30),
    LongitudeEnd VARCHAR(30)
);

CREATE TABLE IF NOT EXISTS HistoricoLocalizacao (
    CodHistoricoLocalizacao INT AUTO_INCREMENT PRIMARY KEY,
    CodEmpr INT NOT NULL,
    CodUsu INT NOT NULL,
    Latitude VARCHAR(30),
    Longitude VARCHAR(30),
    Bateria VARCHAR(10),
    DtHrHistorico DATETIME,
    Endereco VARCHAR(255)
);
