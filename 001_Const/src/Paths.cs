/*
 * Holds the program's shared settings as public static properties: host, port and account values,
 * update and service addresses, a database connection string, and absolute paths to images,
 * sounds, a font, model files, a firmware file, per-product photo folders and a tree of log
 * folders. Each path is built once, when the type is initialized, from either the process working
 * directory or a folder under the user's roaming application data. Static initializers run in
 * textual order, so properties built from AppDataPath must stay below it. Every property has a
 * public setter, but nothing here recomputes a value when the value it was built from is
 * reassigned.
 */
using System;
using System.IO;

namespace Const
{
    /// <summary>
    /// The Directory.GetCurrentDirectory() calls below run when the type is initialized, before its
    /// first use. A change of working directory after that moves no resource path. A change before
    /// first use moves all of them.
    /// </summary>
    public static class Paths
    {
        #region Genel
        public static string FreepassCode { get; set; } = "*****"; // Freepass giriş kodu
        public static string FTPUser { get; set; } = "<FTP_USER>"; // FTP kullanıcı adı
        public static string FTPPassword { get; set; } = "<FTP_PASSWORD>"; // FTP şifresi
        /// <summary>
        /// The port is kept apart from the host in FTP, which carries no scheme or port. 21 is the
        /// standard FTP control port, so a connection built from these values needs both
        /// properties.
        /// </summary>
        public static int FTPPort { get; set; } = 21; // FTP portu
        /// <summary>
        /// Holds a bare host address rather than a full URL. Code using it has to supply the scheme
        /// itself and take the port from FTPPort.
        /// </summary>
        public static string FTP { get; set; } = "203.0.113.10"; //  FTP URL
        /// <summary>
        /// Each executable is described by two independent strings: a bare name and the same name
        /// with .exe. Neither is derived from the other, so renaming one without the other leaves
        /// the pair out of step.
        /// </summary>
        public static string Sunshine { get; set; } = "Sunshine-v5"; // Sunshine dosya adı
        public static string SunshineEXE { get; set; } = "Sunshine-v5.exe"; // Sunshine dosya uzantısı ile birlikte
        public static string Start { get; set; } = "Start"; // Start dosya adı
        public static string StartEXE { get; set; } = "Start.exe"; // Start dosya uzantısı ile birlikte
        public static string Log { get; set; } = "Log"; // Log dosya adı
        /// <summary>
        /// Admin-v2 has no matching ...EXE property, unlike Sunshine, Start, Log, Server and
        /// Backup.
        /// </summary>
        public static string Admin { get; set; } = "Admin-v2"; // Admin dosya adı
        public static string LogEXE { get; set; } = "Log.exe"; // Log dosya uzantısı ile birlikte
        public static string Server { get; set; } = "server"; // Server dosya adı
        public static string ServerEXE { get; set; } = "server.exe"; // Server dosya uzantısı ile birlikte
        public static string Backup { get; set; } = "Backup"; // Backup dosya adı
        public static string BackupEXE { get; set; } = "Backup.exe"; // Backup dosya uzantısı ile birlikte
        /// <summary>
        /// Like FTP, this is a bare host with no scheme or port attached.
        /// </summary>
        public static string ServerIP { get; set; } = "203.0.113.10"; // Sunucu adresi
        #endregion

        #region Versiyon Yolları
        /// <summary>
        /// Each version property is only an absolute https address to an XML document, one per
        /// application. Nothing here fetches or parses it.
        /// </summary>
        public static string SunhineVersionXML { get; set; } = "https://updates.example/update/velvalin/version.xml"; // Sunshine Uygulaması Versiyon Sorgulama XML Yolu
        public static string AdminVersionXML { get; set; } = "https://updates.example/update/admin/version.xml"; // Yönetim Paneli Versiyon Sorgulama XML Yolu
        #endregion

