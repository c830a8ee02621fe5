namespace Sunshine_v5.Utilities.Validator
{
    /// <summary>
    /// One note channel from the validator's setup reply.
    /// </summary>
    public class ChannelData
    {
        /// <summary>
        /// The note's value already multiplied by the unit's value multiplier.
        /// </summary>
        public int Value;
        /// <summary>
        /// 1-based channel number.
        /// </summary>
        public byte Channel;
        /// <summary>
        /// Three-letter currency code, for example "TRY".
        /// </summary>
        public char[] Currency = new char[3];
        public int Level;
        public bool Recycling;
    }
}
