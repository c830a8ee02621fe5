namespace EOSDigital.API
{
    using EOSDigital.SDK;

    /// <summary>
    /// One value of a camera property: its display text, the code the camera uses and its numeric
    /// meaning.
    /// </summary>
    public sealed class CameraValue
    {
        public string StringValue { get; }
        /// <summary>
        /// The code sent to the camera with Camera.SetSetting.
        /// </summary>
        public int IntValue { get; }
        public double DoubleValue { get; }

        /// <summary>
        /// valueType, the property the value belongs to, is not kept: nothing reads it.
        /// </summary>
        public CameraValue(string stringValue, int intValue, double doubleValue, PropertyID valueType)
        {
            StringValue = stringValue;
            IntValue = intValue;
            DoubleValue = doubleValue;
        }

        public override string ToString() => StringValue;
    }
}
