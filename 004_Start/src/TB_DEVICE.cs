/*
 * Entity for one device row that holds its identity and hardware strings, camera settings, pin
 * values and a block of prefixed settings for each named feature. The blocks follow one pattern,
 * prefix plus setting, so Bio_Cash and Phone_Cash are the same switch for two blocks. The blocks
 * are not all complete: Popcorn has no price or payment columns, Phone has no capture time, and
 * FreeOne has no additional price or Print column. Flags are stored as ints or bytes, not bools.
 * Ten navigation collections hold this device's rows in link and log tables.
 */
namespace Start
{
    using System;
    using System.Collections.Generic;
    
    public partial class TB_DEVICE
    {
        /// <summary>
        /// Starts every navigation collection as an empty HashSet, so a new device can take related
        /// rows with Add before it is saved. When EF loads a device, it adds the loaded rows into
        /// these collections.
        /// </summary>
        public TB_DEVICE()
        {
            this.TB_DEVICE_GROUP_MATCH = new HashSet<TB_DEVICE_GROUP_MATCH>();
            this.TB_USER_DEVICE_MATCH = new HashSet<TB_USER_DEVICE_MATCH>();
            this.TB_BIOMETRIC_COUNTRIES = new HashSet<TB_BIOMETRIC_COUNTRIES>();
            this.TB_BIOMETRIC_DOCUMENTS = new HashSet<TB_BIOMETRIC_DOCUMENTS>();
            this.TB_DEVICE_LANGUAGES = new HashSet<TB_DEVICE_LANGUAGES>();
            this.TB_LOG_ACCOUNTING_BARCODE = new HashSet<TB_LOG_ACCOUNTING_BARCODE>();
            this.TB_LOG_ACCOUNTING_CREDIT_CARD = new HashSet<TB_LOG_ACCOUNTING_CREDIT_CARD>();
            this.TB_LOG_ACCOUNTING_GATEWAY = new HashSet<TB_LOG_ACCOUNTING_GATEWAY>();
            this.TB_LOG_ACCOUNTING_MONEY = new HashSet<TB_LOG_ACCOUNTING_MONEY>();
            this.TB_LOG_REMAINING_PAPER = new HashSet<TB_LOG_REMAINING_PAPER>();
        }
    
