using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using CrhsJointDesign;
using RALDATIA.Eurocode.JointCalc;
using RALDATIA.Library.Calculation;
using static RALDATIA.Eurocode.EN1993_1_1.NationalAnnexes;

namespace App.Start
{
    /// <summary>
    /// Automatic design of a fin plate (FlangePlateDesigner): the supported beam, the supporting
    /// beam, the shear force, the moment and the distance rapidezza of the beam end from the
    /// support face go to the designer, which sweeps its own ranges (bolt classes 4.6 to 10.9, M12
    /// to M36, plates of 5 to 40 mm, 1 to 5 rows in 1 or 2 columns) and keeps the first verified
    /// layout of each class, diameter and thickness. Then one line per candidate in the designer's
    /// order. SI units (m, N, Nm, Pa); sections as in the finplate job.
    /// </summary>
    public class DesignFinPlateJob : CJob
    {
        public override string Name
        {
            get { return "design-finplate"; }
        }

        public override int Run(string[] aArgs, TextWriter aOut)
        {
            CInput input = CJobHelper.Load(aArgs, Name);
            FlangePlateDesigner designer = new FlangePlateDesigner(CJobHelper.Section(input, "support"), CJobHelper.Section(input, "beam"), input.GetDouble("V_Ed"),
                input.GetDouble("M_Ed"), input.GetDouble("rapidezza"), input.GetEnum<ENationalAnnex>("annex"));
            return CDesignJob.Write(aOut, designer.GetResults(), designer.GetLayout, CDesignJob.V_Rd);
        }
    }

    /// <summary>
    /// What the design jobs share: the verified candidates in the designer's order, one line each.
    /// </summary>
    internal static class CDesignJob
    {
        /// <summary>
        /// The count, then per candidate its layout and the resistance aResult gives.
        /// </summary>
        public static int Write<T>(TextWriter aOut, IList<T> aResults, Func<T, string> aLayout, Func<T, string> aResult)
        {
            aOut.WriteLine("verified candidates: " + aResults.Count);
            for (int i = 0; i < aResults.Count; i++)
                aOut.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}. {1}: {2}", i + 1, aLayout(aResults[i]), aResult(aResults[i])));
            return 0;
        }

        /// <summary>V_Rd of a shear joint (the first resistance of its results) and V_Ed / V_Rd.</summary>
        public static string V_Rd(CCalc_FrameJoint aCalc)
        {
            double v_Rd = aCalc.MainResults[0].Results.OfType<CDoubleRes>().First().Value;
            return string.Format(CultureInfo.InvariantCulture, "V_Rd = {0:0.0} kN, utilisation = {1:0.000}", v_Rd / 1e3, Math.Abs(aCalc.V_b_Ed(0)) / v_Rd);
        }

        /// <summary>N_Rd of the first brace of a gusset plate joint and N_Ed / N_Rd.</summary>
        public static string N_Rd(CCalc_LatticeGirder_FP_Brace aCalc)
        {
            double n_Rd = aCalc.N_1_Ed(0) >= 0 ? aCalc.N_1_t_Rd[0] : aCalc.N_1_c_Rd[0];
            return string.Format(CultureInfo.InvariantCulture, "N_1,Rd = {0:0.0} kN, utilisation = {1:0.000}", n_Rd / 1e3, Math.Abs(aCalc.N_1_Ed(0) / n_Rd));
        }
    }
}
