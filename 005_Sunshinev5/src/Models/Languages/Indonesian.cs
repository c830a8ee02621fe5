/*
 * Supplies the Indonesian kiosk texts as a BaseLanguageModel subclass whose only code is a
 * parameterless constructor. The constructor sends 69 strings to the base class in the order all
 * languages share. Keeping and serving the texts is done by the base class, so this class carries
 * no state. Indonesian keeps "barcode" and "email" as loanwords inside its sentences, so only
 * whole slots, not individual words, distinguish it from English.
 */
namespace Sunshine_v5.Models.Languages
{
    /// <summary>
    /// Screen texts for Indonesian. Arguments are positional and must match the order in
    /// BaseLanguageModel and the other languages one for one. Entries kept identical across
    /// languages, such as "Print", "Photo" and the product names, are still separate slots.
    /// "Foto Anda sedang disiapkan" appears twice because it fills two different positions.
    /// </summary>
    public class Indonesian : BaseLanguageModel
    {
        /// <summary>
        /// An entry's position alone ties it to a screen element. With every argument a string, one
        /// dropped line would move all later texts onto the wrong screens without any compile
        /// error. Worked check: "Foto Anda sedang disiapkan" appears at argument 13 and at argument
        /// 60. Slot 19 stays "Total" and slot 53 is "Gratis". Slots 55 to 58 read "TUNAI",
        /// "BARCODE", "KARTU KREDIT" and "BARCODE (API)". Product names in slots 39 to 45 are
        /// unchanged from English. The empty body leaves all setup to the base call.
        /// </summary>
        public Indonesian()
        :base(
            "Pindai barcode Anda",
            "Popcorn saat ini tidak tersedia. Silakan coba lagi nanti.",
            "Barcode tidak valid. Silakan coba lagi.",
            "Barcode terlalu pendek. Silakan coba lagi.",
            "Memeriksa barcode. Mohon tunggu.",
            "Foto biometrik saat ini tidak tersedia. Silakan coba lagi nanti.",
            "Foto Lucu saat ini tidak tersedia. Silakan coba lagi nanti.",
            "Cetak Foto saat ini tidak tersedia. Silakan coba lagi nanti.",
            "Fotoroll saat ini tidak tersedia. Silakan coba lagi nanti.",
            "Silakan ikuti templat contoh.",
            "Print",
            "Photo",
            "Foto Anda sedang disiapkan",
            "Coba lagi",
            "Sentuh untuk membuka kunci",
            "Lihat ke kamera",
            "Tidak ada pengembalian dana",
            "Tidak ada uang kembalian",
            "Total",
            "Dibayar",
            "Sisa",
            "Silakan lakukan pembayaran satu per satu sesuai jumlah",
            "Hanya uang kertas yang diterima",
            "Pilih negara untuk melanjutkan",
            "Lanjutkan transaksi Anda di perangkat POS.",
            "Lanjutkan",
            "Pilih jenis dokumen",
            "Masukkan barcode",
            "Tidak dapat terhubung ke server gateway",
            "Masukkan informasi",
            "Foto digital Anda telah dikirim",
            "Foto Anda tidak dapat dicetak karena alasan berikut",
            "Ambil ulang",
            "Masukkan alamat email untuk menerima foto digital",
            "Email tidak dapat dikirim. Silakan coba lagi",
            "Format alamat email tidak benar",
            "Terjadi kesalahan. Silakan hubungi help@photo-kiosk.example",
            "Alamat email tidak boleh kosong. Silakan coba lagi",
            "PolaCard",
            "Passport Photo",
            "Photo Print",
            "Popcorn",
            "PhotoRoll",
            "100. YIL",
            "PostCard",
            "Jumlah",
            "Pilih jumlah cetakan",
            "Tidak tertarik",
            "Terima",
            "Penawaran khusus untuk Anda",
            "Foto digital",
            "Kirim email",
            "Gratis",
            "Pilih metode pembayaran",
            "TUNAI",
            "BARCODE",
            "KARTU KREDIT",
            "BARCODE (API)",
            "Pilih templat",
            "Foto Anda sedang disiapkan",
            "Untuk menerima foto digital",
            "Unggah foto dengan memindai kode QR dari ponsel Anda",
            "Aturan foto biometrik",
            "Sesi Anda akan diakhiri karena tidak ada aktivitas. Apakah Anda ingin melanjutkan?",
            "Pembayaran berhasil diterima",
            "Mohon tunggu",
            "Transaksi Anda sedang diproses",
            "Masukkan kode promo Anda",
            "Di menu ini, pencetakan hanya dapat dilakukan dari ponsel."
            )
        {
        }
    }
}
