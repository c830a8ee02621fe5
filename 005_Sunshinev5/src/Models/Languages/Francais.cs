/*
 * Supplies the French kiosk texts as a BaseLanguageModel subclass made only of a parameterless
 * constructor. That constructor forwards 69 strings to the base class in the shared order.
 * Whatever keeps and serves those strings lives in the base class, so creating an instance of this
 * class is all it takes to obtain the French set. Its entries include accented letters such as
 * "é", "è" and "ç", so any file or display path these texts travel through has to preserve
 * non-ASCII characters.
 */
namespace Sunshine_v5.Models.Languages
{
    /// <summary>
    /// Screen texts for French. Arguments are positional and must match the order in
    /// BaseLanguageModel and the other languages one for one. Entries kept identical across
    /// languages, such as "Print", "Photo" and the product names, are still separate slots.
    /// "Préparation de votre photo" appears twice because it fills two different positions.
    /// </summary>
    public class Francais : BaseLanguageModel
    {
        /// <summary>
        /// Alignment is positional, and all arguments are strings, so one missing or extra French
        /// entry moves every following text onto the wrong screen without a compile error. Worked
        /// check: "Préparation de votre photo" must sit at argument 13 and again at argument 60.
        /// "Total" stays at 19, the same word as English. Slots 55 to 58 are translated in capitals
        /// as "ESPÈCES", "CODE-BARRES", "CARTE DE CRÉDIT" and "CODE-BARRES (API)". Slot 48, "Je ne
        /// suis pas intéressé(e)", covers both grammatical genders in one string. The constructor
        /// body itself does nothing.
        /// </summary>
        public Francais()
        :base(
            "Scannez votre code-barres",
            "Le Popcorn n'est pas disponible pour le moment. Veuillez réessayer plus tard.",
            "Code-barres invalide. Veuillez réessayer.",
            "Code-barres trop court. Veuillez réessayer.",
            "Vérification du code-barres. Veuillez patienter.",
            "La photo biométrique n'est pas disponible pour le moment. Veuillez réessayer plus tard.",
            "La Photo Amusante n'est pas disponible pour le moment. Veuillez réessayer plus tard.",
            "L'Impression de Photos n'est pas disponible pour le moment. Veuillez réessayer plus tard.",
            "Le Fotoroll n'est pas disponible pour le moment. Veuillez réessayer plus tard.",
            "Veuillez suivre le modèle d'exemple.",
            "Print",
            "Photo",
            "Préparation de votre photo",
            "Réessayer",
            "Touchez pour déverrouiller",
            "Regardez la caméra",
            "Aucun remboursement ne sera effectué",
            "Aucune monnaie ne sera rendue",
            "Total",
            "Payé",
            "Restant",
            "Veuillez effectuer des paiements un par un jusqu'au montant indiqué",
            "Seuls les billets sont acceptés",
            "Sélectionnez un pays pour continuer",
            "Poursuivez votre transaction sur le terminal POS.",
            "Continuer",
            "Sélectionnez le type de document",
            "Saisissez le code-barres",
            "Impossible de se connecter au serveur de la passerelle",
            "Saisissez les informations",
            "Votre photo numérique a été envoyée",
            "Votre photo ne peut pas être imprimée pour les raisons suivantes",
            "Reprendre la photo",
            "Saisissez une adresse e-mail pour recevoir une photo numérique",
            "Impossible d'envoyer l'e-mail. Veuillez réessayer",
            "L'adresse e-mail n'est pas au bon format",
            "Une erreur est survenue. Veuillez contacter help@photo-kiosk.example",
            "L'adresse e-mail ne peut pas être vide. Veuillez réessayer",
            "PolaCard",
            "Passport Photo",
            "Photo Print",
            "Popcorn",
            "PhotoRoll",
            "100. YIL",
            "PostCard",
            "Quantité",
            "Sélectionnez le nombre d'impressions",
            "Je ne suis pas intéressé(e)",
            "Accepter",
            "Offre spéciale pour vous",
            "Photo numérique",
            "Envoyer un e-mail",
            "Gratuit",
            "Sélectionnez le mode de paiement",
            "ESPÈCES",
            "CODE-BARRES",
            "CARTE DE CRÉDIT",
            "CODE-BARRES (API)",
            "Sélectionnez un modèle",
            "Préparation de votre photo",
            "Pour recevoir une photo numérique",
            "Téléchargez une photo en scannant le code QR avec votre téléphone portable",
            "Règles de la photo biométrique",
            "Votre session va se terminer pour cause d'inactivité. Voulez-vous continuer ?",
            "Paiement reçu avec succès",
            "Veuillez patienter",
            "Votre transaction est en cours",
            "Saisissez votre code promotionnel",
            "Dans ce menu, l'impression n'est possible que depuis le téléphone."
            )
        {
        }
    }
}
