namespace EOSDigital.API
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Lookup shared by the value collections. Each lookup returns the first entry that matches,
    /// in list order, or null when none does.
    /// </summary>
    public abstract class ValueBase
    {
        protected static CameraValue GetValue(int value, List<CameraValue> values) => values.FirstOrDefault(t => t.IntValue == value);

        protected static CameraValue GetValue(string value, List<CameraValue> values) => values.FirstOrDefault(t => t.StringValue == value);

        protected static CameraValue GetValue(double value, List<CameraValue> values) => values.FirstOrDefault(t => t.DoubleValue == value);
    }
}
