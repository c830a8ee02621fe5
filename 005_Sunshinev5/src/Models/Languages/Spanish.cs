/*
 * Spanish texts for the kiosk interface, handed to BaseLanguageModel.
 */
namespace Sunshine_v5.Models.Languages
{
    /// <summary>
    /// A language model with no members of its own; all of its texts live in the base class.
    /// </summary>
    public class Spanish : BaseLanguageModel
    {
        /// <summary>
        /// The texts are passed by position, so their order must match the base constructor's
        /// parameter order exactly. Some entries, such as Print, Photo and the product names, are
        /// kept in English, and two separate parameters both receive "Preparando su foto".
        /// </summary>
        public Spanish()
        :base(
            "Escanee su código de barras",
            "El Popcorn no está disponible en este momento. Por favor, inténtelo de nuevo más tarde.",
            "Código de barras inválido. Por favor, inténtelo de nuevo.",
            "Longitud del código de barras corta. Por favor, inténtelo de nuevo.",
            "Verificando código de barras. Por favor, espere.",
            "La foto biométrica no está disponible en este momento. Por favor, inténtelo de nuevo más tarde.",
            "La Foto Divertida no está disponible en este momento. Por favor, inténtelo de nuevo más tarde.",
            "La Impresión de Fotos no está disponible en este momento. Por favor, inténtelo de nuevo más tarde.",
            "El Fotoroll no está disponible en este momento. Por favor, inténtelo de nuevo más tarde.",
            "Por favor, siga la plantilla de muestra.",
            "Print",
            "Photo",
            "Preparando su foto",
            "Intentar de nuevo",
            "Toque para desbloquear",
            "Mire a la cámara",
            "No se harán reembolsos",
            "No se proporcionará cambio",
            "Total",
            "Pagado",
            "Restante",
            "Realice pagos individuales por el importe indicado",
            "Sólo se acepta dinero en efectivo",
            "Seleccione un país para continuar",
            "Continúe su transacción desde el dispositivo POS.",
            "Continuar",
            "Seleccione el tipo de documento",
            "Ingrese el código de barras",
            "No se pudo conectar con el servidor del gateway",
            "Ingrese la información",
            "Se ha enviado su foto digital",
            "No se puede imprimir su foto debido a las siguientes razones",
            "Tomar de nuevo",
            "Ingrese una dirección de correo electrónico para recibir una foto digital",
            "No se pudo enviar el correo electrónico. Por favor, inténtelo de nuevo",
            "La dirección de correo electrónico no tiene el formato correcto",
            "Se produjo un error. Por favor, contacte a help@photokiosk.example",
            "La dirección de correo electrónico no puede estar vacía. Por favor, inténtelo de nuevo",
            "PolaCard",
            "Passport Photo",
            "Photo Print",
            "Popcorn",
            "PhotoRoll",
            "100. YIL",
            "PostCard",
            "Cantidad",
            "Seleccione la cantidad de impresiones",
            "No estoy interesado/a",
            "Aceptar",
            "Oferta especial para usted",
            "Foto digital",
            "Enviar correo electrónico",
            "Gratis",
            "Seleccione el método de pago",
            "EFECTIVO",
            "CÓDIGO DE BARRAS",
            "TARJETA DE CRÉDITO",
            "CÓDIGO DE BARRAS (API)",
            "Seleccione una plantilla",
            "Preparando su foto",
            "Para recibir una foto digital",
            "Suba una foto escaneando el código QR desde su teléfono móvil",
            "Reglas de la foto biométrica",
            "Su sesión se cerrará debido a inactividad. ¿Desea continuar?",
            "Pago recibido con éxito",
            "Espere por favor",
            "Su transacción está en progreso",
            "Introduce tu código de promoción",
            "En este menú, la impresión sólo es posible desde el teléfono."
            )
        {
        }
    }
}