        public int iID { get; set; }
        public string sDevice { get; set; }
        /// <summary>
        /// Nullable, so a device that was never updated reads null rather than a default date.
        /// </summary>
        public Nullable<System.DateTime> dLastUpdate { get; set; }
        /// <summary>
        /// isPanelView is a byte while most other switches below are ints, so both widths have to
        /// be handled when flags are compared or copied.
        /// </summary>
        public byte isPanelView { get; set; }
        public string sVersion { get; set; }
        public string sAnydesk { get; set; }
        public string sPrinter { get; set; }
        /// <summary>
        /// One int switch for each named block: Funny, Biometric, Phone, Popcorn, Fotoroll, Filmark
        /// and Postcard. The matching prefixed columns below hold each block's settings, and
        /// Biometric uses the shorter Bio prefix.
        /// </summary>
        public int Funny { get; set; }
        public int Biometric { get; set; }
        public int Phone { get; set; }
        public int Popcorn { get; set; }
        public int Fotoroll { get; set; }
        public int Filmark { get; set; }
        public int Postcard { get; set; }
        public int AcceptRemain { get; set; }
        /// <summary>
        /// Theme is text; Volume and the two waiting times are plain ints with no unit or range
        /// fixed here.
        /// </summary>
        public string Theme { get; set; }
        public int Volume { get; set; }
        public int WaitingTime { get; set; }
        public int AdditionalWaitingTime { get; set; }
        public string Mode { get; set; }
        /// <summary>
        /// Camera exposure values from ISO to ExpMode are kept as strings, not numbers, while the
        /// four picture adjustments from Sharpness to Colortone are ints.
        /// </summary>
        public string ISO { get; set; }
        public string ShutterSpeed { get; set; }
        public string FNumber { get; set; }
        public string WhiteBalance { get; set; }
        public string MeteringModes { get; set; }
        public string ImageFormat { get; set; }
        public string PictureStyle { get; set; }
        public string ExpMode { get; set; }
        public int Sharpness { get; set; }
        public int Contrast { get; set; }
        public int Saturation { get; set; }
        public int Colortone { get; set; }
        /// <summary>
        /// ValidatorActive is an int switch paired with the Currency and ValidatorCom strings;
        /// ArduinoCom follows the same pattern with ArduinoActive. Nothing in this class keeps only
        /// one of the Active switches set.
        /// </summary>
        public int ValidatorActive { get; set; }
        public string Currency { get; set; }
        public string ValidatorCom { get; set; }
        public string ArduinoCom { get; set; }
        public int ArduinoActive { get; set; }
        public int RaspiActive { get; set; }
        public int NoneActive { get; set; }
        /// <summary>
        /// Four groups of three ints, Front, Back, Top and Init, each a Pin with its Open and Close
        /// values. All groups share this shape, so a new group needs all three columns.
        /// </summary>
        public int FrontPin { get; set; }
        public int FrontOpen { get; set; }
        public int FrontClose { get; set; }
        public int BackPin { get; set; }
        public int BackOpen { get; set; }
        public int BackClose { get; set; }
        public int TopPin { get; set; }
        public int TopOpen { get; set; }
        public int TopClose { get; set; }
        public int InitPin { get; set; }
        public int InitOpen { get; set; }
        public int InitClose { get; set; }
        /// <summary>
        /// Plain ints with no range enforced by this class, so zero and negative values can be
        /// stored.
        /// </summary>
        public int MaximumPrint { get; set; }
        public int PrintX { get; set; }
        public int PrintY { get; set; }
        /// <summary>
        /// Funny block, which the other blocks follow. It has 1PaperPrice, 2PaperPrice, 3PaperPrice
        /// and AdditionalPrice, five payment switches (Cash, Barcode, CreditCard, Gateway,
        /// Freepass), two AF mode strings, a capture time, and the Mail and Print switches.
        /// </summary>
        public int Funny_1PaperPrice { get; set; }
        public int Funny_2PaperPrice { get; set; }
        public int Funny_3PaperPrice { get; set; }
        public int Funny_AdditionalPrice { get; set; }
        public int Funny_Cash { get; set; }
        public int Funny_Barcode { get; set; }
        public int Funny_CreditCard { get; set; }
        public int Funny_Gateway { get; set; }
        public int Funny_Freepass { get; set; }
        public string Funny_AFMode { get; set; }
        public string Funny_EvAFMode { get; set; }
        public int Funny_CaptureTime { get; set; }
        public int Funny_Mail { get; set; }
        public int Funny_Print { get; set; }
        /// <summary>
        /// Bio block: the same shape as Funny, plus the Bio-only switches from Bio_Decupe to
        /// Bio_SaveXML, the three separate ints Bio_AddIdentiyPrice, Bio_AddVisaPrice and
        /// Bio_AddPasaportPrice, Bio_PrintType and the Bio_Model string.
        /// </summary>
        public int Bio_1PaperPrice { get; set; }
        public int Bio_2PaperPrice { get; set; }
        public int Bio_3PaperPrice { get; set; }
        public int Bio_AdditionalPrice { get; set; }
        public int Bio_Cash { get; set; }
        public int Bio_Barcode { get; set; }
        public int Bio_CreditCard { get; set; }
        public int Bio_Gateway { get; set; }
        public int Bio_Freepass { get; set; }
        public string Bio_AFMode { get; set; }
        public string Bio_EvAFMode { get; set; }
        public int Bio_CaptureTime { get; set; }
        public int Bio_Mail { get; set; }
        public int Bio_Print { get; set; }
        public int Bio_Decupe { get; set; }
        public int Bio_Keyboard { get; set; }
        public int Bio_SaveFlash { get; set; }
        public int Bio_SaveXML { get; set; }
        public int Bio_AddIdentiyPrice { get; set; }
        public int Bio_AddVisaPrice { get; set; }
        public int Bio_AddPasaportPrice { get; set; }
        public int Bio_PrintType { get; set; }
        public string Bio_Model { get; set; }
        /// <summary>
        /// Phone block: prices and the five payment switches like Funny, then Mail and Print, but
        /// no AF mode strings and no capture time.
        /// </summary>
        public int Phone_1PaperPrice { get; set; }
        public int Phone_2PaperPrice { get; set; }
        public int Phone_3PaperPrice { get; set; }
        public int Phone_AdditionalPrice { get; set; }
        public int Phone_Cash { get; set; }
        public int Phone_Barcode { get; set; }
        public int Phone_CreditCard { get; set; }
        public int Phone_Gateway { get; set; }
        public int Phone_Freepass { get; set; }
        public int Phone_Mail { get; set; }
        public int Phone_Print { get; set; }
        /// <summary>
        /// Popcorn block: only the AF modes, capture time, Mail and Print. There are no Popcorn
        /// price or payment columns in this row.
        /// </summary>
        public string Popcorn_AFMode { get; set; }
        public string Popcorn_EvAFMode { get; set; }
        public int Popcorn_CaptureTime { get; set; }
        public int Popcorn_Mail { get; set; }
        public int Popcorn_Print { get; set; }
        /// <summary>
        /// Int flags stored on the device row, outside any block.
        /// </summary>
        public int isRestart { get; set; }
        public int isExeRestart { get; set; }
        /// <summary>
        /// Fotoroll block, the same shape as Funny.
        /// </summary>
        public int Fotoroll_1PaperPrice { get; set; }
        public int Fotoroll_2PaperPrice { get; set; }
        public int Fotoroll_3PaperPrice { get; set; }
        public int Fotoroll_AdditionalPrice { get; set; }
        public int Fotoroll_Cash { get; set; }
        public int Fotoroll_Barcode { get; set; }
        public int Fotoroll_CreditCard { get; set; }
        public int Fotoroll_Gateway { get; set; }
        public int Fotoroll_Freepass { get; set; }
        public string Fotoroll_AFMode { get; set; }
        public string Fotoroll_EvAFMode { get; set; }
        public int Fotoroll_CaptureTime { get; set; }
        public int Fotoroll_Mail { get; set; }
        public int Fotoroll_Print { get; set; }
        /// <summary>
        /// Filmark block, the same shape as Funny.
        /// </summary>
        public int Filmark_1PaperPrice { get; set; }
        public int Filmark_2PaperPrice { get; set; }
        public int Filmark_3PaperPrice { get; set; }
        public int Filmark_AdditionalPrice { get; set; }
        public int Filmark_Cash { get; set; }
        public int Filmark_Barcode { get; set; }
        public int Filmark_CreditCard { get; set; }
        public int Filmark_Gateway { get; set; }
        public int Filmark_Freepass { get; set; }
        public string Filmark_AFMode { get; set; }
        public string Filmark_EvAFMode { get; set; }
        public int Filmark_CaptureTime { get; set; }
        public int Filmark_Mail { get; set; }
        public int Filmark_Print { get; set; }
        /// <summary>
        /// Postcard block, the same shape as Funny.
        /// </summary>
        public int Postcard_1PaperPrice { get; set; }
        public int Postcard_2PaperPrice { get; set; }
        public int Postcard_3PaperPrice { get; set; }
        public int Postcard_AdditionalPrice { get; set; }
        public int Postcard_Cash { get; set; }
        public int Postcard_Barcode { get; set; }
        public int Postcard_CreditCard { get; set; }
        public int Postcard_Gateway { get; set; }
        public int Postcard_Freepass { get; set; }
        public string Postcard_AFMode { get; set; }
        public string Postcard_EvAFMode { get; set; }
        public int Postcard_CaptureTime { get; set; }
        public int Postcard_Mail { get; set; }
        public int Postcard_Print { get; set; }
        /// <summary>
        /// A single LanguageCode string on the device itself, separate from the TB_DEVICE_LANGUAGES
        /// collection below. This class does not keep the two in step.
        /// </summary>
        public string LanguageCode { get; set; }
        /// <summary>
        /// Fuar and Vertical are int switches; Cpu and Ram are free text, not numbers.
        /// </summary>
        public int Fuar { get; set; }
        public int Vertical { get; set; }
        public string Description { get; set; }
        public string Cpu { get; set; }
        public string Ram { get; set; }
        /// <summary>
        /// BarcodeExists, Verifone, BKMTech, CreditCardNone and Hugin are int switches; the two
        /// BKMTech strings sit beside them as text.
        /// </summary>
        public int BarcodeExists { get; set; }
        public int Verifone { get; set; }
        public int BKMTech { get; set; }
        public int CreditCardNone { get; set; }
        public string BKMTechSerial { get; set; }
        public string BKMTechFlutterBase { get; set; }
        public int Hugin { get; set; }
        /// <summary>
        /// One SinglePrint int for each block, with the same prefixes as above; Popcorn and FreeOne
        /// have none.
        /// </summary>
        public int Funny_SinglePrint { get; set; }
        public int Bio_SinglePrint { get; set; }
        public int Phone_SinglePrint { get; set; }
        public int Fotoroll_SinglePrint { get; set; }
        public int Filmark_SinglePrint { get; set; }
        public int Postcard_SinglePrint { get; set; }
        /// <summary>
        /// Kept as strings, so leading zeros survive.
        /// </summary>
        public string TerminalNo { get; set; }
        public string BankaTerminalNo { get; set; }
        /// <summary>
        /// One campaign switch for each block, written as FunnyCampain and so on, without the
        /// underscore that the other prefixed columns use.
        /// </summary>
        public int FunnyCampain { get; set; }
        public int BioCampain { get; set; }
        public int PhoneCampain { get; set; }
        public int FotorollCampain { get; set; }
        public int FilmarkCampain { get; set; }
        public int PostcardCampain { get; set; }
        public int Suspend { get; set; }
        /// <summary>
        /// Eight size strings, one for each name from Bio to Sch4; this class does not fix their
        /// text format.
        /// </summary>
        public string BioSizes { get; set; }
        public string VesSizes { get; set; }
        public string NistSizes { get; set; }
        public string Sch28Sizes { get; set; }
        public string SchSizes { get; set; }
        public string CaSizes { get; set; }
        public string IrSizes { get; set; }
        public string Sch4Sizes { get; set; }
        /// <summary>
        /// Gateway provider per product ("1" or "2", read as an int by the kiosk) and the FreeOne
        /// campaign switch ("1" shows the discount button).
        /// </summary>
        public string Funny_Gateway_Type { get; set; }
        public string Bio_Gateway_Type { get; set; }
        public string Phone_Gateway_Type { get; set; }
        public string Fotoroll_Gateway_Type { get; set; }
        public string Filmark_Gateway_Type { get; set; }
        public string Postcard_Gateway_Type { get; set; }
        /// <summary>
        /// Text, unlike the int campaign switches such as FunnyCampain.
        /// </summary>
        public string FreeOneCampain { get; set; }
        /// <summary>
        /// The FreeOne product: its switch, paper prices, payments, capture countdown and e-mail, read
        /// by the kiosk like the other products' columns.
        /// </summary>
        public int FreeOne { get; set; }
        /// <summary>
        /// Prices and payments follow Funny, but there is no additional price, no AF mode strings
        /// and no Print switch.
        /// </summary>
        public int FreeOne_1PaperPrice { get; set; }
        public int FreeOne_2PaperPrice { get; set; }
        public int FreeOne_3PaperPrice { get; set; }
        public int FreeOne_Cash { get; set; }
        public int FreeOne_Barcode { get; set; }
        public int FreeOne_CreditCard { get; set; }
        public int FreeOne_Gateway { get; set; }
        public int FreeOne_Freepass { get; set; }
        public int FreeOne_CaptureTime { get; set; }
        public int FreeOne_Mail { get; set; }
    
