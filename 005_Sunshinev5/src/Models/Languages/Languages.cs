/*
 * Holds the on-screen text of a kiosk user interface, with one object per language.
 * BaseLanguageModel keeps every message as a public string property and fills them all from one
 * long constructor. Each language class is only a parameterless constructor that hands its own
 * translations to that base constructor by parameter name. A caller picks a language by
 * constructing the matching subclass and then reads properties such as MailError2 or Payment3
 * through the BaseLanguageModel type. Two properties, Menu8 and Payment5, take no argument and get
 * the same fixed text in every language.
 */
namespace Sunshine_v5.Models.Languages
{
    /// <summary>
    /// Korean texts. Several entries, such as _cameraTakePrint, _takePhoto and the seven _menu
    /// labels, are passed in the same non-Korean form that Portugues uses, so changing such a label
    /// in one language leaves the other untouched.
    /// </summary>
    public class Korean : BaseLanguageModel
    {
        /// <summary>
        /// Arguments are given by name, so their order here need not follow the base constructor's
        /// parameter order. Because none of the base parameters has a default value, leaving any
        /// one of them out fails to compile rather than producing a blank message.
        /// </summary>
        public Korean() 
            : base(
                _barcodeInfo: "바코드를 스캔하세요",
                _popcornNotConnected: "팝콘은 현재 사용할 수 없습니다. 나중에 다시 시도해주세요.",
                _invalidBarcode: "유효하지 않은 바코드입니다. 다시 시도해주세요.",
                _shortBarcode: "짧은 바코드 길이입니다. 다시 시도해주세요.",
                _checkingBarcode: "바코드를 확인 중입니다. 잠시 기다려주세요.",
                _biometricNotConnected: "생체인식 사진은 현재 사용할 수 없습니다. 나중에 다시 시도해주세요.",
                _funnyNotConnected: "재미있는 사진은 현재 사용할 수 없습니다. 나중에 다시 시도해주세요.",
                _phoneNotConnected: "사진 인쇄는 현재 사용할 수 없습니다. 나중에 다시 시도해주세요.",
                _fotorollNotConnected: "포토롤은 현재 사용할 수 없습니다. 나중에 다시 시도해주세요.",
                _cameraTheme: "샘플 템플릿을 따라 주세요.",
                _cameraTakePrint: "Print",
                _takePhoto: "Photo",
                _photoReady: "사진 준비 중입니다",
                _cameraTryAgain: "다시 시도해주세요",
                _themeLockTouch: "터치하여 잠금 해제",
                _lookCamera: "카메라를 바라보세요",
                _cashInfo1: "환불은 지원되지 않습니다",
                _cashInfo2: "잔돈은 제공되지 않습니다",
                _cashTotal: "총액",
                _cashPaid: "지불 완료",
                _cashRemain: "잔액",
                _cashInfo3: "각각의 결제를 금액에 맞게 진행해주세요",
                _cashInfo4: "현금만 허용됩니다",
                _selectionCountry: "진행할 국가를 선택하세요",
                _continueWithPos: "POS 장치에서 거래를 계속하십시오.",
                _cardContinue: "계속",
                _selectionDocument: "문서 유형을 선택하세요",
                _gatewayInfo: "바코드를 입력하세요",
                _gatewayErrorInfo: "게이트웨이 서버에 연결할 수 없습니다",
                _alphaInfo: "정보를 입력하세요",
                _alphaSendInfo: "디지털 사진이 전송되었습니다",
                _invalidInfo: "다음 이유로 인해 사진을 인쇄할 수 없습니다",
                _invalidRepeat: "다시 촬영",
                _mailInfo: "디지털 사진을 받을 이메일 주소를 입력하세요",
                _mailError1: "이메일을 보낼 수 없습니다. 다시 시도해주세요",
                _mailError2: "올바른 형식의 이메일 주소가 아닙니다",
                _mailError3: "오류가 발생했습니다. help@photo-kiosk.example로 문의해주세요",
                _mailError4: "이메일 주소를 비워둘 수 없습니다. 다시 시도해주세요",
                _menu1: "PolaCard",
                _menu2: "Passport Photo",
                _menu3: "Photo Print",
                _menu4: "Popcorn",
                _menu5: "PhotoRoll",
                _menu6: "100. YIL",
                _menu7: "PostCard",
                _count: "수량",
                _selectionCount: "인쇄 수량을 선택하세요",
                _paperReject: "관심 없음",
                _paperAccept: "동의",
                _paperInfo: "특별 제안",
                _paperInfo2: "디지털 사진",
                _paperSendMail: "이메일 보내기",
                _paperFree: "무료",
                _paymentInfo: "결제 방법을 선택하세요",
                _payment1: "현금",
                _payment2: "바코드",
                _payment3: "신용카드",
                _payment4: "바코드 (API)",
                _previewInfo: "템플릿을 선택하세요",
                _printerInfo: "사진 준비 중입니다",
                _printerSendMail: "디지털 사진을 받으려면",
                _qrInfo: "휴대폰에서 QR 코드를 스캔하여 사진을 업로드하세요",
                _ruleInfo: "생체인식 사진 규칙",
                _waitInfo: "비활성으로 인해 세션이 종료될 예정입니다. 계속하시겠습니까?",
                _paidSuccesfull: "결제 완료",
                _printerWaiting1: "기다리세요",
                _printerWaiting2: "거래가 진행 중입니다.",
                _campainInfo: "프로모션 코드를 입력하세요",
                _phonePrintInfo: "이 메뉴에서는 휴대폰에서만 인쇄가 가능합니다."
            )
        {

        }
    }

