-- DB_VELVALIN: the central database that Log, Start and the kiosk share. Tables follow the TB_*
-- entity classes of Start; the procedures are the ones Log (003) and the kiosk's BarcodeService and
-- QRService (005) call. Kept to plain T-SQL (one statement per ';') so that the stand-in in
-- stubs/SqlServer runs this same file.

CREATE TABLE TB_DEVICE (
    iID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    sDevice nvarchar(50) NULL,
    dLastUpdate datetime NULL,
    isPanelView tinyint NOT NULL DEFAULT (0),
    sVersion nvarchar(50) NULL,
    sAnydesk nvarchar(50) NULL,
    sPrinter nvarchar(50) NULL,
    Funny int NOT NULL DEFAULT (0),
    Biometric int NOT NULL DEFAULT (0),
    Phone int NOT NULL DEFAULT (0),
    Popcorn int NOT NULL DEFAULT (0),
    Fotoroll int NOT NULL DEFAULT (0),
    Filmark int NOT NULL DEFAULT (0),
    Postcard int NOT NULL DEFAULT (0),
    AcceptRemain int NOT NULL DEFAULT (0),
    Theme nvarchar(50) NULL,
    Volume int NOT NULL DEFAULT (0),
    WaitingTime int NOT NULL DEFAULT (0),
    AdditionalWaitingTime int NOT NULL DEFAULT (0),
    Mode nvarchar(50) NULL,
    ISO nvarchar(50) NULL,
    ShutterSpeed nvarchar(50) NULL,
    FNumber nvarchar(50) NULL,
    WhiteBalance nvarchar(50) NULL,
    MeteringModes nvarchar(50) NULL,
    ImageFormat nvarchar(50) NULL,
    PictureStyle nvarchar(50) NULL,
    ExpMode nvarchar(50) NULL,
    Sharpness int NOT NULL DEFAULT (0),
    Contrast int NOT NULL DEFAULT (0),
    Saturation int NOT NULL DEFAULT (0),
    Colortone int NOT NULL DEFAULT (0),
    ValidatorActive int NOT NULL DEFAULT (0),
    Currency nvarchar(50) NULL,
    ValidatorCom nvarchar(50) NULL,
    ArduinoCom nvarchar(50) NULL,
    ArduinoActive int NOT NULL DEFAULT (0),
    RaspiActive int NOT NULL DEFAULT (0),
    NoneActive int NOT NULL DEFAULT (0),
    FrontPin int NOT NULL DEFAULT (0),
    FrontOpen int NOT NULL DEFAULT (0),
    FrontClose int NOT NULL DEFAULT (0),
    BackPin int NOT NULL DEFAULT (0),
    BackOpen int NOT NULL DEFAULT (0),
    BackClose int NOT NULL DEFAULT (0),
    TopPin int NOT NULL DEFAULT (0),
    TopOpen int NOT NULL DEFAULT (0),
    TopClose int NOT NULL DEFAULT (0),
    InitPin int NOT NULL DEFAULT (0),
    InitOpen int NOT NULL DEFAULT (0),
    InitClose int NOT NULL DEFAULT (0),
    MaximumPrint int NOT NULL DEFAULT (0),
    PrintX int NOT NULL DEFAULT (0),
    PrintY int NOT NULL DEFAULT (0),
    Funny_1PaperPrice int NOT NULL DEFAULT (0),
    Funny_2PaperPrice int NOT NULL DEFAULT (0),
    Funny_3PaperPrice int NOT NULL DEFAULT (0),
    Funny_AdditionalPrice int NOT NULL DEFAULT (0),
    Funny_Cash int NOT NULL DEFAULT (0),
    Funny_Barcode int NOT NULL DEFAULT (0),
    Funny_CreditCard int NOT NULL DEFAULT (0),
    Funny_Gateway int NOT NULL DEFAULT (0),
    Funny_Freepass int NOT NULL DEFAULT (0),
    Funny_AFMode nvarchar(50) NULL,
    Funny_EvAFMode nvarchar(50) NULL,
    Funny_CaptureTime int NOT NULL DEFAULT (0),
    Funny_Mail int NOT NULL DEFAULT (0),
    Funny_Print int NOT NULL DEFAULT (0),
    Bio_1PaperPrice int NOT NULL DEFAULT (0),
    Bio_2PaperPrice int NOT NULL DEFAULT (0),
    Bio_3PaperPrice int NOT NULL DEFAULT (0),
    Bio_AdditionalPrice int NOT NULL DEFAULT (0),
    Bio_Cash int NOT NULL DEFAULT (0),
    Bio_Barcode int NOT NULL DEFAULT (0),
    Bio_CreditCard int NOT NULL DEFAULT (0),
    Bio_Gateway int NOT NULL DEFAULT (0),
    Bio_Freepass int NOT NULL DEFAULT (0),
    Bio_AFMode nvarchar(50) NULL,
    Bio_EvAFMode nvarchar(50) NULL,
    Bio_CaptureTime int NOT NULL DEFAULT (0),
    Bio_Mail int NOT NULL DEFAULT (0),
    Bio_Print int NOT NULL DEFAULT (0),
    Bio_Decupe int NOT NULL DEFAULT (0),
    Bio_Keyboard int NOT NULL DEFAULT (0),
    Bio_SaveFlash int NOT NULL DEFAULT (0),
    Bio_SaveXML int NOT NULL DEFAULT (0),
    Bio_AddIdentiyPrice int NOT NULL DEFAULT (0),
    Bio_AddVisaPrice int NOT NULL DEFAULT (0),
    Bio_AddPasaportPrice int NOT NULL DEFAULT (0),
    Bio_PrintType int NOT NULL DEFAULT (0),
    Bio_Model nvarchar(50) NULL,
    Phone_1PaperPrice int NOT NULL DEFAULT (0),
    Phone_2PaperPrice int NOT NULL DEFAULT (0),
    Phone_3PaperPrice int NOT NULL DEFAULT (0),
    Phone_AdditionalPrice int NOT NULL DEFAULT (0),
    Phone_Cash int NOT NULL DEFAULT (0),
    Phone_Barcode int NOT NULL DEFAULT (0),
    Phone_CreditCard int NOT NULL DEFAULT (0),
    Phone_Gateway int NOT NULL DEFAULT (0),
    Phone_Freepass int NOT NULL DEFAULT (0),
    Phone_Mail int NOT NULL DEFAULT (0),
    Phone_Print int NOT NULL DEFAULT (0),
    Popcorn_AFMode nvarchar(50) NULL,
    Popcorn_EvAFMode nvarchar(50) NULL,
    Popcorn_CaptureTime int NOT NULL DEFAULT (0),
    Popcorn_Mail int NOT NULL DEFAULT (0),
    Popcorn_Print int NOT NULL DEFAULT (0),
    isRestart int NOT NULL DEFAULT (0),
    isExeRestart int NOT NULL DEFAULT (0),
    Fotoroll_1PaperPrice int NOT NULL DEFAULT (0),
    Fotoroll_2PaperPrice int NOT NULL DEFAULT (0),
    Fotoroll_3PaperPrice int NOT NULL DEFAULT (0),
    Fotoroll_AdditionalPrice int NOT NULL DEFAULT (0),
    Fotoroll_Cash int NOT NULL DEFAULT (0),
    Fotoroll_Barcode int NOT NULL DEFAULT (0),
    Fotoroll_CreditCard int NOT NULL DEFAULT (0),
    Fotoroll_Gateway int NOT NULL DEFAULT (0),
    Fotoroll_Freepass int NOT NULL DEFAULT (0),
    Fotoroll_AFMode nvarchar(50) NULL,
    Fotoroll_EvAFMode nvarchar(50) NULL,
    Fotoroll_CaptureTime int NOT NULL DEFAULT (0),
    Fotoroll_Mail int NOT NULL DEFAULT (0),
    Fotoroll_Print int NOT NULL DEFAULT (0),
    Filmark_1PaperPrice int NOT NULL DEFAULT (0),
    Filmark_2PaperPrice int NOT NULL DEFAULT (0),
    Filmark_3PaperPrice int NOT NULL DEFAULT (0),
    Filmark_AdditionalPrice int NOT NULL DEFAULT (0),
    Filmark_Cash int NOT NULL DEFAULT (0),
    Filmark_Barcode int NOT NULL DEFAULT (0),
    Filmark_CreditCard int NOT NULL DEFAULT (0),
    Filmark_Gateway int NOT NULL DEFAULT (0),
    Filmark_Freepass int NOT NULL DEFAULT (0),
    Filmark_AFMode nvarchar(50) NULL,
    Filmark_EvAFMode nvarchar(50) NULL,
    Filmark_CaptureTime int NOT NULL DEFAULT (0),
    Filmark_Mail int NOT NULL DEFAULT (0),
    Filmark_Print int NOT NULL DEFAULT (0),
    Postcard_1PaperPrice int NOT NULL DEFAULT (0),
    Postcard_2PaperPrice int NOT NULL DEFAULT (0),
    Postcard_3PaperPrice int NOT NULL DEFAULT (0),
    Postcard_AdditionalPrice int NOT NULL DEFAULT (0),
    Postcard_Cash int NOT NULL DEFAULT (0),
    Postcard_Barcode int NOT NULL DEFAULT (0),
    Postcard_CreditCard int NOT NULL DEFAULT (0),
    Postcard_Gateway int NOT NULL DEFAULT (0),
    Postcard_Freepass int NOT NULL DEFAULT (0),
    Postcard_AFMode nvarchar(50) NULL,
    Postcard_EvAFMode nvarchar(50) NULL,
    Postcard_CaptureTime int NOT NULL DEFAULT (0),
    Postcard_Mail int NOT NULL DEFAULT (0),
    Postcard_Print int NOT NULL DEFAULT (0),
    LanguageCode nvarchar(50) NULL,
    Fuar int NOT NULL DEFAULT (0),
    Vertical int NOT NULL DEFAULT (0),
    Description nvarchar(255) NULL,
    Cpu nvarchar(50) NULL,
    Ram nvarchar(50) NULL,
    BarcodeExists int NOT NULL DEFAULT (0),
    Verifone int NOT NULL DEFAULT (0),
    BKMTech int NOT NULL DEFAULT (0),
    CreditCardNone int NOT NULL DEFAULT (0),
    BKMTechSerial nvarchar(50) NULL,
    BKMTechFlutterBase nvarchar(255) NULL,
    Hugin int NOT NULL DEFAULT (0),
    Funny_SinglePrint int NOT NULL DEFAULT (0),
    Bio_SinglePrint int NOT NULL DEFAULT (0),
    Phone_SinglePrint int NOT NULL DEFAULT (0),
    Fotoroll_SinglePrint int NOT NULL DEFAULT (0),
    Filmark_SinglePrint int NOT NULL DEFAULT (0),
    Postcard_SinglePrint int NOT NULL DEFAULT (0),
    TerminalNo nvarchar(50) NULL,
    BankaTerminalNo nvarchar(50) NULL,
    FunnyCampain int NOT NULL DEFAULT (0),
    BioCampain int NOT NULL DEFAULT (0),
    PhoneCampain int NOT NULL DEFAULT (0),
    FotorollCampain int NOT NULL DEFAULT (0),
    FilmarkCampain int NOT NULL DEFAULT (0),
    PostcardCampain int NOT NULL DEFAULT (0),
    Suspend int NOT NULL DEFAULT (0),
    BioSizes nvarchar(255) NULL,
    VesSizes nvarchar(255) NULL,
    NistSizes nvarchar(255) NULL,
    Sch28Sizes nvarchar(255) NULL,
    SchSizes nvarchar(255) NULL,
    CaSizes nvarchar(255) NULL,
    IrSizes nvarchar(255) NULL,
    Sch4Sizes nvarchar(255) NULL,
    Funny_Gateway_Type nvarchar(50) NULL,
    Bio_Gateway_Type nvarchar(50) NULL,
    Phone_Gateway_Type nvarchar(50) NULL,
    Fotoroll_Gateway_Type nvarchar(50) NULL,
    Filmark_Gateway_Type nvarchar(50) NULL,
    Postcard_Gateway_Type nvarchar(50) NULL,
    FreeOneCampain nvarchar(50) NULL,
    FreeOne int NOT NULL DEFAULT (0),
    FreeOne_1PaperPrice int NOT NULL DEFAULT (0),
    FreeOne_2PaperPrice int NOT NULL DEFAULT (0),
    FreeOne_3PaperPrice int NOT NULL DEFAULT (0),
    FreeOne_Cash int NOT NULL DEFAULT (0),
    FreeOne_Barcode int NOT NULL DEFAULT (0),
    FreeOne_CreditCard int NOT NULL DEFAULT (0),
    FreeOne_Gateway int NOT NULL DEFAULT (0),
    FreeOne_Freepass int NOT NULL DEFAULT (0),
    FreeOne_CaptureTime int NOT NULL DEFAULT (0),
    FreeOne_Mail int NOT NULL DEFAULT (0)

);

