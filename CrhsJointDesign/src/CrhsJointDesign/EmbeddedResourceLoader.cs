namespace CrhsJointDesign
{
    /// <summary>
    /// The designers' hidden string table. Its texts are not decoded: each id returns the
    /// placeholder "TXT-&lt;id&gt;", so distinct ids stay distinct (see the README).
    /// </summary>
    internal static class EmbeddedResourceLoader
    {
        public static string lw(int aId)
        {
            return "TXT-" + aId;
        }
    }
}
