/*
 * Runs the joint checks in one of two modes chosen by the action. For AUS, each joint is prepared
 * with bby and then checked on its own with bca. For ED, every joint is prepared and the whole
 * list is then passed to a Calc_JointConfig_MN_Helper, whose Calculate works on the joints
 * together. Any other action does nothing and reports success, and the report is left to the base
 * class.
 */
using System.Collections.Generic;
using FW.DocumentOutputLib;
using RALDATIA.Eurocode.JointCalc;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Language;
using RALDATIA.Library.Messages;

namespace App.JointChecks
{
    [LanguageClass()]
    internal class JointConfigCalculation : JointCalculationBase
    {
        /// <summary>
        /// A new helper is built on every ED run from that run's joint list.
        /// </summary>
        private Calc_JointConfig_MN_Helper helper;

        internal JointConfigCalculation(string sIdFromType, string sIdFromMethod, CMessages messages) : base(sIdFromType, sIdFromMethod, messages)
        {
        }

        protected override bool DoExecute(EAction aAction, bool aQuiet, CCalcRess aCalcRess)
        {
            bool success = true;
            List<CCalc_Joint> joints = this.ayf();
            if (aAction == EAction.AUS)
            {
                // Quiet mode only suppresses these info messages, and the joints are still
                // processed.
                if (!aQuiet)
                {
                    fLog.AddMsg(new CMsg(EMsgType.Info, EDataMsgOrigin.Init, new CMsg.CMsgPreTxt(StringResources.cs(131362)), StringResources.cs(131371)));
                }
                int i = 0;
                while (i < joints.Count)
                {
                    if (!aQuiet)
                    {
                        // The joint number passed to the message is 1-based, so the first joint is
                        // reported as 1.
                        CMsg msg = fLog.AddMsg(new CMsg(EMsgType.Info, EDataMsgOrigin.Init, new CMsg.CMsgPreTxt(StringResources.cs(131418)), StringResources.cs(131435), new object[] { (i + 1) }));
                    }
                    joints[i].bby();
                    // The non-short-circuiting &= keeps the loop running after a failed joint, so
                    // every joint is still checked and any single failure makes the result false.
                    success &= joints[i].bca();
                    i++;
                }
            }
            else
            {
                if (aAction != EAction.ED)
                {
                    return success;
                }
                if (!aQuiet)
                {
                    fLog.AddMsg(new CMsg(EMsgType.Info, EDataMsgOrigin.Init, new CMsg.CMsgPreTxt(StringResources.cs(131362)), StringResources.cs(131480)));
                }
                int i = 0;
                while (i < joints.Count)
                {
                    if (!aQuiet)
                    {
                        CMsg msg = fLog.AddMsg(new CMsg(EMsgType.Info, EDataMsgOrigin.Init, new CMsg.CMsgPreTxt(StringResources.cs(131362)), StringResources.cs(131537), new object[] { (i + 1) }));
                    }
                    joints[i].bby();
                    i++;
                }
                if (!aQuiet)
                {
                    fLog.AddMsg(new CMsg(EMsgType.Info, EDataMsgOrigin.Init, new CMsg.CMsgPreTxt(StringResources.cs(131362)), StringResources.cs(131586), new object[] { "" }));
                }
                // The helper receives the whole list only after the loop above has prepared every
                // joint.
                helper = new Calc_JointConfig_MN_Helper(joints, "", "", fLog);
                helper.Calculate();
                // In this mode success is never changed, so the return value is true whatever the
                // helper's outcome.
                return success;
            }
            return success;
        }

        protected override void DoOutput(EAction aAction, IDocumentOutput aOutput)
        {
            base.DoOutput(aAction, aOutput);
        }
    }
}