CREATE TABLE TB_GROUP (
    iID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    sGroup nvarchar(50) NULL
);

CREATE TABLE TB_DEVICE_GROUP_MATCH (
    iID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    iGroupID int NOT NULL REFERENCES TB_GROUP (iID),
    iDeviceID int NOT NULL REFERENCES TB_DEVICE (iID)
);

CREATE TABLE TB_USER (
    iID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    sUsername nvarchar(50) NULL,
    sPassword nvarchar(255) NULL,
    sToken nvarchar(255) NULL,
    dExpdate datetime NULL,
    isSuperuser tinyint NOT NULL DEFAULT (0),
    isBarcoder tinyint NOT NULL DEFAULT (0)
);

CREATE TABLE TB_USER_DEVICE_MATCH (
    iID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    iUserID int NOT NULL REFERENCES TB_USER (iID),
    iDeviceID int NOT NULL REFERENCES TB_DEVICE (iID)
);

CREATE TABLE TB_USER_GROUP_MATCH (
    iID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    iGroupID int NOT NULL REFERENCES TB_GROUP (iID),
    iUserID int NOT NULL REFERENCES TB_USER (iID)
);

CREATE TABLE TB_DEVICE_LANGUAGES (
    iDeviceID int NOT NULL REFERENCES TB_DEVICE (iID),
    LanguageCode nvarchar(50) NOT NULL,
    PRIMARY KEY (iDeviceID, LanguageCode)
);

