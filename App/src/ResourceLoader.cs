namespace App
{
    /// <summary>
    /// The application's hidden string table. Its texts are not decoded: each id returns the
    /// placeholder "TXT-&lt;id&gt;", so distinct ids stay distinct (see the README).
    /// </summary>
    public static class ResourceLoader
    {
        public static string arr(int aId)
        {
            return "TXT-" + aId;
        }

        public static string GetString(int aId)
        {
            return arr(aId);
        }
    }
}