        /// <summary>
        /// This device's rows in link and log tables. The campaign, freepass, biometric country
        /// usage and error logs are not among them and carry only a device id.
        /// </summary>
        public virtual ICollection<TB_DEVICE_GROUP_MATCH> TB_DEVICE_GROUP_MATCH { get; set; }
        public virtual ICollection<TB_USER_DEVICE_MATCH> TB_USER_DEVICE_MATCH { get; set; }
        public virtual ICollection<TB_BIOMETRIC_COUNTRIES> TB_BIOMETRIC_COUNTRIES { get; set; }
        public virtual ICollection<TB_BIOMETRIC_DOCUMENTS> TB_BIOMETRIC_DOCUMENTS { get; set; }
        public virtual ICollection<TB_DEVICE_LANGUAGES> TB_DEVICE_LANGUAGES { get; set; }
        public virtual ICollection<TB_LOG_ACCOUNTING_BARCODE> TB_LOG_ACCOUNTING_BARCODE { get; set; }
        public virtual ICollection<TB_LOG_ACCOUNTING_CREDIT_CARD> TB_LOG_ACCOUNTING_CREDIT_CARD { get; set; }
        public virtual ICollection<TB_LOG_ACCOUNTING_GATEWAY> TB_LOG_ACCOUNTING_GATEWAY { get; set; }
        public virtual ICollection<TB_LOG_ACCOUNTING_MONEY> TB_LOG_ACCOUNTING_MONEY { get; set; }
        public virtual ICollection<TB_LOG_REMAINING_PAPER> TB_LOG_REMAINING_PAPER { get; set; }
    }
}
