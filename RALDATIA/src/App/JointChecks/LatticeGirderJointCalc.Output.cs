/*
 * Writes the lattice girder joint check into a document, one output section per call. DoOutput is
 * called with a section value. Data prints each part's angle, cross-section, weld, diagram and
 * intersection geometry. Loading passes straight to the base class. Results prints geometry and
 * weld parameters, axial and bending resistances per failure mode, and the bold maxima for the
 * first load case key, followed by the base class's own results. Every figure comes from the
 * fields declared below, which must be filled before output runs, and a NaN in most of them drops
 * its row from the document.
 */
using System;
using System.Collections.Generic;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Language;
using FW.DocumentOutputLib;
using RALDATIA.Library.Units;
using System.Drawing;
using RALDATIA.Eurocode.JointCalc;
using RALDATIA.Eurocode.Components;
using static RALDATIA.Eurocode.EN1993_App;

namespace App.JointChecks {

partial class LatticeGirderJointCalc : CCalc_LatticeGirderJoint {

        #region Outputs

        /// <summary>
        /// Cross-section of the first part; the Data section calls its own Output to write its
        /// section rows under the first heading.
        /// </summary>
        CSteelSection Brace1Section;
        /// <summary>
        /// Diagram image for the first part, added as a graphic after its weld row.
        /// </summary>
        Bitmap Brace1Diagram;

        /// <summary>
        /// Cross-section of the second part, written the same way under the secondary-part heading.
        /// </summary>
        CSteelSection Brace2Section;
        Bitmap Brace2Diagram;

        /// <summary>
        /// Offset printed under the intersection heading in the small-thickness unit.
        /// </summary>
        double Eccentricity;
        /// <summary>
        /// Angle of the second part, printed with the same unit as Theta1 for the first part.
        /// </summary>
        double BraceAngle;

        /// <summary>
        /// Besides choosing the layout, this value is printed as the intersection row whenever Gap
        /// is not strictly positive.
        /// </summary>
        double lambda_ov;
        /// <summary>
        /// Printed only when strictly positive; otherwise the lambda_ov row takes its place.
        /// </summary>
        double Gap;

        /// <summary>
        /// Printed in the Weldings group with the Degree unit, only when not NaN.
        /// </summary>
        double A_v0;

        /// <summary>
        /// Per-part widths; the _1 field belongs to the first part and the _2 field to the second,
        /// and both are printed in the small-thickness unit when not NaN.
        /// </summary>
        double b_eff_1;
        double b_eff_2;
        double b_ep_1;
        double b_ep_2;

        /// <summary>
        /// Like the widths above, each of these values from here to mu gets one guarded row under
        /// the Geometry or Weldings headings.
        /// </summary>
        double b_e_ov_1;
        double b_e_ov_2;
        double k_n;
        double k_p;
        double k_g;
        double beta_p;
        double gamma;
        double p_eff_1;
        double p_eff_2;
        double b_w_1;
        double b_w_2;
        double mu;
        /// <summary>
        /// Unlike the other resistances, this is printed without a NaN check, and only in the
        /// layout without a secondary part.
        /// </summary>
        double N_0_Rd;
        /// <summary>
        /// Axial resistances per failure mode for the first part. Each suffix is paired with the
        /// same trailing label string in the output, so CFF, CSF, BF, PS and CWY rows read alike
        /// for both parts.
        /// </summary>
        double N_1_Rd_CFF;
        double N_1_Rd_CSF;
        double N_1_Rd_BF;
        double N_1_Rd_PS;
        double N_1_Rd_CWY;
        /// <summary>
        /// Axial resistances for the second part; they are printed only when lambda_ov is NaN.
        /// </summary>
        double N_2_Rd_CFF;
        double N_2_Rd_CSF;
        double N_2_Rd_BF;
        double N_2_Rd_PS;
        double N_2_Rd_CWY;
        /// <summary>
        /// Bending resistances in the Stress unit. ip values go under the in-plane heading, op
        /// values under the perpendicular heading, and the _2 values are printed only when
        /// lambda_ov is NaN.
        /// </summary>
        double M_ip_1_Rd_PS;
        double M_ip_2_Rd_PS;
        double M_op_1_Rd_CFF;
        double M_op_1_Rd_PS;
        double M_op_2_Rd_CFF;
        double M_op_2_Rd_PS;
        #endregion // Outputs

        #region Output

