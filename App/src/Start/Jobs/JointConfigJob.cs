using System.Globalization;
using System.IO;
using App.JointChecks;
using FW.DocumentOutputLib;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Messages;
using RALDATIA.MNInteraction;

namespace App.Start
{
    /// <summary>
    /// A whole joint configuration (JointConfigCalculation): two end-plate connections on one
    /// column, each read as EndPlateJob.Read reads it under the prefix "right." (connection 1)
    /// or "left." (connection 2), and the column web panel in shear.
    /// </summary>
    public class JointConfigJob : CJob
    {
        public override string Name
        {
            get { return "jointconfig"; }
        }

        public override int Run(string[] aArgs, TextWriter aOut)
        {
            CInput input = CJobHelper.Load(aArgs, Name);
            CMessages log = new CMessages();
            JointConfigCalculation config = new JointConfigCalculation("JointConfig", "", log);
            CCalc_EP_MN right = new CCalc_EP_MN("right", "", log);
            EndPlateJob.Read(input, right, "right.");
            CCalc_EP_MN left = new CCalc_EP_MN("left", "", log);
            EndPlateJob.Read(input, left, "left.");
            config.AddJoint(right);
            config.AddJoint(left);

            bool ok = config.Execute(CCalculation.EAction.AUS, true, null);
            if (ok)
            {
                config.Execute(CCalculation.EAction.ED, true, null);
            }
            foreach (CMsg msg in log.GetMsgList())
            {
                aOut.WriteLine(msg.ToString());
            }
            if (!ok)
            {
                return 1;
            }
            // After the configuration's last pass connection 1 holds the utilisation of the
            // governing connection and both connections the web panel shear.
            foreach (int lc in right.Lcs.Keys)
            {
                aOut.WriteLine(string.Format(CultureInfo.InvariantCulture, "load case {0}: utilisation of the configuration: connections {1:0.000}, column web panel {2:0.000} (V_wp,Ed = {3:0}, V_wp,Rd = {4:0})",
                    lc, right.lambda_MN_con[lc], right.Get_V_wp_Ed(lc, double.NaN) / right.V_wp_Rd[lc], right.Get_V_wp_Ed(lc, double.NaN), right.V_wp_Rd[lc]));
            }
            CTextDocumentOutput report = new CTextDocumentOutput(aOut);
            config.Output(CCalculation.EAction.ED, report);
            report.Flush();
            return 0;
        }
    }
}
