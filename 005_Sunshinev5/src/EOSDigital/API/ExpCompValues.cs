/*
 * Maps the camera's exposure compensation property codes to labels and EV amounts. A static
 * constructor builds one shared list, ordered from +5 EV down to −5 EV with Invalid at the end.
 * The three GetValue overloads pass an int code, a label string or an EV double to
 * ValueBase.GetValue together with that list. Values returns a fresh array from ToArray, so
 * callers cannot reorder or shrink the list, but the CameraValue objects in it are shared.
 */
namespace EOSDigital.API
{
    using EOSDigital.SDK;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Class for collection ExpComp values
    /// </summary>
    public sealed class ExpCompValues : ValueBase
    {
        /// <summary>
        /// Assigned once in the static constructor and never replaced afterwards. The GetValue
        /// overloads and Values read it in that same order.
        /// </summary>
        private static List<CameraValue> values;

        /// <summary>
        /// Static instance of an ExpComp With Value 0
        /// </summary>
        public static readonly CameraValue Zero;

        /// <summary>
        /// Static instance of an invalid ExpComp
        /// </summary>
        public static readonly CameraValue Invalid;

        /// <summary>
        /// Gets an array of all entries of this collection
        /// </summary>
        public static CameraValue[] Values { get => values.ToArray(); }

