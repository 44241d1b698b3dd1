using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using CrhsJointDesign;
using RALDATIA.Library.BaseApplication;
using RALDATIA.Eurocode.JointCalc;
using static RALDATIA.Eurocode.EN1993_App;
using static RALDATIA.Eurocode.EN1993_1_1.NationalAnnexes;
using static RALDATIA.Eurocode.EN1993_1_8;

namespace App.Start
{
    /// <summary>
    /// Automatic design of a bolted end-plate joint with M-N, web-panel and shear load factors
    /// (EndPlateJointDesigner, candidates CCalc_EP_Advanced): the same input as design-endplate
    /// under the designer's own names. Then one line per verified candidate in sorted order with
    /// its key values and its least load factors in M-N and in shear. SI units (m, N, Nm, Pa).
    /// </summary>
    public class DesignEndPlateAdvancedJob : CJob
    {
        public override string Name
        {
            get { return "design-endplate-advanced"; }
        }

        public override int Run(string[] aArgs, TextWriter aOut)
        {
            CInput input = CJobHelper.Load(aArgs, Name);
            // The candidates write no batch lines (CCalc_EP appends one per load case in batch mode).
            CAppInfo.SetStartMode(CAppInfo.EStartMode.Normal);
            CIH_Section beam = CJobHelper.Section(input, "beam");
            CIH_Section column = input.Has("column") ? CJobHelper.Section(input, "column") : null;
            EndPlateJointDesigner designer = new EndPlateJointDesigner(input.GetBool("oneBoltRow", true), input.GetBool("twoBoltRows", false), input.GetBool("threeBoltRows", false),
                input.GetBool("innerStiffener", true), input.GetBool("outerStiffener", false), input.GetBool("flangeStiffeners", false), input.GetBool("columnRows", false),
                input.GetBool("leftMode", false), input.GetBool("rightMode", false), input.GetBool("webStiffeners", false), input.GetBool("limitPlateThickness", false),
                false, input.GetDouble("extensionFactor", 1), input.GetDouble("maxBoltCount"), input.GetBool("beamOnly", false), 0, false,
                input.GetDouble("bucklingLength"), input.GetBool("braced", true), input.GetBool("is_Kb_div_Kc_greater_01", false),
                input.GetEnum("globalAnalysis", EGlobalAnalysis.Elastic), input.GetEnum("designMethod", EJointDesignMethod.Elastic),
                CCalc_FrameJoint.MNInteractionConsiderationType.None, beam, input.GetDouble("beamAngle", 0), column, input.GetBool("isTopOfColumn", false),
                input.GetDouble("columnLimit"), false, false, DesignEndPlateJob.BoltSets(input), input.GetDoubles("plateSizes"), DesignEndPlateJob.PlateSteels(input),
                input.GetEnum("stiffnessClassification", EStiffnessClassification.None), DesignEndPlateJob.LoadCases(input), input.GetEnum<ENationalAnnex>("annex"));
            IList<CCalc_EP_Advanced> results = designer.GetResults(DesignEndPlateJob.SortCases(input));
            aOut.WriteLine("verified candidates: " + results.Count);
            for (int i = 0; i < results.Count; i++)
                aOut.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}. {1}, lambda_MN = {2:0.000}, lambda_V = {3:0.000}", i + 1, DesignEndPlateJob.Keys(results[i]),
                    results[i].lambda_MN_con.Min(d => d.Value), results[i].lambda_V_Con.Min(d => d.Value)));
            foreach (string message in designer.messages)
                aOut.WriteLine(message);
            return 0;
        }
    }
}
