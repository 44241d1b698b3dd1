namespace RALDATIA
{
    /// <summary>
    /// The program's hidden-string helper. Its texts are not decoded here: each call returns a
    /// placeholder made from the id, so distinct ids stay distinct (see the README).
    /// </summary>
    public class A
    {
        /// <summary>
        /// A table member (InfoMsgs) stands for itself: the placeholder is the member's own name.
        /// </summary>
        public static string Str(string aId)
        {
            return aId;
        }

        public static class b
        {
            public static string av(int aId)
            {
                return "TXT-" + aId;
            }
        }

        public static class c
        {
            public static string bj(int aId)
            {
                return "TXT-" + aId;
            }
        }
    }
}

namespace RALDATIA.Laguage
{
    /// <summary>
    /// The name RALDATIALibrary's files import the helper under (using A = RALDATIA.Laguage.A).
    /// </summary>
    public class A : RALDATIA.A
    {
    }
}