    /// <summary>
    /// Base type for every language: a flat set of named UI strings. It has no parameterless
    /// constructor, so each derived language must call the full constructor below. The setters are
    /// public, so any holder of an instance can overwrite a message at run time, and later readers
    /// of that same object will see the new text.
    /// </summary>
    public class BaseLanguageModel
    {
        /// <summary>
        /// BarcodeInfo, InvalidBarcode, ShortBarcode and CheckingBarcode cover the barcode step:
        /// the prompt, a rejected code, a code that is too short, and a wait message while the code
        /// is checked.
        /// </summary>
        public string BarcodeInfo { get; set; }
        public string PopcornNotConnected { get; set; }
        public string InvalidBarcode { get; set; }
        public string ShortBarcode { get; set; }
        public string CheckingBarcode { get; set; }
        /// <summary>
        /// Each *NotConnected message names one service that cannot be reached and asks the user to
        /// try later. Each service has its own property, so a screen can report which one is down.
        /// </summary>
        public string BiometricNotConnected { get; set; }
        public string FunnyNotConnected { get; set; }
        public string PhoneNotConnected { get; set; }
        public string FotorollNotConnected { get; set; }
        /// <summary>
        /// CameraTheme asks the user to follow the sample template. CameraTakePrint and TakePhoto
        /// are short labels that both languages here pass in English.
        /// </summary>
        public string CameraTheme { get; set; }
        public string CameraTakePrint { get; set; }
        public string TakePhoto { get; set; }
        public string PhotoReady { get; set; }
        public string CameraTryAgain { get; set; }
        public string ThemeLockTouch { get; set; }
        public string LookCamera { get; set; }
        /// <summary>
        /// CashInfo1 to CashInfo4 are notices for the cash screen: no refunds, no change, pay the
        /// shown amount in separate payments, and cash only. CashTotal, CashPaid and CashRemain are
        /// the labels for the total, the amount paid and the amount still owed.
        /// </summary>
        public string CashInfo1 { get; set; }
        public string CashInfo2 { get; set; }
        public string CashTotal { get; set; }
        public string CashPaid { get; set; }
        public string CashRemain { get; set; }
        public string CashInfo3 { get; set; }
        public string CashInfo4 { get; set; }
        public string SelectionCountry { get; set; }
        public string ContinueWithPos { get; set; }
        public string CardContinue { get; set; }
        /// <summary>
        /// PaidSuccesfull is declared among the card and POS texts but is filled late in the
        /// constructor, after WaitInfo. Where a property is declared has no effect on which
        /// argument it receives.
        /// </summary>
        public string PaidSuccesfull { get; set; }
        public string SelectionDocument { get; set; }
        public string GatewayInfo { get; set; }
        public string GatewayErrorInfo { get; set; }
        public string AlphaInfo { get; set; }
        public string AlphaSendInfo { get; set; }
        /// <summary>
        /// InvalidInfo introduces the reasons a photo cannot be printed; the reasons themselves are
        /// not stored in this class. InvalidRepeat is the label for taking the photo again.
        /// </summary>
        public string InvalidInfo { get; set; }
        public string InvalidRepeat { get; set; }
        public string MailInfo { get; set; }
        /// <summary>
        /// MailError1 to MailError4 are separate failure texts for the e-mail step: send failure,
        /// wrong address format, a general error with a contact address, and an empty address.
        /// </summary>
        public string MailError1 { get; set; }
        public string MailError2 { get; set; }
        public string MailError3 { get; set; }
        public string MailError4 { get; set; }
        /// <summary>
        /// Menu1 to Menu7 come from the constructor, and the Korean and Portugues classes both pass
        /// these labels without translating them.
        /// </summary>
        public string Menu1 { get; set; }
        public string Menu2 { get; set; }
        public string Menu3 { get; set; }
        public string Menu4 { get; set; }
        public string Menu5 { get; set; }
        public string Menu6 { get; set; }
        public string Menu7 { get; set; }
        /// <summary>
        /// Menu8 has no constructor parameter. The constructor always sets it to "#CINEDATE", so
        /// every language shows the same text, and a subclass can change it only by assigning the
        /// property after base construction.
        /// </summary>
        public string Menu8 { get; set; }
        public string Count { get; set; }
        public string SelectionCount { get; set; }
        public string PaperReject { get; set; }
        public string PaperAccept { get; set; }
        public string PaperInfo { get; set; }
        public string PaperInfo2 { get; set; }
        public string PaperSendMail { get; set; }
        public string PaperFree { get; set; }        
        public string PaymentInfo { get; set; }
        /// <summary>
        /// Payment1 to Payment4 name the payment methods in this order: cash, barcode, credit card,
        /// and barcode through an API. The order is the same in both languages here.
        /// </summary>
        public string Payment1 { get; set; }
        public string Payment2 { get; set; }
        public string Payment3 { get; set; }
        public string Payment4 { get; set; }
        /// <summary>
        /// Like Menu8, Payment5 is not a parameter and is always set to "FREEPASS" by the
        /// constructor.
        /// </summary>
        public string Payment5 { get; set; }
        public string PreviewInfo { get; set; }
        /// <summary>
        /// PrinterInfo and PhotoReady receive identical text in both Korean and Portugues, yet they
        /// are distinct properties, so one can be reworded without affecting the other.
        /// </summary>
        public string PrinterInfo { get; set; }
        public string PrinterSendMail { get; set; }
        /// <summary>
        /// PrinterWaiting1 and PrinterWaiting2 split one message across two properties: a request
        /// to wait, followed by the statement that the transaction is in progress.
        /// </summary>
        public string PrinterWaiting1 { get; set; }
        public string PrinterWaiting2 { get; set; }        
        /// <summary>
        /// QRInfo asks the user to upload a photo by scanning a QR code with a phone.
        /// PhonePrintInfo says that in that menu printing is possible only from the phone.
        /// </summary>
        public string QRInfo { get; set; }
        public string RuleInfo { get; set; }
        /// <summary>
        /// WaitInfo asks whether the user wants to continue a session that is about to end for
        /// inactivity.
        /// </summary>
        public string WaitInfo { get; set; }
        public string CampainInfo { get; set; }
        public string PhonePrintInfo { get; set; }