        #region API Yolları
        /// <summary>
        /// Ends with '/', so it works as a base: a relative request path appended to it lands under
        /// it. It uses plain http and a private-network address, so it is reachable only from
        /// inside that local network.
        /// </summary>
        public static string RaspiBaseURL { get; set; } = "http://192.168.1.4:3000/"; // Raspberry Pi URL yolu
        /// <summary>
        /// Unlike the two base URLs around it, this already names a complete endpoint ending in
        /// check_barcode rather than a base ending in '/'.
        /// </summary>
        public static string FlaskAPIURL { get; set; } = "http://10.31.40.87:5000/check_barcode"; // Freepass API URL yolu
        /// <summary>
        /// Ends with '/', like RaspiBaseURL, so a segment appended by string concatenation lands
        /// under print/ without an extra separator.
        /// </summary>
        public static string QRBaseURL { get; set; } = "https://photo-upload.example/print/"; // QR URL yolu
        #endregion

        #region Veritabanı
        /// <summary>
        /// An SQL Server connection string. Data Source gives host and port as "host,port".
        /// Integrated Security=False makes the provider log in with the User ID and Password in the
        /// string instead of the Windows account. Connection Timeout=15 lets an open attempt wait
        /// 15 seconds before it fails.
        /// </summary>
        public static string ConnectionVelvalinDB { get; set; } = "Data Source=203.0.113.10,1433;Integrated Security=False;Initial Catalog=DB_VELVALIN;User ID=<DB_USER>;Password=<DB_PASSWORD>;Connection Timeout=15"; // Velvalin DB Connection
        #endregion