        /// <summary>
        /// Zero and Invalid must be assigned before the list is built. The initializer stores those
        /// same instances, and if the order were swapped the list would hold nulls in their places.
        /// </summary>
        static ExpCompValues()
        {
            // In the table the whole-EV codes step by 8: +1 is 0x08, +2 is 0x10 and +5 is 0x28.
            // The thirds and halves sit in between, for example +1/3 is 0x03, +1/2 is 0x04 and
            // +2/3 is 0x05.
            Zero  = new CameraValue("0",      0x00, 0,                                                             PropertyID.ExposureCompensation);
            // The code −1 cannot collide with any entry, because every code in the table lies
            // between 0x00 and 0xFF. Its EV is 0, the same as Zero, and Zero comes before it in
            // the list.
            Invalid = new CameraValue("N/A",    -1, 0,                                                             PropertyID.ExposureCompensation);

            // The third argument is the EV as a double. The cast comes before the division, so
            // (double)14 / 3 gives about 4.667, whereas 14 / 3 would be integer division giving 4.
            // Negative steps are stored as unsigned byte codes rather than negative ints: −1/3 is
            // 0xFD (253) and −1 is 0xF8 (248). The labels mix characters. Entries down to −3 start
            // with an en dash "–", while those from −3 1/3 onward use an ASCII hyphen "-", so a
            // string lookup must use the exact character.
            values = new List<CameraValue>
            {
                new CameraValue("+5",   0x28, 5,                                                             PropertyID.ExposureCompensation), // +5 EV
                new CameraValue("+4 2/3",   0x25, (double)14 / 3,                                            PropertyID.ExposureCompensation), // +4 2/3 EV
                new CameraValue("+4 1/2",   0x24, (double)9 / 2,                                             PropertyID.ExposureCompensation), // +4 1/2 EV
                new CameraValue("+4 1/3",   0x23, (double)13 / 3,                                            PropertyID.ExposureCompensation), // +4 1/3 EV
                new CameraValue("+4",       0x20, 4,                                                             PropertyID.ExposureCompensation), // +4 EV
                new CameraValue("+3 2/3",   0x1D, (double)11 / 3,                                            PropertyID.ExposureCompensation), // +3 2/3 EV
                new CameraValue("+3 1/2",   0x1C, (double)7 / 2,                                             PropertyID.ExposureCompensation), // +3 1/2 EV
                new CameraValue("+3 1/3",   0x1B, (double)10 / 3,                                            PropertyID.ExposureCompensation), // +3 1/3 EV
                new CameraValue("+3",       0x18, 3,                                                             PropertyID.ExposureCompensation), // +3 EV
                new CameraValue("+2 2/3",   0x15, (double)8 / 3,                                             PropertyID.ExposureCompensation), // +2 2/3 EV
                new CameraValue("+2 1/2",   0x14, (double)5 / 2,                                             PropertyID.ExposureCompensation), // +2 1/2 EV
                new CameraValue("+2 1/3",   0x13, (double)7 / 3,                                             PropertyID.ExposureCompensation), // +2 1/3 EV
                new CameraValue("+2",       0x10, 2,                                                             PropertyID.ExposureCompensation), // +2 EV
                new CameraValue("+1 2/3",   0x0D, (double)5 / 3,                                             PropertyID.ExposureCompensation), // +1 2/3 EV
                new CameraValue("+1 1/2",   0x0C, (double)3 / 2,                                             PropertyID.ExposureCompensation), // +1 1/2 EV
                new CameraValue("+1 1/3",   0x0B, (double)4 / 3,                                             PropertyID.ExposureCompensation), // +1 1/3 EV
                new CameraValue("+1",       0x08, 1,                                                             PropertyID.ExposureCompensation), // +1 EV
                new CameraValue("+2/3",     0x05, (double)2 / 3,                                             PropertyID.ExposureCompensation), // +2/3 EV
                new CameraValue("+1/2",     0x04, (double)1 / 2,                                             PropertyID.ExposureCompensation), // +1/2 EV
                new CameraValue("+1/3",     0x03, (double)1 / 3,                                             PropertyID.ExposureCompensation), // +1/3 EV
                Zero,
                new CameraValue("–1/3",     0xFD, (double)-1 / 3,                                            PropertyID.ExposureCompensation), // -1/3 EV
                new CameraValue("–1/2",     0xFC, (double)-1 / 2,                                            PropertyID.ExposureCompensation), // -1/2 EV
                new CameraValue("–2/3",     0xFB, (double)-2 / 3,                                            PropertyID.ExposureCompensation), // -2/3
                new CameraValue("–1",       0xF8, -1,                                                            PropertyID.ExposureCompensation), // -1 EV
                new CameraValue("–1 1/3",   0xF5, (double)-4 / 3,                                            PropertyID.ExposureCompensation), // -1 1/3 EV
                new CameraValue("–1 1/2",   0xF4, (double)-3 / 2,                                            PropertyID.ExposureCompensation), // -1 1/2 EV
                new CameraValue("–1 2/3",   0xF3, (double)-5 / 3,                                            PropertyID.ExposureCompensation), // -1 2/3 EV
                new CameraValue("–2",       0xF0, -2,                                                            PropertyID.ExposureCompensation), // -2 EV
                new CameraValue("–2 1/3",   0xED, (double)-7 / 3,                                            PropertyID.ExposureCompensation), // -2 1/3 EV
                new CameraValue("–2 1/2",   0xEC, (double)-5 / 2,                                            PropertyID.ExposureCompensation), // -2 1/2 EV
                new CameraValue("–2 2/3",   0xEB, (double)-8 / 3,                                            PropertyID.ExposureCompensation), // -2 2/3 EV
                new CameraValue("–3",       0xE8, -3,                                                            PropertyID.ExposureCompensation), // -3 EV
                new CameraValue("-3 1/3",   0xE5, (double)-10 / 3,                                           PropertyID.ExposureCompensation), // -3 1/3 EV
                new CameraValue("-3 1/2",   0xE4, (double)-7 / 2,                                            PropertyID.ExposureCompensation), // -3 1/2 EV
                new CameraValue("-3 2/3",   0xE3, (double)-11 / 3,                                           PropertyID.ExposureCompensation), // -3 2/3 EV
                new CameraValue("-4",       0xE0, -4,                                                            PropertyID.ExposureCompensation), // -4 EV
                new CameraValue("-4 1/3",   0xDD, (double)-13 / 3,                                           PropertyID.ExposureCompensation), // -4 1/3 EV
                new CameraValue("-4 1/2",   0xDC, (double)-9 / 2,                                            PropertyID.ExposureCompensation), // -4 1/2 EV
                new CameraValue("-4 2/3",   0xDB, (double)-14 / 3,                                           PropertyID.ExposureCompensation), // -4 2/3 EV
                new CameraValue("-5",       0xD8, -5,                                                            PropertyID.ExposureCompensation),
                Invalid,
            };
        }

        /// <summary>
        /// Gets an instance of this collection by using the given value
        /// </summary>
        /// <param name="value">Integer ID</param>
        /// <returns>Instance or invalid instance</returns>
        public static CameraValue GetValue(int value) => ValueBase.GetValue(value, values);

        /// <summary>
        /// Gets an instance of this collection by using the given value
        /// </summary>
        /// <param name="value">String</param>
        /// <returns>Instance or invalid instance</returns>
        public static CameraValue GetValue(string value) => ValueBase.GetValue(value, values);

        /// <summary>
        /// Gets an instance of this collection by using the given value
        /// </summary>
        /// <param name="value">Float value</param>
        /// <returns>Instance or invalid instance</returns>
        public static CameraValue GetValue(double value) => ValueBase.GetValue(value, values);
    }
}
