/*
 * Writes a report for each joint check. Resetting goes straight to the parent class, and the
 * execute step reports success without computing anything. The output step takes the joint list
 * from ayf and, for the ED and NK actions, writes a numbered heading for each joint with nested
 * input, loading and result sections. Each section's content comes from the joint's own Output
 * method with the matching EOutputSection. Heading levels are raised and lowered in matched pairs,
 * so each joint's block ends at the level it started at.
 */
using System.Collections.Generic;
using RALDATIA.Library.Messages;
using RALDATIA.Library.Language;
using RALDATIA.Library.Calculation;
using RALDATIA.Eurocode.JointCalc;
using FW.DocumentOutputLib;
using RALDATIA.Eurocode.Components;

namespace App.JointChecks
{
    [LanguageClass()]
    internal partial class JointCalculationBase : CCalculation
    {
        internal JointCalculationBase(string sIdFromType, string sIdFromMethod, CMessages messages) : base(sIdFromType, sIdFromMethod, messages)
        {
        }

        protected override void DoReset(EAction aAction)
        {
            base.DoReset(aAction);
        }

        /// <summary>
        /// Returns true without doing any work, so a derived calculation reports success unless it
        /// overrides this method.
        /// </summary>
        protected override bool DoExecute(EAction aAction, bool aQuiet, CCalcRess aCalcRess)
        {
            var success = true;

            return success;
        }

        protected override void DoOutput(EAction aAction, IDocumentOutput aOutput)
        {
            List<CCalc_Joint> joints = ayf();

            // Any other action writes nothing at all.
            if (aAction == EAction.ED || aAction == EAction.NK)
            {
                for (var i = 0; i < joints.Count; i++)
                {
                    // Null entries are skipped, but the heading number still follows the list
                    // position: for joints [A, null, B] the headings end in 1 and 3.
                    if (joints[i] != null)
                    {
                        //init output
                        aOutput.SetGroupId(StringResources.cs(83500));
                        var h3 = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(132035)) + StringResources.cs(88871) + (i + 1).ToString());
                        // The last decrease at the end of this block undoes this raise, so the
                        // input, loading and result headings sit one level below the joint
                        // heading.
                        aOutput.IncHeadingLevel();

                        //output input
                        aOutput.SetGroupId(StringResources.cs(83500));
                        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(132064)));
                        aOutput.IncHeadingLevel();

                        joints[i].Output(aOutput, EOutputSection.Data);

                        aOutput.DecHeadingLevel();

                        //output Loading
                        aOutput.SetGroupId(StringResources.cs(88312));
                        aOutput.SetGroupId(StringResources.cs(83500));
                        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(132109)));
                        var dataLoading = aOutput.IncHeadingLevel();

                        joints[i].Output(aOutput, EOutputSection.Loading);

                        var loadingLevel = aOutput.DecHeadingLevel();

                        //output Result
                        aOutput.SetGroupId(StringResources.cs(88312));
                        aOutput.SetGroupId(StringResources.cs(30796));
                        // This result heading sits at the same level as the input and loading
                        // headings, and the raise below nests the detailed results under it.
                        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(132156)));

                        // The highlighted line is 13 point and orange, with 6 units of spacing
                        // before and after, and it comes before the joint's messages.
                        var content = aOutput
                             .AddText(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(131824)))
                             .SetFontSize(13)
                             .SetColor(System.Drawing.Color.Orange)
                             .SetDistanceBefore(6)
                             .SetDistanceAfter(6);

                        joints[i].Messages.Output(aOutput, StringResources.cs(30796));

                        aOutput.IncHeadingLevel();
                        aOutput.SetGroupId(StringResources.cs(88312));

                        joints[i].Output(aOutput, EOutputSection.Results);

                        // The two decreases close the result section and then the joint heading,
                        // which returns the level to where it was before this joint.
                        var resultLevel = aOutput.DecHeadingLevel(); //result
                        var jointLevel = aOutput.DecHeadingLevel();
                    }
                }
            }
        }

    }
}
