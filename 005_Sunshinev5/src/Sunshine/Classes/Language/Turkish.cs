/*
 * Supplies the Turkish text for the kiosk interface, for example the opening prompt asking the
 * user to scan their barcode. Every string is passed to the BaseLanguageModel constructor purely
 * by position, so each one must stay at the index of the parameter it fills. Some entries are
 * brand or product labels kept as written. The same connection-failure sentence fills several
 * separate slots.
 */
using Sunshine_v5.Models.Languages;

namespace Sunshine.Classes.Language
{
    public class Turkish: BaseLanguageModel
    {
        /// <summary>
        /// Adding, removing or reordering a string shifts every later message into the wrong
        /// parameter, and nothing here would report it. Identical texts in neighbouring slots, such
        /// as the repeated connection message, make such a shift easy to miss, so count positions
        /// against the base constructor.
        /// </summary>
        public Turkish() : base  ("Barkodunuzu okutun", 
    "Internet bağlantısı olmadığı için işlem yapılamıyor, lütfen bağlantınızı kontrol ediniz.",
    "Hatalı barkod, tekrar deneyin.", 
    "Barkod hane sayısı eksik, tekrar deneyin.", 
    "Barkod kontrol ediliyor, lütfen bekleyin.", 
    "Internet bağlantısı olmadığı için işlem yapılamıyor, lütfen bağlantınızı kontrol ediniz.", 
    "Internet bağlantısı olmadığı için işlem yapılamıyor, lütfen bağlantınızı kontrol ediniz.", 
    "Internet bağlantısı olmadığı için işlem yapılamıyor, lütfen bağlantınızı kontrol ediniz.", 
    "Internet bağlantısı olmadığı için işlem yapılamıyor, lütfen bağlantınızı kontrol ediniz.", 
    "Lütfen örnek şablona uyun.", 
    "Baskı al",
    "Fotoğraf çek",
    "Fotoğrafınız hazırlanıyor",
    "Tekrar deneyin",
    "Kilidi açmak için dokunun",
    "Kameraya bakın",
    "Para iadesi yapılmayacaktır",
    "Para üstü verilmeyecektir",
    "Tutar",
    "Ödenen",
    "Kalan",
    "Lütfen tutar kadar tek tek ödeme yapın",
    "Sadece kağıt para kabul edilmektedir",
    "Belgenin verileceği ülkeyi seçin",
    "POS cihazından işleminize devam edin",
    "Devam et",
    "Belge türü seçin",
    "Barkod girin",
    "Gateway sunucusuna bağlanılamadı",
    "Bilgi girin",
    "Dijital fotoğrafınız gönderildi",
    "Fotoğrafınız aşağıdaki sebeplerden dolayı basılamıyor",
    "Tekrar çek",
    "Dijital fotoğraf almak için e-posta giriniz",
    "Mail gönderilemedi, terkar deneyin",
    "Mail adresi uygun formatta değil",
    "Bir hata oluştu, help@photo-kiosk.example ile iletişime geçin",
    "Mail adresi boş olamaz, tekrar deneyin",
    "PolaCard",
    "Biyometrik",
    "Photo Print",
    "Popcorn",
    "PhotoRoll",
    "100. YIL",
    "PostCard",
    "Adet",
    "Baskı adetini seçin",
    "İlgilenmiyorum",
    "Onay",
    "Size özel teklif",
    "Dijital Fotoğraf",
    "Mail Gönder",
    "Ücretsiz",
    "Ödeme yöntemi seçin",
    "NAKİT",
    "BARKOD",
    "KREDİ KARTI",
    "BARCODE (API)",
    "Şablon seçin",
    "Fotoğrafınız hazırlanıyor",
    "Dijital fotoğraf almak için",
    "Cep telefonunuzdan QR kodu okutarak fotoğraf yükleyin",
    "Biyometrik çekim kuralları",
     "Uzun süredir işlem yapmadığınız için oturumunuz sonlandırılacaktır. Devam etmek ister misiniz?",
    "Ödeme başarıyla alındı",
    "Lütfen bekleyin",
    "İşleminiz devam ediyor",
    "Promosyon kodunuzu girin",
    "Bu menüde sadece telefondan baskı yapılmaktadır."
     )
        {
        }
    }
}
