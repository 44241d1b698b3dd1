namespace App.JointChecks
{
    /// <summary>
    /// The joint checks' hidden string table. Its texts are not decoded: each id returns the
    /// placeholder "TXT-&lt;id&gt;" (the same id space as RALDATIA.Library.Language.lng), so
    /// distinct ids stay distinct (see the README).
    /// </summary>
    public static class StringResources
    {
        public static string cs(int aId)
        {
            return "TXT-" + aId;
        }

        public static string Get(int aId)
        {
            return cs(aId);
        }

        public static string GetString(int aId)
        {
            return cs(aId);
        }
    }
}
