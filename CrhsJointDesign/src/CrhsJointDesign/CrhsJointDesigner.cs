/*
 * Tries a fixed list of weld sizes on a joint of one chord and two braces, keeping each evaluated
 * design that passes verification; the constructor stores the geometry that DoDesign later uses.
 */
using FW;
using RALDATIA.Eurocode;
using RALDATIA.JointDesign;
using System.Collections.Generic;

namespace CrhsJointDesign
{
    partial class CrhsJointDesigner : JointDesigner<JointDesignResult>
    {
        public CrhsJointDesigner(EN1993_App.CRHS_Section chord, EN1993_App.CRHS_Section firstBrace, EN1993_App.CRHS_Section secondBrace, double firstAngle, double secondAngle, double eccentricity, EN1993_1_1.NationalAnnexes.ENationalAnnex nationalAnnex) : base(nationalAnnex)
        {
            _chord = chord;
            _firstBrace = firstBrace;
            _secondBrace = secondBrace;
            _firstAngle = firstAngle;
            _secondAngle = secondAngle;
            _eccentricity = eccentricity;
        }
        protected override void DoDesign(List<JointDesignResult> results)
        {
            foreach (var weldsize in new double[] {3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 15, 16, 17, 18, 19, 20})
            {
                // The array holds doubles, so dividing by 1000 keeps the fraction (3 becomes
                // 0.003), and both Eval arguments get the same size.
                var design = Eval(weldsize / 1000, weldsize / 1000);
                if (IsVerified(design)) results.Add(design);
            }
        }
    }
}