        /// <summary>
        /// Copies each argument into the property with the matching name. Nothing is validated, so
        /// a null or empty argument is stored as is and reaches whatever reads that property. Each
        /// parameter name mirrors its property name with a leading underscore and a lower-case
        /// first letter. The derived classes pass their arguments by these names, so renaming a
        /// parameter breaks every language class.
        /// </summary>
        public BaseLanguageModel(
            string _barcodeInfo,
            string _popcornNotConnected,
            string _invalidBarcode,
            string _shortBarcode,
            string _checkingBarcode,
            string _biometricNotConnected,
            string _funnyNotConnected,
            string _phoneNotConnected,
            string _fotorollNotConnected,
            string _cameraTheme,
            string _cameraTakePrint,
            string _takePhoto,
            string _photoReady,
            string _cameraTryAgain,
            string _themeLockTouch,
            string _lookCamera,
            string _cashInfo1,
            string _cashInfo2,
            string _cashTotal,
            string _cashPaid,
            string _cashRemain,
            string _cashInfo3,
            string _cashInfo4,
            string _selectionCountry,
            string _continueWithPos,
            string _cardContinue,
            string _selectionDocument,
            string _gatewayInfo,
            string _gatewayErrorInfo,
            string _alphaInfo,
            string _alphaSendInfo,
            string _invalidInfo,
            string _invalidRepeat,
            string _mailInfo,
            string _mailError1,
            string _mailError2,
            string _mailError3,
            string _mailError4,
            string _menu1,
            string _menu2,
            string _menu3,
            string _menu4,
            string _menu5,
            string _menu6,
            string _menu7,
            string _count,
            string _selectionCount,
            string _paperReject,
            string _paperAccept,
            string _paperInfo,
            string _paperInfo2,
            string _paperSendMail,
            string _paperFree,
            string _paymentInfo,
            string _payment1,
            string _payment2,
            string _payment3,
            string _payment4,
            string _previewInfo,
            string _printerInfo,
            string _printerSendMail,
            string _qrInfo,
            string _ruleInfo,
            string _waitInfo,
            string _paidSuccesfull,
            string _printerWaiting1,
            string _printerWaiting2,
            string _campainInfo,
            string _phonePrintInfo
            )
        {
            // The assignments follow the parameter list, not the order of the property
            // declarations. Each property is set exactly once, including the two fixed values
            // below that have no parameter.
            BarcodeInfo = _barcodeInfo;
            PopcornNotConnected = _popcornNotConnected;
            InvalidBarcode = _invalidBarcode;
            ShortBarcode = _shortBarcode;
            CheckingBarcode = _checkingBarcode;
            BiometricNotConnected = _biometricNotConnected;
            FunnyNotConnected = _funnyNotConnected;
            PhoneNotConnected = _phoneNotConnected;
            FotorollNotConnected = _fotorollNotConnected;
            CameraTheme = _cameraTheme;
            CameraTakePrint = _cameraTakePrint;
            TakePhoto = _takePhoto;
            PhotoReady = _photoReady;
            CameraTryAgain = _cameraTryAgain;
            ThemeLockTouch = _themeLockTouch;
            LookCamera = _lookCamera;
            CashInfo1 = _cashInfo1;
            CashInfo2 = _cashInfo2;
            CashTotal = _cashTotal;
            CashPaid = _cashPaid;
            CashRemain = _cashRemain;
            CashInfo3 = _cashInfo3;
            CashInfo4 = _cashInfo4;
            SelectionCountry = _selectionCountry;
            ContinueWithPos = _continueWithPos;
            CardContinue = _cardContinue;
            SelectionDocument = _selectionDocument;
            GatewayInfo = _gatewayInfo;
            GatewayErrorInfo = _gatewayErrorInfo;
            AlphaInfo = _alphaInfo;
            AlphaSendInfo = _alphaSendInfo;
            InvalidInfo = _invalidInfo;
            InvalidRepeat = _invalidRepeat;
            MailInfo = _mailInfo;
            MailError1 = _mailError1;
            MailError2 = _mailError2;
            MailError3 = _mailError3;
            MailError4 = _mailError4;
            Menu1 = _menu1;
            Menu2 = _menu2;
            Menu3 = _menu3;
            Menu4 = _menu4;
            Menu5 = _menu5;
            Menu6 = _menu6;
            Menu7 = _menu7;
            // Set between Menu7 and Count with no matching argument. Turning this into a parameter
            // would mean updating every language class, since none of the parameters has a
            // default.
            Menu8 = "#CINEDATE";
            Count = _count;
            SelectionCount = _selectionCount;
            PaperReject = _paperReject;
            PaperAccept = _paperAccept;
            PaperInfo = _paperInfo;
            PaperInfo2 = _paperInfo2;
            PaperSendMail = _paperSendMail;
            PaperFree = _paperFree;
            PaymentInfo = _paymentInfo;
            Payment1 = _payment1;
            Payment2 = _payment2;
            Payment3 = _payment3;
            Payment4 = _payment4;            
            // Same pattern as Menu8: a constant rather than an argument, so no language class can
            // pass its own text here through the constructor.
            Payment5 = "FREEPASS";
            PreviewInfo = _previewInfo;
            PrinterInfo = _printerInfo;
            PrinterSendMail = _printerSendMail;
            QRInfo = _qrInfo;
            RuleInfo = _ruleInfo;
            WaitInfo = _waitInfo;
            PaidSuccesfull = _paidSuccesfull;
            PrinterWaiting1 = _printerWaiting1;
            PrinterWaiting2 = _printerWaiting2;            
            CampainInfo = _campainInfo;
            PhonePrintInfo = _phonePrintInfo;
        }
    }


