/*
 * Checks the input geometry of a joint where two members meet a chord. After the inherited check
 * runs, it derives the member dimensions h1 and h2, the signed Gap, the overlap ratio lambda_ov
 * and the UseGapCheck switch. It then applies the geometric limits for whichever member
 * configuration fMemberConfig selects. Each limit is stored as a CCheckRes in a numbered
 * CheckResult field, and each failed limit adds a message to fMessages; no check stops the method.
 * The configuration branches read Gap, lambda_ov and UseGapCheck, and the gap paths also set beta
 * and may replace Gap. Weld checks for both members run last, and only when ShowDiagrams is set.
 */
using System;
using System.Linq;
using RALDATIA.Eurocode;
using RALDATIA.Eurocode.JointCalc;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Language;
using RALDATIA.Library.Messages;
using RALDATIA.Library.Units;

namespace App.JointChecks
{
    partial class LatticeGirderJointCalc : CCalc_LatticeGirderJoint
    {
        /// <summary>
        /// The method only records outcomes. Nothing here throws or returns early, so every check
        /// in the selected branch runs even after earlier ones fail. CheckResult fields that belong
        /// to branches not taken keep whatever they held before this call, because nothing here
        /// clears them.
        /// </summary>
        protected override void DoDataCheck()
        {
            base.DoDataCheck();
            // The dimension that feeds the gap geometry depends on the text of the fMemberConfig
            // name. Names starting with "C" take the diameters, and all others take the heights.
            // For example, CN, CR and CI use Brace1Diameter and Brace2Diameter, while RR and RI
            // use Brace1Height and Brace2Height. Renaming an enum member can therefore change
            // which dimension Gap is built from.
            double h1, h2;
            h1 = fMemberConfig.ToString().StartsWith("C") ? Brace1Diameter : Brace1Height;
            h2 = fMemberConfig.ToString().StartsWith("C") ? Brace2Diameter : Brace2Height;
            // Brace 1's dimension picked above is stored before any check runs.
            h_1_read = h1;

            #region Calc beta & gap

            // Gap holds the signed clear distance between the two members along the chord
            // face. A positive value is a gap and a negative value is an overlap. It is built from
            // the chord half-height plus Eccentricity, projected with 1/tan of each angle, minus each
            // member's half-footprint h/2/sin. With a flange plate, t_p is added to that offset
            // because the members meet the plate rather than the chord. Example: h_0=200,
            // Eccentricity=0, both angles 45°, h1=h2=100 gives 100+100-70.7-70.7 = 58.6, which is a
            // gap.
            if (fConnectionType == EConnectionType.FlangePlate)
                Gap = (h_0 / 2 + Eccentricity + t_p) / Math.Tan(Theta1) + (h_0 / 2 + Eccentricity + t_p) / Math.Tan(BraceAngle) - h1 / 2 / Math.Sin(Theta1) - h2 / 2 / Math.Sin(BraceAngle);
            else
                Gap = (h_0 / 2 + Eccentricity) / Math.Tan(Theta1) + (h_0 / 2 + Eccentricity) / Math.Tan(BraceAngle) - h1 / 2 / Math.Sin(Theta1) - h2 / 2 / Math.Sin(BraceAngle);

            // Order matters here. The stiffener cases override the geometric Gap computed
            // above, so this chain must stay after that calculation. The checks further down read
            // UseGapCheck to choose between the gap limits and the overlap limits, so every branch
            // must set it.
            if (HasChordStiffener)
            {
                // PositiveInfinity is a marker and not a gap value. The CC, CR and RR gap branches
                // test for it and replace it with CalcMinimumGap(beta, width) before any gap
                // limit is evaluated. Keep those IsPositiveInfinity tests if this value changes.
                Gap = double.PositiveInfinity;
                // Only the CN, CR and RR gap branches replace this marker with a number. The CI
                // and RI branches never read Gap, so for them it stays infinite.
                UseGapCheck = true;
            }
            else if (HasBraceStiffener)
            {
                // With a brace stiffener, the overlap ratio is fixed at 0.25, the lower end of the
                // 0.25..0.6 overlap range checked below. Gap is then set to the matching
                // negative overlap length. Example: Brace2Height=100 at 90° gives Gap = -25.
                lambda_ov = 0.25;
                Gap = -lambda_ov * Brace2Height / Math.Sin(BraceAngle);
                // Setting the flag to false sends every branch to its overlap limits. There,
                // lambda_ov = 0.25 sits exactly on the inclusive lower bound of 0.25..0.6 and
                // passes.
                UseGapCheck = false;
            }
            else if (Gap < 0)
            {
                // A negative Gap means the members overlap. The overlap ratio is the
                // overlap length divided by h1's footprint along the chord. Example: h1=100 at 45°
                // gives ov=141.4. A Gap of -35.4 then gives a ratio of 0.25.
                var g = -Gap;
                var ov = h1 / Math.Sin(Theta1);
                // lambda_ov carries this overlap ratio into every "β*g" check below. Each of those
                // checks accepts 0.25 to 0.6 inclusive.
                lambda_ov = g / ov;
                UseGapCheck = false;
            }
            else
                UseGapCheck = true;

            // The phi limit applies only to multiplanar joints and is independent of gap or
            // overlap. Unlike the other checks, a failure here adds an Error message rather than a
            // Critical one, and no CheckResult is stored for it.
            if (IsMultiplanar)
            {
                // Both bounds are inclusive and in radians. For example, phi = 1.2 lies between
                // π/3 ≈ 1.047 and π/2 ≈ 1.571 and passes. phi = 1.0 is below π/3 and adds the
                // message, with both limits formatted as angles.
                if (phi > Math.PI/2 || phi < Math.PI/3)
                    fMessages.AddMsg(new CMsg(EMsgType.Error, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Phi Angle needs to have a value between {0} and {1}."), CUnts.GetFormattedValuePlusUnit(EUnit.Angle, Math.PI/3), CUnts.GetFormattedValuePlusUnit(EUnit.Angle, Math.PI/2)));
                    
            }

            #endregion

            // In the CN branch, the five dimension ratios below run whatever UseGapCheck says.
            // Only the gap-or-overlap check in the middle depends on it, and the three limits that
            // scale with yield strength follow after it.
            if (fMemberConfig == CCalc_Joint.EMemberConfig.CN)
            {
                #region CHS Chord, CHS Brace

                #region Chck Brace and chord dimensions section 7.4.3.1(6), 7.4.3.3(6)
                
                #region Chk Ratio between Dissim. Braces Dia/Chord Dia
                
                // Each diameter is measured against d_0, and the range is inclusive at both ends.
                // For example, Brace1Diameter = 100 and d_0 = 200 give 0.5, which passes. Because
                // the value is shown in percent format, the protocol displays it as a percentage
                // rather than as 0.5.
                CheckResult01 = new CCheckRes($"{Brace1Diameter/d_0:P}", "", "", 0.2 <= Brace1Diameter / d_0 && Brace1Diameter / d_0 <= 1, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{Brace1Diameter:P}/{d_0}={Brace1Diameter/d_0:P}", "7.4.3.1(6), 7.4.3.3(6)");
                // The same pattern repeats for every check below. The CCheckRes is stored whether
                // it passes or not, and a Critical INPUT message is added only when Passed is
                // false. The message's placeholders are filled from the extra arguments given
                // after the translated text.
                if (!CheckResult01.Passed)
                    fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) needs to lie in the range between {1} and {2}."), $"{Brace1Diameter:P}/{d_0}", 0.2, 1d));
                    
                #endregion
                
                #region Chk Ratio between Dissim. Braces Dia/Chord Dia
                
                // This check is separate from the first, so each diameter must lie in 0.2..1 on
                // its own. For example, diameters of 100 and 250 on d_0 = 200 give 0.5 and 1.25,
                // and only the second check fails.
                CheckResult02 = new CCheckRes($"{Brace2Diameter / d_0:P}", "", "", 0.2 <= Brace2Diameter / d_0 && Brace2Diameter / d_0 <= 1, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{Brace2Diameter:P}/{d_0}={Brace2Diameter/d_0:P}", "7.4.3.1(6), 7.4.3.3(6)");
                if (!CheckResult02.Passed)
                    fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) needs to lie in the range between {1} and {2}."), $"{Brace2Diameter:P}/{d_0}", 0.2, 1d));
                
                #endregion
                
                #region Chk Ratio between Chord Dia and thickness
                
                // The chord's d_0/t_0 must lie in 10..50, inclusive. For example, 200/8 = 25
                // passes, 200/4 = 50 passes on the boundary, and 200/3 ≈ 66.7 fails. A zero t_0
                // gives an infinite ratio, which fails the upper bound.
                CheckResult03 = new CCheckRes($"{d_0/t_0:F}", "", "", 10 <= d_0 / t_0 && d_0 / t_0 <= 50, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{d_0}/{t_0}={d_0/t_0:F}", "7.4.3.1(6), 7.4.3.3(6)");
                if (!CheckResult03.Passed)
                    fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) needs to lie in the range between {1} and {2}."), $"{d_0}/{t_0}", 10, 50));
                
                #endregion
                
                #region Chk Ratio between Brace Dia and Brace Thickness
                
                // There is only an upper bound of 50 here. For example, 100/4 = 25 passes and
                // 100/1.5 ≈ 66.7 fails. The value shown in the result uses two decimals.
                CheckResult04 = new CCheckRes($"{Brace1Diameter / Brace1Thickness:F2}", "", "", Brace1Diameter / Brace1Thickness <= 50, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{Brace1Diameter}/{Brace1Thickness}={Brace1Diameter/Brace1Thickness:F}", "7.4.3.1(6), 7.4.3.3(6)");
                if (!CheckResult04.Passed)
                    fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) may not exceed {1}."), $"{Brace1Diameter}/{Brace1Thickness}", 50));
                
                #endregion
                
                #region Chk Ratio between Brace Dia(small) and Brace Thickness
                
                CheckResult05 = new CCheckRes($"{Brace2Diameter / Brace2Thickness:F2}", "", "", Brace2Diameter / Brace2Thickness <= 50, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{Brace2Diameter}/{Brace2Thickness}={Brace2Diameter/Brace2Thickness:F}", "7.4.3.1(6), 7.4.3.3(6)");
                if (!CheckResult05.Passed)
                    fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) may not exceed {1}."), $"{Brace2Diameter}/{Brace2Thickness}", 50));

                #endregion
                
                #endregion
                
                #region Chk gap section 7.4.3.1(10) or no gap between the 2 braces chck section 7.4.3.3(10)

                // UseGapCheck, decided before the branches, picks exactly one of the two paths.
                // The gap path checks Gap against the thickness sum, and the overlap path checks
                // lambda_ov against 0.25..0.6.
                if (UseGapCheck)
                {
                    // β for two circular members is their mean diameter over the chord dimension.
                    // Example: 100 and 80 on d_0=200 gives β=0.45. β must be set before
                    // CalcMinimumGap uses it on the next line.
                    beta = (Brace1Diameter + Brace2Diameter) / 2 / d_0;
                    if (double.IsPositiveInfinity(Gap))
                        Gap = CalcMinimumGap(beta, d_0);

                    // The gap must be at least the two thicknesses added together. For example,
                    // thicknesses 4 and 4 need Gap ≥ 8. The geometric gap of 58.6 from the earlier
                    // example passes, and a Gap taken from CalcMinimumGap must meet the same
                    // limit.
                    CheckResult06 = new CCheckRes("g/d_{0}", "", "", Gap >= Brace1Thickness + Brace2Thickness, CLng.TranslateString(CLng.EDest.DoselProtocol, "Gap"), $"{Gap}/{d_0}", "7.4.3.1(10)");
                    if (!CheckResult06.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "{0} may not be smaller than {1}"), "g", "t1+t2"));
                }
                else
                {
                    // The range is inclusive. For example, lambda_ov = 0.3 passes and 0.7 fails. A
                    // NaN lambda_ov makes both comparisons false, so the check fails.
                    CheckResult07 = new CCheckRes("β*g/d_{0}", "", "", 0.25 <= lambda_ov && lambda_ov <= 0.6, CLng.TranslateString(CLng.EDest.DoselProtocol, "β"), $"{lambda_ov}", "7.4.3.3(10)");
                    if (!CheckResult07.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) needs to lie in the range between {1} and {2}."), "β", 0.25, 0.6));
                    
                }
                
                #endregion
                
                #region Chk Brace Ratio 7.4.3.1(6)

                // The limit on d_0/t_0 shrinks as f_y_0 grows, because it is the constant divided
                // by f_y_0. For example, if f_y_0 is 355E6, the limit is 2.115E10/355E6 ≈ 59.6, so
                // d_0/t_0 = 25 passes.
                CheckResult08 = new CCheckRes($"{d_0/t_0:F}", "", "", d_0 / t_0 <= 2.115E10 / f_y_0, CLng.TranslateString(CLng.EDest.DoselProtocol, "Chord Roundness"), $"{d_0}/{t_0}={d_0/t_0:F}", "7.4.3.1(6)");
                if (!CheckResult08.Passed)
                    fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "{0} Class 3"), CLng.TranslateString(CLng.EDest.DoselProtocol, "Chord")));

