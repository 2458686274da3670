/*
 * Keeps icon glyphs as one-character string constants, so views can set them as text instead of
 * loading image files.
 */
namespace PrilaZa
{
    /// <summary>
    /// Glyphs of the FontAwesome font (FontAwesomeFontFamily) that labels and toolbar items show.
    /// </summary>
    public static class FontAwesome
    {
        /// <summary>
        /// Each value is a private-use code point, so it shows as the named icon only where the
        /// element's font is FontAwesome.
        /// </summary>
        public const string FAAngleRight = "\uf105";
        public const string FABellSlash = "\uf1f6";
        public const string FACheck = "\uf00c";
        public const string FACheckCircleO = "\uf05d";
        public const string FAChevronRight = "\uf054";
        public const string FAEye = "\uf06e";
        public const string FAMinus = "\uf068";
        public const string FAPhone = "\uf095";
        public const string FAPlus = "\uf067";
        public const string FAPlusCircle = "\uf055";
        public const string FAShare = "\uf064";
        public const string FAUnlockAlt = "\uf13e";
    }
}