CREATE TABLE TB_BIOMETRIC_COUNTRIES (
    iDeviceID int NOT NULL REFERENCES TB_DEVICE (iID),
    Country nvarchar(50) NOT NULL,
    Paper1Price int NOT NULL,
    Paper2Price int NOT NULL,
    Paper3Price int NOT NULL,
    PRIMARY KEY (iDeviceID, Country)
);

CREATE TABLE TB_BIOMETRIC_DOCUMENTS (
    iDeviceID int NOT NULL REFERENCES TB_DEVICE (iID),
    Document nvarchar(50) NOT NULL,
    PRIMARY KEY (iDeviceID, Document)
);

CREATE TABLE TB_COUNTRIES (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Country nvarchar(50) NULL,
    IdentyCode nvarchar(50) NULL,
    PassportCode nvarchar(50) NULL,
    VisaCode nvarchar(50) NULL,
    VesCode nvarchar(50) NULL
);

CREATE TABLE TB_LANGUAGES (
    iID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    LanguageCode nvarchar(50) NULL
);

CREATE TABLE TB_COUNTRY_NAMES (
    iID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    sCode nvarchar(50) NULL,
    sName nvarchar(255) NULL,
    language int NULL REFERENCES TB_LANGUAGES (iID)
);

CREATE TABLE TB_COUNTRY_NAMES2 (
    sCode nvarchar(50) NOT NULL PRIMARY KEY,
    sNameTr nvarchar(255) NOT NULL,
    sNameEn nvarchar(255) NOT NULL
);