    /// <summary>
    /// Portuguese texts. Apart from the untranslated menu labels and Print and Photo, each argument
    /// translates the same message that Korean passes under that name. Both objects can therefore
    /// be read through the same BaseLanguageModel properties.
    /// </summary>
    public class Portugues : BaseLanguageModel
    {
        /// <summary>
        /// As in Korean, arguments are matched by name, so a missing or misspelled name is a
        /// compile error rather than a silently empty message.
        /// </summary>
        public Portugues()
            : base(
                _barcodeInfo: "Escaneie o seu código de barras",
                _popcornNotConnected: "O Popcorn não está disponível no momento, por favor, tente novamente mais tarde.",
                _invalidBarcode: "Código de barras inválido, por favor, tente novamente.",
                _shortBarcode: "Comprimento do código de barras curto, por favor, tente novamente.",
                _checkingBarcode: "Verificando o código de barras, por favor, aguarde.",
                _biometricNotConnected: "A foto biométrica não está disponível no momento, por favor, tente novamente mais tarde.",
                _funnyNotConnected: "A Foto Engraçada não está disponível no momento, por favor, tente novamente mais tarde.",
                _phoneNotConnected: "A Impressão de Fotos não está disponível no momento, por favor, tente novamente mais tarde.",
                _fotorollNotConnected: "O Fotoroll não está disponível no momento, por favor, tente novamente mais tarde.",
                _cameraTheme: "Por favor, siga o modelo de exemplo.",
                _cameraTakePrint: "Print",
                _takePhoto: "Photo",
                _photoReady: "Preparando sua foto",
                _cameraTryAgain: "Tentar novamente",
                _themeLockTouch: "Toque para desbloquear",
                _lookCamera: "Olhe para a câmera",
                _cashInfo1: "Não serão feitos reembolsos",
                _cashInfo2: "Não haverá troco",
                _cashTotal: "Total",
                _cashPaid: "Pago",
                _cashRemain: "Restante",
                _cashInfo3: "Por favor, faça pagamentos individuais no valor indicado",
                _cashInfo4: "Apenas notas em dinheiro são aceitas",
                _selectionCountry: "Selecione um país para continuar",
                _continueWithPos: "Continue sua transação no dispositivo POS.",
                _cardContinue: "Continuar",
                _selectionDocument: "Selecione o tipo de documento",
                _gatewayInfo: "Digite o código de barras",
                _gatewayErrorInfo: "Não foi possível conectar ao servidor do gateway",
                _alphaInfo: "Digite as informações",
                _alphaSendInfo: "Sua foto digital foi enviada",
                _invalidInfo: "Sua foto não pode ser impressa devido aos seguintes motivos",
                _invalidRepeat: "Tirar novamente",
                _mailInfo: "Digite um endereço de e-mail para receber uma foto digital",
                _mailError1: "Não foi possível enviar o e-mail, por favor, tente novamente",
                _mailError2: "O endereço de e-mail não está no formato correto",
                _mailError3: "Ocorreu um erro, entre em contato com help@photo-kiosk.example",
                _mailError4: "O endereço de e-mail não pode estar vazio, por favor, tente novamente",
                _menu1: "PolaCard",
                _menu2: "Passport Photo",
                _menu3: "Photo Print",
                _menu4: "Popcorn",
                _menu5: "PhotoRoll",
                _menu6: "100. YIL",
                _menu7: "PostCard",
                _count: "Quantidade",
                _selectionCount: "Selecione a quantidade de impressões",
                _paperReject: "Não estou interessado/a",
                _paperAccept: "Aceitar",
                _paperInfo: "Oferta especial para você",
                _paperInfo2: "Foto Digital",
                _paperSendMail: "Enviar e-mail",
                _paperFree: "Grátis",
                _paymentInfo: "Selecione o método de pagamento",
                _payment1: "EM DINHEIRO",
                _payment2: "CÓDIGO DE BARRAS",
                _payment3: "CARTÃO DE CRÉDITO",
                _payment4: "CÓDIGO DE BARRAS (API)",
                _previewInfo: "Selecione um modelo",
                _printerInfo: "Preparando sua foto",
                _printerSendMail: "Para receber uma foto digital",
                _qrInfo: "Carregue uma foto escaneando o código QR do seu telefone celular",
                _ruleInfo: "Regras da foto biométrica",
                _waitInfo: "Sua sessão será encerrada devido à inatividade. Deseja continuar?",
                _paidSuccesfull: "Pagamento recebido com sucesso",
                _printerWaiting1: "Por favor, aguarde",
                _printerWaiting2: "Sua transação está em andamento",
                _campainInfo: "Insira seu código promocional",
                _phonePrintInfo: "Neste menu a impressão só é possível a partir do telefone."
            )
        {

        }
    }
}
