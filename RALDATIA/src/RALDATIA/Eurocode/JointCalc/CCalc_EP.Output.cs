/*
 * Writes the end-plate joint's report into an IDocumentOutput, in the section chosen by
 * aOutputSection. Data and Loading first let the base class write, and Data then adds plate
 * dimensions, the bolt pattern with its graphic, weld sizes and the combined-load method flag.
 * Results prints the loading-side block only when isReverse or posMoment() holds: compression and
 * tension components, per-load-case flange tables, haunch checks and column web shear tables. It
 * then hands negative-moment output to revCalc and ends with the inherited results, both only for
 * the non-reverse instance. Heading depth comes from paired IncHeadingLevel/DecHeadingLevel calls,
 * and grouping from alternating SetGroupId calls.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using RALDATIA;
using FW.DocumentOutputLib;
using RALDATIA.Library.Language;
using RALDATIA.Library.Units;
using RALDATIA.Library.Messages;
using RALDATIA.Library.Calculation;
using RALDATIA.Eurocode.Components;
using static RALDATIA.Eurocode.EN1993_App;

namespace RALDATIA.Eurocode.JointCalc
{
    public partial class CCalc_EP : CCalc_EPJoint
    {
        /// <summary>
        /// Every section first sets the shared tab stops, so a value other than Data, Loading or
        /// Results adds only those tabs. In Data and Loading the base class writes before this
        /// class. In Results the base class writes last, and only for the non-reverse instance.
        /// </summary>
        protected override void DoOutput(IDocumentOutput aOutput, EOutputSection aOutputSection)
        {
            // Tabs are set before any branch so that every row written below is laid out against
            // the same stops, including rows written by base.DoOutput and by component Output
            // calls.
            aOutput.SetTabs(OutputHelper.Tabs_100_115_120);

            //Input...........................
            if(aOutputSection == EOutputSection.Data)
            {
                // Calling the base first places the inherited input data ahead of the end-plate
                // dimensions; moving this call reorders the report but changes no value.
                base.DoOutput(aOutput, aOutputSection);

                // A literal "2" is appended to the heading key when the joint is configured as Sp
                // or fIsDoubleSided is set; otherwise the empty string leaves the heading
                // unchanged. The braces below only scope local variables and do not nest the
                // output.
                IHeading heading1 = aOutput.AddHeading(CLng.T(lng._87606_Dimensioning) + (JointConfig == EJointConfig2.Sp || fIsDoubleSided ? @"2" : ""));
                {
                    // Each line passes a symbol key, the value, its unit, a description key and an
                    // empty trailing string; height, width and thickness use the mm unit and
                    // f_y_pl the N/mm² unit.
                    IText text = aOutput.AddText(CDoubleRes.ToOutputStr(lng._58659_Sym, h_pl, CUnts.GetUnit(EUnit.L__mm), lng._87654_Text, ""));
                         aOutput.AddText(CDoubleRes.ToOutputStr(lng._58656_Sym, b_pl, CUnts.GetUnit(EUnit.L__mm), lng._87705_Text, ""));
                         aOutput.AddText(CDoubleRes.ToOutputStr(lng._57298_Sym, t_pl, CUnts.GetUnit(EUnit.L__mm), lng._87754_Text, ""));
                         aOutput.AddText(CDoubleRes.ToOutputStr(lng._58689_Sym, f_y_pl, CUnts.GetUnit(EUnit.f__N_mm_2), lng._87811_Text, ""));
                }

                IHeading heading2 = aOutput.AddHeading(CLng.T(lng._87876_Bolt_Pattern));
                {
                    // The bolt pattern writes its own rows first, and the graphic follows under
                    // the same dimensioning key used for the first heading.
                    BoltPattern.Output(aOutput, true);
                    aOutput.AddGraphic(EPBitmap, CLng.T(lng._87606_Dimensioning));
                }

                IHeading heading3 = aOutput.AddHeading(CLng.T(lng._87915_Weld_Sizes));
                {
                    IText text1 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._87942_Sym, a_f, CUnts.GetUnit(EUnit.L__mm), lng._87969_Flange, ""));
                    IText text2 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._88014_Sym, a_w, CUnts.GetUnit(EUnit.L__mm), lng._88041_Web, ""));
                    // Only the Sp configuration prints the second beam's flange and web weld
                    // sizes, a_f__beam2 and a_w__beam2, reusing the first beam's flange and web
                    // description keys.
                    if (JointConfig == EJointConfig2.Sp)
                    {
                        aOutput.AddText(CDoubleRes.ToOutputStr(lng._88080_Sym, a_f__beam2, CUnts.GetUnit(EUnit.L__mm), lng._87969_Flange, ""));
                        IText text3 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._88111_Sym, a_w__beam2, CUnts.GetUnit(EUnit.L__mm), lng._88041_Web, ""));
                    }
                }

                IHeading heading4 = aOutput.AddHeading(CLng.T(lng._88142_Calculation_Method_for_Design_for_Combined_Lo));
                {
                    // The calculation method is shown as a boolean: alternativeMethod is printed
                    // against the alternative-method key with an empty symbol.
                    IText text = aOutput.AddText(CBoolRes.ToOutputStr(@"", alternativeMethod, lng._88173_Alternative_Method, ""));
                }

            }
            else if(aOutputSection == EOutputSection.Loading)
            {
                // Loading adds nothing of its own; the base class writes the whole section.
                base.DoOutput(aOutput, aOutputSection);
            }
            else if(aOutputSection == EOutputSection.Results)
            { 
                // The main result block runs when this instance has isReverse set or when
                // posMoment() returns true. A non-reverse joint with no positive moment skips it
                // and reaches only the revCalc and base output at the end.
                if(isReverse || posMoment())
                {

                    // Top-level headings are written under group _30796_Text and their contents
                    // under group _88312_Text. The same switch is repeated before each later
                    // top-level heading, so new top-level headings should follow the same pattern.
                    aOutput.SetGroupId(lng._30796_Text);
                    // The heading uses the right-hand-side key for the reverse instance and the
                    // left-hand-side key otherwise.
                    IHeading GC1_Heading = aOutput.AddHeading(CLng.T(isReverse ? lng._88267_Loading_on_RHS : lng._88222_Loading_on_LHS));

                    aOutput.SetGroupId(lng._88312_Text);
                    // The depth raised here is held through the compression, tension and
                    // flange-check output. It is released only by the second of the two
                    // DecHeadingLevel calls after the flange-check loop.
                    aOutput.IncHeadingLevel();

                    IHeading ci_heading_Reverse = aOutput.AddHeading(CLng.T(lng._88315_Beams___Column_Flange));
                    {
                        aOutput.IncHeadingLevel();

                        // With a lower haunch on the first beam, the haunch flange and the beam
                        // web are reported separately and the bold result is F_BWC1_Rd. Without
                        // one, a single flange-and-web component writes its own results under one
                        // heading.
                        if (Is_LowerHaunch__1) // beam1 lower haunch
                        {
                            // The heading appends a literal "2" to the key, and the haunch
                            // compression component writes its own Results section directly
                            // beneath it.
                            IHeading heading1 = aOutput.AddHeading(CLng.T(lng._85366_Upper_Beam) + @"2");
                            //for beam with structural element type Haunch
                            HaunchFlangeInCompression__1_lower.Output(aOutput, EOutputSection.Results);

                            IHeading heading3 = aOutput.AddHeading(CLng.T(lng._85479_Lower_Beam) + @"2");
                            {
                                // value52 is printed as the haunch width. The next four rows read
                                // ConcreteEffectiveWidth, Lambda_p, Rho and Omega from
                                // BeamWebInCompression__1_lower, each with a literal "2" as
                                // trailing text.
                                IText text1 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._88352_Sym, value52, CUnts.GetUnit(EUnit.L__mm), lng._88379_Haunch_Width, ""));
                                IText text2 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._88440_Sym, BeamWebInCompression__1_lower.ConcreteEffectiveWidth, CUnts.GetUnit(EUnit.L__mm), lng._31923_Beam, @"2"));
                                IText text3 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._20616_Sym, BeamWebInCompression__1_lower.Lambda_p, CUnts.GetUnit(EUnit.Ratio), lng._32004_Slenderness, @"2"));
                                IText text4 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._20713_Sym, BeamWebInCompression__1_lower.Rho, CUnts.GetUnit(EUnit.Ratio), lng._32108_Reduction_Factor, @"2"));
                                IText text5 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._20383_Sym, BeamWebInCompression__1_lower.Omega, CUnts.GetUnit(EUnit.Ratio), lng._32670_Weighting_Coefficient_Omega, @"2"));

                                // The component's F_CWC_Rd_constr is shown against the
                                // constant-thickness key. The bold result line after it shows
                                // F_BWC1_Rd, which is a field of this class and not of the
                                // component.
                                IText text6 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._88481_Sym, BeamWebInCompression__1_lower.F_CWC_Rd_constr, CUnts.GetUnit(EUnit.F__kN_), lng._88520_Beam_with_Constant_Thickness, ""));

                                IText text7 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._30948_Sym, F_BWC1_Rd, CUnts.GetUnit(EUnit.F__kN_), lng._52236_Result, "")).SetBold();

                                // The stiffener block is nested one level deeper, and the
                                // DecHeadingLevel below restores the depth whether the values or
                                // only the None text are printed.
                                if (IsLowerBeamStiffener__1)
                                {
                                    aOutput.IncHeadingLevel();

                                    IHeading heading4 = aOutput.AddHeading(CLng.T(lng._33698_Stiffener));
                                    {
                                        // All three required stiffener values must be at least
                                        // 0.001 for any of them to be printed; if even one is
                                        // smaller, only the None text appears. For example,
                                        // t_st_req = 8, h_st_req = 0.0004 and a_st_req = 4 print
                                        // None because h_st_req fails the test.
                                        if(BeamWebInCompression__1_lower.t_st_req < 0.001 || BeamWebInCompression__1_lower.h_st_req < 0.001 || BeamWebInCompression__1_lower.a_st_req < 0.001)
                                        {
                                            aOutput.AddText(CLng.T(lng._36697_None));
                                        }
                                        else
                                        {
                                            IText text8 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._88579_Sym, BeamWebInCompression__1_lower.t_st_req, CUnts.GetUnit(EUnit.L__mm), lng._36255_Stiffener_Thickness, ""));

                                            IText text9 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._88616_Sym, BeamWebInCompression__1_lower.h_st_req, CUnts.GetUnit(EUnit.L__mm), lng._36407_Stiffenerheight, ""));

                                            IText text10 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._88653_Sym, BeamWebInCompression__1_lower.a_st_req, CUnts.GetUnit(EUnit.L__mm), lng._36547_Stiffener_Weld, ""));

                                        }
                                    }
                                    aOutput.DecHeadingLevel();
                                }
                            }
                        }
                        else
                        {
                            // Without a haunch, one heading with a literal "2" suffix is followed
                            // by the flange-and-web component's own Results output.
                            IHeading heading1 = aOutput.AddHeading(CLng.T(lng._88694_Flange__Beam) + @"2");
                            BeamFlangeAndWebInCompression__1_lower.Output(aOutput, EOutputSection.Results);
                        }

                        // The second beam is reported only for Sp. Its block mirrors the first
                        // beam's, using the __2 components, value53, F_BWC2_Rd and the _88769_2Sp
                        // suffix in place of the literal "2" on headings.
                        if (JointConfig == EJointConfig2.Sp)
                        {
                            if (Is_LowerHaunch__2) // beam2 lower haunch
                            {
                                IHeading heading1 = aOutput.AddHeading(CLng.T(lng._85366_Upper_Beam) + lng._88769_2Sp);
                                //for beam with structural element type Haunch
                                HaunchFlangeInCompression__2_lower.Output(aOutput, EOutputSection.Results);

                                IHeading heading3 = aOutput.AddHeading(CLng.T(lng._85479_Lower_Beam) + lng._88769_2Sp);
                                {
                                    IText text1 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._40655_Sym, value53, CUnts.GetUnit(EUnit.L__mm), lng._88379_Haunch_Width, ""));
                                    IText text2 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._88440_Sym, BeamWebInCompression__2_lower.ConcreteEffectiveWidth, CUnts.GetUnit(EUnit.L__mm), lng._31923_Beam, @"2"));
                                    IText text3 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._20616_Sym, BeamWebInCompression__2_lower.Lambda_p, CUnts.GetUnit(EUnit.Ratio), lng._32004_Slenderness, @"2"));
                                    IText text4 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._20713_Sym, BeamWebInCompression__2_lower.Rho, CUnts.GetUnit(EUnit.Ratio), lng._32108_Reduction_Factor, @"2"));
                                    IText text5 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._20383_Sym, BeamWebInCompression__2_lower.Omega, CUnts.GetUnit(EUnit.Ratio), lng._32670_Weighting_Coefficient_Omega, @"2"));

                                    IText text6 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._88481_Sym, BeamWebInCompression__2_lower.F_CWC_Rd_constr, CUnts.GetUnit(EUnit.F__kN_), lng._88520_Beam_with_Constant_Thickness, ""));

                                    IText text7 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._30948_Sym, F_BWC2_Rd, CUnts.GetUnit(EUnit.F__kN_), lng._52236_Result, "")).SetBold();

                                    if (IsLowerBeamStiffener__2)
                                    {
                                        aOutput.IncHeadingLevel();

                                        IHeading heading4 = aOutput.AddHeading(CLng.T(lng._33698_Stiffener));
                                        {
                                            // For the second beam the three required stiffener
                                            // values are printed whenever IsLowerBeamStiffener__2
                                            // holds, with no threshold test.
                                            IText text8 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._88579_Sym, BeamWebInCompression__2_lower.t_st_req, CUnts.GetUnit(EUnit.L__mm), lng._36255_Stiffener_Thickness, ""));

                                            IText text9 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._88616_Sym, BeamWebInCompression__2_lower.h_st_req, CUnts.GetUnit(EUnit.L__mm), lng._36407_Stiffenerheight, ""));

                                            IText text10 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._88653_Sym, BeamWebInCompression__2_lower.a_st_req, CUnts.GetUnit(EUnit.L__mm), lng._36547_Stiffener_Weld, ""));
                                        }
                                        aOutput.DecHeadingLevel();
                                    }
                                }
                            }
                            else
                            {
                                IHeading heading1 = aOutput.AddHeading(CLng.T(lng._88694_Flange__Beam) + lng._88769_2Sp);
                                BeamFlangeAndWebInCompression__2_lower.Output(aOutput, EOutputSection.Results);
                            }
                        }

                        // Column web panel shear is written once for each key of ColumnWebInShear,
                        // skipping keys for which isNegMoment returns true. Each heading appends
                        // BuildRowLabel of the key and a literal "s".
                        foreach (KeyValuePair<int,CColumnWebInShear_Cpnt> kv in ColumnWebInShear)
                        {
                            //Skip Neg Moment
                            if (isNegMoment(kv.Key)) continue;

                            IHeading heading1 = aOutput.AddHeading(CLng.T(lng._85271_Column_Web_Panel_in_Shear) + lng._88778_BP + BuildRowLabel(kv.Key) + @"s");
                            ColumnWebInShear[kv.Key].Output(aOutput, EOutputSection.Results);
                        }
                        // Only element [0] of each key's list is written, so any further
                        // compression components for that key do not appear here.
                        foreach (KeyValuePair<int, List<CColumnWebInCompression_Cpnt>> kv in ColumnWebInCompression)
                        {
                            //Skip Neg Moment
                            if (isNegMoment(kv.Key)) continue;

                            IHeading heading1 = aOutput.AddHeading(CLng.T(lng._85164_Column_Web_in_Compression) + lng._88778_BP + BuildRowLabel(kv.Key) + @"s");
                            ColumnWebInCompression[kv.Key][0].Output(aOutput, EOutputSection.Results);
                        }
                        // First() needs boltsInTension to hold at least one element, otherwise it
                        // throws InvalidOperationException. Only that first component's results
                        // are written.
                        IHeading heading20 = aOutput.AddHeading(CLng.T(lng._88783_Column_Web_in_Tension));
                        boltsInTension.First().Output(aOutput, EOutputSection.Results);

                        #region Tension Side Out
                        // Each of the LeadingRowCount leading rows gets its own heading block.
                        // Every array or list indexed by i below must hold at least
                        // LeadingRowCount entries for the configurations that read it:
                        // platesInBending, platesInBendingB, platesInBendingC, F_BWT1_Rd,
                        // F_BWT2_Rd and the *_Group collections.
                        for (int i = 0; i < LeadingRowCount; i++)
                        {
                            // Rows are shown 1-based, so i = 0 is labelled 1, with underline and a
                            // spacing of 6 before. The level raised at the end of this statement
                            // is released at the end of the loop body, which no path leaves early.
                            IContentElement heading = aOutput.AddHeading(CLng.T(lng._88834_Row) + lng._88871_ + (i + 1) + lng._81002_Text).SetUnderline().SetDistanceBefore(6)
                        ; aOutput.IncHeadingLevel();

                            // result is declared outside the configuration branch because it is
                            // reused for the beam-side plate after it.
                            CCalcRes result = null;
                            // Column-side plate bending, its groups and column web tension are
                            // written only for the Simple configuration. The beam-side checks
                            // after this block apply to every configuration.
                            if (JointConfig == EJointConfig2.Simple)
                            {
                                IHeading heading1 = aOutput.AddHeading(CLng.T(lng._88874_End_Plate_in_Bending));
                                // The single-row entry is treated as optional and is written only
                                // when GetResult returns an object. The other lookups call
                                // ToLongString directly, so GetResult must return those entries
                                // for every row.
                                result = platesInBending[i].Res_PlateBending.GetResult("", lng._17142_Single_Row_of_Bolts__H2);
                                if (result != null) { IText text1 = aOutput.AddText(result.ToLongString()); }

                                IText text2 = aOutput.AddText(platesInBending[i].Res_PlateBending.GetResult("", lng._17518_End_Plate__Distance_a).ToLongString());
                                IText text3 = aOutput.AddText(platesInBending[i].Res_PlateBending.GetResult("", lng._17568_End_Plate__Distance_b).ToLongString());
                                IText text_fp = aOutput.AddText(platesInBending[i].Res_PlateBending.GetResult("", lng._18116_Width_of_End_Plate_but_not_Exceeding).ToLongString());
                                IText text4 = aOutput.AddText(platesInBending[i].Res_PlateBending.GetResult("", lng._17915_Reduced_Bolt_Spacing__Formula).ToLongString());
                                IText text5 = aOutput.AddText(platesInBending[i].Res_PlateBending.GetResult("", lng._18008_Reduction_Factor__Formula).ToLongString());
                                IText text6_cf = aOutput.AddText(platesInBending[i].Res_PlateBending.GetResult("", lng._18062_Resistance__Formula).ToLongString());
                                // The resistance F_PlB_Rd and the coefficient k_4_or_5 are both
                                // set in bold, with the row-count keys _88939_1Row and _52300_2Row
                                // as trailing text.
                                IText text7_cf = aOutput.AddText(CDoubleRes.ToOutputStr(lng._30948_Sym, platesInBending[i].F_PlB_Rd, CUnts.GetUnit(EUnit.F__kN_), lng._52236_Result, lng._88939_1Row)).SetBold();

                                IText text_k4 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._88968_k__4, platesInBending[i].k_4_or_5, CUnts.GetUnit(EUnit.Factor), lng._31033_Stiffness_Coefficient, lng._52300_2Row)).SetBold();

                                for (int j = 0; j < ColumnFlangeInBending_Group[i].Count; j++)
                                {
                                    // Group j of row i is labelled with i - j and i + 1. For i =
                                    // 2, j = 0 gives 2 and 3 and j = 1 gives 1 and 3, so each
                                    // later group reaches one row further back, in 1-based
                                    // numbering, while ending at the current row.
                                    IHeading heading2 = aOutput.AddHeading(CLng.T(lng._88874_End_Plate_in_Bending) + lng._88995_2xn + String.Format(CLng.T(lng._89002_BPs___1___BP_X_Y), (i - (j + 1) + 1), (i + 1)));

                                    // Group entries print the same lookups as the single row
                                    // except the optional single-row entry, and no bold resistance
                                    // or stiffness line follows them.
                                    IText text21 = aOutput.AddText(ColumnFlangeInBending_Group[i][j].Res_PlateBending.GetResult("", lng._17518_End_Plate__Distance_a).ToLongString());
                                    IText text23 = aOutput.AddText(ColumnFlangeInBending_Group[i][j].Res_PlateBending.GetResult("", lng._17568_End_Plate__Distance_b).ToLongString());
                                    IText text24 = aOutput.AddText(ColumnFlangeInBending_Group[i][j].Res_PlateBending.GetResult("", lng._18116_Width_of_End_Plate_but_not_Exceeding).ToLongString());
                                    IText text25 = aOutput.AddText(ColumnFlangeInBending_Group[i][j].Res_PlateBending.GetResult("", lng._17915_Reduced_Bolt_Spacing__Formula).ToLongString());
                                    IText text26 = aOutput.AddText(ColumnFlangeInBending_Group[i][j].Res_PlateBending.GetResult("", lng._18008_Reduction_Factor__Formula).ToLongString());
                                    IText text27 = aOutput.AddText(ColumnFlangeInBending_Group[i][j].Res_PlateBending.GetResult("", lng._18062_Resistance__Formula).ToLongString());
                                }

                                // tensionWebsByRow[i] is keyed like the other per-key collections.
                                // Keys for which isNegMoment returns true are skipped, and each
                                // remaining component writes its own Results section.
                                foreach (KeyValuePair<int, CColumnWebInTension_Cpnt> kv in tensionWebsByRow[i])
                                {
                                    //Skip Neg Moment
                                    if (isNegMoment(kv.Key)) continue;

                                    IHeading heading3 = aOutput.AddHeading(CLng.T(lng._89047_Column_Web_in_Tension) + lng._88778_BP + BuildRowLabel(kv.Key) + @"s");
                                    tensionWebsByRow[i][kv.Key].Output(aOutput, EOutputSection.Results);
                                }

                                //output group
                                foreach (var kv in ColumnWebInTension_Group[i])
                                {
                                    //Skip Neg Moment
                                    if (isNegMoment(kv.Key)) continue;

                                    for(int j=0; j<kv.Value.Count; j++)
                                    {
                                        // Group components are keyed the same way, and each list
                                        // element j gets the same row-range label as the flange
                                        // groups above.
                                        IHeading heading3 = aOutput.AddHeading(CLng.T(lng._89047_Column_Web_in_Tension) + lng._88778_BP + BuildRowLabel(kv.Key) + lng._89100_2xn + String.Format(CLng.T(lng._89002_BPs___1___BP_X_Y), (i - (j + 1) + 1), (i + 1)));
                                        kv.Value[j].Output(aOutput, EOutputSection.Results);
                                    }
                                }
                            }
                            // The first beam's end plate is reported for every configuration, with
                            // the same lookups as the column side but read from platesInBendingB.
                            IHeading heading5 = aOutput.AddHeading(CLng.T(lng._89109_End_Plate_in_Bending));
                            // result is reassigned here, and the null check again treats the
                            // single-row entry as optional.
                            result = platesInBendingB[i].Res_PlateBending.GetResult("", lng._17142_Single_Row_of_Bolts__H2);
                            if (result != null) { IText text1 = aOutput.AddText(result.ToLongString()); }

                            IText text6 = aOutput.AddText(platesInBendingB[i].Res_PlateBending.GetResult("", lng._17518_End_Plate__Distance_a).ToLongString());
                            IText text7 = aOutput.AddText(platesInBendingB[i].Res_PlateBending.GetResult("", lng._17568_End_Plate__Distance_b).ToLongString());
                            IText text8 = aOutput.AddText(platesInBendingB[i].Res_PlateBending.GetResult("", lng._18116_Width_of_End_Plate_but_not_Exceeding).ToLongString());
                            IText text9 = aOutput.AddText(platesInBendingB[i].Res_PlateBending.GetResult("", lng._17915_Reduced_Bolt_Spacing__Formula).ToLongString());
                            IText text10 = aOutput.AddText(platesInBendingB[i].Res_PlateBending.GetResult("", lng._18008_Reduction_Factor__Formula).ToLongString());
                            IText text11 = aOutput.AddText(platesInBendingB[i].Res_PlateBending.GetResult("", lng._18062_Resistance__Formula).ToLongString());
                            IText text12 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._30948_Sym, platesInBendingB[i].F_PlB_Rd, CUnts.GetUnit(EUnit.F__kN_), lng._52236_Result, lng._88939_1Row)).SetBold();

                            // The stiffness line uses the k__5_3 symbol key, whereas the
                            // column-side line uses k__4.
                            IText text_k5 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._58916_k__5_3, platesInBendingB[i].k_4_or_5, CUnts.GetUnit(EUnit.Factor), lng._31033_Stiffness_Coefficient, lng._52300_2Row)).SetBold();

                            // For each group j, the six lookups are printed first, and then the
                            // component's own Output appends its Results section after them.
                            for (int j = 0; j < EndPlate1Bending_Group[i].Count; j++)
                            {
                                IHeading heading6 = aOutput.AddHeading(CLng.T(lng._89109_End_Plate_in_Bending) + lng._88995_2xn + String.Format(CLng.T(lng._89002_BPs___1___BP_X_Y), (i - (j + 1) + 1), (i + 1)));

                                IText text21 = aOutput.AddText(EndPlate1Bending_Group[i][j].Res_PlateBending.GetResult("", lng._17518_End_Plate__Distance_a).ToLongString());
                                IText text22 = aOutput.AddText(EndPlate1Bending_Group[i][j].Res_PlateBending.GetResult("", lng._17568_End_Plate__Distance_b).ToLongString());
                                IText text23 = aOutput.AddText(EndPlate1Bending_Group[i][j].Res_PlateBending.GetResult("", lng._18116_Width_of_End_Plate_but_not_Exceeding).ToLongString());
                                IText text24 = aOutput.AddText(EndPlate1Bending_Group[i][j].Res_PlateBending.GetResult("", lng._17915_Reduced_Bolt_Spacing__Formula).ToLongString());
                                IText text25 = aOutput.AddText(EndPlate1Bending_Group[i][j].Res_PlateBending.GetResult("", lng._18008_Reduction_Factor__Formula).ToLongString());
                                IText text26 = aOutput.AddText(EndPlate1Bending_Group[i][j].Res_PlateBending.GetResult("", lng._18062_Resistance__Formula).ToLongString());

                                //output group
                                EndPlate1Bending_Group[i][j].Output(aOutput, EOutputSection.Results);
                            }

                            // A NaN resistance suppresses the whole beam web block for row i,
                            // including its group values. Any other value, including zero, is
                            // printed.
                            if (!double.IsNaN(F_BWT1_Rd[i]))
                            {
                                IHeading heading7 = aOutput.AddHeading(CLng.T(lng._89166_Beams___Web));
                                IText text1 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._30948_Sym, F_BWT1_Rd[i], CUnts.GetUnit(EUnit.F__kN_), lng._52236_Result, lng._89221_2Beam)).SetBold();


                                for (int j = 0; j < F_BWT1_Group_Rd[i].Count; j++)
                                {
                                    IHeading heading2 = aOutput.AddHeading(CLng.T(lng._89166_Beams___Web) + lng._88995_2xn + String.Format(CLng.T(lng._89002_BPs___1___BP_X_Y), (i - (j + 1) + 1), (i + 1)));
                                    // F_BWT1_Group_Rd[i] is read only when F_BWT1_Rd[i] is not
                                    // NaN, and each of its values gets the same row-range label as
                                    // the plate groups.
                                    IText text2 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._30948_Sym, F_BWT1_Group_Rd[i][j], CUnts.GetUnit(EUnit.F__kN_), lng._52236_Result, lng._89221_2Beam)).SetBold();
                                }
                            }

                            // For Sp, the second beam's end plate (platesInBendingC), its groups
                            // and its web are added in the same layout as the first beam's. Group
                            // headings here use the _89236_2xn suffix instead of _88995_2xn.
                            if (JointConfig == EJointConfig2.Sp)
                            {
                                IHeading heading10 = aOutput.AddHeading(CLng.T(lng._89109_End_Plate_in_Bending) + lng._88769_2Sp);
                                CCalcRes r = platesInBendingC[i].Res_PlateBending.GetResult("", lng._17142_Single_Row_of_Bolts__H2);
                                if (r != null) { IText text13 = aOutput.AddText(r.ToLongString()); }

                                IText text16 = aOutput.AddText(platesInBendingC[i].Res_PlateBending.GetResult("", lng._17518_End_Plate__Distance_a).ToLongString());
                                IText text17 = aOutput.AddText(platesInBendingC[i].Res_PlateBending.GetResult("", lng._17568_End_Plate__Distance_b).ToLongString());
                                IText text18 = aOutput.AddText(platesInBendingC[i].Res_PlateBending.GetResult("", lng._18116_Width_of_End_Plate_but_not_Exceeding).ToLongString());
                                IText text19 = aOutput.AddText(platesInBendingC[i].Res_PlateBending.GetResult("", lng._17915_Reduced_Bolt_Spacing__Formula).ToLongString());
                                IText text20 = aOutput.AddText(platesInBendingC[i].Res_PlateBending.GetResult("", lng._18008_Reduction_Factor__Formula).ToLongString());
                                IText text21 = aOutput.AddText(platesInBendingC[i].Res_PlateBending.GetResult("", lng._18062_Resistance__Formula).ToLongString());
                                IText text22 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._30948_Sym, platesInBendingC[i].F_PlB_Rd, CUnts.GetUnit(EUnit.F__kN_), lng._52236_Result, lng._88939_1Row)).SetBold();


                                // As on the first beam side, the stiffness coefficient is shown
                                // with the k__5_3 key and the two-row trailing key.
                                IText text_k5_2 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._58916_k__5_3, platesInBendingC[i].k_4_or_5, CUnts.GetUnit(EUnit.Factor), lng._31033_Stiffness_Coefficient, lng._52300_2Row)).SetBold();

                                for (int j = 0; j < EndPlate2Bending_Group[i].Count; j++)
                                {
                                    IHeading heading11 = aOutput.AddHeading(CLng.T(lng._89109_End_Plate_in_Bending) + lng._89236_2xn + String.Format(CLng.T(lng._89002_BPs___1___BP_X_Y), (i - (j + 1) + 1), (i + 1)));

                                    IText text23 = aOutput.AddText(EndPlate2Bending_Group[i][j].Res_PlateBending.GetResult("", lng._17518_End_Plate__Distance_a).ToLongString());
                                    IText text24 = aOutput.AddText(EndPlate2Bending_Group[i][j].Res_PlateBending.GetResult("", lng._17568_End_Plate__Distance_b).ToLongString());
                                    IText text25 = aOutput.AddText(EndPlate2Bending_Group[i][j].Res_PlateBending.GetResult("", lng._18116_Width_of_End_Plate_but_not_Exceeding).ToLongString());
                                    IText text26 = aOutput.AddText(EndPlate2Bending_Group[i][j].Res_PlateBending.GetResult("", lng._17915_Reduced_Bolt_Spacing__Formula).ToLongString());
                                    IText text27 = aOutput.AddText(EndPlate2Bending_Group[i][j].Res_PlateBending.GetResult("", lng._18008_Reduction_Factor__Formula).ToLongString());
                                    IText text28 = aOutput.AddText(EndPlate2Bending_Group[i][j].Res_PlateBending.GetResult("", lng._18062_Resistance__Formula).ToLongString());

                                    //output group
                                    EndPlate2Bending_Group[i][j].Output(aOutput, EOutputSection.Results);
                                }

                                // The same NaN rule applies to the second beam's web through
                                // F_BWT2_Rd[i] and F_BWT2_Group_Rd[i].
                                if (!double.IsNaN(F_BWT2_Rd[i]))
                                {
                                    IHeading heading9 = aOutput.AddHeading(CLng.T(lng._89166_Beams___Web) + lng._88769_2Sp);
                                    IText text4 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._30948_Sym, F_BWT2_Rd[i], CUnts.GetUnit(EUnit.F__kN_), lng._52236_Result, lng._89221_2Beam)).SetBold();

                                    for (int j = 0; j < F_BWT2_Group_Rd[i].Count; j++)
                                    {
                                        IHeading heading2 = aOutput.AddHeading(CLng.T(lng._89166_Beams___Web) + lng._89236_2xn + String.Format(CLng.T(lng._89002_BPs___1___BP_X_Y), (i - (j + 1) + 1), (i + 1)));
                                        IText text2 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._30948_Sym, F_BWT2_Group_Rd[i][j], CUnts.GetUnit(EUnit.F__kN_), lng._52236_Result, lng._89221_2Beam)).SetBold();
                                    }
                                }
                            }

                            // This releases the level raised with each row heading, so the next
                            // row heading starts at the same depth.
                            aOutput.DecHeadingLevel();
                        }
                        #endregion
                    }
                    // This releases the level raised under the beams and column flange heading,
                    // leaving one level open from the loading-side heading.
                    aOutput.DecHeadingLevel();


                    aOutput.SetGroupId(lng._30796_Text);
                    // The flange checks heading sits under group _30796_Text at the depth left by
                    // the previous DecHeadingLevel. The level raised after it is released
                    // immediately after the load-case loop.
                    IHeading heading30 = aOutput.AddHeading(CLng.T(lng._89251_Flange_Checks));

                    aOutput.IncHeadingLevel();

                    // One heading, one table, one note and four summary values are written for
                    // each key of LoadCaseSet, skipping keys for which isNegMoment returns true.
                    // Every collection indexed by i below must hold an entry for each printed key.
                    foreach (int i in LoadCaseSet.Keys)
                    {
                        //Skip Neg Moment
                        if (isNegMoment(i)) continue;

                        // The key is shown as key + 1, so key 0 is labelled 1, followed by the
                        // case's Name and a literal "s".
                        aOutput.AddHeading(CLng.T(lng._89318_Text) + lng._88871_ + (i + 1) + lng._88778_BP + LoadCaseSet[i].Name + @"s");
                        // The table caption switches to the right-hand-connection key for the
                        // reverse instance.
                        ITable Ftable = aOutput.AddTable(6, CLng.T(isReverse ? lng._89434_Flange_Checks_for_Right_Hand_Connection : lng._89351_Flange_Checks_));
                        Ftable.SetWrapTypes(WrapType.Fixed, WrapType.Fixed, WrapType.Fixed, WrapType.PreferWrap, WrapType.Fixed);

                        // With a lower haunch on the first beam, the compression side becomes two
                        // rows, the haunch resistance and F_BWC1_Rd, with no stiffness value.
                        // Otherwise a single row gives the flange-and-web resistance followed by
                        // its StiffnessCoefficient.
                        if (Is_LowerHaunch__1) 
                        {
                            Ftable.AddRow(CLng.T(lng._89517_Upper_Flange___Lower_Haunch), CLng.T(lng._85366_Upper_Beam), ReportText.RowInfo_Constant + @"{F_c_Rd,w,Hc1}", CUnts.GetFormattedValuePlusUnit(EUnit.F__kN_,HaunchFlangeInCompression__1_lower.DesignResistance));
                            Ftable.AddRow(@"", CLng.T(lng._85479_Lower_Beam), ReportText.RowInfo_Constant + @"{F_c_Rd,w,c1}", CUnts.GetFormattedValuePlusUnit(EUnit.F__kN_,F_BWC1_Rd));
                        }
                        else
                        {
                            Ftable.AddRow(CLng.T(lng._89517_Upper_Flange___Lower_Haunch), CLng.T(lng._85582_Lower_Flange), ReportText.RowInfo_Constant + @"{F_c_Rd,fb1}", CUnts.GetFormattedValuePlusUnit(EUnit.F__kN_, BeamFlangeAndWebInCompression__1_lower.DesignResistance), ReportText.RowInfo_Equals, CUnts.GetFormattedValuePlusUnit(EUnit.L__mm, BeamFlangeAndWebInCompression__1_lower.StiffnessCoefficient));
                        }  
                        // Simple adds the column web in shear and the column web in compression
                        // for this key. Sp adds the second beam's compression rows instead. No
                        // other configuration adds anything here.
                        if (JointConfig == EJointConfig2.Simple)
                        {
                            // ColumnWebInShear and ColumnWebInCompression are looked up by the
                            // load-case key and not by a row index; compression again uses element
                            // [0] of the list, as in the heading loop above.
                            Ftable.AddRow(@"", CLng.T(lng._85271_Column_Web_Panel_in_Shear), ReportText.RowInfo_Constant + @"{F_c_Rd,ws}", CUnts.GetFormattedValuePlusUnit(EUnit.F__kN_,ColumnWebInShear[i].F_CWS_Rd_constr), ReportText.RowInfo_Equals, CUnts.GetFormattedValuePlusUnit(EUnit.L__mm, ColumnWebInShear[i].KFactor));
                            Ftable.AddRow(@"", CLng.T(lng._85164_Column_Web_in_Compression), ReportText.RowInfo_Constant + @"{F_c_Rd,wc}", CUnts.GetFormattedValuePlusUnit(EUnit.F__kN_,ColumnWebInCompression[i][0].F_CWC_Rd_constr), ReportText.RowInfo_Equals, CUnts.GetFormattedValuePlusUnit(EUnit.L__mm, ColumnWebInCompression[i][0].StiffnessK2));
                        }
                        else if (JointConfig == EJointConfig2.Sp)
                        {
                            if (Is_LowerHaunch__2)
                            {
                                // With a lower haunch on the second beam, two rows follow, taking
                                // the haunch DesignResistance and the web's F_CWC_Rd_constr, both
                                // without a stiffness value.
                                Ftable.AddRow(@"", CLng.T(lng._85366_Upper_Beam), ReportText.RowInfo_Constant + @"{F_c_Rd,w,Hc1<2>}", CUnts.GetFormattedValuePlusUnit(EUnit.F__kN_, HaunchFlangeInCompression__2_lower.DesignResistance));
                                Ftable.AddRow(@"", CLng.T(lng._85479_Lower_Beam), ReportText.RowInfo_Constant + @"{F_c_Rd,w,c1<2>}", CUnts.GetFormattedValuePlusUnit(EUnit.F__kN_, BeamWebInCompression__2_lower.F_CWC_Rd_constr));
                            }
                            else
                            {
                                Ftable.AddRow(@"", CLng.T(lng._85582_Lower_Flange), ReportText.RowInfo_Constant + @"{F_c_Rd,fb1<2>}", CUnts.GetFormattedValuePlusUnit(EUnit.F__kN_, BeamFlangeAndWebInCompression__2_lower.DesignResistance), ReportText.RowInfo_Equals, CUnts.GetFormattedValuePlusUnit(EUnit.L__mm, BeamFlangeAndWebInCompression__2_lower.StiffnessCoefficient));
                            }


                        }
                        // The group resistance is taken from the first element of F_c_Rd[i].
                        Ftable.AddRow(@"", CLng.T(lng._86190_Group_of_Bolt_Rows), ReportText.RowInfo_Constant + @"{F_c_Rd}", CUnts.GetFormattedValuePlusUnit(EUnit.F__kN_, F_c_Rd[i][0]));
                        Ftable.AddRow();
                        // When n2i holds more than one distinct value, both the two-bolt and
                        // four-bolt stiffness values are shown. For n2i = {4, 2, 4}, Distinct
                        // gives {4, 2} with count 2, so k_10_2Bolt and k_10_4Bolt are written; for
                        // {4, 4, 4} the count is 1, and the row shows the smallest value in
                        // k_10_BT.
                        if (BoltPattern.n2i.Distinct().Count() > 1)
                        {
                            Ftable.AddRow(CLng.T(lng._89848_Bolt_Rows), CLng.T(lng._88783_Column_Web_in_Tension), ReportText.RowInfo_Constant + @"{F_t,Rd,Bolt}", CUnts.GetFormattedValuePlusUnit(EUnit.F__kN_,F_t_Rd_Bolt), lng._89881_N__2, CUnts.GetFormattedValuePlusUnit(EUnit.L__mm, k_10_2Bolt), lng._89914_N__4, CUnts.GetFormattedValuePlusUnit(EUnit.L__mm, k_10_4Bolt));
                        }
                        else
                        {
                            Ftable.AddRow(CLng.T(lng._89848_Bolt_Rows), CLng.T(lng._88783_Column_Web_in_Tension), ReportText.RowInfo_Constant + @"{F_t,Rd,Bolt}", CUnts.GetFormattedValuePlusUnit(EUnit.F__kN_, F_t_Rd_Bolt), ReportText.RowInfo_Equals, CUnts.GetFormattedValuePlusUnit(EUnit.L__mm, k_10_BT.Min()));
                        }
                        if (JointConfig == EJointConfig2.Sp)
                        {
                            // The extended four-bolt stiffness row is added only when the first
                            // n2i value is 4 and the first element on both beam sides is a
                            // CBoltRow.CHelperElement_Bolts. Each First() call here needs a
                            // non-empty sequence.
                            if (BoltPattern.n2i.First() == 4)
                            {
                                if (BeamSideElements1.First() is CBoltRow.CHelperElement_Bolts)
                                {
                                    if (BeamSideElements2.First() is CBoltRow.CHelperElement_Bolts)
                                    {
                                        Ftable.AddRow(@"", @"", @"", @"", lng._89947_k__10_4Bolt_ext, CUnts.GetFormattedValuePlusUnit(EUnit.L__mm, k_10_4Bolt_ext));
                                    }
                                }
                            }
                        }
                        // Each leading row starts with a blank separator row. It then lists the
                        // first beam's plate, the beam web if present and the
                        // configuration-specific rows, and ends with the row's tension force and
                        // lever arm.
                        for (int j = 0; j < LeadingRowCount; j++)
                        {
                            Ftable.AddRow();
                            // The row label and the formatted symbol both use the 1-based number j
                            // + 1. The resistance comes from platesInBendingB[j] and the stiffness
                            // from k_5_EPB1[j].
                            Ftable.AddRow(CLng.T(lng._88834_Row) + lng._88871_ + (j + 1), CLng.T(lng._89109_End_Plate_in_Bending), String.Format(lng._89984_F__PlB_Rd__BP__X_, (j + 1)), CUnts.GetFormattedValuePlusUnit(EUnit.F__kN_, platesInBendingB[j].F_PlB_Rd), lng._58916_k__5_3, CUnts.GetFormattedValuePlusUnit(EUnit.L__mm, k_5_EPB1[j]));

                            // As in the row output above, no beam web row is added when
                            // F_BWT1_Rd[j] is NaN.
                            if (!double.IsNaN(F_BWT1_Rd[j]))
                            {
                                Ftable.AddRow(@"", CLng.T(lng._89166_Beams___Web), String.Format(lng._90029_F__BWT_Rd__BP__X_, (j + 1)), CUnts.GetFormattedValuePlusUnit(EUnit.F__kN_, F_BWT1_Rd[j]), lng._90074_beff__1_Beam, CUnts.GetFormattedValuePlusUnit(EUnit.L__mm, double.PositiveInfinity));
                            }

                            if (JointConfig == EJointConfig2.Simple)
                            {
                                // For Simple, the column web tension is read from
                                // tensionWebsByRow[j] at the load-case key i, and the column-side
                                // plate from platesInBending[j], each with its own k_3_CWT or
                                // k_4_CFB stiffness.
                                Ftable.AddRow(@"", CLng.T(lng._89047_Column_Web_in_Tension), String.Format(lng._90101_F__CWT_Rd__BP__X_, (j + 1)), CUnts.GetFormattedValuePlusUnit(EUnit.F__kN_, tensionWebsByRow[j][i].ColumnWebInTensionResistance), lng._52273_k__3, CUnts.GetFormattedValuePlusUnit(EUnit.L__mm, k_3_CWT[j]));
                                Ftable.AddRow(@"", CLng.T(lng._88874_End_Plate_in_Bending), String.Format(lng._90146_F__PlB_Rd__BP__X_, (j + 1)), CUnts.GetFormattedValuePlusUnit(EUnit.F__kN_, platesInBending[j].F_PlB_Rd), lng._88968_k__4, CUnts.GetFormattedValuePlusUnit(EUnit.L__mm, k_4_CFB[j]));
                            }
                            else if (JointConfig == EJointConfig2.Sp)
                            {
                                // For Sp, the second beam's plate and, unless F_BWT2_Rd[j] is NaN,
                                // its web replace the column-side rows.
                                Ftable.AddRow(@"", CLng.T(lng._89109_End_Plate_in_Bending) + lng._88769_2Sp, String.Format(lng._89984_F__PlB_Rd__BP__X_, (j + 1)), CUnts.GetFormattedValuePlusUnit(EUnit.F__kN_, platesInBendingC[j].F_PlB_Rd), lng._58916_k__5_3, CUnts.GetFormattedValuePlusUnit(EUnit.L__mm, k_5_EPB2[j]));
                                if (!double.IsNaN(F_BWT2_Rd[j]))
                                {
                                    Ftable.AddRow(@"", CLng.T(lng._89166_Beams___Web) + lng._88769_2Sp, String.Format(lng._90029_F__BWT_Rd__BP__X_, (j + 1)), CUnts.GetFormattedValuePlusUnit(EUnit.F__kN_, F_BWT2_Rd[j]), lng._90074_beff__1_Beam, CUnts.GetFormattedValuePlusUnit(EUnit.L__mm, double.PositiveInfinity));
                                }
                            }

                            // The tension force is indexed row first and then load-case key, as
                            // F_t_Rd_i[j][i]; the lever arm h_z[j] depends only on the row.
                            Ftable.AddRow(@"", CLng.T(lng._85812_Tension_Force_Component_in_Bolt_Ro), String.Format(lng._85773_F__T_Rd__i___BP__X_, (j + 1)), CUnts.GetFormattedValuePlusUnit(EUnit.F__kN_,F_t_Rd_i[j][i]));
                            Ftable.AddRow(@"", CLng.T(lng._85965_Lever_Arm_of_Bolt_Row), String.Format(lng._85934_h__z_i___BP__X_, (j + 1)), CUnts.GetFormattedValuePlusUnit(EUnit.L__mm, h_z[j]));
                        }
                        // After each table comes a note with a spacing of 3 after it, followed by
                        // four bold summary values from tableH, tableI, tableP and tableQ at the
                        // same key.
                        IContentElement TT = aOutput.AddText(CLng.T(lng._90191_Note_Empirical_Factor_GenMR_Generally_1Row));
                        TT.SetDistanceAfter(3);
                        IText text1 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._86507_Sym, tableH[i], CUnts.GetUnit(EUnit.F__kN_mm__1), lng._86542_Summation_of_Fti__Rd_hi, "")).SetBold();
                        IText text2 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._86618_Sym, tableI[i], CUnts.GetUnit(EUnit.F__kN_mm__1), lng._86653_Fti, "")).SetBold();
                        IText text3 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._86731_Sym, tableP[i], CUnts.GetUnit(EUnit.M__kN_mm_), lng._45728_Mpl, "")).SetBold();
                        IText text4 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._90274_Sym + char.ConvertFromUtf32(951), tableQ[i], CUnts.GetUnit(EUnit.M__kN_mm_), lng._45609_Text, "")).SetBold();

                    }

                    // The group switches back to _88312_Text. The two DecHeadingLevel calls
                    // release the levels raised after the flange checks heading and after the
                    // loading-side heading, returning the depth to its value at the start of the
                    // Results block.
                    aOutput.SetGroupId(lng._88312_Text);
                    aOutput.DecHeadingLevel();
                    aOutput.DecHeadingLevel();

                    aOutput.SetGroupId(lng._30796_Text);
                    // The haunch checks heading is written at the starting depth under group
                    // _30796_Text. Both levels raised after it are held until the column web in
                    // shear tables.
                    IHeading heading40 = aOutput.AddHeading(CLng.T(lng._90315_Haunch_Checks));
                    aOutput.SetGroupId(lng._88312_Text);
                    aOutput.IncHeadingLevel();

                    IHeading heading41 = aOutput.AddHeading(CLng.T(lng._80249_Contribution_of_Bolts));
                    aOutput.IncHeadingLevel();

                    // For each key not rejected by isNegMoment, the two resultLower lookups are
                    // written; they do not take the key. Only stageForces[j][i] varies with it,
                    // indexed row first and then key.
                    foreach (int i in LoadCaseSet.Keys)
                    {
                        //Skip Neg Moment
                        if (isNegMoment(i)) continue;

                        aOutput.AddHeading(CLng.T(lng._90342_Bolt_Pattern) + lng._88778_BP + BuildRowLabel(i) + @"s");
                        IText text1 = aOutput.AddText(resultLower.GetResult("", lng._15893_Haunch_Upper_Flange_Distance_mwr_mhr).ToLongString());
                        IText text2 = aOutput.AddText(resultLower.GetResult("", lng._15982_Haunch_Lower_Flange_Distance_mwr_mhr).ToLongString());
                        for (int j = 0; j < P1SpacingCount; j++)
                        {
                            // Each row j is labelled j + 1 in both the formatted symbol and the
                            // description.
                            IText text3 = aOutput.AddText(CDoubleRes.ToOutputStr(String.Format(lng._90389_Fhwti___Row__X_, (j + 1)), stageForces[j][i], CUnts.GetUnit(EUnit.F__kN_), String.Format(CLng.T(lng._90430_in_Row__X_), (j + 1)), ""));
                        }
                    }

                    // Haunch loading lists, for each of the P1SpacingCount rows, four lookups from
                    // rowResults[j] followed by rowDistances[j].
                    IHeading heading47 = aOutput.AddHeading(CLng.T(lng._90501_Haunch_Loading));
                    aOutput.IncHeadingLevel();
                    for (int j = 0; j < P1SpacingCount; j++)
                    {
                        IHeading heading48 = aOutput.AddHeading(CLng.T(lng._88834_Row) + lng._88871_ + (j + 1) + lng._81002_Text);
                        IText text4 = aOutput.AddText(rowResults[j].GetResult("", lng._16028_Shear_Force_Design_Value_Vhd).ToLongString());
                        IText text5 = aOutput.AddText(rowResults[j].GetResult("", lng._16088_Moment_Design_Value_Mhd).ToLongString());
                        IText text6 = aOutput.AddText(rowResults[j].GetResult("", lng._16148_Compressive_Force_Design_Value_Nhc_Ed).ToLongString());
                        IText text7 = aOutput.AddText(rowResults[j].GetResult("", lng._16182_Moment_Design_Value_at_Interface_Beam_Haunch).ToLongString());
                        IText text8 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._16195_Sym, rowDistances[j], CUnts.GetUnit(EUnit.F__kN_), lng._52236_Result, ""));

                    }
                    aOutput.DecHeadingLevel();
                    
                    // Sp adds the second beam's haunch loading from rowResultsB and rowLevels; any
                    // other configuration writes a bearing block from rowResultsC and rowOffsets
                    // instead. Both branches raise the level, and the single DecHeadingLevel after
                    // the if/else releases whichever one ran.
                    if (JointConfig == EJointConfig2.Sp)
                    {
                        IHeading heading48 = aOutput.AddHeading(CLng.T(lng._90501_Haunch_Loading) + lng._88769_2Sp);
                        aOutput.IncHeadingLevel();
                        for (int j = 0; j < P1SpacingCount; j++)
                        {
                            IHeading heading49 = aOutput.AddHeading(CLng.T(lng._88834_Row) + lng._88871_ + (j + 1) + lng._81002_Text);
                            IText text9 = aOutput.AddText(rowResultsB[j].GetResult("", lng._16028_Shear_Force_Design_Value_Vhd).ToLongString());
                            IText text10 = aOutput.AddText(rowResultsB[j].GetResult("", lng._16088_Moment_Design_Value_Mhd).ToLongString());
                            IText text11 = aOutput.AddText(rowResultsB[j].GetResult("", lng._16148_Compressive_Force_Design_Value_Nhc_Ed).ToLongString());
                            IText text12 = aOutput.AddText(rowResultsB[j].GetResult("", lng._16182_Moment_Design_Value_at_Interface_Beam_Haunch).ToLongString());
                            IText text = aOutput.AddText(CDoubleRes.ToOutputStr(lng._16195_Sym, rowLevels[j], CUnts.GetUnit(EUnit.F__kN_), lng._52236_Result, ""));
                        }
                    }

                    else
                    {
                        IHeading heading48 = aOutput.AddHeading(CLng.T(lng._90558_Bearing));
                        aOutput.IncHeadingLevel();
                        for (int j = 0; j < P1SpacingCount; j++)
                        {
                            IHeading heading49 = aOutput.AddHeading(CLng.T(lng._88834_Row) + lng._88871_ + (j + 1) + lng._81002_Text);
                            IText text13 = aOutput.AddText(rowResultsC[j].GetResult("", lng._16028_Shear_Force_Design_Value_Vhd).ToLongString());
                            IText text14 = aOutput.AddText(rowResultsC[j].GetResult("", lng._16088_Moment_Design_Value_Mhd).ToLongString());
                            IText text15 = aOutput.AddText(rowResultsC[j].GetResult("", lng._16148_Compressive_Force_Design_Value_Nhc_Ed).ToLongString());
                            IText text16 = aOutput.AddText(rowResultsC[j].GetResult("", lng._16182_Moment_Design_Value_at_Interface_Beam_Haunch).ToLongString());
                            IText text = aOutput.AddText(CDoubleRes.ToOutputStr(lng._16195_Sym, rowOffsets[j], CUnts.GetUnit(EUnit.F__kN_), lng._52236_Result, ""));
                        }
                    }
                    // A new branch in the if/else above must also raise the level, or this release
                    // would leave the depth one level too shallow.
                    aOutput.DecHeadingLevel();

                    //Haunch_Checks Welds in Shear
                    if (BeamSideElements1.First() is CBoltRow.CHelperElement_Bolts)
                    {
                        IHeading heading77 = aOutput.AddHeading(CLng.T(lng._90623_Beams));
                        IText text5 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._90690_Sym, value4, CUnts.GetUnit(EUnit.L_Big), lng._90723_Beams, lng._80718_to_Edge));
                        IText text6 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._90772_Sym, value5, CUnts.GetUnit(EUnit.L_Big), lng._90805_Reduced_Area, lng._80718_to_Edge));
                        IText text7 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._90850_Sym, value6, CUnts.GetUnit(EUnit.F__kN_), String.Format(CLng.T(lng._90891_Single_Intermediate_Line), 1), lng._90942_of_Shear_Force_Transferred_via_Welds));

                        IText text9 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._90985_Sym, value7, CUnts.GetUnit(EUnit.L_Big), lng._90723_Beams, lng._80718_to_Edge));
                        IText text10 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._91018_Sym, value8, CUnts.GetUnit(EUnit.L_Big), lng._90805_Reduced_Area, lng._80718_to_Edge));
                        IText text11 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._91051_Sym, value9, CUnts.GetUnit(EUnit.F__kN_), String.Format(CLng.T(lng._90891_Single_Intermediate_Line), 2), lng._90942_of_Shear_Force_Transferred_via_Welds));
                        IText text13 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._91092_Sym, value10, CUnts.GetUnit(EUnit.L_Big), lng._90723_Beams, lng._80718_to_Edge));
                        IText text14 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._91125_Sym, value11, CUnts.GetUnit(EUnit.L_Big), lng._90805_Reduced_Area, lng._80718_to_Edge));
                        IText text15 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._91158_Sym, value12, CUnts.GetUnit(EUnit.F__kN_), String.Format(CLng.T(lng._90891_Single_Intermediate_Line), 3), lng._90942_of_Shear_Force_Transferred_via_Welds));
                        if (BoltCount == CBoltRow.EBoltRowColCount.FourCols)
                        {
                            IText text17 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._91199_Sym, value13, CUnts.GetUnit(EUnit.L_Big), lng._90723_Beams, lng._80718_to_Edge));
                            IText text18 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._91232_Sym, value14, CUnts.GetUnit(EUnit.L_Big), lng._90805_Reduced_Area, lng._80718_to_Edge));
                            IText text19 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._91265_Sym, value15, CUnts.GetUnit(EUnit.F__kN_), String.Format(CLng.T(lng._90891_Single_Intermediate_Line), 4), lng._90942_of_Shear_Force_Transferred_via_Welds));
                            IText text21 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._91306_Sym, value16, CUnts.GetUnit(EUnit.L_Big), lng._90723_Beams, lng._80718_to_Edge));
                            IText text22 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._91339_Sym, value17, CUnts.GetUnit(EUnit.L_Big), lng._90805_Reduced_Area, lng._80718_to_Edge));
                            IText text23 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._91372_Sym, value18, CUnts.GetUnit(EUnit.F__kN_), String.Format(CLng.T(lng._90891_Single_Intermediate_Line), 5), lng._90942_of_Shear_Force_Transferred_via_Welds));
                        }
                    }

                    // For Sp, the same layout is repeated for the second beam with value20 to
                    // value34 and the same symbol keys, gated on the first element of
                    // BeamSideElements2.
                    if (JointConfig == EJointConfig2.Sp)
                    {
                        if (BeamSideElements2.First() is CBoltRow.CHelperElement_Bolts)
                        {
                            IHeading heading85 = aOutput.AddHeading(CLng.T(lng._90623_Beams) + lng._88769_2Sp);
                            IText text8 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._90690_Sym, value20, CUnts.GetUnit(EUnit.L_Big), lng._90723_Beams, lng._80718_to_Edge));
                            IText text9 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._90772_Sym, value21, CUnts.GetUnit(EUnit.L_Big), lng._90805_Reduced_Area, lng._80718_to_Edge));
                            IText text10 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._90850_Sym, value22, CUnts.GetUnit(EUnit.F__kN_), String.Format(CLng.T(lng._90891_Single_Intermediate_Line), 1), lng._90942_of_Shear_Force_Transferred_via_Welds));
                            IText text12 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._90985_Sym, value23, CUnts.GetUnit(EUnit.L_Big), lng._90723_Beams, lng._80718_to_Edge));
                            IText text13 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._91018_Sym, value24, CUnts.GetUnit(EUnit.L_Big), lng._90805_Reduced_Area, lng._80718_to_Edge));
                            IText text14 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._91051_Sym, value25, CUnts.GetUnit(EUnit.F__kN_), String.Format(CLng.T(lng._90891_Single_Intermediate_Line), 2), lng._90942_of_Shear_Force_Transferred_via_Welds));
                            IText text16 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._91092_Sym, value26, CUnts.GetUnit(EUnit.L_Big), lng._90723_Beams, lng._80718_to_Edge));
                            IText text17 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._91125_Sym, value27, CUnts.GetUnit(EUnit.L_Big), lng._90805_Reduced_Area, lng._80718_to_Edge));
                            IText text18 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._91158_Sym, value28, CUnts.GetUnit(EUnit.F__kN_), String.Format(CLng.T(lng._90891_Single_Intermediate_Line), 3), lng._90942_of_Shear_Force_Transferred_via_Welds));
                            if (BoltCount == CBoltRow.EBoltRowColCount.FourCols)
                            {
                                IText text20 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._91199_Sym, value29, CUnts.GetUnit(EUnit.L_Big), lng._90723_Beams, lng._80718_to_Edge));
                                IText text21 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._91232_Sym, value30, CUnts.GetUnit(EUnit.L_Big), lng._90805_Reduced_Area, lng._80718_to_Edge));
                                IText text22 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._91265_Sym, value31, CUnts.GetUnit(EUnit.F__kN_), String.Format(CLng.T(lng._90891_Single_Intermediate_Line), 4), lng._90942_of_Shear_Force_Transferred_via_Welds));
                                IText text24 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._91306_Sym, value32, CUnts.GetUnit(EUnit.L_Big), lng._90723_Beams, lng._80718_to_Edge));
                                IText text25 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._91339_Sym, value33, CUnts.GetUnit(EUnit.L_Big), lng._90805_Reduced_Area, lng._80718_to_Edge));
                                IText text26 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._91372_Sym, value34, CUnts.GetUnit(EUnit.F__kN_), String.Format(CLng.T(lng._90891_Single_Intermediate_Line), 5), lng._90942_of_Shear_Force_Transferred_via_Welds));
                            }
                        }
                    }

                    // The top-of-column block appears only when isReverse, posMoment() and
                    // IsTopOfColumn all hold. It prints two lengths and the result value36.
                    if (isReverse)
                    {
                        if (posMoment())
                        {
                            if (IsTopOfColumn)
                            {
                                IHeading heading92 = aOutput.AddHeading(CLng.T(lng._91413_SET_and_Beam_in_Compression_Too_Short_but_Column_at_Top));
                                IText text27 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._80689_Sym, value37, CUnts.GetUnit(EUnit.L_Big), lng._90723_Beams, lng._80718_to_Edge));
                                IText text28 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._80793_Sym, value38, CUnts.GetUnit(EUnit.L_Big), lng._90805_Reduced_Area, lng._80718_to_Edge));
                                IText text29 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._91488_Result__Along_Column_Face, value36, CUnts.GetUnit(EUnit.F__kN_), lng._52236_Result, ""));
                            }
                        }
                    }

                    // The Flange 1 section prints the length value40 and the force value41; the
                    // column web in shear table below shows value41 again.
                    IHeading heading95 = aOutput.AddHeading(CLng.T(lng._91527_Flange_1));
                    IText text50 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._80428_Sym, value40, CUnts.GetUnit(EUnit.L_Big), lng._91578_Flange, ""));
                    IText text51 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._79023_Sym, value41, CUnts.GetUnit(EUnit.F__kN_), lng._52236_Result, lng._91607_1Lower_Flange));
                    // The closing line is built from an empty string, the two OutputHelper
                    // fragments and the flanges key between them.
                    IText text52 = aOutput.AddText(@"" + OutputHelper.GetResultFailForCheckOk + CLng.T(lng._91664_Flanges) + OutputHelper.GetResultFailForCheckEmpty);


                    IHeading heading96 = aOutput.AddHeading(CLng.T(lng._91721_Web));
                    // The web section prints the first beam's web throat a_w and then the throat
                    // of each haunch present. value42 and the bold-free result value43 follow, and
                    // the shear table below shows value43 again.
                    IText text53 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._88014_Sym, a_w, CUnts.GetUnit(EUnit.L__mm), lng._91766_Web, ""));

                    if (Is_LowerHaunch__1)
                    {
                        IText text34 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._91799_Sym, a_w_LowerHaunch__1, CUnts.GetUnit(EUnit.L__mm), lng._91832_Lower_Haunch, ""));
                    }
                    if (Is_UpperHaunch__1)
                    {
                        IText text35 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._91897_Sym, a_w_UpperHaunch__1, CUnts.GetUnit(EUnit.L__mm), lng._91930_Upper_Haunch, ""));

                    }

                    IText text54 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._91995_Sym, value42, CUnts.GetUnit(EUnit.L__mm), lng._92022_Web_Just_Above_Lower_Flange, ""));

                    IText text55 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._92059_Valid_for_Both_Rotation_for_Double_Sided_Co, value43, CUnts.GetUnit(EUnit.F__kN_), lng._52236_Result, lng._92098__Stiffeners_are_Inclined_at_an_Angle));


                    // For Sp, the second beam's web throat and its haunch throats follow, ending
                    // with value44 and the result value45.
                    if (JointConfig == EJointConfig2.Sp)
                    {
                        IText text43 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._88014_Sym, a_w__beam2, CUnts.GetUnit(EUnit.L__mm), lng._92113_Text, ""));
                        //Lower_Haunch
                        if (Is_LowerHaunch__2)
                        {
                            IText text48 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._92148_Sym, a_w_LowerHaunch__2, CUnts.GetUnit(EUnit.L__mm), lng._92183_Text, ""));
                        }
                        //Upper_Haunch
                        if (Is_UpperHaunch__2)
                        {
                            IText text49 = aOutput.AddText(CDoubleRes.ToOutputStr(lng._92250_Sym, a_w_UpperHaunch__2, CUnts.GetUnit(EUnit.L__mm), lng._92285_Text, ""));
                        }
                        //Web_Just_Between_Lower_and_Upper_Flange
                        IText text51b = aOutput.AddText(CDoubleRes.ToOutputStr(lng._92352_Sym, value44, CUnts.GetUnit(EUnit.L__mm), lng._92383_Web_Just_Between_Lower_and_Upper_Flange, ""));

                        IText text52b = aOutput.AddText(CDoubleRes.ToOutputStr(lng._92422_Sym, value45, CUnts.GetUnit(EUnit.F__kN_), lng._52236_Result, lng._92098__Stiffeners_are_Inclined_at_an_Angle));
                    }

                    // This releases one of the two levels raised after the haunch checks heading;
                    // the other is released after the shear tables.
                    aOutput.DecHeadingLevel();

                    aOutput.SetGroupId(lng._30796_Text);
                    // The column web in shear heading is written under group _30796_Text, one
                    // level below the starting depth, and uses the right-hand-side key for the
                    // reverse instance.
                    IHeading heading98 = aOutput.AddHeading(isReverse ? CLng.T(lng._92465_Column_Web_in_Shear_on_RHS_) : CLng.T(lng._81729_Column_Web_in_Shear));

                    foreach (int i in LoadCaseSet.Keys)
                    {
                        //Skip Neg Moment
                        if (isNegMoment(i)) continue;

                        // Each key not rejected by isNegMoment gets a three-column table whose
                        // caption ends with BuildStiffenerLabel of the key.
                        ITable Ftable = aOutput.AddTable(3, CLng.T(isReverse ? lng._92506_Column_Web_in_Shear_on_RHS_for_ : lng._81838_Column_Web_in_Shear_for_) + BuildStiffenerLabel(i));
                        // The table has one row per P1 spacing row from
                        // ShearResistancePerIndex[j][i], then a bearing row spanning rows 1 to
                        // P1SpacingCount from forceByRow[i]. For P1SpacingCount = 3, the bearing
                        // row reads rows 1 to 3.
                        for (int j = 0; j < P1SpacingCount; j++)
                        {
                            Ftable.AddRow( CLng.T(lng._88834_Row) + lng._88871_ + (j + 1), String.Format(lng._85892_Welds_for_Row__X_, (j + 1)), CUnts.GetFormattedValuePlusUnit(EUnit.F__kN_,ShearResistancePerIndex[j][i]));
                        }
                        Ftable.AddRow( CLng.T(lng._39029_Bearing), String.Format(lng._92581_Welds_for_Row__X_to_Y, 1, P1SpacingCount), CUnts.GetFormattedValuePlusUnit(EUnit.F__kN_, forceByRow[i]));
                        Ftable.AddRow();
                        // After a blank row, the flange and web resistances repeat value41 and
                        // value43. The top-of-column row between them appears when isReverse and
                        // IsTopOfColumn hold.
                        Ftable.AddRow(CLng.T(lng._91527_Flange_1), lng._92626_Valid_for_Both_Rotation_for_Double_Sided_Co, CUnts.GetFormattedValuePlusUnit(EUnit.F__kN_, value41));
                        if (isReverse)
                        {
                            if (IsTopOfColumn)
                            {
                                Ftable.AddRow(CLng.T(lng._91413_SET_and_Beam_in_Compression_Too_Short_but_Column_at_Top), lng._92663_Result, CUnts.GetFormattedValuePlusUnit(EUnit.F__kN_, value39));
                            }
                        }
                        Ftable.AddRow(CLng.T(lng._91721_Web), lng._92059_Valid_for_Both_Rotation_for_Double_Sided_Co, CUnts.GetFormattedValuePlusUnit(EUnit.F__kN_, value43));
                        // The bold result after each table is V_Rd at the same key.
                        IText text = aOutput.AddText(CDoubleRes.ToOutputStr(lng._3202_Sym, V_Rd[i], CUnts.GetUnit(EUnit.F__kN_), lng._52236_Result, "")).SetBold();
                    }
                    // Switching back to _88312_Text and releasing the last level returns the depth
                    // to its value at the start of the Results block, so the revCalc and base
                    // output that follow start at that same depth.
                    aOutput.SetGroupId(lng._88312_Text);
                    aOutput.DecHeadingLevel();
                }

                // Only a non-reverse instance with a negative moment forwards the same section to
                // revCalc, which writes into the same output. When revCalc is null, nothing
                // further is written for the negative moment.
                if (!isReverse)
                {
                    if (negMoment())
                    {
                        if (revCalc != null) { revCalc.DoOutput(aOutput, aOutputSection); }
                    }
                }
                // An instance with isReverse set never writes the inherited results. They
                // therefore appear only from the non-reverse instance, after this class's own
                // results and any revCalc output.
                if (!isReverse)
                {
                    base.DoOutput(aOutput, EOutputSection.Results);
                }
            }
        }
    }
}