CREATE TABLE TB_DOCUMENTS (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Document nvarchar(255) NULL,
    language int NULL REFERENCES TB_LANGUAGES (iID)
);

CREATE TABLE TB_BLOG_TEXT (
    iID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    sKey nvarchar(255) NULL,
    sProduct nvarchar(50) NULL,
    sText nvarchar(max) NULL,
    language int NULL REFERENCES TB_LANGUAGES (iID),
    coverImage nvarchar(255) NULL,
    published tinyint NOT NULL DEFAULT (0)
);

CREATE TABLE TB_PRODUCT (
    iProductID int NOT NULL PRIMARY KEY,
    sTextEn nvarchar(255) NULL,
    sTextTr nvarchar(255) NULL,
    sValue nvarchar(255) NULL,
    sKey nvarchar(255) NULL
);

CREATE TABLE TB_ERROR_LOG (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    DeviceId int NOT NULL,
    [Text] nvarchar(max) NULL,
    Created datetime NOT NULL DEFAULT (GETDATE())
);

CREATE TABLE TB_LOG_REMAINING_PAPER (
    iID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    iDeviceID int NOT NULL REFERENCES TB_DEVICE (iID),
    iPaperCount int NOT NULL,
    dUpdateDate datetime NOT NULL DEFAULT (GETDATE())
);

CREATE TABLE TB_LOG_ACCOUNTING_MONEY (
    iID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    iDeviceID int NOT NULL REFERENCES TB_DEVICE (iID),
    iSelectedMenu tinyint NOT NULL,
    iPrice int NOT NULL,
    sCurrency nvarchar(5) NULL,
    UnixTime bigint NOT NULL,
    dInsertDate datetime NOT NULL DEFAULT (GETDATE())
);

CREATE TABLE TB_LOG_ACCOUNTING_BARCODE (
    iID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    iDeviceID int NOT NULL REFERENCES TB_DEVICE (iID),
    iSelectedMenu tinyint NOT NULL,
    sCode nvarchar(50) NULL,
    UnixTime bigint NOT NULL,
    dInsertDate datetime NOT NULL DEFAULT (GETDATE())
);

CREATE TABLE TB_LOG_ACCOUNTING_CREDIT_CARD (
    iID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    iDeviceID int NOT NULL REFERENCES TB_DEVICE (iID),
    iSelectedMenu tinyint NOT NULL,
    iPrice int NOT NULL,
    sCurrency nvarchar(5) NULL,
    sCardNo nvarchar(255) NULL,
    sTerminalId nvarchar(255) NULL,
    sBatchNo nvarchar(255) NULL,
    StanNo nvarchar(255) NULL,
    AuthorizationCode nvarchar(255) NULL,
    [Date] nvarchar(255) NULL,
    [Time] nvarchar(255) NULL,
    ReferanceNo nvarchar(255) NULL,
    MerchantId nvarchar(255) NULL,
    AcquirerId nvarchar(255) NULL,
    PaymentType nvarchar(255) NULL,
    UnixTime bigint NOT NULL,
    dInsertDate datetime NOT NULL DEFAULT (GETDATE())
);

