namespace RALDATIA.Messages
{
    /// <summary>
    /// The program's hidden error texts. They are not decoded: each id gives the placeholder
    /// "TXT-&lt;id&gt;".
    /// </summary>
    public static class Error
    {
        public static readonly CErrorTexts errors = new CErrorTexts();

        public class CErrorTexts
        {
            public string this[int aId]
            {
                get { return "TXT-" + aId; }
            }
        }
    }
}
