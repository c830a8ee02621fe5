/*
 * Supplies the Hungarian kiosk texts as a BaseLanguageModel subclass consisting only of a
 * parameterless constructor. That constructor hands 69 strings to the base class in the shared
 * positional order. The base class holds and exposes the texts, and this class adds nothing of its
 * own. Hungarian entries use letters such as "ő" and "ű" that fall outside Latin-1, so whatever
 * renders them needs a font covering those characters.
 */
namespace Sunshine_v5.Models.Languages
{
    /// <summary>
    /// Screen texts for Hungarian. Arguments are positional and must match the order in
    /// BaseLanguageModel and the other languages one for one. Entries kept identical across
    /// languages, such as "Print", "Photo" and the product names, are still separate slots.
    /// "Fotója készül" appears twice because it fills two different positions.
    /// </summary>
    public class Hungarian : BaseLanguageModel
    {
        /// <summary>
        /// Order is the only contract here. Since every argument is a string, an entry out of place
        /// compiles and appears on the wrong screen. Worked positions: "Fotója készül" fills
        /// argument 13 and argument 60. Slots 11 and 12 keep "Print" and "Photo" unchanged. Unlike
        /// Dutch and German, Hungarian translates all four payment labels in slots 55 to 58, as
        /// "KÉSZPÉNZ", "VONALKÓD", "HITELKÁRTYA" and "VONALKÓD (API)". Slots 39 to 45 keep the
        /// product names exactly as in English.
        /// </summary>
        public Hungarian()
        :base(
            "Olvassa be a vonalkódot",
            "A Popcorn jelenleg nem elérhető. Kérjük, próbálja újra később.",
            "Érvénytelen vonalkód. Kérjük, próbálja újra.",
            "Túl rövid vonalkód. Kérjük, próbálja újra.",
            "Vonalkód ellenőrzése. Kérjük, várjon.",
            "A biometrikus fotó jelenleg nem elérhető. Kérjük, próbálja újra később.",
            "A Vicces Fotó jelenleg nem elérhető. Kérjük, próbálja újra később.",
            "A Fotónyomtatás jelenleg nem elérhető. Kérjük, próbálja újra később.",
            "A Fotoroll jelenleg nem elérhető. Kérjük, próbálja újra később.",
            "Kérjük, kövesse a mintasablont.",
            "Print",
            "Photo",
            "Fotója készül",
            "Próbálja újra",
            "Érintse meg a feloldáshoz",
            "Nézzen a kamerába",
            "Pénzvisszatérítés nem lehetséges",
            "Visszajárót nem adunk",
            "Összesen",
            "Fizetve",
            "Hátralévő",
            "Kérjük, egyenként fizessen az összeg erejéig",
            "Csak papírpénzt fogadunk el",
            "Válasszon országot a folytatáshoz",
            "Folytassa a tranzakciót a POS-terminálon.",
            "Tovább",
            "Válassza ki a dokumentum típusát",
            "Adja meg a vonalkódot",
            "Nem sikerült csatlakozni a gateway-szerverhez",
            "Adja meg az adatokat",
            "Digitális fotóját elküldtük",
            "Fotója a következő okok miatt nem nyomtatható",
            "Újrafotózás",
            "Adjon meg egy e-mail-címet a digitális fotó fogadásához",
            "Az e-mailt nem sikerült elküldeni. Kérjük, próbálja újra",
            "Az e-mail-cím formátuma nem megfelelő",
            "Hiba történt. Kérjük, írjon a help@photo-kiosk.example címre",
            "Az e-mail-cím nem lehet üres. Kérjük, próbálja újra",
            "PolaCard",
            "Passport Photo",
            "Photo Print",
            "Popcorn",
            "PhotoRoll",
            "100. YIL",
            "PostCard",
            "Darabszám",
            "Válassza ki a nyomatok számát",
            "Nem érdekel",
            "Elfogadom",
            "Különleges ajánlat Önnek",
            "Digitális fotó",
            "E-mail küldése",
            "Ingyenes",
            "Válasszon fizetési módot",
            "KÉSZPÉNZ",
            "VONALKÓD",
            "HITELKÁRTYA",
            "VONALKÓD (API)",
            "Válasszon sablont",
            "Fotója készül",
            "Digitális fotó fogadásához",
            "Töltsön fel egy fotót a QR-kód mobiltelefonnal történő beolvasásával",
            "Biometrikus fotó szabályai",
            "Munkamenete inaktivitás miatt hamarosan lezárul. Szeretné folytatni?",
            "A fizetés sikeresen megérkezett",
            "Kérjük, várjon",
            "Tranzakciója folyamatban van",
            "Adja meg a promóciós kódját",
            "Ebben a menüben csak telefonról lehet nyomtatni."
            )
        {
        }
    }
}