CREATE TABLE TB_LOG_ACCOUNTING_GATEWAY (
    iID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    iDeviceID int NOT NULL REFERENCES TB_DEVICE (iID),
    iSelectedMenu tinyint NOT NULL,
    sCode nvarchar(50) NULL,
    UnixTime bigint NOT NULL,
    dInsertDate datetime NOT NULL DEFAULT (GETDATE())
);

CREATE TABLE TB_LOG_ACCOUNTING_FREEPASS (
    iID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    iDeviceID int NOT NULL,
    iSelectedMenu tinyint NOT NULL,
    Freepass nvarchar(50) NULL,
    UnixTime bigint NOT NULL,
    dInsertDate datetime NOT NULL DEFAULT (GETDATE())
);

CREATE TABLE TB_LOG_ACCOUNTING_CAMPAIN (
    iID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    iDeviceID int NOT NULL,
    iSelectedMenu tinyint NOT NULL,
    sCode nvarchar(50) NULL,
    UnixTime bigint NOT NULL,
    dInsertDate datetime NOT NULL DEFAULT (GETDATE())
);

CREATE TABLE TB_LOG_BIOMETRIC_COUNTRY_USAGE (
    iID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    iDeviceID int NOT NULL,
    Country nvarchar(50) NULL,
    UnixTime bigint NOT NULL,
    dInsertDate datetime NOT NULL DEFAULT (GETDATE())
);

-- Prepaid codes per product, each good for one use at its price. A code stored with iPrice 0 (the
-- freepass code) is good for every price and is never used up.
CREATE TABLE TB_FUNNY_BARCODE (
    iID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    sBarcode nvarchar(50) NOT NULL,
    iPrice int NOT NULL,
    dInsertDate datetime NOT NULL DEFAULT (GETDATE())
);

CREATE TABLE TB_BIOMETRIC_BARCODE (
    iID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    sBarcode nvarchar(50) NOT NULL,
    iPrice int NOT NULL,
    dInsertDate datetime NOT NULL DEFAULT (GETDATE())
);

CREATE TABLE TB_PHONE_BARCODE (
    iID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    sBarcode nvarchar(50) NOT NULL,
    iPrice int NOT NULL,
    dInsertDate datetime NOT NULL DEFAULT (GETDATE())
);

CREATE TABLE TB_FOTOROLL_BARCODE (
    iID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    sBarcode nvarchar(50) NOT NULL,
    iPrice int NOT NULL,
    dInsertDate datetime NOT NULL DEFAULT (GETDATE())
);

CREATE TABLE TB_FILMARK_BARCODE (
    iID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    sBarcode nvarchar(50) NOT NULL,
    iPrice int NOT NULL,
    dInsertDate datetime NOT NULL DEFAULT (GETDATE())
);

CREATE TABLE TB_POSTCARD_BARCODE (
    iID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    sBarcode nvarchar(50) NOT NULL,
    iPrice int NOT NULL,
    dInsertDate datetime NOT NULL DEFAULT (GETDATE())
);

CREATE TABLE TB_FREEONE_BARCODE (
    iID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    sBarcode nvarchar(50) NOT NULL,
    iPrice int NOT NULL,
    dInsertDate datetime NOT NULL DEFAULT (GETDATE())
);

CREATE TABLE TB_CAMPAIN_BARCODE (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    sBarcode nvarchar(50) NOT NULL,
    [Percent] float NOT NULL,
    dInsertDate datetime NOT NULL DEFAULT (GETDATE()),
    isActive int NOT NULL DEFAULT (1)
);

CREATE TABLE TB_PHONE_QR (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    DeviceId int NOT NULL,
    [Path] nvarchar(255) NULL,
    IsActive tinyint NOT NULL DEFAULT (1),
    InsertDate datetime NOT NULL DEFAULT (GETDATE())
);

CREATE TABLE TB_PHONE_QR_APP (
    Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    UserId int NOT NULL,
    DeviceId int NOT NULL,
    [Path] nvarchar(255) NULL
);

CREATE TABLE TMP (
    sBarcode nvarchar(50) NOT NULL PRIMARY KEY
);
GO

-- Log (003)

CREATE PROCEDURE ADD_LOG_ERROR
    @iDeviceID int,
    @Text nvarchar(max)
AS
BEGIN
    INSERT INTO TB_ERROR_LOG (DeviceId, [Text], Created) VALUES (@iDeviceID, @Text, GETDATE());
END
GO

CREATE PROCEDURE CHECK_RESTART
    @iDeviceID int
AS
BEGIN
    SELECT isRestart FROM TB_DEVICE WHERE iID = @iDeviceID;
END
GO

CREATE PROCEDURE ACCEPT_RESTART
    @iDeviceID int,
    @iResult tinyint OUTPUT
