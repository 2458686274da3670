namespace PrilaZa
{
    /// <summary>
    /// The panel's one-byte character set for descriptions: each byte is the character with that
    /// code (0..255); other characters are written as '?'.
    /// </summary>
    public class Char_set
    {
        public string MyGetString(byte[] buffer, int index, int count)
        {
            char[] chars = new char[count];
            for (int i = 0; i < count; i++)
                chars[i] = (char)buffer[index + i];
            return new string(chars);
        }

        public byte[] MyGetBytes(string desc)
        {
            desc = desc ?? string.Empty;
            byte[] bytes = new byte[desc.Length];
            for (int i = 0; i < desc.Length; i++)
                bytes[i] = desc[i] < 256 ? (byte)desc[i] : (byte)'?';
            return bytes;
        }

        /// <summary>
        /// Exactly MAX_CARATTERI bytes: the text cut to that length, padded with spaces.
        /// </summary>
        public byte[] MyGetBytes(string desc, byte MAX_CARATTERI)
        {
            desc = desc ?? string.Empty;
            return MyGetBytes(desc.Length > MAX_CARATTERI ? desc.Substring(0, MAX_CARATTERI) : desc.PadRight(MAX_CARATTERI));
        }
    }
}
