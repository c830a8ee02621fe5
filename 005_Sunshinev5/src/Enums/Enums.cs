/*
 * Status, device, menu, payment and log enumerations used across the application, plus screen
 * position and image purpose enumerations in the Utilities namespace. Every enumeration here
 * assigns explicit values starting at 1, so the default value 0 of any of them matches no named
 * member. A zero that is cast or left unset therefore reads as an unnamed value rather than as the
 * first state.
 */
namespace Sunshine_v5.Enums
{
    public enum CONSOLE_TYPE
    {
        EVL3000 = 1,
        HUGIN = 2
    }
    public enum PRINTER_TYPE
    {
        KODAK = 1,
        DNP = 2
    }

    public enum CAMERA_STATUS_TYPE
    {
        LOAD = 1,
        LIVE_ON = 2,
        LIVE_OFF = 3,
        LOAD_PAGE = 4,
        DEFUALT = 5,
        CAPTURING = 6,
        PREPARING = 7,
        READY_PRINT = 8,
        ERROR = 9,
        CONNECTED = 10,
        DISCONNECTED = 11
    }
    public enum PRINT_STATUS_TYPE
    { 
        LOAD = 1,
        PRINTING = 2,
        MAIL = 3,
        DEFAULT = 4
    }
    public enum SOUND_TYPE
    {
        CLICK = 1,
        CASH = 2,
        BARCODE = 3,
        CAMERA = 4
    }
    public enum DISCOUNT_STATUS_TYPE
    { 
        DEFAULT = 1,
        CHECKING = 2,
        SHOW_PRICE = 3
    }
    public enum BARCODE_STATUS_TYPE
    { 
        DEFUALT = 1,
        CHECKING = 2,
        ERROR = 3,
        MAIL = 4,
        SETTING = 5,
        CAMPAIN = 6
    }
    public enum CREDIT_CARD_STATUS_TYPE
    {
        LOAD = 1,
        /// <summary>
        /// No member has the value 2, so casting the integer 2 to this type gives an unnamed value.
        /// </summary>
        DISCONNECTED = 3,
        WAIT_PAYMENT = 4,
        SUCCESS = 5,
        FAILD = 6,
        ABORT = 7,
        END_OF_DAY = 8
    }
    public enum VALIDATOR_STATUS_TYPE
    {
        LOAD = 1,
        CONNECTED = 2,
        DISCONNECTED = 3,
        ON = 4,
        OFF = 5,
        RESET = 6
    }
    public enum WIFI_STATUS_TYPE
    { 
        ON = 1,
        OFF = 2,
        CONNECTED = 3,
        DISCONNECTED = 4
    }
    public enum LIGHT_STATUS_TYPE
    { 
        ON = 1,
        OFF = 2,
        FLASH = 3,
        CONNECTED = 4,
        DISCONNECTED = 5
    }
    public enum SYSTEM_STATUS_TYPE
    {
        ON = 1,
        OFF = 2
    }
    /// <summary>
    /// Members are numbered 1 to 16 in order with no gaps.
    /// </summary>
    public enum MENU_TYPE
    {
        MENU = 1,
        PAPER = 2,
        PAYMENT = 3,
        COUNTRY = 4,
        DOCUMENT = 5,
        CASH = 6,
        BARCODE = 7,
        RULES = 8,
        CAMERA = 9,
        GATEWAY = 10,
        PREVIEW = 11,
        CREDIT_CARD = 12,
        PRINT = 13,
        QR = 14,
        INVALID = 15,
        SETTING = 16,
    }
    public enum PAYMENT_TYPE
    {
        CASH = 1,
        BARCODE = 2,
        CREDIT_CARD = 3,
        GATEWAY = 4,
        FREEPASS = 5
    }
    public enum QR_STATUS_TYPE
    { 
        DEFAULT = 1,
        WAIT = 2
    }
    public enum SETTING_STATUS_TYPE
    { 
        DEFAULT = 1,
        SHOW_MENU = 2,
        RESTART = 3,
        QUIT = 4,
        HOME = 5
    }
    public enum LOG_TYPE
    {
        /// <summary>
        /// Members are numbered 1 to 20 in order with no gaps, and most device groups have an
        /// accounting entry next to an error entry.
        /// </summary>
        BARCODE_ACCOUNTING = 1,
        BARCODE_ERROR = 2,
        CAMERA_ERROR = 3,
        CREDIT_CARD_ACCOUNTING = 4,
        CREDIT_CARD_ERROR = 5,
        FREEPASS_ACCOUNTING = 6,
        FREEPASS_ERROR = 7,
        GATEWAY_ACCOUNTING = 8,
        GATEWAY_ERROR = 9,
        PRINTER_ERROR = 10,
        PRINTER_MEDIA_LIFE = 11,
        PRINTER_REMAIN = 12,
        SYSTEM_BOOT = 13,
        SYSTEM_ERROR = 14,
        VALIDATOR_ACCOUNTING = 15,
        VALIDATOR_ERROR = 16,
        LIGHT_ERROR = 17,
        BIOMETRIC_USAGE = 18,
        CAMPAIN = 19,
        SLOG = 20
    }
    /// <summary>
    /// This type is distinct from MENU_TYPE. C# is case sensitive, so the two names can coexist in
    /// the same namespace.
    /// </summary>
    public enum MenuType
    {
        POLOCARD = 1,

        BIOMETRIC = 2,

        PHONE = 3,

        /// <summary>
        /// The value 4 is skipped, so an integer 4 cast to this type matches no member.
        /// </summary>
        FOTOROLL = 5,

        FILMARK = 6,

        POSTCARD = 7,

        FREEONE = 8

    }
}

namespace Sunshine_v5.Utilities
{
    /// <summary>
    /// The values 1 to 9 fill a 3×3 grid row by row, so (value − 1) / 3 gives the row and (value −
    /// 1) % 3 gives the column. For example, CENTER_RIGHT = 6 gives row 1 and column 2.
    /// </summary>
    public enum POSITION
    {
        TOP_LEFT = 1,
        TOP_CENTER = 2,
        TOP_RIGHT = 3,
        CENTER_LEFT = 4,
        CENTER_CENTER = 5,
        CENTER_RIGHT = 6,
        BOTTON_LEFT = 7,
        BOTTON_CENTER = 8,
        BOTTON_RIGHT = 9
    }

    public enum IMAGE_TYPE
    {
        PREVIEW = 1,
        PRINT = 2,
        EMAIL = 3
    }
}