AS
BEGIN
    UPDATE TB_DEVICE SET isRestart = 0 WHERE iID = @iDeviceID;
    SET @iResult = @@ROWCOUNT;
END
GO

CREATE PROCEDURE CHECK_EXE_RESTART
    @iDeviceID int
AS
BEGIN
    SELECT isExeRestart FROM TB_DEVICE WHERE iID = @iDeviceID;
END
GO

CREATE PROCEDURE ACCEPT_EXE_RESTART
    @iDeviceID int,
    @iResult tinyint OUTPUT
AS
BEGIN
    UPDATE TB_DEVICE SET isExeRestart = 0 WHERE iID = @iDeviceID;
    SET @iResult = @@ROWCOUNT;
END
GO

CREATE PROCEDURE UPDATE_LOG_REMAINING_PAPER
    @iDeviceID int,
    @iPaperCount int
AS
BEGIN
    UPDATE TB_LOG_REMAINING_PAPER SET iPaperCount = @iPaperCount, dUpdateDate = GETDATE() WHERE iDeviceID = @iDeviceID;
    INSERT INTO TB_LOG_REMAINING_PAPER (iDeviceID, iPaperCount, dUpdateDate)
        SELECT @iDeviceID, @iPaperCount, GETDATE() WHERE NOT EXISTS (SELECT 1 FROM TB_LOG_REMAINING_PAPER WHERE iDeviceID = @iDeviceID);
END
GO

CREATE PROCEDURE UPDATE_LAST_SEEN
    @iDeviceID int
AS
BEGIN
    UPDATE TB_DEVICE SET dLastUpdate = GETDATE() WHERE iID = @iDeviceID;
END
GO

CREATE PROCEDURE UPDATE_VERSION
    @iDeviceID int,
    @sVersion nvarchar(50) = NULL
AS
BEGIN
    UPDATE TB_DEVICE SET sVersion = @sVersion WHERE iID = @iDeviceID;
END
GO

CREATE PROCEDURE GET_LOG_ACCOUNTING_MONEY_LAST
    @iDeviceID int
AS
BEGIN
    SELECT TOP 1 UnixTime FROM TB_LOG_ACCOUNTING_MONEY WHERE iDeviceID = @iDeviceID ORDER BY UnixTime DESC;
END
GO

CREATE PROCEDURE ADD_LOG_ACCOUNTING_MONEY
    @iDeviceID int,
    @iSelectedMenu tinyint,
    @iPrice int,
    @sCurrency nvarchar(5),
    @UnixTime bigint
AS
BEGIN
    INSERT INTO TB_LOG_ACCOUNTING_MONEY (iDeviceID, iSelectedMenu, iPrice, sCurrency, UnixTime, dInsertDate)
        VALUES (@iDeviceID, @iSelectedMenu, @iPrice, @sCurrency, @UnixTime, GETDATE());
END
GO

CREATE PROCEDURE GET_LOG_ACCOUNTING_BARCODE_LAST
    @iDeviceID int
AS
BEGIN
    SELECT TOP 1 UnixTime FROM TB_LOG_ACCOUNTING_BARCODE WHERE iDeviceID = @iDeviceID ORDER BY UnixTime DESC;
END
GO

CREATE PROCEDURE ADD_LOG_ACCOUNTING_BARCODE
    @iDeviceID int,
    @iSelectedMenu tinyint,
    @sCode nvarchar(50),
    @UnixTime bigint
AS
BEGIN
    INSERT INTO TB_LOG_ACCOUNTING_BARCODE (iDeviceID, iSelectedMenu, sCode, UnixTime, dInsertDate)
        VALUES (@iDeviceID, @iSelectedMenu, @sCode, @UnixTime, GETDATE());
END
GO

CREATE PROCEDURE GET_LOG_ACCOUNTING_CREDIT_CARD_LAST
    @iDeviceID int
AS
BEGIN
    SELECT TOP 1 UnixTime FROM TB_LOG_ACCOUNTING_CREDIT_CARD WHERE iDeviceID = @iDeviceID ORDER BY UnixTime DESC;
END
GO

CREATE PROCEDURE ADD_LOG_ACCOUNTING_CREDIT_CARD
    @iDeviceID int,
    @iSelectedMenu tinyint,
    @iPrice int,
    @sCurrency nvarchar(5),
    @sCardNo nvarchar(255),
    @sTerminalId nvarchar(255),
    @sBatchNo nvarchar(255),
    @StanNo nvarchar(255),
    @AuthorizationCode nvarchar(255),
    @Date nvarchar(255),
    @Time nvarchar(255),
    @ReferanceNo nvarchar(255),
    @MerchantId nvarchar(255),
    @AcquirerId nvarchar(255),
    @PaymentType nvarchar(255),
    @UnixTime bigint
