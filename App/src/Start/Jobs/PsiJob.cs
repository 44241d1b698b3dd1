using System.Globalization;
using System.IO;
using RALDATIA.EurocodeLib;
using static RALDATIA.Eurocode.EN1993_1_1.NationalAnnexes;

namespace App.Start
{
    /// <summary>
    /// The combination factor psi of EN 1990 Annex A, as EN1990.AnhangA.GetPsi gives it.
    /// Input: annex (ENationalAnnex), einwirkung (Einwirkung), no (PsiNo), isLE1000m (optional).
    /// </summary>
    public class PsiJob : CJob
    {
        public override string Name
        {
            get { return "psi"; }
        }

        public override int Run(string[] aArgs, TextWriter aOut)
        {
            CInput input = CJobHelper.Load(aArgs, Name);
            ENationalAnnex annex = input.GetEnum<ENationalAnnex>("annex");
            Einwirkung einwirkung = input.GetEnum<Einwirkung>("einwirkung");
            PsiNo no = input.GetEnum<PsiNo>("no");
            bool isLE1000m = input.GetBool("isLE1000m", false);
            double psi = EN1990.AnhangA.GetPsi(annex, einwirkung, no, isLE1000m);
            // the names as given: an annex spelt several ways has no single enum name
            aOut.WriteLine(string.Format(CultureInfo.InvariantCulture, "EN 1990 Annex A, annex {0}, {1}, {2}, isLE1000m = {3}: psi = {4}",
                input.GetString("annex"), input.GetString("einwirkung"), input.GetString("no"), isLE1000m, psi));
            return 0;
        }
    }
}
