using System.Globalization;
using System.IO;
using System.Linq;
using FW.DocumentOutputLib;
using RALDATIA.Eurocode;
using RALDATIA.Eurocode.Components;
using RALDATIA.Eurocode.JointCalc;
using RALDATIA.Library.BaseApplication;
using RALDATIA.Library.Messages;
using RALDATIA.MNInteraction;
using static RALDATIA.Eurocode.EN1993_1_1.NationalAnnexes;
using static RALDATIA.Eurocode.EN1993_App;

namespace App.Start
{
    /// <summary>
    /// The M-N interaction diagram of a bolted end-plate joint (CCalc_EP_MN) and each load case's
    /// utilisation against it. Input: the end-plate joint as EndPlateJob.Read reads it.
    /// </summary>
    public class MnJob : CJob
    {
        public override string Name
        {
            get { return "mn"; }
        }

        public override int Run(string[] aArgs, TextWriter aOut)
        {
            CCalc_EP_MN joint = Calculate(aArgs, aOut);
            if (joint == null)
            {
                return 1;
            }
            foreach (int lc in joint.Lcs.Keys)
            {
                // Every load case's diagram prints before the text report.
                aOut.WriteLine(string.Format(CultureInfo.InvariantCulture, "load case {0}: M-N interaction diagram (M [Nm], N [N], method)", lc));
                foreach (MN_Result_Container point in joint.MN_Final[lc])
                {
                    aOut.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0} {1} {2}", point.M, point.N, point.Bemessung));
                }
                MN_Result_Container rd = joint.Joint_Rd[lc];
                // N_Rd prints as -rd.N, with its sign flipped against the diagram points.
                aOut.WriteLine(string.Format(CultureInfo.InvariantCulture, "load case {0}: M_Ed = {1}, N_Ed = {2}, M_Rd = {3}, N_Rd = {4}, utilisation = {5:0.000}",
                    lc, joint.M_b_Ed(lc), joint.N_b_Ed(lc), rd.M, -rd.N, rd.Utilization));
            }
            CTextDocumentOutput report = new CTextDocumentOutput(aOut);
            joint.Output(report, EOutputSection.Results);
            report.Flush();
            return 0;
        }

        /// <summary>
        /// Reads and calculates the joint; null (after printing the messages) when the data check
        /// or the calculation failed.
        /// </summary>
        internal static CCalc_EP_MN Calculate(string[] aArgs, TextWriter aOut)
        {
            // "mn" is fixed, not a job's Name, so mnec3 loads its input as the mn job does.
            CInput input = CJobHelper.Load(aArgs, "mn");
            CCalc_EP_MN joint = new CCalc_EP_MN("MN", "", new CMessages());
            EndPlateJob.Read(input, joint, "");
            // Design parameters must exist before the resistances are calculated.
            joint.CalcDesignParameters();
            bool ok = joint.CalcDesignResistances();
            // The messages print whether or not the calculation succeeded.
            foreach (CMsg msg in joint.Messages.GetMsgList())
            {
                aOut.WriteLine(msg.ToString());
            }
            return ok ? joint : null;
        }
    }
}
