/*
 * Lists the four metering modes the camera reports, plus a "Not valid" entry. Labels and codes are
 * fixed in a static constructor, and the three GetValue overloads look them up through ValueBase.
 */
namespace EOSDigital.API
{
    using EOSDigital.SDK;
    using System.Collections.Generic;
    using System.Linq;

    public sealed class MeteringModeValues : ValueBase
    {
        private static List<CameraValue> values;

        public static readonly CameraValue Spot;
        public static readonly CameraValue Evaluative;
        public static readonly CameraValue Partial;
        public static readonly CameraValue CenterWeightedAveraging;
        public static readonly CameraValue NotValid;

        public static CameraValue[] Values { get => values.ToArray(); }
        /// <summary>
        /// Each named field is assigned before it is added, so the list holds the same instances
        /// and no nulls. The order of the Add calls is the order Values returns.
        /// </summary>
        static MeteringModeValues()
        {
            // The third argument is 0 for every mode, because these modes have no numeric amount.
            Spot                     = new CameraValue("Spot", 0x01, 0,                                    PropertyID.MeteringMode);
            Evaluative               = new CameraValue("Evaluative", 0x03, 0,                              PropertyID.MeteringMode);
            Partial                  = new CameraValue("Partial", 0x04, 0,                                 PropertyID.MeteringMode);
            CenterWeightedAveraging  = new CameraValue("Center-weighted averaging", 0x05, 0,               PropertyID.MeteringMode);
            // The code −1 lies outside the positive codes above, so it cannot match a real mode.
            NotValid                 = new CameraValue("Not valid",-1, 0,                                   PropertyID.MeteringMode);

            values = new List<CameraValue>();
            values.Add(Spot);
            values.Add(Evaluative);
            values.Add(Partial);
            values.Add(CenterWeightedAveraging);
            // NotValid is added last, after every real mode.
            values.Add(NotValid);
        }

        public static CameraValue GetValue(int value) => ValueBase.GetValue(value, values);
        public static CameraValue GetValue(string value) => ValueBase.GetValue(value, values);
        public static CameraValue GetValue(double value) => ValueBase.GetValue(value, values);
    }
}
