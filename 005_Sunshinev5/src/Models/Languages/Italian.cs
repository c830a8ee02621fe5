/*
 * Supplies the Italian kiosk texts as a subclass of BaseLanguageModel that contains nothing but a
 * parameterless constructor. That constructor forwards 69 strings to the base class in the shared
 * positional order. All storage and lookup belong to the base class, so an Italian instance holds
 * no state beyond what the base keeps. Italian uses the informal "tu" form in its prompts, for
 * example "Scansiona il tuo codice a barre".
 */
namespace Sunshine_v5.Models.Languages
{
    /// <summary>
    /// Screen texts for Italian. Arguments are positional and must match the order in
    /// BaseLanguageModel and the other languages one for one. Entries kept identical across
    /// languages, such as "Print", "Photo" and the product names, are still separate slots.
    /// "Preparazione della tua foto" appears twice because it fills two different positions.
    /// </summary>
    public class Italian : BaseLanguageModel
    {
        /// <summary>
        /// Position is what binds each Italian text to its screen. Because all arguments are
        /// strings, a text moved by one slot still compiles but shows in the wrong place. Worked
        /// positions: "Preparazione della tua foto" is argument 13 and argument 60. "Totale",
        /// "Pagato" and "Rimanente" fill 19 to 21. Slots 55 to 58 are "CONTANTI", "CODICE A BARRE",
        /// "CARTA DI CREDITO" and "CODICE A BARRE (API)", the longest payment labels in these
        /// languages. Slots 39 to 45 keep the product names as in English.
        /// </summary>
        public Italian()
        :base(
            "Scansiona il tuo codice a barre",
            "Il Popcorn non è disponibile al momento. Riprova più tardi.",
            "Codice a barre non valido. Riprova.",
            "Codice a barre troppo corto. Riprova.",
            "Verifica del codice a barre in corso. Attendi.",
            "La foto biometrica non è disponibile al momento. Riprova più tardi.",
            "La Foto Divertente non è disponibile al momento. Riprova più tardi.",
            "La Stampa Foto non è disponibile al momento. Riprova più tardi.",
            "Il Fotoroll non è disponibile al momento. Riprova più tardi.",
            "Segui il modello di esempio.",
            "Print",
            "Photo",
            "Preparazione della tua foto",
            "Riprova",
            "Tocca per sbloccare",
            "Guarda la fotocamera",
            "Non sono previsti rimborsi",
            "Non viene dato il resto",
            "Totale",
            "Pagato",
            "Rimanente",
            "Effettua pagamenti singoli fino all'importo indicato",
            "Sono accettate solo banconote",
            "Seleziona un paese per continuare",
            "Continua la transazione dal dispositivo POS.",
            "Continua",
            "Seleziona il tipo di documento",
            "Inserisci il codice a barre",
            "Impossibile connettersi al server del gateway",
            "Inserisci le informazioni",
            "La tua foto digitale è stata inviata",
            "La tua foto non può essere stampata per i seguenti motivi",
            "Scatta di nuovo",
            "Inserisci un indirizzo e-mail per ricevere una foto digitale",
            "Impossibile inviare l'e-mail. Riprova",
            "L'indirizzo e-mail non è nel formato corretto",
            "Si è verificato un errore. Contatta help@photo-kiosk.example",
            "L'indirizzo e-mail non può essere vuoto. Riprova",
            "PolaCard",
            "Passport Photo",
            "Photo Print",
            "Popcorn",
            "PhotoRoll",
            "100. YIL",
            "PostCard",
            "Quantità",
            "Seleziona il numero di stampe",
            "Non mi interessa",
            "Accetta",
            "Offerta speciale per te",
            "Foto digitale",
            "Invia e-mail",
            "Gratis",
            "Seleziona il metodo di pagamento",
            "CONTANTI",
            "CODICE A BARRE",
            "CARTA DI CREDITO",
            "CODICE A BARRE (API)",
            "Seleziona un modello",
            "Preparazione della tua foto",
            "Per ricevere una foto digitale",
            "Carica una foto scansionando il codice QR con il tuo cellulare",
            "Regole per la foto biometrica",
            "La sessione verrà chiusa per inattività. Vuoi continuare?",
            "Pagamento ricevuto con successo",
            "Attendere prego",
            "La tua transazione è in corso",
            "Inserisci il tuo codice promozionale",
            "In questo menu la stampa è possibile solo dal telefono."
            )
        {
        }
    }
}
