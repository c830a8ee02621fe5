/*
 * Supplies the German kiosk texts as a subclass of BaseLanguageModel whose whole content is a
 * parameterless constructor. The constructor passes 69 strings to the base class in the order
 * every language shares. This class has no fields of its own, so two German instances carry the
 * same texts. Several German entries are noticeably longer than their English counterparts, for
 * example the biometric-photo notice in slot 6. Screens that lay these texts out therefore have to
 * cope with the longest language, not just English.
 */
namespace Sunshine_v5.Models.Languages
{
    /// <summary>
    /// Screen texts for German. Arguments are positional and must match the order in
    /// BaseLanguageModel and the other languages one for one. Entries kept identical across
    /// languages, such as "Print", "Photo" and the product names, are still separate slots.
    /// "Ihr Foto wird vorbereitet" appears twice because it fills two different positions.
    /// </summary>
    public class German : BaseLanguageModel
    {
        /// <summary>
        /// Each string's position decides which screen element shows it. Because every argument is
        /// a string, a shifted German entry compiles but shows the wrong text. Example trace: slot
        /// 13 and slot 60 both hold "Ihr Foto wird vorbereitet". Slots 19 to 21 are "Gesamt",
        /// "Bezahlt" and "Restbetrag", matching English "Total", "Paid" and "Remaining". Slots 55
        /// to 58 are "BARGELD", "BARCODE", "KREDITKARTE" and "BARCODE (API)", so German translates
        /// two payment labels and keeps the other two as in English. The empty body means all
        /// behaviour comes from the base constructor.
        /// </summary>
        public German()
        :base(
            "Scannen Sie Ihren Barcode",
            "Popcorn ist derzeit nicht verfügbar. Bitte versuchen Sie es später erneut.",
            "Ungültiger Barcode. Bitte versuchen Sie es erneut.",
            "Barcode zu kurz. Bitte versuchen Sie es erneut.",
            "Barcode wird geprüft. Bitte warten Sie.",
            "Das biometrische Foto ist derzeit nicht verfügbar. Bitte versuchen Sie es später erneut.",
            "Das Lustige Foto ist derzeit nicht verfügbar. Bitte versuchen Sie es später erneut.",
            "Der Fotodruck ist derzeit nicht verfügbar. Bitte versuchen Sie es später erneut.",
            "Fotoroll ist derzeit nicht verfügbar. Bitte versuchen Sie es später erneut.",
            "Bitte folgen Sie der Mustervorlage.",
            "Print",
            "Photo",
            "Ihr Foto wird vorbereitet",
            "Erneut versuchen",
            "Zum Entsperren berühren",
            "Schauen Sie in die Kamera",
            "Es erfolgt keine Rückerstattung",
            "Es wird kein Wechselgeld ausgegeben",
            "Gesamt",
            "Bezahlt",
            "Restbetrag",
            "Bitte leisten Sie einzelne Zahlungen bis zum angegebenen Betrag",
            "Es werden nur Banknoten angenommen",
            "Wählen Sie ein Land, um fortzufahren",
            "Setzen Sie Ihre Transaktion am POS-Gerät fort.",
            "Weiter",
            "Wählen Sie die Dokumentart",
            "Geben Sie den Barcode ein",
            "Verbindung zum Gateway-Server fehlgeschlagen",
            "Geben Sie die Informationen ein",
            "Ihr digitales Foto wurde gesendet",
            "Ihr Foto kann aus folgenden Gründen nicht gedruckt werden",
            "Neu aufnehmen",
            "Geben Sie eine E-Mail-Adresse ein, um ein digitales Foto zu erhalten",
            "Die E-Mail konnte nicht gesendet werden. Bitte versuchen Sie es erneut",
            "Die E-Mail-Adresse hat kein gültiges Format",
            "Ein Fehler ist aufgetreten. Bitte wenden Sie sich an help@photo-kiosk.example",
            "Die E-Mail-Adresse darf nicht leer sein. Bitte versuchen Sie es erneut",
            "PolaCard",
            "Passport Photo",
            "Photo Print",
            "Popcorn",
            "PhotoRoll",
            "100. YIL",
            "PostCard",
            "Anzahl",
            "Wählen Sie die Anzahl der Drucke",
            "Kein Interesse",
            "Annehmen",
            "Sonderangebot für Sie",
            "Digitales Foto",
            "E-Mail senden",
            "Kostenlos",
            "Wählen Sie die Zahlungsart",
            "BARGELD",
            "BARCODE",
            "KREDITKARTE",
            "BARCODE (API)",
            "Wählen Sie eine Vorlage",
            "Ihr Foto wird vorbereitet",
            "Um ein digitales Foto zu erhalten",
            "Laden Sie ein Foto hoch, indem Sie den QR-Code mit Ihrem Mobiltelefon scannen",
            "Regeln für biometrische Fotos",
            "Ihre Sitzung wird wegen Inaktivität beendet. Möchten Sie fortfahren?",
            "Zahlung erfolgreich erhalten",
            "Bitte warten",
            "Ihre Transaktion wird bearbeitet",
            "Geben Sie Ihren Aktionscode ein",
            "In diesem Menü ist das Drucken nur vom Telefon aus möglich."
            )
        {
        }
    }
}
