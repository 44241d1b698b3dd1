namespace RALDATIA
{
    /// <summary>
    /// The program's hidden-string helper. Its texts are not decoded here: each call returns a
    /// placeholder made from the id, so distinct ids stay distinct (see the README).
    /// </summary>
    public static class A
    {
        public static class c
        {
            public static string bj(int aId)
            {
                return "TXT-" + aId;
            }
        }
    }
}
