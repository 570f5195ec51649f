CREATE TABLE IF NOT EXISTS Funcionario (
    CodFunc INT AUTO_INCREMENT PRIMARY KEY,
    CodEmpr INT NOT NULL,
    NomeFunc VARCHAR(100),
    Usuario VARCHAR(50),
    Senha VARCHAR(50),
    Imei VARCHAR(50)
);

CREATE TABLE IF NOT EXISTS CondicaoPagamento (
    CodCondPgto INT AUTO_INCREMENT PRIMARY KEY,
    CodEmpr INT NOT NULL,
    DescCondPgto VARCHAR(100),
    FlagAtivoCondPgto TINYINT(1) NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS Cliente (
    CodCli INT AUTO_INCREMENT PRIMARY KEY,
    CodEmpr INT NOT NULL,
    RazaoCli VARCHAR(100) NOT NULL,
    NReduzCli VARCHAR(100),
    CodCondPgto INT,
    CodVend1 INT,
    DDDTel1Cli VARCHAR(5),
    Tel1Cli VARCHAR(20),
    CGCCPFCli VARCHAR(20),
    LogrEnd VARCHAR(100),
    NumEnd VARCHAR(10),
    ComplEnd VARCHAR(50),
    BairroEnd VARCHAR(50),
    CidadeEnd VARCHAR(50),
    CodUF VARCHAR(2),
    CEP VARCHAR(10),
    TipoCli VARCHAR(10),
    ObsCli VARCHAR(255),
    IECli VARCHAR(20),
    EmailNFeCli VARCHAR(100),
    NumApp VARCHAR(20),
    FlagAtivoCli INT NOT NULL DEFAULT 1,
    DtHrCadCli DATETIME
);

CREATE TABLE IF NOT EXISTS Transportadora (
    CodTransp INT AUTO_INCREMENT PRIMARY KEY,
    CodEmpr INT NOT NULL,
    NomeTransp VARCHAR(100)
);

CREATE TABLE IF NOT EXISTS CategoriaProduto (
    CodCatProd INT AUTO_INCREMENT PRIMARY KEY,
    CodEmpr INT NOT NULL,
    DescCatProd VARCHAR(100)
);

CREATE TABLE IF NOT EXISTS Produto (
    CodProd INT AUTO_INCREMENT PRIMARY KEY,
    CodEmpr INT NOT NULL,
    CodCatProd INT,
    DescProd VARCHAR(100)
);

CREATE TABLE IF NOT EXISTS Almoxarifado (
    CodAlm INT AUTO_INCREMENT PRIMARY KEY,
    CodEmpr INT NOT NULL,
    DescAlm VARCHAR(100)
);

CREATE TABLE IF NOT EXISTS TabelaPreco (
    CodEmpr INT NOT NULL,
    CodCli INT NOT NULL,
    CodProd INT NOT NULL,
    PrecoProd DOUBLE NOT NULL,
    PRIMARY KEY (CodEmpr, CodCli, CodProd)
);

CREATE TABLE IF NOT EXISTS Estoque (
    CodEmpr INT NOT NULL,
    CodProd INT NOT NULL,
    SaldoEstoque DOUBLE NOT NULL DEFAULT 0,
    PRIMARY KEY (CodEmpr, CodProd)
);

CREATE TABLE IF NOT EXISTS PedidoVenda (
    CodPed INT AUTO_INCREMENT PRIMARY KEY,
    CodEmpr INT NOT NULL,
    NumPedApp INT,
    CodCli INT NOT NULL,
    CodCondPgto INT,
    DtHrEntregPed DATETIME,
    CodVend1 INT,
    CodFuncCadPed INT,
    SubTotalPed DOUBLE,
    TotalPed DOUBLE,
    VFretPed DOUBLE,
    ValOutrasDesp DOUBLE,
    CodTransp INT,
    ObsInterna VARCHAR(255),
    Imei VARCHAR(50),
    CodStatus INT,
    DtHrCadPed DATETIME,
    DtHrAtualizaPed DATETIME
);

CREATE TABLE IF NOT EXISTS PedidoVendaItem (
    CodPedItem INT AUTO_INCREMENT PRIMARY KEY,
    CodPed INT NOT NULL,
    CodProd INT NOT NULL,
    CodAlmSaida INT,
    QtdItem DOUBLE NOT NULL,
    PrecoItem DOUBLE,
    SubTotalItem DOUBLE,
    TotalItem DOUBLE,
    NumPedApp INT,
    Imei VARCHAR(50),
    CodVend1 INT,
    DtHrAtualizaItem DATETIME
);
