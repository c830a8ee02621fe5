/*
 * Supplies the English kiosk texts as a BaseLanguageModel subclass with no members beyond a
 * parameterless constructor. That constructor passes 69 strings to the base class in a fixed
 * order. Storage and lookup of the texts happen in the base class, so this class keeps no state of
 * its own. Because each entry reads as the plain meaning of its position, this list is the easiest
 * one to line the other languages up against.
 */
namespace Sunshine_v5.Models.Languages
{
    /// <summary>
    /// Screen texts for English. Arguments are positional and must match the order in
    /// BaseLanguageModel and the other languages one for one. Entries kept identical across
    /// languages, such as "Print", "Photo" and the product names, are still separate slots.
    /// "Preparing your photo" appears twice because it fills two different positions.
    /// </summary>
    public class English : BaseLanguageModel
    {
        /// <summary>
        /// The argument position is the only link between a text and the place it is used. Since
        /// every argument is a string, a shifted entry compiles without complaint. Worked
        /// positions: "Print" is 11, "Photo" 12, the first "Preparing your photo" 13 and the second
        /// 60. "PolaCard" through "PostCard" fill 39 to 45. "CASH", "BARCODE", "CREDIT CARD" and
        /// "BARCODE (API)" fill 55 to 58. Adding a text means inserting it at the same position
        /// here and in every other language constructor.
        /// </summary>
        public English()
        :base(
            "Scan your barcode",
            "Popcorn is not available at the moment. Please try again later.",
            "Invalid barcode. Please try again.",
            "Barcode is too short. Please try again.",
            "Checking barcode. Please wait.",
            "Biometric photo is not available at the moment. Please try again later.",
            "Funny Photo is not available at the moment. Please try again later.",
            "Photo Print is not available at the moment. Please try again later.",
            "Fotoroll is not available at the moment. Please try again later.",
            "Please follow the sample template.",
            "Print",
            "Photo",
            "Preparing your photo",
            "Try again",
            "Touch to unlock",
            "Look at the camera",
            "No refunds will be given",
            "No change will be given",
            "Total",
            "Paid",
            "Remaining",
            "Please make individual payments up to the amount due",
            "Only banknotes are accepted",
            "Select a country to continue",
            "Continue your transaction on the POS device.",
            "Continue",
            "Select the document type",
            "Enter the barcode",
            "Could not connect to the gateway server",
            "Enter the information",
            "Your digital photo has been sent",
            "Your photo cannot be printed for the following reasons",
            "Retake",
            "Enter an email address to receive a digital photo",
            "The email could not be sent. Please try again",
            "The email address is not in the correct format",
            "An error occurred. Please contact help@photo-kiosk.example",
            "The email address cannot be empty. Please try again",
            "PolaCard",
            "Passport Photo",
            "Photo Print",
            "Popcorn",
            "PhotoRoll",
            "100. YIL",
            "PostCard",
            "Quantity",
            "Select the number of prints",
            "Not interested",
            "Accept",
            "Special offer for you",
            "Digital photo",
            "Send email",
            "Free",
            "Select the payment method",
            "CASH",
            "BARCODE",
            "CREDIT CARD",
            "BARCODE (API)",
            "Select a template",
            "Preparing your photo",
            "To receive a digital photo",
            "Upload a photo by scanning the QR code with your mobile phone",
            "Biometric photo rules",
            "Your session will end due to inactivity. Do you want to continue?",
            "Payment received successfully",
            "Please wait",
            "Your transaction is in progress",
            "Enter your promo code",
            "In this menu, printing is only possible from the phone."
            )
        {
        }
    }
}
