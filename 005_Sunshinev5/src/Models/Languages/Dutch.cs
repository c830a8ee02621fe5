/*
 * Supplies the Dutch wording of the kiosk screen texts as a subclass of BaseLanguageModel whose
 * only code is a parameterless constructor. All 69 texts are handed to the base constructor in one
 * fixed order. Any storing or looking up of those texts happens in the base class, so this class
 * adds no state of its own. When Dutch is used is decided by whatever code creates an instance.
 */
namespace Sunshine_v5.Models.Languages
{
    /// <summary>
    /// Screen texts for Dutch. Arguments are positional and must match the order in
    /// BaseLanguageModel and the other languages one for one. Entries kept identical across
    /// languages, such as "Print", "Photo" and the product names, are still separate slots.
    /// "Uw foto wordt voorbereid" appears twice because it fills two different positions.
    /// </summary>
    public class Dutch : BaseLanguageModel
    {
        /// <summary>
        /// Every argument is a string, so a text placed one slot too early or too late still
        /// compiles and simply shows up on the wrong screen. Check slot by slot against English,
        /// whose entries read as the plain meaning of each position. For example, the first "Uw
        /// foto wordt voorbereid" is argument 13 and the second is argument 60. Slots 39 to 45 hold
        /// product names and slots 55 to 58 hold payment labels. Dutch keeps "BARCODE" and "BARCODE
        /// (API)" as in English but writes "CONTANT" and "CREDITCARD". The body is empty because
        /// the base call does all the work.
        /// </summary>
        public Dutch()
        :base(
            "Scan uw barcode",
            "Popcorn is momenteel niet beschikbaar. Probeer het later opnieuw.",
            "Ongeldige barcode. Probeer het opnieuw.",
            "Barcode is te kort. Probeer het opnieuw.",
            "Barcode wordt gecontroleerd. Even geduld.",
            "De biometrische foto is momenteel niet beschikbaar. Probeer het later opnieuw.",
            "De Grappige Foto is momenteel niet beschikbaar. Probeer het later opnieuw.",
            "Fotoafdrukken is momenteel niet beschikbaar. Probeer het later opnieuw.",
            "Fotoroll is momenteel niet beschikbaar. Probeer het later opnieuw.",
            "Volg het voorbeeldsjabloon.",
            "Print",
            "Photo",
            "Uw foto wordt voorbereid",
            "Opnieuw proberen",
            "Tik om te ontgrendelen",
            "Kijk in de camera",
            "Er vindt geen terugbetaling plaats",
            "Er wordt geen wisselgeld gegeven",
            "Totaal",
            "Betaald",
            "Resterend",
            "Doe afzonderlijke betalingen tot het aangegeven bedrag",
            "Alleen bankbiljetten worden geaccepteerd",
            "Selecteer een land om door te gaan",
            "Zet uw transactie voort op het POS-apparaat.",
            "Doorgaan",
            "Selecteer het documenttype",
            "Voer de barcode in",
            "Kan geen verbinding maken met de gatewayserver",
            "Voer de gegevens in",
            "Uw digitale foto is verzonden",
            "Uw foto kan om de volgende redenen niet worden afgedrukt",
            "Opnieuw maken",
            "Voer een e-mailadres in om een digitale foto te ontvangen",
            "De e-mail kon niet worden verzonden. Probeer het opnieuw",
            "Het e-mailadres heeft niet het juiste formaat",
            "Er is een fout opgetreden. Neem contact op met help@photo-kiosk.example",
            "Het e-mailadres mag niet leeg zijn. Probeer het opnieuw",
            "PolaCard",
            "Passport Photo",
            "Photo Print",
            "Popcorn",
            "PhotoRoll",
            "100. YIL",
            "PostCard",
            "Aantal",
            "Selecteer het aantal afdrukken",
            "Niet geïnteresseerd",
            "Accepteren",
            "Speciale aanbieding voor u",
            "Digitale foto",
            "E-mail verzenden",
            "Gratis",
            "Selecteer de betaalmethode",
            "CONTANT",
            "BARCODE",
            "CREDITCARD",
            "BARCODE (API)",
            "Selecteer een sjabloon",
            "Uw foto wordt voorbereid",
            "Om een digitale foto te ontvangen",
            "Upload een foto door de QR-code met uw mobiele telefoon te scannen",
            "Regels voor biometrische foto's",
            "Uw sessie wordt beëindigd wegens inactiviteit. Wilt u doorgaan?",
            "Betaling succesvol ontvangen",
            "Een ogenblik geduld",
            "Uw transactie wordt verwerkt",
            "Voer uw promotiecode in",
            "In dit menu is afdrukken alleen mogelijk vanaf de telefoon."
            )
        {
        }
    }
}