AS
BEGIN
    INSERT INTO TB_LOG_ACCOUNTING_CREDIT_CARD (iDeviceID, iSelectedMenu, iPrice, sCurrency, sCardNo, sTerminalId, sBatchNo, StanNo, AuthorizationCode, [Date], [Time], ReferanceNo, MerchantId, AcquirerId, PaymentType, UnixTime, dInsertDate)
        VALUES (@iDeviceID, @iSelectedMenu, @iPrice, @sCurrency, @sCardNo, @sTerminalId, @sBatchNo, @StanNo, @AuthorizationCode, @Date, @Time, @ReferanceNo, @MerchantId, @AcquirerId, @PaymentType, @UnixTime, GETDATE());
END
GO

CREATE PROCEDURE GET_LOG_ACCOUNTING_GATEWAY_LAST
    @iDeviceID int
AS
BEGIN
    SELECT TOP 1 UnixTime FROM TB_LOG_ACCOUNTING_GATEWAY WHERE iDeviceID = @iDeviceID ORDER BY UnixTime DESC;
END
GO

CREATE PROCEDURE ADD_LOG_ACCOUNTING_GATEWAY
    @iDeviceID int,
    @iSelectedMenu tinyint,
    @sCode nvarchar(50),
    @UnixTime bigint
AS
BEGIN
    INSERT INTO TB_LOG_ACCOUNTING_GATEWAY (iDeviceID, iSelectedMenu, sCode, UnixTime, dInsertDate)
        VALUES (@iDeviceID, @iSelectedMenu, @sCode, @UnixTime, GETDATE());
END
GO

CREATE PROCEDURE GET_LOG_ACCOUNTING_FREEPASS_LAST
    @iDeviceID int
AS
BEGIN
    SELECT TOP 1 UnixTime FROM TB_LOG_ACCOUNTING_FREEPASS WHERE iDeviceID = @iDeviceID ORDER BY UnixTime DESC;
END
GO

CREATE PROCEDURE ADD_LOG_ACCOUNTING_FREEPASS
    @iDeviceID int,
    @iSelectedMenu tinyint,
    @Freepass nvarchar(50),
    @UnixTime bigint
AS
BEGIN
    INSERT INTO TB_LOG_ACCOUNTING_FREEPASS (iDeviceID, iSelectedMenu, Freepass, UnixTime, dInsertDate)
        VALUES (@iDeviceID, @iSelectedMenu, @Freepass, @UnixTime, GETDATE());
END
GO

CREATE PROCEDURE GET_LOG_ACCOUNTING_CAMPAIN_LAST
    @iDeviceID int
AS
BEGIN
    SELECT TOP 1 UnixTime FROM TB_LOG_ACCOUNTING_CAMPAIN WHERE iDeviceID = @iDeviceID ORDER BY UnixTime DESC;
END
GO

CREATE PROCEDURE ADD_LOG_ACCOUNTING_CAMPAIN
    @iDeviceID int,
    @iSelectedMenu tinyint,
    @sCode nvarchar(50),
    @UnixTime bigint
AS
BEGIN
    INSERT INTO TB_LOG_ACCOUNTING_CAMPAIN (iDeviceID, iSelectedMenu, sCode, UnixTime, dInsertDate)
        VALUES (@iDeviceID, @iSelectedMenu, @sCode, @UnixTime, GETDATE());
END
GO

CREATE PROCEDURE GET_LOG_BIOMETRIC_COUNTRY_USAGE_LAST
    @iDeviceID int
AS
BEGIN
    SELECT TOP 1 UnixTime FROM TB_LOG_BIOMETRIC_COUNTRY_USAGE WHERE iDeviceID = @iDeviceID ORDER BY UnixTime DESC;
END
GO

CREATE PROCEDURE ADD_LOG_BIOMETRIC_COUNTRY_USAGE
    @iDeviceID int,
    @Country nvarchar(50),
    @UnixTime bigint
AS
BEGIN
    INSERT INTO TB_LOG_BIOMETRIC_COUNTRY_USAGE (iDeviceID, Country, UnixTime, dInsertDate)
        VALUES (@iDeviceID, @Country, @UnixTime, GETDATE());
END
GO

-- Kiosk (005)

CREATE PROCEDURE CHECK_FUNNY_BARCODE
    @iDeviceID int,
    @sBarcode nvarchar(50),
    @iPrice int,
    @iResult int OUTPUT
AS
BEGIN
    SET @iResult = (SELECT COUNT(*) FROM TB_FUNNY_BARCODE WHERE sBarcode = @sBarcode AND (iPrice = @iPrice OR iPrice = 0));
    DELETE FROM TB_FUNNY_BARCODE WHERE sBarcode = @sBarcode AND iPrice = @iPrice AND iPrice <> 0;
END
GO