        #region Logo
        /// <summary>
        /// Resolved against the working directory at type initialization. If the program is started
        /// with a working directory other than its install folder, this path and every other
        /// GetCurrentDirectory-based path point at files that are not there.
        /// </summary>
        public static string VelvalinLogo { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Main\logo.png");
        /// <summary>
        /// Sits in the same Resources\Images\Main folder as VelvalinLogo and most of the icons
        /// further down.
        /// </summary>
        public static string FotomatikLogo { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Main\fotomatik.png");
        #endregion

        #region AI
        /// <summary>
        /// Both model paths are plain file locations under Resources\AI. Nothing in this class
        /// checks that the files exist or loads them.
        /// </summary>
        public static string U2Net_Onnx { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\AI\u2net.onnx");
        public static string U2Net_Human_Onnx { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\AI\u2net_human_seg.onnx");
        #endregion

        #region Logo İmage
        /// <summary>
        /// This resolves under the "server" folder next to the working directory, not under
        /// Resources. It is a different file from VelvalinLogo even though both are named logo.png.
        /// </summary>
        public static string LokoPNG { get; set; } = Path.Combine(Directory.GetCurrentDirectory(),@"server/resources/logo.png");
        #endregion

        #region INI
        /// <summary>
        /// Root for per-user files. SpecialFolder.ApplicationData is the user's roaming
        /// application-data folder on Windows, and the Jalrafen folder under it holds the start
        /// file, the settings file and the whole Logs-v5 tree. Later initializers read this
        /// property, so it must stay above them: moving StartupPath or any log folder above this
        /// line would pass Path.Combine a null and fail type initialization.
        /// </summary>
        public static string AppDataPath { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Jalrafen");
        /// <summary>
        /// Computed once from AppDataPath. Assigning a new AppDataPath later leaves this,
        /// SettingsIniPath and every log folder on the old root.
        /// </summary>
        public static string StartupPath { get; set; } = Path.Combine(AppDataPath, "start.txt");
        public static string SettingsIniPath { get; set; } = Path.Combine(AppDataPath, "settings.ini");
        #endregion

        #region Resource Path
        /// <summary>
        /// These three use forward slashes, while most paths here use backslashes. Path.Combine
        /// inserts the platform separator between its arguments but does not rewrite separators
        /// inside the second one, so the result mixes both kinds, which Windows file APIs accept.
        /// </summary>
        public static string LangugeFolderPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "Resources/Images/Languages");
        /// <summary>
        /// Like its two neighbours, this names a folder rather than a single file, so individual
        /// flag or document images have to be found inside it.
        /// </summary>
        public static string BiometricCountryPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "Resources/Images/Biometric/Flags");
        public static string BiometricDocumentPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "Resources/Images/Biometric/Documents");
        #endregion

        #region Menu Images
        /// <summary>
        /// Eight Velvalin_ menu images. Seven of their suffixes recur in the Fotomatik_ set below,
        /// where Funny takes the place that Polocard holds here.
        /// </summary>
        public static string VelvalinPolocardMenuImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Menu\Velvalin_Polocard.png");
        public static string VelvalinBiometricMenuImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Menu\Velvalin_Biometric.png");
        public static string VelvalinPhoneMenuImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Menu\Velvalin_Phone.png");
        public static string VelvalinPopcornMenuImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Menu\Velvalin_Popcorn.png");
        public static string VelvalinFotorollMenuImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Menu\Velvalin_Fotoroll.png");
        public static string VelvalinFilmarkMenuImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Menu\Velvalin_Filmark.png");
        public static string VelvalinPostcardMenuImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Menu\Velvalin_Postcard.png");
        public static string VelvalinFreeOneMenuImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Menu\Velvalin_FreeOne.png");

        /// <summary>
        /// Funny has paper images below but no Lives, Previews or Prints folders. Polocard has
        /// those folders but no paper images.
        /// </summary>
        public static string FotomatikFunnyMenuImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Menu\Fotomatik_Funny.png");
        public static string FotomatikBiometricMenuImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Menu\Fotomatik_Biometric.png");
        public static string FotomatikPhoneMenuImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Menu\Fotomatik_Phone.png");
        public static string FotomatikPopcornMenuImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Menu\Fotomatik_Popcorn.png");
        public static string FotomatikFotorollMenuImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Menu\Fotomatik_Fotoroll.png");
        public static string FotomatikFilmarkMenuImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Menu\Fotomatik_Filmark.png");
        /// <summary>
        /// Fotomatik_Postcard and Fotomatik_FreeOne use .jpg while their Velvalin counterparts use
        /// .png. The extension here has to match the file on disk exactly, or the image will not be
        /// found.
        /// </summary>
        public static string FotomatikPostcardMenuImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Menu\Fotomatik_Postcard.jpg");
        public static string FotomatikFreeOneMenuImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Menu\Fotomatik_FreeOne.jpg");

        /// <summary>
        /// The only entry with a Visa_ prefix. This class has no Visa_ logo, paper image or log
        /// folder.
        /// </summary>
        public static string VisaBiometricMenuImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Menu\Visa_Biometric.jpg");
        #endregion

        #region Paper Images
        /// <summary>
        /// Each product gets three numbered paper images, 1 to 3, all .png. Nothing here selects
        /// one, and none is built from a counter, so a fourth image needs a new property.
        /// </summary>
        public static string Funny1PaperImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Paper\Funny_Paper_1.png");
        public static string Funny2PaperImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Paper\Funny_Paper_2.png");
        public static string Funny3PaperImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Paper\Funny_Paper_3.png");


        public static string Biometric1PaperImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Paper\Biometric_Paper_1.png");
        public static string Biometric2PaperImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Paper\Biometric_Paper_2.png");
        public static string Biometric3PaperImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Paper\Biometric_Paper_3.png");

        public static string Phone1PaperImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Paper\Phone_Paper_1.png");
        public static string Phone2PaperImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Paper\Phone_Paper_2.png");
        public static string Phone3PaperImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Paper\Phone_Paper_3.png");

        /// <summary>
        /// Popcorn, like Biometric, Phone and Funny, has menu and paper images but no folder in the
        /// ActualPhotos region.
        /// </summary>
        public static string Popcorn1PaperImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Paper\Popcorn_Paper_1.png");
        public static string Popcorn2PaperImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Paper\Popcorn_Paper_2.png");
        public static string Popcorn3PaperImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Paper\Popcorn_Paper_3.png");

        public static string Fotoroll1PaperImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Paper\Fotoroll_Paper_1.png");
        public static string Fotoroll2PaperImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Paper\Fotoroll_Paper_2.png");
        public static string Fotoroll3PaperImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Paper\Fotoroll_Paper_3.png");

        public static string Filmark1PaperImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Paper\Filmark_Paper_1.png");
        public static string Filmark2PaperImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Paper\Filmark_Paper_2.png");
        public static string Filmark3PaperImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Paper\Filmark_Paper_3.png");

        /// <summary>
        /// Postcard is one of four products with both paper images and Lives, Previews and Prints
        /// folders, alongside Fotoroll and Filmark, and it is the only one with its own font path,
        /// PostcardFont.
        /// </summary>
        public static string Postcard1PaperImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Paper\Postcard_Paper_1.png");
        public static string Postcard2PaperImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Paper\Postcard_Paper_2.png");
        public static string Postcard3PaperImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Paper\Postcard_Paper_3.png");
        #endregion

        #region Payment Image
        /// <summary>
        /// Five payment-method images. Barcode, credit card, gateway and freepass each also have a
        /// Logs-v5 subtree below, while cash has no subtree by that name.
        /// </summary>
        public static string CashImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Payment\cash.png");
        public static string BarodeImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Payment\barcode.png");
        public static string CreditCardImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Payment\credit_card.png");
        public static string GatewayImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Payment\gateway.png");
        public static string FreepassImagePath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Payment\freepass.png");
        #endregion

        #region Sound
        /// <summary>
        /// A single click sound with no language variant, unlike the three pairs that follow.
        /// </summary>
        public static string ClickSoundPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Sounds\click.wav");
        /// <summary>
        /// Each spoken prompt comes as an _en/_tr pair of .wav files. No property here picks one by
        /// language, so that choice is left to the code that plays them.
        /// </summary>
        public static string BarcodeENPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Sounds\barcode_en.wav");
        public static string BarcodeTRPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Sounds\barcode_tr.wav");
        public static string CashENPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Sounds\cash_en.wav");
        public static string CashTRPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Sounds\cash_tr.wav");
        public static string CameraENPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Sounds\camera_en.wav");
        public static string CameraTRPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Sounds\camera_tr.wav");
        #endregion

        #region Log
        // Main Log Folder
        public static string LogFolder { get; set; } = Path.Combine(AppDataPath, "Logs-v5");

        // Validator Folders
        public static string LogValidatorFolder { get; set; } = Path.Combine(AppDataPath, "Logs-v5/Validator");
        /// <summary>
        /// Each log folder is built by combining AppDataPath with a literal string that already
        /// contains the "Logs-v5/..." prefix, not from LogFolder or its parent property. Changing
        /// LogFolder or LogValidatorFolder therefore moves none of their subfolders.
        /// </summary>
        public static string LogValidatorAccountingFolder { get; set; } = Path.Combine(AppDataPath, "Logs-v5/Validator/Accounting");
        /// <summary>
        /// Accounting and Error split validator logs into two sibling folders. The same
        /// Accounting/Error pair recurs under Barcode, Credit Card, Gateway and Freepass.
        /// </summary>
        public static string LogValidatorErrorFolder { get; set; } = Path.Combine(AppDataPath, "Logs-v5/Validator/Error");

        // Light Folders
        public static string LogLightErrorFolder { get; set; } = Path.Combine(AppDataPath, "Logs-v5/Light/Error");

        // Barcode Folders
        public static string LogBarcodeFolder { get; set; } = Path.Combine(AppDataPath, "Logs-v5/Barcode");
        /// <summary>
        /// Barcode has a parent folder property as well as its two children, like Validator. Light,
        /// by contrast, has only an Error folder and no parent property.
        /// </summary>
        public static string LogBarcodeAccountingFolder { get; set; } = Path.Combine(AppDataPath, "Logs-v5/Barcode/Accounting");
        public static string LogBarcodeErrorFolder { get; set; } = Path.Combine(AppDataPath, "Logs-v5/Barcode/Error");

        // Credit Card Folders
        public static string LogCreditCardFolder { get; set; } = Path.Combine(AppDataPath, "Logs-v5/Credit Card");
        /// <summary>
        /// The segment "Credit Card" contains a space, so the folder name on disk does too. Passing
        /// this path on a command line requires quoting it.
        /// </summary>
        public static string LogCreditCardAccountingFolder { get; set; } = Path.Combine(AppDataPath, "Logs-v5/Credit Card/Accounting");
        public static string LogCreditCardErrorFolder { get; set; } = Path.Combine(AppDataPath, "Logs-v5/Credit Card/Error");


        // Gateway Folders
        public static string LogGatewayFolder { get; set; } = Path.Combine(AppDataPath, "Logs-v5/Gateway");
        /// <summary>
        /// Gateway follows the same parent, Accounting and Error layout as Barcode and Credit Card.
        /// </summary>
        public static string LogGatewayAccountingFolder { get; set; } = Path.Combine(AppDataPath, "Logs-v5/Gateway/Accounting");
        public static string LogGatewayErrorFolder { get; set; } = Path.Combine(AppDataPath, "Logs-v5/Gateway/Error");

        //Freepass Folders
        public static string LogFreepassFolder { get; set; } = Path.Combine(AppDataPath, "Logs-v5/Freepass");
        /// <summary>
        /// Freepass shares the payment layout; its image path is FreepassImagePath in the Payment
        /// Image region.
        /// </summary>
        public static string LogFreepassAccountingFolder { get; set; } = Path.Combine(AppDataPath, "Logs-v5/Freepass/Accounting");
        public static string LogFreepassErrorFolder { get; set; } = Path.Combine(AppDataPath, "Logs-v5/Freepass/Error");



        // Camapgin Folders
        public static string LogCampainFolder { get; set; } = Path.Combine(AppDataPath, "Logs-v5/Campain");

        // Server Folders
        public static string LogSLogFolder { get; set; } = Path.Combine(AppDataPath, "Logs-v5/SLog");

        // System Folders
        public static string LogSystemFolder { get; set; } = Path.Combine(AppDataPath, "Logs-v5/System");
        /// <summary>
        /// System splits into Boot and Error and, unlike the payment subtrees, has no Accounting
        /// folder.
        /// </summary>
        public static string LogSystemBootFolder { get; set; } = Path.Combine(AppDataPath, "Logs-v5/System/Boot");
        public static string LogSystemErrorFolder { get; set; } = Path.Combine(AppDataPath, "Logs-v5/System/Error");

        // Camera Folders
        public static string LogCameraFolder { get; set; } = Path.Combine(AppDataPath, "Logs-v5/Camera");
        /// <summary>
        /// Camera has Error and Captured rather than Accounting, so the device subtrees do not all
        /// follow the payment layout.
        /// </summary>
        public static string LogCameraErrorFolder { get; set; } = Path.Combine(AppDataPath, "Logs-v5/Camera/Error");
        public static string LogCameraCapturedFolder { get; set; } = Path.Combine(AppDataPath, "Logs-v5/Camera/Captured");

        // Printer Folders
        public static string LogPrinterFolder { get; set; } = Path.Combine(AppDataPath, "Logs-v5/Printer");
        public static string LogPrinterErrorFolder { get; set; } = Path.Combine(AppDataPath, "Logs-v5/Printer/Error");
        /// <summary>
        /// Printer has Error plus three state folders: Printed, Remain and MediaLife.
        /// </summary>
        public static string LogPrinterPrintedFolder { get; set; } = Path.Combine(AppDataPath, "Logs-v5/Printer/Printed");
        /// <summary>
        /// Resolves to the segment Remain, not RemainPaper, and the next property resolves to
        /// MediaLife. Folder names are not derived from property names, so a folder has to be found
        /// through its string, not its name.
        /// </summary>
        public static string LogPrinterRemainPaperFolder { get; set; } = Path.Combine(AppDataPath, "Logs-v5/Printer/Remain");
        public static string LogPrinterMediaLifePaperFolder { get; set; } = Path.Combine(AppDataPath, "Logs-v5/Printer/MediaLife");

        // Menu Folders
        public static string LogMenuFolder { get; set; } = Path.Combine(AppDataPath, "Logs-v5/Menu");
        /// <summary>
        /// Menu logs nest three levels deep: Menu, Menu/Biometric and Menu/Biometric/CountryUsage,
        /// each with its own property.
        /// </summary>
        public static string LogMenuBiometricFolder { get; set; } = Path.Combine(AppDataPath, "Logs-v5/Menu/Biometric");
        public static string LogMenuBiometricCountryUsageFolder { get; set; } = Path.Combine(AppDataPath, "Logs-v5/Menu/Biometric/CountryUsage");
        #endregion

        #region Arduino Path
        /// <summary>
        /// The firmware file lives under Resources\Hex and, like the other resource paths, is
        /// absolute only because it was combined with the working directory at initialization.
        /// </summary>
        public static string ArduinoHex { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Hex\StandardFirmata.ino.hex");
        #endregion

        #region Success Icon
        /// <summary>
        /// An animated .gif kept in the same Main folder as the static .png icons.
        /// </summary>
        public static string SuccessGif { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Main\success.gif");
        #endregion

        #region Credit Card
        /// <summary>
        /// The three credit-card states map to success, wait and failure images.
        /// </summary>
        public static string CreditCardSuccess { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Main\credit_card_succes.png");
        public static string CreditCardWait { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Main\credit_card_wait.png");
        /// <summary>
        /// The failure state reuses the generic close.png rather than a card-specific file, so
        /// replacing close.png changes this image as well.
        /// </summary>
        public static string CreditCardFaild { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Main\close.png");
        #endregion

        #region Device Icon
        /// <summary>
        /// Each device has a green and a red icon, six devices in all: card, camera, light,
        /// validator, wifi and printer.
        /// </summary>
        public static string GreenCard { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Main\greenCreditCard.png");
        public static string RedCard { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Main\redCreditCard.png");
        public static string GreenCamera { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Main\greenCamera.png");
        public static string RedCamera { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Main\redCamera.png");
        public static string GreenLight { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Main\greenLight.png");
        public static string RedLight { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Main\redLight.png");
        /// <summary>
        /// The validator pair points to the greenMoney and redMoney files, so the property name and
        /// the file name differ.
        /// </summary>
        public static string GreenValidator { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Main\greenMoney.png");
        public static string RedValidator { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Main\redMoney.png");
        public static string GreenWifi { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Main\greenWifi.png");
        public static string RedWifi { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Main\redWifi.png");
        public static string GreenPrinter { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Main\greenPrinter.png");
        public static string RedPrinter { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Main\redPrinter.png");
        #endregion

        #region Font
        /// <summary>
        /// The font's file name contains a space, which Path.Combine keeps unchanged. This is only
        /// a file location, so the font still has to be loaded from it before use.
        /// </summary>
        public static string PostcardFont { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Fonts\Freehand521 BT.ttf");

        #endregion

        #region ActualPhotos
        /// <summary>
        /// Each photo product has up to three working folders: Lives, Previews and Prints. They sit
        /// under the working directory's Resources tree, next to the shipped resources, not under
        /// AppDataPath like the logs.
        /// </summary>
        public static string PolocardLivesFolder { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Polocard\Lives");
        public static string PolocardPreviewsFolder { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Polocard\Previews");
        public static string PolocardPrintsFolder { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Polocard\Prints");

        /// <summary>
        /// Fotoroll and the two products after it repeat Polocard's three-folder layout with their
        /// own name as the middle segment.
        /// </summary>
        public static string FotorollLivesFolder { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Fotoroll\Lives");
        public static string FotorollPreviewsFolder { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Fotoroll\Previews");
        public static string FotorollPrintsFolder { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Fotoroll\Prints");

        public static string FilmarkLivesFolder { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Filmark\Lives");
        public static string FilmarkPreviewsFolder { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Filmark\Previews");
        public static string FilmarkPrintsFolder { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Filmark\Prints");

        public static string PostcardLivesFolder { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Postcard\Lives");
        public static string PostcardPreviewsFolder { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Postcard\Previews");
        public static string PostcardPrintsFolder { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Postcard\Prints");

        /// <summary>
        /// FreeOne has Previews and Prints only, with no Lives folder, unlike the four products
        /// above.
        /// </summary>
        public static string FreeOnePreviewsFolder { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\FreeOne\Previews");
        public static string FreeOnePrintsFolder { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\FreeOne\Prints");

        // Yedek resimler
        public static string DefaultCaptured1 { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Main\defaultCaptured1.png");
        /// <summary>
        /// The defaults are numbered 1 to 3, the same count as the paper images per product. There
        /// is no fourth, so more defaults would need new properties.
        /// </summary>
        public static string DefaultCaptured2 { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Main\defaultCaptured2.png");
        public static string DefaultCaptured3 { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), @"Resources\Images\Main\defaultCaptured3.png");
        #endregion
    }


}