                // The same constant is used, scaled by f_y_1 instead of f_y_0.
                CheckResult09 = new CCheckRes($"{Brace1Diameter/Brace1Thickness:F}", "", "", Brace1Diameter / Brace1Thickness <= 2.115E10 / f_y_1, CLng.TranslateString(CLng.EDest.DoselProtocol, "Brace 1 Roundness"), $"{Brace1Diameter}/{Brace1Thickness}={Brace1Diameter/Brace1Thickness:F}", "7.4.3.1(6)");
                if (!CheckResult09.Passed)
                    fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "{0} Class 3"), CLng.TranslateString(CLng.EDest.DoselProtocol, "Brace(s)")));

                // The same form is applied to the second member, using f_y_2.
                CheckResult10 = new CCheckRes($"{Brace2Diameter/Brace2Thickness:F}", "", "", Brace2Diameter / Brace2Thickness <= 2.115E10 / f_y_2, CLng.TranslateString(CLng.EDest.DoselProtocol, "Brace 2 Roundness"), $"{Brace2Diameter}/{Brace2Thickness}={Brace2Diameter/Brace2Thickness:F}", "7.4.3.1(6)");
                if (!CheckResult10.Passed)
                    fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "{0} Class 3"), CLng.TranslateString(CLng.EDest.DoselProtocol, "Brace(s)")));

                #endregion

                #endregion
                
            }
            else if (fMemberConfig == CCalc_Joint.EMemberConfig.CR)
            {
                #region CHS Chord, RHS Brace

                #region Chk Beta

                // In the CR branch, each brace diameter over b_0 must lie in 0.4..0.8, inclusive.
                // For example, 100/200 = 0.5 passes, and 180/200 = 0.9 fails.
                CheckResult11 = new CCheckRes("β", "", "", 0.4 <= Brace1Diameter / b_0 && Brace1Diameter / b_0 <= 0.8, CLng.TranslateString(CLng.EDest.DoselProtocol, "Beta"), $"{Brace1Diameter}/{b_0}={Brace1Diameter/b_0:F}", "7.4.3.2(4)");
                if (!CheckResult11.Passed)
                    fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) needs to lie in the range between {1} and {2}."), $"{Brace1Diameter}/{b_0}={Brace1Diameter/b_0}", 0.4, 0.8));
                    
                CheckResult12 = new CCheckRes("β", "", "", 0.4 <= Brace2Diameter / b_0 && Brace2Diameter / b_0 <= 0.8, CLng.TranslateString(CLng.EDest.DoselProtocol, "Beta"), $"{Brace2Diameter}/{b_0}={Brace2Diameter/b_0}", "7.4.3.2(4)");
                if (!CheckResult12.Passed)
                    fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) needs to lie in the range between {1} and {2}."), $"{Brace2Diameter}/{b_0}={Brace2Diameter/b_0}", 0.4, 0.8));

                #endregion
                
                #region Chk Ratio brace dim to chord web width
                
                // The chord proportions must lie in 0.5..2 in this branch too. For example, h_0 =
                // 300 and b_0 = 200 give 1.5, which passes. This check runs for both gap and
                // overlap.
                CheckResult13 = new CCheckRes($"{h_0/ b_0:F}", "", "", 0.5 <= h_0 / b_0 && h_0 / b_0 <= 2, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{h_0}/{b_0}={h_0/b_0:F}", "7.4.3.2(4)");
                if (!CheckResult13.Passed)
                    fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) needs to lie in the range between {1} and {2}."), $"{h_0}/{b_0}={h_0/b_0}", 0.5, 2d));
                
                #endregion
                
                #region Chk brace dim ratio
                
                // Each brace's diameter-to-thickness ratio is limited to 50, the same limit as in
                // the CN branch, but it is recorded under CheckResult14 and CheckResult15 with the
                // CR clause reference.
                CheckResult14 = new CCheckRes($"{Brace1Diameter / Brace1Thickness:F2}", "", "", Brace1Diameter / Brace1Thickness <= 50, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{Brace1Diameter}/{Brace1Thickness}={Brace1Diameter/Brace1Thickness:F}", "7.4.3.2(4)");
                if (!CheckResult14.Passed)
                    fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) may not exceed {1}."), $"{Brace1Diameter}/{Brace1Thickness}={Brace1Diameter/Brace1Thickness}", 50));

                CheckResult15 = new CCheckRes($"{Brace2Diameter / Brace2Thickness:F2}", "", "", Brace2Diameter / Brace2Thickness <= 50, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{Brace2Diameter}/{Brace2Thickness}={Brace2Diameter/Brace2Thickness:F}", "7.4.3.2(4)");
                if (!CheckResult15.Passed)
                    fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) may not exceed {1}."), $"{Brace2Diameter}/{Brace2Thickness}={Brace2Diameter/Brace2Thickness}", 50));
                    
                #endregion

                // In this branch, the chord wall slenderness limits of 35 apply only on the gap
                // path. The overlap path below checks the brace ratio and lambda_ov instead. For
                // example, b_0 = 200 and t_0 = 8 give 25, which passes.
                if (UseGapCheck)
                {
                    CheckResult16 = new CCheckRes($"{b_0/t_0:F}", "", "", b_0 / t_0 <= 35, CLng.TranslateString(CLng.EDest.DoselProtocol, "Chord wall {0}"), $"{b_0}/{t_0}={b_0/t_0:F}", "7.4.3.2(4)");
                    if (!CheckResult16.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) may not exceed {1}."), $"{b_0}/{t_0}={b_0/t_0}", 35));
                        
                    CheckResult17 = new CCheckRes($"{h_0/t_0:F}", "", "", h_0 / t_0 <= 35, CLng.TranslateString(CLng.EDest.DoselProtocol, "Chord flange {0}"), $"{h_0}/{t_0}={h_0/t_0:F}", "7.4.3.2(4)");
                    if (!CheckResult17.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) may not exceed {1}."), $"{h_0}/{t_0}={h_0/t_0}", 35));

                    // Here beta uses b_0 as the chord dimension instead of d_0. For example, 100
                    // and 80 on b_0 = 200 give 0.45. beta has to be set before the marker
                    // replacement on the next line, because CalcMinimumGap receives it.
                    beta = (Brace1Diameter + Brace2Diameter) / 2 / b_0;
                    if (double.IsPositiveInfinity(Gap))
                        Gap = CalcMinimumGap(beta, b_0);

                    // Gap/b_0 must lie between 0.5(1-β) and 1.5(1-β). All three values pass
                    // through RoundToPrecision before they are compared. For example, β = 0.45
                    // gives 0.275..0.825, so with b_0 = 200 the Gap must fall between 55 and 165,
                    // and a Gap of 58.6 (0.293) passes.
                    CheckResult18 = new CCheckRes("g/b_{0}", "", "", RALDATIA.Eurocode.EN1993_1_8.Chapter7.RoundToPrecision(Gap / b_0) >= RALDATIA.Eurocode.EN1993_1_8.Chapter7.RoundToPrecision(0.5 * (1 - beta)) && (RALDATIA.Eurocode.EN1993_1_8.Chapter7.RoundToPrecision(Gap / b_0) <= RALDATIA.Eurocode.EN1993_1_8.Chapter7.RoundToPrecision(1.5 * (1 - beta))), CLng.TranslateString(CLng.EDest.DoselProtocol, "Gap"), $"{RALDATIA.Eurocode.EN1993_1_8.Chapter7.RoundToPrecision(Gap / b_0) }" + $">{RALDATIA.Eurocode.EN1993_1_8.Chapter7.RoundToPrecision(0.5 * (1 - beta))}" + $">{RALDATIA.Eurocode.EN1993_1_8.Chapter7.RoundToPrecision(1.5 * (1 - beta))}", "7.4.3.2(4)");
                    if (!CheckResult18.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) needs to lie in the range between {1} and {2}."), CUnts.GetFormattedValuePlusUnit(default(EUnit), RALDATIA.Eurocode.EN1993_1_8.Chapter7.RoundToPrecision(Gap / b_0)), ">" + CUnts.GetFormattedValuePlusUnit(default(EUnit), RALDATIA.Eurocode.EN1993_1_8.Chapter7.RoundToPrecision(0.5 * (1 - beta))), ">" + CUnts.GetFormattedValuePlusUnit(default(EUnit), RALDATIA.Eurocode.EN1993_1_8.Chapter7.RoundToPrecision(1.5 * (1 - beta)))));
                    
                    // This thickness limit applies on top of the band above, and both must hold. A
                    // Gap of 58.6 with thicknesses 4 and 5 meets the required 9.
                    CheckResult19 = new CCheckRes("g/(d_0+d_1)", "", "", Gap >= Brace1Thickness + Brace2Thickness, CLng.TranslateString(CLng.EDest.DoselProtocol, "Gap"), $"{Gap}/{Brace1Thickness+Brace2Thickness}", "7.4.3.1(10)");
                    if (!CheckResult19.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "{0} may not be smaller than {1}"), "g", "t1+t2"));

                }
                else if (!double.IsNaN(lambda_ov))
                {
                    // Overlap limits run only when a ratio was computed. A NaN lambda_ov skips them
                    // entirely.
                    CheckResult16 = new CCheckRes("β*g/d_{0}", "", "", 0.25 <= lambda_ov && lambda_ov <= 0.6, CLng.TranslateString(CLng.EDest.DoselProtocol, "β,g"), $"{lambda_ov}", "7.4.3.2(4)");
                    if (!CheckResult16.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) needs to lie in the range between {1} and {2}."), "β", 0.25, 0.6));
                    
                    // The ratio is Brace1Diameter divided by Brace2Diameter, so the order matters.
                    // 80/100 = 0.8 and 100/80 = 1.25 both pass, while 60/100 = 0.6 fails.
                    CheckResult17 = new CCheckRes("b_0/t_0", "", "", Brace1Diameter / Brace2Diameter >= 0.75, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{Brace1Diameter}/{Brace2Diameter}>=0.75", "7.4.3.2(4)");
                    if (!CheckResult17.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) needs to larger or equal than {1}."), $"{Brace1Diameter}/{Brace2Diameter}>=0.75", 0.75));

                }

                // This chord limit runs on both paths. It takes the larger of b_0 and h_0,
                // subtracts 3·t_0 and divides by t_0. For example, b_0 = 200, h_0 = 300 and t_0 =
                // 10 give 27. The limit is 38 when f_y_0 is 2.35E8 and about 30.9 when f_y_0 is
                // 355E6, so 27 passes both.
                CheckResult20 = new CCheckRes("(d_0-3*t_0)/t_0", "", "", (Math.Max(b_0, h_0) - 3 * t_0) / t_0 <= 38 * Math.Sqrt(2.35E8 / f_y_0), CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), "", "7.4.3.2(4)");
                if (!CheckResult20.Passed)
                    fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "{0} Class 3"), CLng.TranslateString(CLng.EDest.DoselProtocol, "Chord")));
                    
                // The same member limit form as the CC branch, with constant 1.645E10 scaled by
                // f_y_1.
                CheckResult21 = new CCheckRes("h_1/t_1", "", "", Brace1Diameter / Brace1Thickness <= 1.645E10 / f_y_1, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{Brace1Diameter}/{Brace1Thickness}={Brace1Diameter/Brace1Thickness:F}", "7.4.3.2(4)");
                if (!CheckResult21.Passed)
                    fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "{0} Class 3"), CLng.TranslateString(CLng.EDest.DoselProtocol, "Brace(s)")));
                    
                CheckResult22 = new CCheckRes("h_2/t_2", "", "", Brace2Diameter / Brace2Thickness <= 1.645E10 / f_y_2, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{Brace2Diameter}/{Brace2Thickness}={Brace2Diameter/Brace2Thickness:F}", "7.4.3.2(4)");
                if (!CheckResult22.Passed)
                    fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "{0} Class 3"), CLng.TranslateString(CLng.EDest.DoselProtocol, "Brace(s)")));

                if (fConnectionType == EConnectionType.SidePlates)
                {
                    // Plate length must be at least 1.5 × (both projected footprints + gap). A
                    // negative Gap from an overlap shortens the required length. Example:
                    // 100/sin45°, twice, plus a gap of 20 gives 1.5 × 302.8 ≈ 454.
                    CheckResult23 = new CCheckRes("l_p/", "", "", l_p >= 1.5 * (Brace1Diameter / Math.Sin(Theta1) + Gap + Brace2Diameter / Math.Sin(BraceAngle)), CLng.TranslateString(CLng.EDest.DoselProtocol, "Side Length"), $"", "7.4.3.2(4)");
                    if (!CheckResult23.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Side Length should exceed {0}"), CUnts.GetFormattedValuePlusUnit(EUnit.Length, 1.5 * (Brace1Diameter / Math.Sin(Theta1) + Gap + Brace2Diameter / Math.Sin(BraceAngle)))));

                }

                // fConnectionType holds a single value, so this block and the side-plate block
                // above never both run. Each assigns CheckResult23 with the same l_p inequality,
                // and this one reports it under a width label and message instead.
                if (fConnectionType == EConnectionType.FlangePlate)
                {
                    CheckResult23 = new CCheckRes("l_p/", "", "", l_p >= 1.5 * (Brace1Diameter / Math.Sin(Theta1) + Gap + Brace2Diameter / Math.Sin(BraceAngle)), CLng.TranslateString(CLng.EDest.DoselProtocol, "Width"), $"", "7.4.3.2(4)");
                    if (!CheckResult23.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Flange width ({0}) should exceed {1}"), CUnts.GetFormattedValuePlusUnit(EUnit.Length, l_p), CUnts.GetFormattedValuePlusUnit(EUnit.Length, 1.5 * (Brace1Diameter / Math.Sin(Theta1) + Gap + Brace2Diameter / Math.Sin(BraceAngle)))));
                        
                    // The plate thickness must be at least twice each brace thickness. For
                    // example, thicknesses 4 and 5 need t_p ≥ 10, and the failure message shows
                    // that larger value, Math.Max(8, 10) = 10.
                    CheckResult24 = new CCheckRes("d_p", "", "", t_p >= 2 * Brace1Thickness && t_p >= 2 * Brace2Thickness, CLng.TranslateString(CLng.EDest.DoselProtocol, "Plate Thickness"), $"", "7.4.3.2(4)");
                    if (!CheckResult24.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Flange width should exceed {0}"), CUnts.GetFormattedValuePlusUnit(EUnit.Length, Math.Max(2*Brace1Thickness,2*Brace2Thickness))));

                    // Each brace dimension divided by hp_or_bp must reach 0.85. This gives an
                    // upper bound on hp_or_bp: a brace of 100 allows hp_or_bp up to 100/0.85 ≈
                    // 117.6.
                    CheckResult25 = new CCheckRes("h_{0}/h_p", "", "", Brace1Diameter / hp_or_bp >= 0.85 && Brace2Diameter / hp_or_bp >= 0.85, CLng.TranslateString(CLng.EDest.DoselProtocol, "Chord height"), $"", "7.4.3.2(4)");
                    if (!CheckResult25.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "-> Need to overlap")));
                        

                    // hp_or_bp must also exceed each brace dimension plus 2·a_p·√2. For example,
                    // a_p = 5 adds about 14.14, so a brace of 100 needs hp_or_bp ≥ 114.14.
                    // Together with the 0.85 check, hp_or_bp for that brace must lie between
                    // 114.14 and 117.6.
                    CheckResult26 = new CCheckRes("h_p", "", "", hp_or_bp >= Brace1Diameter + 2*a_p*Math.Sqrt(2) && hp_or_bp >= Brace2Diameter+2*a_p*Math.Sqrt(2), CLng.TranslateString(CLng.EDest.DoselProtocol, "Chord Height"), $"", "7.4.3.2(4)");
                    if (!CheckResult26.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "To rebar the brace in plate")));
                }
                #endregion
            }
            else if (fMemberConfig == CCalc_Joint.EMemberConfig.RR)
            {
                #region RHS Chord, RHS Brace

                // In the RR branch, the gap path and the overlap path assign many of the same
                // fields, CheckResult27 to CheckResult37, 43 and 44, but with different meanings.
                // Code that reads one of these fields by number must also know which path set it.
                if (UseGapCheck)
                {
                    #region Chk Ratio b1/b0/h1/h0
                    
                    // Each brace width over b_0 must reach 0.35 here. For example, 80/200 = 0.4
                    // passes.
                    CheckResult27 = new CCheckRes("b_1/b_0", "", "", Brace1Width/b_0 >= 0.35, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{Brace1Width}/{b_0}={Brace1Width/b_0:F}", "7.4.3.3(8)");
                    if (!CheckResult27.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) may not be smaller than {1}."), $"{Brace1Width}/{b_0}={Brace1Width/b_0}", 0.35));

                    // This second lower bound grows with chord slenderness. With b_0 = 200 and t_0
                    // = 8 it is 0.1 + 0.25 = 0.35, the same as the check above. With t_0 = 5 it
                    // becomes 0.5, so 80/200 = 0.4 then fails here while still passing the 0.35
                    // check.
                    CheckResult28 = new CCheckRes("h_1/b_0", "", "", Brace1Width / b_0 >= 0.1+0.01*b_0/t_0, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{Brace1Width}/{b_0}={Brace1Width/b_0:F}", "7.4.3.3(8)");
                    if (!CheckResult28.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) may not be smaller than {1}."), $"{Brace1Width}/{b_0}={Brace1Width/ b_0}", "0.1+0.01*b_0/t_0"));
                        
                    CheckResult29 = new CCheckRes("b_2/b_0", "", "", Brace2Width/b_0 >= 0.35, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{Brace2Width}/{b_0}={Brace2Width/b_0:F}", "7.4.3.3(8)");
                    if (!CheckResult29.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) may not be smaller than {1}."), $"{Brace2Width}/{b_0}={Brace2Width/b_0:F}", 0.35));

                    CheckResult30 = new CCheckRes("h_2/b_0", "", "", Brace2Width / b_0 >= 0.1+0.01*b_0/t_0, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{Brace2Width}/{b_0}={Brace2Width/b_0:F}", "7.4.3.3(8)");
                    if (!CheckResult30.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) may not be smaller than {1}."), $"{Brace2Width}/{b_0}={Brace2Width/b_0}", "0.1+0.01*b_0/t_0"));
                        
                    #endregion
                    
                    #region Check Buckling Criteria b1/t1, b2/t2, h1/t1, h2/t2
                    
                    // Each of the four brace sides over its own brace thickness is limited to 35,
                    // with the widths checked first and then the heights. For example, 100/3 ≈
                    // 33.3 passes and 100/2.5 = 40 fails.
                    CheckResult31 = new CCheckRes("b_1/t_1", "", "", Brace1Width/Brace1Thickness <= 35, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{Brace1Width}/{Brace1Thickness}={Brace1Width/Brace1Thickness:F}", "7.4.3.3(8)");
                    if (!CheckResult31.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) may not be larger than {1}."), $"{Brace1Width}/{Brace1Thickness}={Brace1Width/ Brace1Thickness:F}", 35));

                    CheckResult32 = new CCheckRes("h_1/t_1", "", "", Brace2Width / Brace2Thickness <= 35, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{Brace2Width}/{Brace2Thickness}={Brace2Width/Brace2Thickness:F}", "7.4.3.3(8)");
                    if (!CheckResult32.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) may not be larger than {1}."), $"{Brace2Width}/{Brace2Thickness}={Brace2Width/Brace2Thickness:F}", 35));
                        
                    CheckResult33 = new CCheckRes("b_2/t_2", "", "", Brace1Height / Brace1Thickness <= 35, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{Brace1Height}/{Brace1Thickness}={Brace1Height/Brace1Thickness:F}", "7.4.3.3(8)");
                    if (!CheckResult33.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) may not be larger than {1}."), $"{Brace1Height}/{Brace1Thickness}={Brace1Height/Brace1Thickness:F}", 35));

                    CheckResult34 = new CCheckRes("h_2/t_2", "", "", Brace2Height / Brace2Thickness <= 35, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{Brace2Height}/{Brace2Thickness}={Brace2Height/Brace2Thickness:F}", "7.4.3.3(8)");
                    if (!CheckResult34.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) may not be larger than {1}."), $"{Brace2Height}/{Brace2Thickness}={Brace2Height/Brace2Thickness}", 35));

                    #endregion
                    
                    #region Ratio Section
                    
                    // The chord h_0/b_0 must lie in 0.5..2, inclusive. For example, 300/200 = 1.5
                    // passes and 450/200 = 2.25 fails.
                    CheckResult35 = new CCheckRes("h_0/b_0", "", "", 0.5 <= h_0 / b_0 && h_0 / b_0 <= 2, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{h_0}/{b_0}={h_0/b_0:F}", "7.4.3.3(8)");
                    if (!CheckResult35.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) needs to lie in the range between {1} and {2}."), $"{h_0}/{b_0}", 0.5, 2d));
                    
                    // Each brace's height-to-width ratio must lie in 0.5..2, checked one brace at
                    // a time. For example, 120/80 = 1.5 passes, and 200/80 = 2.5 fails.
                    CheckResult36 = new CCheckRes("h_2/h_1 = b_2/b_1", "", "", 0.5<=Brace1Height/Brace1Width && Brace1Height / Brace1Width <= 2,  CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"({Brace1Height}/{Brace1Width}={Brace1Height/Brace1Width:F})", "7.4.3.3(8)");
                    if (!CheckResult36.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) needs to lie in the range between {1} and {2}."), $"({Brace1Height}/{Brace1Width}={Brace1Height/ Brace1Width:F})", 0.5, 2d));

                    CheckResult37 = new CCheckRes("h_2/h_1 = b_2/b_1", "", "", 0.5 <= Brace2Height / Brace2Width && Brace2Height / Brace2Width <= 2, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"({Brace2Height}/{Brace2Width}={Brace2Height/Brace2Width:F})", "7.4.3.3(8)");
                    if (!CheckResult37.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) needs to lie in the range between {1} and {2}."), $"({Brace2Height}/{Brace2Width}={Brace2Height/Brace2Width:F})", 0.5, 2d));

                    // Both chord walls are limited to 35 times t_0 on this path. For example, b_0
                    // = 200, h_0 = 300 and t_0 = 8 give 25 and 37.5, so only the second check
                    // fails.
                    CheckResult38 = new CCheckRes("b_0/t_0", "", "", b_0 / t_0 <= 35, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{b_0}/{t_0}={b_0/t_0:F}", "7.4.3.3(8)");
                    if (!CheckResult38.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) may not be larger than {1}."), $"{b_0}/{t_0}={b_0 / t_0:F}", 35));

                    CheckResult39 = new CCheckRes("h_0/t_0", "", "", h_0 / t_0 <= 35, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{h_0}/{t_0}={h_0/t_0:F}", "7.4.3.3(8)");
                    if (!CheckResult39.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) may not be larger than {1}."), $"{h_0}/{t_0}={h_0/ t_0:F}", 35));

                    // For this branch, beta averages all four brace dimensions over b_0. For
                    // example, widths 80 and 80 and heights 100 and 100 on b_0 = 200 give
                    // 360/4/200 = 0.45. It is set before the marker replacement, which passes it
                    // to CalcMinimumGap.
                    beta = (Brace1Width + Brace2Width + Brace1Height + Brace2Height) / 4 / b_0;
                    if (double.IsPositiveInfinity(Gap))
                        Gap = CalcMinimumGap(beta, b_0);

                    // This is the same rounded band test as in the CR branch, 0.5(1-β) ≤ Gap/b_0 ≤
                    // 1.5(1-β). With β = 0.45 and b_0 = 200, Gap must lie between 55 and 165.
                    CheckResult40 = new CCheckRes("g/b_0", "", "", RALDATIA.Eurocode.EN1993_1_8.Chapter7.RoundToPrecision(Gap / b_0) >= RALDATIA.Eurocode.EN1993_1_8.Chapter7.RoundToPrecision(0.5 * (1 - beta)) && RALDATIA.Eurocode.EN1993_1_8.Chapter7.RoundToPrecision(Gap / b_0) <= RALDATIA.Eurocode.EN1993_1_8.Chapter7.RoundToPrecision(1.5 * (1 - beta)), CLng.TranslateString(CLng.EDest.DoselProtocol, "Gap"), RALDATIA.Eurocode.EN1993_1_8.Chapter7.RoundToPrecision(Gap / b_0) + $">{0.5*(1-beta)}" + $">{1.5*(1-beta)}", "7.4.3.3(8)");
                    if (!CheckResult40.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) needs to lie in the range between {1} and {2}."), CUnts.GetFormattedValuePlusUnit(default(EUnit), Gap/b_0), ">" + CUnts.GetFormattedValuePlusUnit(default(EUnit), 0.5 * (1 - beta)), ">" + CUnts.GetFormattedValuePlusUnit(default(EUnit), 1.5 * (1 - beta))));

                    // The thickness sum applies in addition to the band, and the displayed value
                    // divides Gap by that sum. For example, Gap = 60 with thicknesses 4 and 5
                    // shows 60/9 ≈ 6.67 and passes.
                    CheckResult41 = new CCheckRes("g/(d_0+d_1)", "", "", Gap >= Brace1Thickness + Brace2Thickness, CLng.TranslateString(CLng.EDest.DoselProtocol, "Gap"), $"{Gap}/({Brace1Thickness}+{Brace2Thickness})={Gap/(Brace1Thickness+Brace2Thickness)}", "7.4.3.3(8)");
                    if (!CheckResult41.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "{0} may not be smaller than {1}"), "g", "t1+t2"));
                    #endregion
                    
                    #region Chk Brace Roundness
                    
                    // Each brace limit uses that brace's own yield value, f_y_1 or f_y_2, and its
                    // larger side. For example, a brace 100 by 80 with thickness 4 gives
                    // (100-12)/4 = 22, which is within 38 when the yield value is 2.35E8.
                    CheckResult43 = new CCheckRes("d_0-3*t/t_0", "", "", ((Math.Max(Brace1Height, Brace1Width) - 3 * Brace1Thickness) / Brace1Thickness <= 38 * Math.Sqrt(2.35E8 / f_y_1)), CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), "", "7.4.3.3(8)");
                    if (!CheckResult43.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "{0} Class 3"), CLng.TranslateString(CLng.EDest.DoselProtocol, "Brace(s)")));

                    CheckResult44 = new CCheckRes("d_1-3*t/t_1", "", "", ((Math.Max(Brace2Height, Brace2Width) - 3 * Brace2Thickness) / Brace2Thickness <= 38 * Math.Sqrt(2.35E8 / f_y_2)), CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), "", "7.4.3.3(8)");
                    if (!CheckResult44.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "{0} Class 3"), CLng.TranslateString(CLng.EDest.DoselProtocol, "Brace(s)")));
                    #endregion
                }
                else
                {
                    #region Overlap checks
                    
                    // The overlap path allows brace width over b_0 from 0.25 to 1 and drops the
                    // gap-only bound of 0.1 + 0.01·b_0/t_0. For example, 60/200 = 0.3 passes here
                    // but would fail the 0.35 check on the gap path.
                    CheckResult27 = new CCheckRes("b_1/b_0", "", "", 0.25 <= Brace1Width/ b_0 && Brace1Width/ b_0 <= 1, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{Brace1Width}/{b_0}={Brace1Width/ b_0:F}", "7.4.3.3(8)");
                    if (!CheckResult27.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) needs to lie in the range between {1} and {2}."), $"{Brace1Width}/{ b_0}", 0.25, 1d));
                                             
                    CheckResult28 = new CCheckRes("b_2/b_0", "", "", 0.25 <= Brace2Width / b_0 && Brace2Width / b_0 <= 1, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{Brace2Width}/{b_0}={Brace2Width/ b_0:F}", "7.4.3.3(8)");
                    if (!CheckResult28.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) needs to lie in the range between {1} and {2}."), $"{Brace2Width}/{b_0}", 0.25, 1d));

                    // These are the same four limits of 35 as on the gap path, but they are stored
                    // in CheckResult29 to CheckResult32 instead of 31 to 34, because 27 and 28
                    // hold the width ranges here.
                    CheckResult29 = new CCheckRes("b_1/t_1", "", "", Brace1Width / Brace1Thickness <= 35, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{Brace1Width}/{Brace1Thickness}={Brace1Width/ Brace1Thickness:F}", "7.4.3.3(8)");
                    if (!CheckResult29.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) may not be larger than {1}."), $"{Brace1Width}/{Brace1Thickness}={Brace1Width/ Brace1Thickness:F}", 35));

                    CheckResult30 = new CCheckRes("h_1/t_1", "", "", Brace2Width / Brace2Thickness <= 35, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{Brace2Width}/{Brace2Thickness}={Brace2Width/Brace2Thickness:F}", "7.4.3.3(8)");
                    if (!CheckResult30.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) may not be larger than {1}."), $"{Brace2Width}/{Brace2Thickness}={Brace2Width/Brace2Thickness:F}", 35));

                    CheckResult31 = new CCheckRes("b_2/t_2", "", "", Brace1Height / Brace1Thickness <= 35, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{Brace1Height}/{Brace1Thickness}={Brace1Height/Brace1Thickness:F}", "7.4.3.3(8)");
                    if (!CheckResult31.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) may not be larger than {1}."), $"{Brace1Height}/{Brace1Thickness}={Brace1Height/Brace1Thickness:F}", 35));

                    CheckResult32 = new CCheckRes("h_2/t_2", "", "", Brace2Height / Brace2Thickness <= 35, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{Brace2Height}/{Brace2Thickness}={Brace2Height/Brace2Thickness:F}", "7.4.3.3(8)");
                    if (!CheckResult32.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) may not be larger than {1}."), $"{Brace2Height}/{Brace2Thickness}={Brace2Height/Brace2Thickness:F}", 35));

                    // The chord proportion limit from the gap path is repeated here and stored in
                    // CheckResult33.
                    CheckResult33 = new CCheckRes("h_1/b_0", "", "", 0.5 <= h_0 / b_0 && h_0 / b_0 <= 2, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{h_0}/{b_0}={h_0/b_0:F}", "7.4.3.3(8)");
                    if (!CheckResult33.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) needs to lie in the range between {1} and {2}."), $"{h_0}/{b_0}", 0.5, 2d));
                    
                    CheckResult34 = new CCheckRes("h_2/h_1 = b_2/b_1", "", "", 0.5 <= Brace1Height / Brace1Width && Brace1Height / Brace1Width <= 2, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{Brace1Height}/{Brace1Width}={Brace1Height/Brace1Width:F}", "7.4.3.3(8)");
                    if (!CheckResult34.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) needs to lie in the range between {1} and {2}."), $"{Brace1Height}/{Brace1Width}={Brace1Height/Brace1Width:F}", 0.5, 2d));

                    CheckResult35 = new CCheckRes("h_0/b_0", "", "", 0.5 <= Brace2Height / Brace2Width && Brace2Height / Brace2Width <= 2, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{Brace2Height}/{Brace2Width}={Brace2Height/Brace2Width:F}", "7.4.3.3(8)");
                    if (!CheckResult35.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) needs to lie in the range between {1} and {2}."), $"{Brace2Height}/{Brace2Width}", 0.5, 2d));

                    // The overlap ratio from the gap block is checked against 0.25..0.6,
                    // inclusive. For example, a 100 wide brace at 45° with a Gap of -35.4 gives
                    // 0.25 and passes.
                    CheckResult36 = new CCheckRes("β*g/b_0", "", "", 0.25 <= lambda_ov && lambda_ov <= 0.6, CLng.TranslateString(CLng.EDest.DoselProtocol, "β,g"), $"{lambda_ov}", "7.4.3.3(8)");
                    if (!CheckResult36.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) needs to lie in the range between {1} and {2}."), "β", 0.25, 0.6));
                    
                    // The ratio is Brace1Width divided by Brace2Width, so only a first width
                    // smaller than 0.75 times the second fails. For example, 60/100 fails, while
                    // 100/60 passes.
                    CheckResult37 = new CCheckRes("b_1/b_2", "", "", Brace1Width / Brace2Width >= 0.75, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{Brace1Width}/{Brace2Width}={Brace1Width/Brace2Width:F}", "7.4.3.3(8)");
                    if (!CheckResult37.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) needs to larger or equal than {1}."), $"{Brace1Width}/{Brace2Width}={Brace1Width/Brace2Width:F}", 0.75));

                    #endregion
                    
                    // The brace limits are repeated on the overlap path so that CheckResult43 and
                    // CheckResult44 are assigned whichever path runs.
                    CheckResult43 = new CCheckRes("d_0-3*t/t_0", "", "", ((Math.Max(Brace1Height, Brace1Width) - 3 * Brace1Thickness) / Brace1Thickness <= 38 * Math.Sqrt(2.35E8 / f_y_1)), CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), "", "7.4.3.3(8)");
                    if (!CheckResult43.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "{0} Class 3"), CLng.TranslateString(CLng.EDest.DoselProtocol, "Brace(s)")));
                        
                    CheckResult44 = new CCheckRes("d_1-3*t/t_1", "", "", ((Math.Max(Brace2Height, Brace2Width) - 3 * Brace2Thickness) / Brace2Thickness <= 38 * Math.Sqrt(2.35E8 / f_y_2)), CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), "", "7.4.3.3(8)");
                    if (!CheckResult44.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "{0} Class 3"), CLng.TranslateString(CLng.EDest.DoselProtocol, "Brace(s)")));
                        
                }
                // This chord limit runs after either RR path, so it is evaluated for every RR
                // joint. For example, b_0 = 200, h_0 = 300 and t_0 = 10 give (300-30)/10 = 27
                // against 38·√(2.35E8/f_y_0).
                CheckResult42 = new CCheckRes("d_0-3*t_0/t_0", "", "", (Math.Max(b_0, h_0) - 3 * t_0) / t_0 <= 38 * Math.Sqrt(2.35E8 / f_y_0), CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), "", "7.4.3.3(14)");
                if (!CheckResult42.Passed)
                    fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "{0} Class 3"), CLng.TranslateString(CLng.EDest.DoselProtocol, "Chord")));
                
                // In this branch the plate length uses the brace heights instead of diameters. For
                // example, heights of 100 at 45° each and a Gap of 20 need l_p ≥ 1.5 × (141.4 + 20
                // + 141.4) ≈ 454.2. A negative Gap from an overlap lowers that requirement.
                if (fConnectionType == EConnectionType.SidePlates)
                {
                    CheckResult45 = new CCheckRes("Plate Sides length", "", "", l_p >= 1.5 * (Brace1Height / Math.Sin(Theta1) + Gap + Brace2Height / Math.Sin(BraceAngle)), CLng.TranslateString(CLng.EDest.DoselProtocol, "Side Length"), "", "7.4.3.3(8)");
                    if (!CheckResult45.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Side Length should exceed {0}"), CUnts.GetFormattedValuePlusUnit(EUnit.Length, 1.5 * (Brace1Height / Math.Sin(Theta1) + Gap + Brace2Height / Math.Sin(BraceAngle)))));
                }

                // As in the CR branch, only one of the side-plate and flange-plate blocks can run,
                // and both write CheckResult45 with the same l_p limit.
                if (fConnectionType == EConnectionType.FlangePlate)
                {
                    CheckResult45 = new CCheckRes("Plate Sides length", "", "", l_p >= 1.5 * (Brace1Height / Math.Sin(Theta1) + Gap + Brace2Height / Math.Sin(BraceAngle)), CLng.TranslateString(CLng.EDest.DoselProtocol, "Side Length"), "", "7.4.3.3(8)");
                    if (!CheckResult45.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Flange width ({0}) should exceed {1}"), CUnts.GetFormattedValuePlusUnit(EUnit.Length, l_p), CUnts.GetFormattedValuePlusUnit(EUnit.Length, 1.5 * (Brace1Height / Math.Sin(Theta1) + Gap + Brace2Height / Math.Sin(BraceAngle)))));

                    // The plate thickness must be at least twice each brace thickness. For
                    // example, thicknesses 4 and 6 need t_p ≥ 12, the value the failure message
                    // reports.
                    CheckResult46 = new CCheckRes("d_p", "", "", t_p >= 2 * Brace1Thickness && t_p >= 2 * Brace2Thickness, CLng.TranslateString(CLng.EDest.DoselProtocol, "Plate thickness"), "", "7.4.3.3(8)");
                    if (!CheckResult46.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Flange width should exceed {0}"), CUnts.GetFormattedValuePlusUnit(EUnit.Length, Math.Max(2*Brace1Thickness,2*Brace2Thickness))));
                        
                    // Here the brace widths, not heights, are tested against hp_or_bp. Each width
                    // over hp_or_bp must reach 0.85, so a width of 80 allows hp_or_bp up to about
                    // 94.1.
                    CheckResult47 = new CCheckRes("h_1/h_p", "", "", Brace1Width / hp_or_bp >= 0.85 && Brace2Width / hp_or_bp >= 0.85, CLng.TranslateString(CLng.EDest.DoselProtocol, "Chord height"), "", "7.4.3.3(8)");
                    if (!CheckResult47.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "-> Need to overlap")));

                    // Combined with the 0.85 check, a width of 80 and a_p = 5 need hp_or_bp
                    // between 80 + 14.14 = 94.14 and 94.1. This window is empty, so such a pair of
                    // values fails one of the two checks.
                    CheckResult48 = new CCheckRes("h_p", "", "", hp_or_bp >= Brace1Width + 2 * a_p * Math.Sqrt(2) && hp_or_bp >= Brace2Width + 2 * a_p*Math.Sqrt(2), CLng.TranslateString(CLng.EDest.DoselProtocol, "Chord Height"), $"", "7.4.3.3(8)");
                    if (!CheckResult48.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "To rebar the brace in Plate")));
                }

                #endregion
            }
            else if (fMemberConfig == EMemberConfig.CI || fMemberConfig == EMemberConfig.RI)
            {
                #region Chord : RHS Brace : INPUT

                #region Double check Brace d/t ratio
                
                // One factor, taken from the chord yield f_y_0 alone, scales all three limits that
                // follow. For example, f_y_0 = 355E6 gives about 0.8136, so the limits become
                // about 30.9 and 8.14. f_y_0 = 235E6 gives 1 and leaves them at 38 and 10.
                double sqrtfy = Math.Sqrt(235E6 / f_y_0);

                // The limit is 38 times the factor above. For example, 250/8 = 31.25 passes when
                // f_y_0 is 235E6 and fails when it is 355E6, where the limit is about 30.9. The
                // failure message reports the computed limit.
                CheckResult49 = new CCheckRes("d_w_0/t_w_0", "", "", d_w_0 / t_w_0 <= 38 * sqrtfy, CLng.TranslateString(CLng.EDest.DoselProtocol, "Brace Roundness"), "", "7.4.3.4(5)");
                if (!CheckResult49.Passed)
                    fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) may not be larger than the given limit {1}."), $"{d_w_0}/{t_w_0}="+$"{d_w_0/t_w_0:F}", 38*sqrtfy));

                CheckResult50 = new CCheckRes("d_1/d_0", "", "", d_w_0 <= 0.4, CLng.TranslateString(CLng.EDest.DoselProtocol, "Brace thickness"), "", "7.4.3.4(5)");
                if (!CheckResult50.Passed)
                    fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) may not be larger than {1}."), $"{d_w_0:F}", 0.4));
                
                // useful is half of b_0 after removing t_w_0 and two r_0. For example, b_0 = 200,
                // t_w_0 = 10 and r_0 = 15 give (200-10-30)/2 = 80. Divided by t_f_0 = 12 that is
                // about 6.67, within 10 times the factor when f_y_0 is 235E6 or 355E6.
                double useful = (b_0 - t_w_0 - 2 * r_0) / 2;
                CheckResult51 = new CCheckRes("b_f0/t_f0", "", "", useful / t_f_0 <= 10 * sqrtfy, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"({b_0}-{t_w_0}-2*{r_0})/(2*{t_f_0})=" + $"{useful:F}", "7.4.3.4(5)");
                if (!CheckResult51.Passed)
                    fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) may not be larger than {1}."), $"({b_0}-{t_w_0}-2*{r_0})/(2*{t_f_0})=" + $"{useful/t_f_0:F}", 10*sqrtfy));
                    
                #endregion

                // For CI, the gap path runs only the two diameter-to-thickness limits of 50. The
                // extra checks apply only to an overlap.
                if (fMemberConfig == CCalc_Joint.EMemberConfig.CI)
                {
                    #region Ratio b_1/t_1 and b_2/t_2
                    
                    CheckResult52 = new CCheckRes("b_1/t_1", "", "", Brace1Diameter / Brace1Thickness <= 50, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{Brace1Diameter}/{Brace1Thickness}={Brace1Diameter/Brace1Thickness:F}", "7.4.3.1(6)");
                    if (!CheckResult52.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) may not exceed {1}."), $"{Brace1Diameter}/{Brace1Thickness}", 50));

                    CheckResult53 = new CCheckRes("b_2/b_0", "", "", Brace2Diameter / Brace2Thickness <= 50, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{Brace2Diameter}/{Brace2Thickness}={Brace2Diameter/Brace2Thickness:F}", "7.4.3.1(6)");
                    if (!CheckResult53.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) may not exceed {1}."), $"{Brace2Diameter}/{Brace2Thickness}", 50));

                    #endregion

                    // The diameter ratio and lambda_ov limits run only when UseGapCheck is false,
                    // so a joint with a chord stiffener or a positive gap never sets CheckResult54
                    // or CheckResult57 here.
                    if (!UseGapCheck)
                    {
                        // The ratio is Brace1Diameter over Brace2Diameter and must reach 0.75. For
                        // example, 80/100 = 0.8 passes and 70/100 = 0.7 fails.
                        CheckResult54 = new CCheckRes("d_1/d_2", "", "", Brace1Diameter / Brace2Diameter >= 0.75, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{Brace1Diameter}/{Brace2Diameter}={Brace1Diameter/Brace2Diameter:F}", "7.4.3.4(5)");
                        if (!CheckResult54.Passed)
                            fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) needs to larger or equal than {1}."), $"{Brace1Diameter}/{Brace2Diameter}={Brace1Diameter/Brace2Diameter:F}", 0.75));

                        CheckResult57 = new CCheckRes("β*g/b_0", "", "", 0.25 <= lambda_ov && lambda_ov <= 0.6, CLng.TranslateString(CLng.EDest.DoselProtocol, "β,g"), $"{lambda_ov}", "7.4.3.4(5)");
                        if (!CheckResult57.Passed)
                            fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) needs to lie in the range between {1} and {2}."), "β", 0.25, 0.6));
                    }
                }
                else if (fMemberConfig == CCalc_Joint.EMemberConfig.RI)
                {
                    #region Ratio b_1/t_1, h_1/t_1, b_2/t_2, h_2/t_2
                    
                    // For RI, all four brace sides over thickness are limited to 35, whichever
                    // path is taken. For example, 120/4 = 30 passes and 150/4 = 37.5 fails.
                    CheckResult58 = new CCheckRes("b_1/b_0", "", "", Brace1Width / Brace1Thickness <= 35, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{Brace1Width}/{Brace1Thickness}={Brace1Width/Brace1Thickness:F}", "7.4.3.4(5)");
                    if (!CheckResult58.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) may not exceed {1}"), $"{Brace1Width}/{Brace1Thickness}={Brace1Width/Brace1Thickness:F}", 35));
                        
                    CheckResult59 = new CCheckRes("h_1/b_0", "", "", Brace1Height / Brace1Thickness <= 35, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{Brace1Height}/{Brace1Thickness}={Brace1Height/Brace1Thickness:F}", "7.4.3.4(5)");
                    if (!CheckResult59.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) may not exceed {1}"), $"{Brace1Height}/{Brace1Thickness}={Brace1Height/ Brace1Thickness:F}", 35));

                    CheckResult60 = new CCheckRes("b_2/b_0", "", "", Brace2Width / Brace2Thickness <= 35, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{Brace2Width}/{Brace2Thickness}={Brace2Width/Brace2Thickness:F}", "7.4.3.4(5)");
                    if (!CheckResult60.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) may not exceed {1}"), $"{Brace2Width}/{Brace2Thickness}={Brace2Width/ Brace2Thickness:F}", 35));
                        
                    CheckResult61 = new CCheckRes("h_2/b_0", "", "", Brace2Height / Brace2Thickness <= 35, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{Brace2Height}/{Brace2Thickness}={Brace2Height/Brace2Thickness:F}", "7.4.3.4(5)");
                    if (!CheckResult61.Passed)
                        fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) may not exceed {1}"), $"{Brace2Height}/{Brace2Thickness}={Brace2Height/Brace2Thickness:F}", 35));
                        
                    #endregion
                    
                    // On the gap path, each brace must have height equal to width. On the overlap
                    // path, the aspect may range from 0.5 to 2.
                    if (UseGapCheck)
                    {
                        #region Ratio h_1/b_1 and h_2/b_2
                        
                        // The test is exact double equality, so 100/100 passes and 100/99.9 fails.
                        // The message reports the range as 1 to 1.
                        CheckResult62 = new CCheckRes("b_1/h_1", "", "", Brace1Height / Brace1Width == 1, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{Brace1Height}/{Brace1Width}={Brace1Height/Brace1Width:F}", "7.4.3.4(5)");
                        if (!CheckResult62.Passed)
                            fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) needs to lie in the range between {1} and {2}."), $"{Brace1Height}/{Brace1Width}={Brace1Height/Brace1Width:F}", 1, 1));
                            
                        CheckResult63 = new CCheckRes("h_2/b_2", "", "", Brace2Height / Brace2Width == 1, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{Brace2Height}/{Brace2Width}={Brace2Height/ Brace2Width:F}", "7.4.3.4(5)");
                        if (!CheckResult63.Passed)
                            fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) needs to lie in the range between {1} and {2}."), $"{Brace2Height}/{Brace2Width}={Brace2Height/Brace2Width:F}", 1, 1));
                            
                        #endregion
                    }
                    else
                    {
                        #region Ratio h_1/b_1, h_2/b_2 and b_1/b_2
                        
                        // On the overlap path the aspect limits reuse CheckResult62 and
                        // CheckResult63, the same fields the gap path uses for its exact-equality
                        // test. For example, 120/80 = 1.5 passes here.
                        CheckResult62 = new CCheckRes("b_1/h_1", "", "", 0.5 <= Brace1Height / Brace1Width && Brace1Height / Brace1Width <= 2, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{Brace1Height}/{Brace1Width}={Brace1Height/Brace1Width:F}", "7.4.3.4(5)");
                        if (!CheckResult62.Passed)
                            fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) needs to lie in the range between {1} and {2}."), $"{Brace1Height}/{Brace1Width}={Brace1Height/Brace1Width:F}", 0.5, 2d));

                        CheckResult63 = new CCheckRes("h_2/b_2", "", "", 0.5 <= Brace2Height / Brace2Width && Brace2Height / Brace2Width <= 2, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{Brace2Height}/{Brace2Width}={Brace2Height/ Brace2Width:F}", "7.4.3.4(5)");
                        if (!CheckResult63.Passed)
                            fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) needs to lie in the range between {1} and {2}."), $"{Brace2Height}/{Brace2Width}={Brace2Height/Brace2Width:F}", 0.5, 2d));
                            
                        // Brace1Width over Brace2Width must reach 0.75, the same order-dependent
                        // form as in the other branches. For example, 80/100 = 0.8 passes.
                        CheckResult64 = new CCheckRes("b_1/h_1", "", "", Brace1Width / Brace2Width >= 0.75, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio"), $"{Brace1Width}/{Brace2Width}={Brace1Width/Brace2Width:F}", "7.4.3.4(5)");
                        if (!CheckResult64.Passed)
                            fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) needs to larger or equal than {1}."), $"{Brace1Width}/{Brace2Width}={Brace1Width/Brace2Width:F}", 0.75));
                            
                        // The overlap ratio is checked against 0.25..0.6, inclusive. For example,
                        // a brace stiffener fixes lambda_ov at 0.25, which passes.
                        CheckResult65 = new CCheckRes("β*g/b_0", "", "", 0.25 <= lambda_ov && lambda_ov <= 0.6, CLng.TranslateString(CLng.EDest.DoselProtocol, "β,g"), $"{lambda_ov}", "7.4.3.4(5)");
                        if (!CheckResult65.Passed)
                            fMessages.AddMsg(new CMsg(EMsgType.Critical, EDataMsgOrigin.INPUT, null, CLng.TranslateString(CLng.EDest.DoselProtocol, "Ratio ({0}) needs to lie in the range between {1} and {2}."), "β", 0.25, 0.6));
                        
                        #endregion
                    }
                }
                #endregion
            }
            
            #region Weld Checks
            
            // Weld checks run for every member configuration, but only when ShowDiagrams is true.
            // When it is false, no weld check runs here at all.
            if (ShowDiagrams)
            {
                // The ultimate strengths and steel grades are passed chord first, then Brace 1.
                // The count passed after the thickness is 2 when Brace1Ih is set and 1 otherwise.
                // The last flag is true when either Brace1Ih or Chord_Section_as_IH is set.
                DoCheckWelds(f_y_1, new double[] { f_u_0, f_u_1 }, Brace1Thickness, Brace1Ih != null ? 2 : 1, new RALDATIA.Eurocode.EN1993_1_1.ESteelgradeFromEC3[] { Chord_Section.Steelgrade, Brace1Section.Steelgrade }, false, Brace1Ih != null || Chord_Section_as_IH != null);
                // The second member uses the same call pattern, with f_u_2 in place of
                // f_u_1.
                DoCheckWeldsBrace2(f_y_2, new double[] { f_u_0, f_u_2 }, Brace2Thickness, Brace2Ih != null ? 2 : 1, new RALDATIA.Eurocode.EN1993_1_1.ESteelgradeFromEC3[] { Chord_Section.Steelgrade, Brace2Section.Steelgrade }, false, Brace2Ih != null || Chord_Section_as_IH != null);
            }
            #endregion
            
        }
    }

}