        /// <summary>
        /// The caller picks the section. Any section value other than Data, Loading and Results
        /// writes nothing beyond the tab setting.
        /// </summary>
        protected override void DoOutput(IDocumentOutput aOutput, EOutputSection aOutputSection)
        {
          // Set before the switch so rows in every section line up on the same tab stops.
          aOutput.SetTabs(OutputHelper.Tabs_100_115_120);

          switch (aOutputSection)
          {
            #region Data

            case EOutputSection.Data:
              // Base data is written first, so the joint-specific rows follow the inherited ones.
              base.DoOutput(aOutput, aOutputSection);

              // lambda_ov doubles as a mode flag throughout this method. NaN means the initial
              // state with no secondary part, and any other value means a secondary part exists.
              // The same test picks the heading text here, further down in the Data section, and in
              // both results blocks. Any change to how NaN is assigned alters every one of these
              // branches together.
              if (Double.IsNaN(lambda_ov))
              {
                // Initial:  No secondary Part:
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(143271)));   // Member
              }
              else
              {
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(143427)));   // Member
              }

              // Angle of the first part; the second part uses BraceAngle instead of a matching
              // Theta field.
              aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150586), Theta1, CUnts.GetUnit(EUnit.TensileStressOrAngle), StringResources.cs(135162), ""));

              Brace1Section.Output(aOutput);

              // Weld size of the first part; a_w2 further down is the second part's weld, with the
              // same label.
              aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(29547), a_w, CUnts.GetUnit(EUnit.ThicknessOfSmallParts), StringResources.cs(91766), ""));

              aOutput.AddGraphic(Brace1Diagram);

              if (Double.IsNaN(lambda_ov))
              {
                // Initial:  No secondary Part:
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(143349)));   // Secondary Part
              }
              else
              {
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(143551)));   // Secondary Part
              }


              // Same layout as the first part's block: angle, section, weld, diagram.
              aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150631), BraceAngle, CUnts.GetUnit(EUnit.TensileStressOrAngle), StringResources.cs(135162), ""));

              Brace2Section.Output(aOutput);

              aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(29547), a_w2, CUnts.GetUnit(EUnit.ThicknessOfSmallParts), StringResources.cs(91766), ""));

              aOutput.AddGraphic(Brace2Diagram);

              // Eccentricity and then exactly one of the gap and lambda_ov rows follow this
              // heading.
              aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(144015))); // Intersection

              aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150676), Eccentricity, CUnts.GetUnit(EUnit.ThicknessOfSmallParts), StringResources.cs(144015), ""));

              // Gap shows only when it is strictly positive. Zero, negative and NaN all
              // fall through to the resistance row, because NaN > 0 is false. Exactly one of the
              // two rows is ever printed.
              if (Gap > 0)
              {
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(146718), Gap, CUnts.GetUnit(EUnit.ThicknessOfSmallParts), StringResources.cs(150679), ""));
              }
              else
              {
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(146791), lambda_ov, CUnts.GetUnit(EUnit.Componentwise), StringResources.cs(150720), ""));
              }

              // No base call follows here, unlike Results, so nothing is written after the
              // intersection rows.
              break;

            #endregion // Data

            #region Loading

            // Loading has no joint-specific rows; the base class writes the whole section.
            case EOutputSection.Loading:
              base.DoOutput(aOutput, aOutputSection);

              break;

            #endregion // Loading

            #region Results

            // Heading levels in this section are raised and lowered in matched pairs. Starting at
            // level n, Control is at n, Geometry and Weldings at n+1, Normal Stresses back at n,
            // its sub-headings at n+1 or n+2, and the section ends at n again. Removing one call
            // shifts every later heading.
            case EOutputSection.Results:

              // Groups all rows of this section under one id before the first heading is added.
              aOutput.SetGroupId(StringResources.cs(30796));
              aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(135731)));     // Control
              // Geometry and Weldings become children of Control.
              aOutput.IncHeadingLevel();

              aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(133555)));     // Geometry

              // Each parameter row is written only when its value is not NaN, so a parameter that
              // was never set simply leaves no row.
              if (!Double.IsNaN(beta))
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(40435), beta, CUnts.GetUnit(EUnit.Componentwise), StringResources.cs(135849), ""));
              if (!Double.IsNaN(beta_p))
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150769), beta_p, CUnts.GetUnit(EUnit.Componentwise), StringResources.cs(135997), ""));
              if (!Double.IsNaN(gamma))
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150814), gamma, CUnts.GetUnit(EUnit.Componentwise), StringResources.cs(136093), ""));
              if (!Double.IsNaN(gamma_p))
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150835), gamma_p, CUnts.GetUnit(EUnit.Componentwise), StringResources.cs(136225), ""));

              aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(133635)));     // Weldings

              if (!Double.IsNaN(k_p))
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150880), k_p, CUnts.GetUnit(EUnit.Componentwise), StringResources.cs(136501), ""));
              if (!Double.IsNaN(k_g))
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150907), k_g, CUnts.GetUnit(EUnit.Componentwise), StringResources.cs(136524), ""));
              if (!Double.IsNaN(mu))
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150934), mu, CUnts.GetUnit(EUnit.Componentwise), StringResources.cs(136547), ""));
              if (!Double.IsNaN(k_n))
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150955), k_n, CUnts.GetUnit(EUnit.Componentwise), StringResources.cs(136568), ""));
              if (!Double.IsNaN(b_eff_1))
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150982), b_eff_1, CUnts.GetUnit(EUnit.ThicknessOfSmallParts), StringResources.cs(136963), ""));
              if (!Double.IsNaN(b_eff_2))
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(151017), b_eff_2, CUnts.GetUnit(EUnit.ThicknessOfSmallParts), StringResources.cs(136963), ""));
              if (!Double.IsNaN(b_ep_1))
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(151052), b_ep_1, CUnts.GetUnit(EUnit.ThicknessOfSmallParts), StringResources.cs(137099), ""));
              if (!Double.IsNaN(b_ep_2))
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(151087), b_ep_2, CUnts.GetUnit(EUnit.ThicknessOfSmallParts), StringResources.cs(137099), ""));
              if (!Double.IsNaN(A_v0))
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(151122), A_v0, CUnts.GetUnit(EUnit.Degree), StringResources.cs(137193), ""));
              if (!Double.IsNaN(p_eff_1))
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(151151), p_eff_1, CUnts.GetUnit(EUnit.ThicknessOfSmallParts), StringResources.cs(137522), ""));
              if (!Double.IsNaN(p_eff_2))
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(151186), p_eff_2, CUnts.GetUnit(EUnit.ThicknessOfSmallParts), StringResources.cs(137522), ""));
              if (!Double.IsNaN(b_e_ov_1))
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(151221), b_e_ov_1, CUnts.GetUnit(EUnit.ThicknessOfSmallParts), StringResources.cs(137288), ""));
              if (!Double.IsNaN(b_e_ov_2))
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(151258), b_e_ov_2, CUnts.GetUnit(EUnit.ThicknessOfSmallParts), StringResources.cs(137288), ""));
              if (!Double.IsNaN(b_w_1))
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(151295), b_w_1, CUnts.GetUnit(EUnit.ThicknessOfSmallParts), StringResources.cs(137418), ""));
              if (!Double.IsNaN(b_w_2))
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(151326), b_w_2, CUnts.GetUnit(EUnit.ThicknessOfSmallParts), StringResources.cs(137418), ""));

              // Returns to Control's level so Normal Stresses sits beside it, not inside it.
              aOutput.DecHeadingLevel();
              aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(107245)));     // Normal Stresses

              // The axial-force headings that follow sit one level below Normal Stresses.
              int level = aOutput.IncHeadingLevel();
              if (Double.IsNaN(lambda_ov))
              {
                // Initial:  No secondary Part:
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(143210)));   // Axial forces

                // Printed even if NaN, because this row has no guard.
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(151357), N_0_Rd, CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(137676), ""));

                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(143271)));     // Member

                if (!Double.IsNaN(N_1_Rd_CFF))
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149104), N_1_Rd_CFF, CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(137616), ""));
                if (!Double.IsNaN(N_1_Rd_CSF))
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149164), N_1_Rd_CSF, CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(137676), ""));
                if (!Double.IsNaN(N_1_Rd_BF))
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149282), N_1_Rd_BF, CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(137738), ""));
                if (!Double.IsNaN(N_1_Rd_PS))
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149224), N_1_Rd_PS, CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(137786), ""));
                if (!Double.IsNaN(N_1_Rd_CWY))
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149340), N_1_Rd_CWY, CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(137854), ""));

                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(143349)));     // Secondary Part

                if (!Double.IsNaN(N_2_Rd_CFF))
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149400), N_2_Rd_CFF, CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(137616), ""));
                if (!Double.IsNaN(N_2_Rd_CSF))
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149460), N_2_Rd_CSF, CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(137676), ""));
                if (!Double.IsNaN(N_2_Rd_BF))
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149578), N_2_Rd_BF, CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(137738), ""));
                if (!Double.IsNaN(N_2_Rd_PS))
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149520), N_2_Rd_PS, CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(137786), ""));
                if (!Double.IsNaN(N_2_Rd_CWY))
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149636), N_2_Rd_CWY, CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(137854), ""));

                // The maxima below all read the entry for LoadCaseSet.Keys[0], so only the first
                // load case key is reported and the set must hold at least one key.
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(138154)));     // Maximum

                // Orange warning text, added only when the yield-stress reduction flag is set,
                // placed ahead of the maxima it affects.
                if (ReductionDueToYieldStressAboveS355Required)
                  aOutput.AddText(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(138767))).SetColor(Color.Orange);

                // Only this lookup checks for the key first; the four lookups below have no such
                // check and need an entry for LoadCaseSet.Keys[0].
                if (N_0_Rd_ByCase.ContainsKey(LoadCaseSet.Keys[0]))
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(143158), N_0_Rd_ByCase[LoadCaseSet.Keys[0]], CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(52236), ""));

                // Maxima are bold so they stand out from the per-mode resistances above them.
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(132399), N_1_Rd_ByCase[LoadCaseSet.Keys[0]], CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(52236), "")).SetBold(true);
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(132451), ResultsByCase03[LoadCaseSet.Keys[0]], CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(52236), "")).SetBold(true);
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149677), N_2_Rd_ByCase[LoadCaseSet.Keys[0]], CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(52236), "")).SetBold(true);
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149714), ResultsByCase05[LoadCaseSet.Keys[0]], CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(52236), "")).SetBold(true);
              }
              else
              {
                // With a secondary part present, this branch has no axial-forces sub-heading, no
                // N_0_Rd rows and no second-part resistances.
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(143427)));     // Member

                if (!Double.IsNaN(N_1_Rd_CFF))
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149104), N_1_Rd_CFF, CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(137616), ""));
                if (!Double.IsNaN(N_1_Rd_CSF))
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149164), N_1_Rd_CSF, CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(137676), ""));
                if (!Double.IsNaN(N_1_Rd_BF))
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149282), N_1_Rd_BF, CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(137738), ""));
                if (!Double.IsNaN(N_1_Rd_PS))
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149224), N_1_Rd_PS, CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(137786), ""));
                if (!Double.IsNaN(N_1_Rd_CWY))
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149340), N_1_Rd_CWY, CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(137854), ""));

                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(138154)));     // Maximum

                if (ReductionDueToYieldStressAboveS355Required)
                  aOutput.AddText(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(138767))).SetColor(Color.Orange);

                // With a secondary part present, only the first two maxima are shown. The
                // N_2_Rd_ByCase and the ResultsByCase05 values are not printed in this mode.
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(132399), N_1_Rd_ByCase[LoadCaseSet.Keys[0]], CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(52236), "")).SetBold(true);
                aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(132451), ResultsByCase03[LoadCaseSet.Keys[0]], CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(52236), "")).SetBold(true);
              }
              // Closes the level opened at the Normal Stresses heading, whichever branch ran.
              aOutput.DecHeadingLevel();

              // The bending block appears when any of the four first-key bending maxima is not
              // NaN; if all four are NaN, no heading and no bending rows are written.
              if (!Double.IsNaN(M_ip_1_Rd_ByCase[LoadCaseSet.Keys[0]]) || !Double.IsNaN(M_op_1_Rd_ByCase[LoadCaseSet.Keys[0]]) || !Double.IsNaN(M_ip_2_Rd_ByCase[LoadCaseSet.Keys[0]]) || !Double.IsNaN(M_op_2_Rd_ByCase[LoadCaseSet.Keys[0]]))
              {
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(135777))); // Normal stresses (bending)

                // Bending rows nest one level under their heading, as the axial rows do.
                aOutput.IncHeadingLevel();
                if (Double.IsNaN(lambda_ov))
                {
                  // Initial:  No secondary Part:
                  aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(143271)));   // Member

                  // Each part's In plane and Perpendicular headings go one level deeper and are
                  // closed again before the next part's heading.
                  aOutput.IncHeadingLevel();
                  aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(138200)));     // In plane

                  if (!Double.IsNaN(M_ip_1_Rd_PS))
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149778), M_ip_1_Rd_PS, CUnts.GetUnit(EUnit.Stress), StringResources.cs(137786), ""));

                  aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(138278)));     // Perpendicular to plane

                  // Perpendicular rows list PS before CFF, the reverse of the axial rows' order.
                  if (!Double.IsNaN(M_op_1_Rd_PS))
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149926), M_op_1_Rd_PS, CUnts.GetUnit(EUnit.Stress), StringResources.cs(137786), ""));
                  if (!Double.IsNaN(M_op_1_Rd_CFF))
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149852), M_op_1_Rd_CFF, CUnts.GetUnit(EUnit.Stress), StringResources.cs(137616), ""));
                  aOutput.DecHeadingLevel();

                  aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(143349)));     // Secondary Part

                  aOutput.IncHeadingLevel();
                  aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(138200)));     // In plane

                  if (!Double.IsNaN(M_ip_2_Rd_PS))
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150000), M_ip_2_Rd_PS, CUnts.GetUnit(EUnit.Stress), StringResources.cs(137786), ""));

                  aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(138278)));     // Perpendicular to plane

                  if (!Double.IsNaN(M_op_2_Rd_PS))
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150148), M_op_2_Rd_PS, CUnts.GetUnit(EUnit.Stress), StringResources.cs(137786), ""));
                  if (!Double.IsNaN(M_op_2_Rd_CFF))
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150074), M_op_2_Rd_CFF, CUnts.GetUnit(EUnit.Stress), StringResources.cs(137616), ""));
                  aOutput.DecHeadingLevel();

                  // Maximum sits at the same level as the part headings because the level was
                  // lowered just before.
                  aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(138154)));     // Maximum

                  // Bold maxima for the first load case key, one per part and plane; these use the
                  // TensileStress unit, whereas the per-mode rows above use Stress.
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150195), M_ip_1_Rd_ByCase[LoadCaseSet.Keys[0]], CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(52236), "")).SetBold(true);
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150234), M_op_1_Rd_ByCase[LoadCaseSet.Keys[0]], CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(52236), "")).SetBold(true);
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150273), M_ip_2_Rd_ByCase[LoadCaseSet.Keys[0]], CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(52236), "")).SetBold(true);
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150312), M_op_2_Rd_ByCase[LoadCaseSet.Keys[0]], CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(52236), "")).SetBold(true);
                }
                else
                {
                  // Only the first part's bending rows are printed in this mode.
                  aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(143427)));     // Member

                  aOutput.IncHeadingLevel();
                  aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(138200)));     // In plane

                  if (!Double.IsNaN(M_ip_1_Rd_PS))
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149778), M_ip_1_Rd_PS, CUnts.GetUnit(EUnit.Stress), StringResources.cs(137786), ""));

                  aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(138278)));     // Perpendicular to plane

                  if (!Double.IsNaN(M_op_1_Rd_PS))
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149926), M_op_1_Rd_PS, CUnts.GetUnit(EUnit.Stress), StringResources.cs(137786), ""));
                  if (!Double.IsNaN(M_op_1_Rd_CFF))
                    aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(149852), M_op_1_Rd_CFF, CUnts.GetUnit(EUnit.Stress), StringResources.cs(137616), ""));

                  aOutput.DecHeadingLevel();

                  aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Output, StringResources.cs(138154)));     // Maximum

                  // Just the first part's two maxima are printed here, though the condition above
                  // also looked at the second part's values.
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150195), M_ip_1_Rd_ByCase[LoadCaseSet.Keys[0]], CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(52236), "")).SetBold(true);
                  aOutput.AddText(CDoubleRes.ToOutputStr(StringResources.cs(150234), M_op_1_Rd_ByCase[LoadCaseSet.Keys[0]], CUnts.GetUnit(EUnit.TensileStress), StringResources.cs(52236), "")).SetBold(true);
                }
                // Matches the raise made under the bending heading, leaving the level where it was
                // before the block.
                level = aOutput.DecHeadingLevel();
              }

              // Base results go last, after all joint-specific results and still under the group
              // id set at the start.
              base.DoOutput(aOutput, EOutputSection.Results);
              break;
            #endregion // Results
          }
        }
        #endregion // Output
  }
}