CREATE PROCEDURE CHECK_BIOMETRIC_BARCODE
    @iDeviceID int,
    @sBarcode nvarchar(50),
    @iPrice int,
    @iResult int OUTPUT
AS
BEGIN
    SET @iResult = (SELECT COUNT(*) FROM TB_BIOMETRIC_BARCODE WHERE sBarcode = @sBarcode AND (iPrice = @iPrice OR iPrice = 0));
    DELETE FROM TB_BIOMETRIC_BARCODE WHERE sBarcode = @sBarcode AND iPrice = @iPrice AND iPrice <> 0;
END
GO

CREATE PROCEDURE CHECK_PHONE_BARCODE
    @iDeviceID int,
    @sBarcode nvarchar(50),
    @iPrice int,
    @iResult int OUTPUT
AS
BEGIN
    SET @iResult = (SELECT COUNT(*) FROM TB_PHONE_BARCODE WHERE sBarcode = @sBarcode AND (iPrice = @iPrice OR iPrice = 0));
    DELETE FROM TB_PHONE_BARCODE WHERE sBarcode = @sBarcode AND iPrice = @iPrice AND iPrice <> 0;
END
GO

CREATE PROCEDURE CHECK_FOTOROLL_BARCODE
    @iDeviceID int,
    @sBarcode nvarchar(50),
    @iPrice int,
    @iResult int OUTPUT
AS
BEGIN
    SET @iResult = (SELECT COUNT(*) FROM TB_FOTOROLL_BARCODE WHERE sBarcode = @sBarcode AND (iPrice = @iPrice OR iPrice = 0));
    DELETE FROM TB_FOTOROLL_BARCODE WHERE sBarcode = @sBarcode AND iPrice = @iPrice AND iPrice <> 0;
END
GO

CREATE PROCEDURE CHECK_FILMARK_BARCODE
    @iDeviceID int,
    @sBarcode nvarchar(50),
    @iPrice int,
    @iResult int OUTPUT
AS
BEGIN
    SET @iResult = (SELECT COUNT(*) FROM TB_FILMARK_BARCODE WHERE sBarcode = @sBarcode AND (iPrice = @iPrice OR iPrice = 0));
    DELETE FROM TB_FILMARK_BARCODE WHERE sBarcode = @sBarcode AND iPrice = @iPrice AND iPrice <> 0;
END
GO

CREATE PROCEDURE CHECK_POSTCARD_BARCODE
    @iDeviceID int,
    @sBarcode nvarchar(50),
    @iPrice int,
    @iResult int OUTPUT
AS
BEGIN
    SET @iResult = (SELECT COUNT(*) FROM TB_POSTCARD_BARCODE WHERE sBarcode = @sBarcode AND (iPrice = @iPrice OR iPrice = 0));
    DELETE FROM TB_POSTCARD_BARCODE WHERE sBarcode = @sBarcode AND iPrice = @iPrice AND iPrice <> 0;
END
GO

CREATE PROCEDURE CHECK_FREEONE_BARCODE
    @iDeviceID int,
    @sBarcode nvarchar(50),
    @iPrice int,
    @iResult int OUTPUT
AS
BEGIN
    SET @iResult = (SELECT COUNT(*) FROM TB_FREEONE_BARCODE WHERE sBarcode = @sBarcode AND (iPrice = @iPrice OR iPrice = 0));
    DELETE FROM TB_FREEONE_BARCODE WHERE sBarcode = @sBarcode AND iPrice = @iPrice AND iPrice <> 0;
END
GO

CREATE PROCEDURE CHECK_CAMPAIN_BARCODE
    @iDeviceID int,
    @sBarcode nvarchar(50),
    @iSelectedMenu int
AS
BEGIN
    SELECT [Percent] FROM TB_CAMPAIN_BARCODE WHERE sBarcode = @sBarcode AND isActive = 1;
END
GO

CREATE PROCEDURE UPDATE_CAMPAIN_BARCODE
    @sBarcode nvarchar(50),
    @iResult int OUTPUT
AS
BEGIN
    UPDATE TB_CAMPAIN_BARCODE SET isActive = 0 WHERE sBarcode = @sBarcode AND isActive = 1;
    SET @iResult = @@ROWCOUNT;
END
GO

CREATE PROCEDURE GET_PHONE_QR
    @iDeviceID int
AS
BEGIN
    SELECT TOP 1 [Path], InsertDate FROM TB_PHONE_QR WHERE DeviceId = @iDeviceID AND IsActive = 1 ORDER BY InsertDate DESC;
END
GO

CREATE PROCEDURE DELETE_LAST_IMAGE_V5
    @iDeviceID int
AS
BEGIN
    UPDATE TB_PHONE_QR SET IsActive = 0 WHERE DeviceId = @iDeviceID AND IsActive = 1;
END
GO
