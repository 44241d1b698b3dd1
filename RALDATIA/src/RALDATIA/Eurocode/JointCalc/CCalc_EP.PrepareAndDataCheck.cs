/*
 * Builds the compression components of an end-plate joint and checks its bolt-row geometry.
 * DoPrepare takes the stiffener elements of side 1 and of the opposite side, which is the second
 * beam when IsBeCo is false and the column stiffeners when it is true. It converts their z values
 * into one vertical scale and pads each side with None placeholders so that positions pair one to
 * one by index. It then drops pairs that do not put a flange in compression and creates one flange
 * component per remaining flange. The element lists it reads are lazily cached properties, and
 * DoDataCheck runs the bolt-row spacing checks on those same lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALDATIA.Library.Language;
using RALDATIA.Library.Messages;
using RALDATIA.Eurocode.Components;
using RALDATIA.Eurocode.JointCalc;
using static RALDATIA.Eurocode.EN1993_App;
using App.JointChecks;

namespace RALDATIA.Eurocode.JointCalc
{
    /// <summary>
    ///  Kalkulačka stykového plechu
    /// </summary>
    public partial class CCalc_EP : CCalc_EPJoint
    {
        /// <summary>
        /// Calls the base preparation and then rebuilds both component lists from scratch, so
        /// repeated runs replace earlier components instead of adding to them. Pairing failures and
        /// unexpected element types throw an exception, while an empty result is only reported as
        /// an error message.
        /// </summary>
        protected override void DoPrepare()
        {
            base.DoPrepare();

            //vytvoření jednotlivych komponent
            CompressionComponents__1.Clear();
            CompressionComponents__2.Clear();

            // hh holds only the side-1 elements that pass the runtime type test for stiffeners, so
            // bolt rows are left out. ToList makes a new list, so the additions and removals below
            // never change the cached BeamSideElements1.
            List<CBoltRow.CHelperElement_Stiffener> hh = BeamSideElements1.Where(hi => hi is CBoltRow.CHelperElement_Stiffener).
              Cast<CBoltRow.CHelperElement_Stiffener>().ToList();
            // For a beam-to-beam joint, the opposite side is the second beam's elements. For
            // IsBeCo it is the column stiffeners with diagonal stiffeners filtered out. This is
            // also a fresh list.
            List<CBoltRow.CHelperElement_Stiffener> hj = !(IsBeCo) ? BeamSideElements2.Where(hk => hk is CBoltRow.CHelperElement_Stiffener).
              Cast<CBoltRow.CHelperElement_Stiffener>().ToList() : StiffenerElements.Where(hl => hl is CBoltRow.CHelperElement_Stiffener).
              Cast<CBoltRow.CHelperElement_Stiffener>().Where(hm => hm.Type != CBoltRow.CHelperElement_Stiffener.StiffenerType.DiagonalStiffener).ToList();

            // First pass: each opposite-side element with no side-1 element close to it gets a
            // None placeholder added to side 1 at the same position.
            foreach (CBoltRow.CHelperElement_Stiffener hn in hj)
            {
                // gr puts the element on the side-1 scale as base minus z. The side-2 base adds
                // Pos_Z__Beam2RelativeToBeam1Top to the beam-2 depth terms. Example: h_b_proj 400,
                // t_fu_b_proj 20, no haunch and z 0 give gr = 390.
                double gr = IsBeCo ? h_b_proj - t_fu_b_proj / 2 +
                  (Is_LowerHaunch__1 ? t_fu_b_proj / 2 + h__LowerHaunch__1 - t_f__LowerHaunch1_proj / 2 : 0)
                  - hn.z : Pos_Z__Beam2RelativeToBeam1Top + h_b_proj__beam2 - t_fu_b_proj__beam2 / 2 +
                  (Is_LowerHaunch__2 ? t_fu_b_proj__beam2 / 2 + h__LowerHaunch__2 - t_f__LowerHaunch2_proj / 2 : 0)
                  - hn.z;

                // pv stays true only if no side-1 element lies within the tolerance.
                bool pv = true;
                foreach (CBoltRow.CHelperElement_Stiffener ho in hh)
                {
                    double ci = h_b_proj - t_fu_b_proj / 2
                      + (Is_LowerHaunch__1 ? t_fu_b_proj / 2 + h__LowerHaunch__1 - t_f__LowerHaunch1_proj / 2 : 0)
                      - ho.z;
                    // The tolerance is 0.3 times the sum of both plate thicknesses. With 20 + 15 =
                    // 35, a gap of 10 gives 0.286 and matches, while a gap of 12 gives 0.343 and
                    // does not. If both thicknesses are zero, the ratio is infinite or NaN and no
                    // pair ever matches.
                    if (Math.Abs(gr - ci) / (t_pl + t_pl__EP2) < 0.3)
                    {
                        pv = false;
                        break;
                    }
                }

                if (pv)
                {
                    // cw is the side-1 base minus gr. Put back into the side-1 formula as z, it
                    // yields gr again, so the placeholder lands exactly opposite its source
                    // element.
                    double cw = (-gr + h_b_proj - t_fu_b_proj / 2 +
                      (Is_LowerHaunch__1 ? t_fu_b_proj / 2 + h__LowerHaunch__1 - t_f__LowerHaunch1_proj / 2 : 0));

                    hh.Add(new CBoltRow.CHelperElement_Stiffener(
                      CBoltRow.CHelperElement_Stiffener.StiffenerType.None,
                      double.NaN,
                      double.NaN,
                      cw,
                      double.NaN
                      ));
                }
            }

            // Sorting by z descending here, and sorting hj the same way below, lets the later loop
            // pair the two lists by index.
            hh = hh.OrderByDescending(px => px.z).ToList();

            // Second pass, mirroring the first: side-1 elements with no counterpart get a
            // placeholder on the opposite side. A first-pass placeholder sits at a gap of zero
            // from its source, so with nonzero plate thicknesses it does not create another
            // placeholder.
            foreach (CBoltRow.CHelperElement_Stiffener hp in hh)
            {
                double ch = h_b_proj - t_fu_b_proj / 2
                     + (Is_LowerHaunch__1 ? t_fu_b_proj / 2 + h__LowerHaunch__1 - t_f__LowerHaunch1_proj / 2 : 0)
                     - hp.z;

                bool pv = true;
                foreach (CBoltRow.CHelperElement_Stiffener hq in hj)
                {
                    double ci = (IsBeCo ? h_b_proj - t_fu_b_proj / 2 +
                      (Is_LowerHaunch__1 ? t_fu_b_proj / 2 + h__LowerHaunch__1 - t_f__LowerHaunch1_proj / 2 : 0)
                      - hq.z : Pos_Z__Beam2RelativeToBeam1Top + h_b_proj__beam2 - t_fu_b_proj__beam2 / 2 +
                      (Is_LowerHaunch__2 ? t_fu_b_proj__beam2 / 2 + h__LowerHaunch__2 - t_f__LowerHaunch2_proj / 2 : 0)
                      - hq.z);

                    if (Math.Abs(ci - ch) / (t_pl + t_pl__EP2) < 0.3)
                    {
                        pv = false;
                        break;
                    }
                }

                if (pv)
                {
                    // cw inverts the opposite side's formula: that side's base minus ch. The
                    // IsBeCo case uses the side-1 base.
                    double cw = (IsBeCo ? h_b_proj - t_fu_b_proj / 2 +
                      (Is_LowerHaunch__1 ? t_fu_b_proj / 2 + h__LowerHaunch__1 - t_f__LowerHaunch1_proj / 2 : 0)
                      : Pos_Z__Beam2RelativeToBeam1Top + h_b_proj__beam2 - t_fu_b_proj__beam2 / 2 +
                      (Is_LowerHaunch__2 ? t_fu_b_proj__beam2 / 2 + h__LowerHaunch__2 - t_f__LowerHaunch2_proj / 2 : 0)) - ch;

                    hj.Add(new CBoltRow.CHelperElement_Stiffener(
                      CBoltRow.CHelperElement_Stiffener.StiffenerType.None,
                      double.NaN,
                      double.NaN,
                      cw,
                      double.NaN
                      ));
                }
            }

            hj = hj.OrderByDescending(qa => qa.z).ToList();

            // The counts can still differ because matching is not one to one. If two opposite
            // elements are both within tolerance of a single side-1 element, neither gets a
            // placeholder. The exception stops index pairing from running on lists of unequal
            // length.
            if (hj.Count != hh.Count)
            {
                throw new Exception(StringResources.cs(82000));
            }
            // qb collects the opposite-side members and qc the side-1 members of the pairs to
            // drop. Index cx refers to the same position in both sorted lists.
            List<CBoltRow.CHelperElement_Stiffener> qb = new List<CBoltRow.CHelperElement_Stiffener>();
            List<CBoltRow.CHelperElement_Stiffener> qc = new List<CBoltRow.CHelperElement_Stiffener>();

            for (int cx = 0; cx < hh.Count; cx++)
            {
                bool pv = false;
                CBoltRow.CHelperElement_Stiffener.StiffenerType qf = hh[cx].Type;
                CBoltRow.CHelperElement_Stiffener.StiffenerType qg = hj[cx].Type;
                // Beam to beam: a pair is dropped when a beam or haunch flange on one side faces
                // only an intermediate stiffener or a placeholder on the other. Two flanges facing
                // each other are kept.
                if (!IsBeCo)
                {
                    if ((qf == CBoltRow.CHelperElement_Stiffener.StiffenerType.BeamFlange_upper ||
                      qf == CBoltRow.CHelperElement_Stiffener.StiffenerType.BeamFlange_lower ||
                      qf == CBoltRow.CHelperElement_Stiffener.StiffenerType.HaunchFlange_upper ||
                      qf == CBoltRow.CHelperElement_Stiffener.StiffenerType.HaunchFlange_lower)
                      && (qg == CBoltRow.CHelperElement_Stiffener.StiffenerType.IntermediateStiffener ||
                      qg == CBoltRow.CHelperElement_Stiffener.StiffenerType.None))
                    {
                        pv = true;
                    }
                    else if ((qg == CBoltRow.CHelperElement_Stiffener.StiffenerType.BeamFlange_upper ||
                      qg == CBoltRow.CHelperElement_Stiffener.StiffenerType.BeamFlange_lower ||
                      qg == CBoltRow.CHelperElement_Stiffener.StiffenerType.HaunchFlange_upper ||
                      qg == CBoltRow.CHelperElement_Stiffener.StiffenerType.HaunchFlange_lower)
                      && (qf == CBoltRow.CHelperElement_Stiffener.StiffenerType.IntermediateStiffener ||
                      qf == CBoltRow.CHelperElement_Stiffener.StiffenerType.None))
                    {
                        pv = true;
                    }
                }
                else
                {
                    // Column side: the pair is dropped when side 1 holds an intermediate
                    // stiffener, or a placeholder facing an intermediate stiffener or another
                    // placeholder. Side-1 flanges are kept.
                    if (qf == CBoltRow.CHelperElement_Stiffener.StiffenerType.IntermediateStiffener ||
                      (qf == CBoltRow.CHelperElement_Stiffener.StiffenerType.None &&
                      (qg == CBoltRow.CHelperElement_Stiffener.StiffenerType.IntermediateStiffener ||
                      qg == CBoltRow.CHelperElement_Stiffener.StiffenerType.None)))
                    {
                        pv = true;
                    }
                    if (qf == CBoltRow.CHelperElement_Stiffener.StiffenerType.IntermediateStiffener ||
                      (qf == CBoltRow.CHelperElement_Stiffener.StiffenerType.None &&
                      (qg == CBoltRow.CHelperElement_Stiffener.StiffenerType.IntermediateStiffener ||
                      qg == CBoltRow.CHelperElement_Stiffener.StiffenerType.None)))
                    {
                        pv = true;
                    }
                }

                if (pv)
                {
                    qb.Add(hj[cx]);
                    qc.Add(hh[cx]);
                }
            }

            // qb and qc always grow together, so either count shows whether any pair was dropped.
            // The attention message is issued only for MN interaction modes other than
            // MN_EC3_Simple.
            if (qb.Count > 0 || qc.Count > 0)
            {
                if (MNInteractionConsideration != MNInteractionConsiderationType.MN_EC3_Simple)
                {
                    fMessages.AddMsg(new RALDATIA.Library.Messages.CMsg(EMsgType.Attention, EDataMsgOrigin.Calculation, this, StringResources.cs(82138)));
                }
            }


            // Dropped elements are removed from both lists. The remaining elements keep their
            // descending-z order, which the component lists depend on.
            foreach (CBoltRow.CHelperElement_Stiffener def in qb)
            {

                hj.Remove(def);

            }
            foreach (CBoltRow.CHelperElement_Stiffener pom in qc)
            {
                bool essd = hh.Remove(pom);
            }


            // Every side-1 element still present must be a beam or haunch flange. An intermediate
            // stiffener or a placeholder reaching this point throws one message, and any other
            // type throws another.
            foreach (CBoltRow.CHelperElement_Stiffener ep in hh)
            {
                switch (ep.Type)
                {
                    case (CBoltRow.CHelperElement_Stiffener.StiffenerType.HaunchFlange_upper):

                        // The haunch length is projected horizontally as L·|cos(incl)|, and the
                        // depth grows by L·sin(incl). Example: L 600 at 0.1 rad gives about 597
                        // and h + 59.9. A negative inclination reduces the depth.
                        HaunchFlangeInCompression__1_upper = new RALDATIA.Eurocode.Components.CHaunchFlangeInCompression_Cpnt(StringResources.cs(82251), "", fLog);
                        HaunchFlangeInCompression__1_upper.SetData_Geometry(

                          L__UpperHaunch__1 * Math.Abs(Math.Cos(Beam_Inclination)),
                          b__UpperHaunch__1,
                          h__UpperHaunch__1 + L__UpperHaunch__1 * Math.Sin(Beam_Inclination),
                          t_f__UpperHaunch__1,
                          t_w__UpperHaunch__1,
                          f_y_f_b,
                          f_u_f_b);

                        // Each component receives gamma_M0 and is calculated before it is added,
                        // so every entry in the list already holds its results.
                        HaunchFlangeInCompression__1_upper.SetData_SafetyFactors(gamma_M0);
                        HaunchFlangeInCompression__1_upper.Calculate();
                        CompressionComponents__1.Add(HaunchFlangeInCompression__1_upper);
                        break;

                    case (CBoltRow.CHelperElement_Stiffener.StiffenerType.HaunchFlange_lower):
                        HaunchFlangeInCompression__1_lower = new RALDATIA.Eurocode.Components.CHaunchFlangeInCompression_Cpnt(StringResources.cs(82320), "", fLog);
                        HaunchFlangeInCompression__1_lower.SetData_Geometry(

                          L__LowerHaunch__1 * Math.Abs(Math.Cos(Beam_Inclination)),
                          b__LowerHaunch__1,
                          h__LowerHaunch__1 + L__LowerHaunch__1 * Math.Sin(Beam_Inclination),
                          t_f__LowerHaunch__1,
                          t_w__LowerHaunch__1,
                          f_y_f_b,
                          f_u_f_b);

                        HaunchFlangeInCompression__1_lower.SetData_SafetyFactors(gamma_M0);
                        HaunchFlangeInCompression__1_lower.Calculate();
                        CompressionComponents__1.Add(HaunchFlangeInCompression__1_lower);
                        break;

                    case (CBoltRow.CHelperElement_Stiffener.StiffenerType.BeamFlange_upper):
                        // The beam-flange component takes the whole I/H section and the
                        // inclination instead of separate dimensions. It is calculated in the same
                        // order: data, safety factor, Calculate.
                        BeamFlangeAndWebInCompression__1_upper = new RALDATIA.Eurocode.Components.CBeamFlangeAndWebInCompression_Cpnt(StringResources.cs(82389), "", fLog);
                        BeamFlangeAndWebInCompression__1_upper.SetData_Beam_IH(Beam_Section_IH, Beam_Inclination);
                        BeamFlangeAndWebInCompression__1_upper.SetData_SafetyFactors(gamma_M0);
                        BeamFlangeAndWebInCompression__1_upper.Calculate();
                        CompressionComponents__1.Add(BeamFlangeAndWebInCompression__1_upper);
                        break;

                    case (CBoltRow.CHelperElement_Stiffener.StiffenerType.BeamFlange_lower):
                        BeamFlangeAndWebInCompression__1_lower = new RALDATIA.Eurocode.Components.CBeamFlangeAndWebInCompression_Cpnt(StringResources.cs(82466), "", fLog);
                        BeamFlangeAndWebInCompression__1_lower.SetData_Beam_IH(Beam_Section_IH, Beam_Inclination);
                        BeamFlangeAndWebInCompression__1_lower.SetData_SafetyFactors(gamma_M0);
                        BeamFlangeAndWebInCompression__1_lower.Calculate();
                        CompressionComponents__1.Add(BeamFlangeAndWebInCompression__1_lower);
                        break;

                    case (CBoltRow.CHelperElement_Stiffener.StiffenerType.IntermediateStiffener):
                    // Intermediate stiffeners and placeholders on side 1 should all have been
                    // removed by the pairing step, so finding one here is treated as an error.
                    case (CBoltRow.CHelperElement_Stiffener.StiffenerType.None):
                        throw new Exception(StringResources.cs(82543));

                    default:
                        throw new Exception(StringResources.cs(82749));
                }
            }
            // Side-2 components exist only for beam-to-beam joints. For IsBeCo, hj holds column
            // stiffeners and CompressionComponents__2 stays empty after the Clear above.
            if (!IsBeCo)
                foreach (CBoltRow.CHelperElement_Stiffener er in hj)
                {
                    switch (er.Type)
                    {
                        case (CBoltRow.CHelperElement_Stiffener.StiffenerType.HaunchFlange_upper):

                            HaunchFlangeInCompression__2_upper = new RALDATIA.Eurocode.Components.CHaunchFlangeInCompression_Cpnt(StringResources.cs(82860), "", fLog);
                            // Side-2 haunches use Beam_Inclination__beam2 and reuse the beam-1
                            // flange strengths, as the shown arguments do.
                            HaunchFlangeInCompression__2_upper.SetData_Geometry(

                              L__UpperHaunch__2 * Math.Abs(Math.Cos(Beam_Inclination__beam2)),
                              b__UpperHaunch__2,
                              h__UpperHaunch__2 + L__UpperHaunch__2 * Math.Sin(Beam_Inclination__beam2),
                              t_f__UpperHaunch__2,
                              t_w__UpperHaunch__2,
                              f_y_f_b,
                              f_u_f_b);

                            HaunchFlangeInCompression__2_upper.SetData_SafetyFactors(gamma_M0);
                            HaunchFlangeInCompression__2_upper.Calculate();
                            CompressionComponents__2.Add(HaunchFlangeInCompression__2_upper);
                            break;

                        case (CBoltRow.CHelperElement_Stiffener.StiffenerType.HaunchFlange_lower):
                            HaunchFlangeInCompression__2_lower = new RALDATIA.Eurocode.Components.CHaunchFlangeInCompression_Cpnt(StringResources.cs(82929), "", fLog);
                            HaunchFlangeInCompression__2_lower.SetData_Geometry(

                              L__LowerHaunch__2 * Math.Abs(Math.Cos(Beam_Inclination__beam2)),
                              b__LowerHaunch__2,
                              h__LowerHaunch__2 + L__LowerHaunch__2 * Math.Sin(Beam_Inclination__beam2),
                              t_f__LowerHaunch__2,
                              t_w__LowerHaunch__2,
                              f_y_f_b,
                              f_u_f_b);

                            HaunchFlangeInCompression__2_lower.SetData_SafetyFactors(gamma_M0);
                            HaunchFlangeInCompression__2_lower.Calculate();
                            CompressionComponents__2.Add(HaunchFlangeInCompression__2_lower);
                            break;

                        case (CBoltRow.CHelperElement_Stiffener.StiffenerType.BeamFlange_upper):
                            BeamFlangeAndWebInCompression__2_upper = new RALDATIA.Eurocode.Components.CBeamFlangeAndWebInCompression_Cpnt(StringResources.cs(82998), "", fLog);
                            BeamFlangeAndWebInCompression__2_upper.SetData_Beam_IH(Beam_Section_IH__beam2, Beam_Inclination__beam2);
                            BeamFlangeAndWebInCompression__2_upper.SetData_SafetyFactors(gamma_M0);
                            BeamFlangeAndWebInCompression__2_upper.Calculate();
                            CompressionComponents__2.Add(BeamFlangeAndWebInCompression__2_upper);
                            break;

                        case (CBoltRow.CHelperElement_Stiffener.StiffenerType.BeamFlange_lower):
                            BeamFlangeAndWebInCompression__2_lower = new RALDATIA.Eurocode.Components.CBeamFlangeAndWebInCompression_Cpnt(StringResources.cs(83075), "", fLog);
                            BeamFlangeAndWebInCompression__2_lower.SetData_Beam_IH(Beam_Section_IH__beam2, Beam_Inclination__beam2);
                            BeamFlangeAndWebInCompression__2_lower.SetData_SafetyFactors(gamma_M0);
                            BeamFlangeAndWebInCompression__2_lower.Calculate();
                            CompressionComponents__2.Add(BeamFlangeAndWebInCompression__2_lower);
                            break;

                        case (CBoltRow.CHelperElement_Stiffener.StiffenerType.IntermediateStiffener):
                        case (CBoltRow.CHelperElement_Stiffener.StiffenerType.None):
                            throw new Exception(StringResources.cs(83152));

                        default:
                            throw new Exception(StringResources.cs(83356));
                    }
                }

            // Components were added in descending z order, so reversing the lists leaves them in
            // ascending z. An empty list is unaffected.
            CompressionComponents__1.Reverse();
            CompressionComponents__2.Reverse();

            // Because && binds tighter than ||, an empty side-2 list counts only when IsBeCo is
            // false. Missing components produce an error message rather than an exception.
            if (CompressionComponents__1.Count() == 0 || !IsBeCo && CompressionComponents__2.Count() == 0)
            {
                fMessages.AddMsg(new RALDATIA.Library.Messages.CMsg(EMsgType.Error, EDataMsgOrigin.Project, null, StringResources.cs(83465)));
            }
        }

        /// <summary>
        /// Counts the positive entries at the start of h_z and stops at the first value that is
        /// zero or negative. For example, {50, 120, -30, 80} gives 2.
        /// </summary>
        private int LeadingRowCount
        {
            get
            {
                return h_z.TakeWhile(t => t > 0).Count();
            }
        }

        /// <summary>
        /// double.IsNaN is required here because NaN compares unequal even to itself.
        /// </summary>
        private bool IsCiaUndefined
        {
            get
            {
                return double.IsNaN(cia);
            }
        }

        /// <summary>
        /// The list is built on the first read from the beam-1 and end-plate-1 geometry and the
        /// h_z__EP1 rows, and is reused after that. The getter rebuilds it only if beamElements1
        /// has been set back to null.
        /// </summary>
        private List<CBoltRow.CHelperElement> BeamSideElements1
        {
            get
            {
                if (beamElements1 == null)
                    beamElements1 = CBoltRow.CHelperElement.GetHelperElements_BeamSide(BoltGauge, b_pl, P1SpacingCount, h_z__EP1, h_b_proj, b_b, t_fo_b, t_fo_b_proj,
                      t_fu_b, t_fu_b_proj, t_w_b, r_b, a_f, a_w, Is_LowerHaunch__1, Is_LowerGusset__1, h__LowerHaunch__1,
                      b__LowerHaunch__1, t_f__LowerHaunch__1, t_f__LowerHaunch1_proj, t_w__LowerHaunch__1,
                      a_f_LowerHaunch__1, a_w_LowerHaunch__1, Is_UpperHaunch__1, Is_UpperGusset__1, h__UpperHaunch__1,
                      b__UpperHaunch__1, t_f__UpperHaunch__1, t_f__UpperHaunch1_proj, t_w__UpperHaunch__1,
                      a_f_UpperHaunch__1, a_w_UpperHaunch__1, false, false);
                return beamElements1;
            }
        }

        /// <summary>
        /// Cached like side 1, but built from beam-2 and end-plate-2 data. It shares BoltGauge and
        /// P1SpacingCount with side 1 and passes the same two trailing false flags.
        /// </summary>
        private List<CBoltRow.CHelperElement> BeamSideElements2
        {
            get
            {
                if (beamElements2 == null)
                    beamElements2 = CBoltRow.CHelperElement.GetHelperElements_BeamSide(BoltGauge, b_pl__EP2, P1SpacingCount, h_z__EP2, h_b_proj__beam2, b_b__beam2,
                      t_fo_b__beam2, t_fo_b_proj__beam2, t_fu_b__beam2, t_fu_b_proj__beam2, t_w_b__beam2, r_b__beam2, a_f__beam2,
                      a_w__beam2, Is_LowerHaunch__2, Is_LowerGusset__2, h__LowerHaunch__2, b__LowerHaunch__2, t_f__LowerHaunch__2,
                      t_f__LowerHaunch2_proj, t_w__LowerHaunch__2, a_f_LowerHaunch__2, a_w_LowerHaunch__2, Is_UpperHaunch__2,
                      Is_UpperGusset__2, h__UpperHaunch__2, b__UpperHaunch__2, t_f__UpperHaunch__2, t_f__UpperHaunch2_proj,
                      t_w__UpperHaunch__2, a_f_UpperHaunch__2, a_w_UpperHaunch__2, false, false);
                return beamElements2;
            }
        }

        /// <summary>
        /// Lazily builds the column-side list of stiffeners and side-1 bolt rows, cached in
        /// helperElements3. DoPrepare reads it only when IsBeCo is true, and DoDataCheck reads it
        /// for Downwards_Up.
        /// </summary>
        private List<CBoltRow.CHelperElement> StiffenerElements
        {
            get
            {
                if (helperElements3 == null)
                {
                    helperElements3 = new List<CBoltRow.CHelperElement>();

                    // Dividing by cos(theta) gives the vertical cut through an inclined plate:
                    // t_st 10 at 0.2 rad gives about 10.2. The z value is the distance between the
                    // flange centrelines plus any haunch extensions, for example 400 - 8 - 8 = 384
                    // without haunches.
                    if (IsTopStiff)
                        helperElements3.Add(new CBoltRow.CHelperElement_Stiffener(
                            CBoltRow.CHelperElement_Stiffener.StiffenerType.IntermediateStiffener,
                            t_st / Math.Cos(theta_st_Top),
                            a_w_st,
                            (h_b_proj - t_fo_b_proj / 2 - t_fu_b_proj / 2) + (Is_LowerHaunch__1 ?
                              t_fu_b_proj / 2 + h__LowerHaunch__1 - t_f__LowerHaunch1_proj / 2 : 0) + (Is_UpperHaunch__1 ?
                              t_fo_b_proj / 2 + h__UpperHaunch__1 - t_f__UpperHaunch1_proj / 2 : 0),
                              2.0 * (b_st - r_c),
                              t_st
                            ));

                    // The bottom stiffener sits at z = 0, the level from which the top stiffener's
                    // z is measured.
                    if (IsBottomStiff)
                        helperElements3.Add(new CBoltRow.CHelperElement_Stiffener(
                            CBoltRow.CHelperElement_Stiffener.StiffenerType.IntermediateStiffener,
                            t_st / Math.Cos(theta_st_Bottom),
                            a_w_st,
                            0,
                            2.0 * (b_st - r_c),
                                        t_st
                            ));
                    // A diagonal stiffener sits half the plate thickness plus half its effective
                    // thickness above z = 0, or the same distance below d_st. DoPrepare filters
                    // diagonals out, so they only affect the spacing check.
                    if (IsDiagStiff)
                    {
                        double ci = t_st / Math.Cos(theta_st_Diag);
                        if (IsDiagStiffAtBottom)
                            helperElements3.Add(new CBoltRow.CHelperElement_Stiffener(
                              CBoltRow.CHelperElement_Stiffener.StiffenerType.DiagonalStiffener,
                              ci,
                              0,
                              t_st / 2 + ci / 2,
                              2.0 * (b_st - r_c),
                              t_st
                              ));
                        else
                            helperElements3.Add(new CBoltRow.CHelperElement_Stiffener(
                              CBoltRow.CHelperElement_Stiffener.StiffenerType.DiagonalStiffener,
                              ci,
                              0,
                              d_st - t_st / 2 - ci / 2,
                              2.0 * (b_st - r_c),
                              t_st
                              ));
                    }

                    // crStart example: BoltGauge 100, t_w_c 10 and a rolled r_c of 15 give 50 - 5
                    // - 12 = 33. A welded column with a_c 5 uses 0.8·√2·5 ≈ 5.66 instead and gives
                    // about 39.3.
                    double crStart = BoltGauge / 2 - t_w_c / 2 - 0.8 * (SuppMember_Section_IH.IsWelded ? Math.Sqrt(2) * a_c : r_c);

                    // h_z__EP1 must have at least P1SpacingCount entries, or the indexing throws.
                    for (int i = 0; i < P1SpacingCount; i++)
                        helperElements3.Add(new CBoltRow.CHelperElement_Bolts(h_z__EP1[i], crStart));

                    // List.Sort uses the default comparer of the element types, so the final order
                    // follows CHelperElement's own comparison. The sort throws if the elements
                    // provide no comparison.
                    helperElements3.Sort();
                }
                return helperElements3;
            }
        }

        /// <summary>
        /// Runs the base geometry checks, then the bolt-row spacing checks. Side 1 is always
        /// checked; the second beam or the column stiffeners are checked depending on JointConfig.
        /// </summary>
        protected override void DoDataCheck()
        {
            //prověření geometrie
            base.DoDataCheck();

            // The spacing check uses d_2 and the larger of m_n and k_b. The final false differs
            // from the true passed for the stiffener list.
            CheckBoltRowSpacing(BeamSideElements1, BoltPattern.d_2, Math.Max(BoltPattern.m_n, BoltPattern.k_b), fMessages, StringResources.cs(83500), false);

            // Last() requires a non-empty list. A single bolt row placed last in the side-1
            // element order is reported as an error.
            if (BeamSideElements1.Last() is CBoltRow.CHelperElement_Bolts)
            {
                if (P1SpacingCount == 1)
                {
                    RALDATIA.Library.Messages.CMsg cg = fMessages.AddMsg(new RALDATIA.Library.Messages.CMsg(EMsgType.Error, EDataMsgOrigin.Project, null, StringResources.cs(83503)));
                }
            }

            // Sp repeats both side-1 checks on side 2. Downwards_Up checks the stiffener list with
            // an empty label. Other configurations check side 1 only.
            if (JointConfig == EJointConfig2.Sp)
            {
                CheckBoltRowSpacing(BeamSideElements2, BoltPattern.d_2, Math.Max(BoltPattern.m_n, BoltPattern.k_b), fMessages, StringResources.cs(30796), false);

                if (BeamSideElements2.Last() is CBoltRow.CHelperElement_Bolts)
                {
                    if (P1SpacingCount == 1)
                    {
                        fMessages.AddMsg(new RALDATIA.Library.Messages.CMsg(EMsgType.Error, EDataMsgOrigin.Project, null, StringResources.cs(83503)));
                    }
                }
            }
            else if (JointConfig == EJointConfig2.Downwards_Up)
            {
                CheckBoltRowSpacing(StiffenerElements, BoltPattern.d_2, Math.Max(BoltPattern.m_n, BoltPattern.k_b), fMessages, "", true);
            }
        }

        /// <summary>
        /// The setter is private, so code outside this class can only read the value held in
        /// boltTensionResistance.
        /// </summary>
        protected double F_t_Rd_Bolt
        {
            get { return boltTensionResistance; }
            private set { boltTensionResistance = value; }
        }

        /// <summary>
        /// The getter returns the array itself, so callers can change the dictionaries' contents
        /// even though they cannot replace the array.
        /// </summary>
        public Dictionary<int, double>[] ShearResistancePerIndex
        {
            get { return shearResistancePerIndex; }
            private set { shearResistancePerIndex = value; }
        }

        /// <summary>
        /// As above, the dictionary instance is handed out directly, and callers can add or change
        /// entries in it.
        /// </summary>
        public Dictionary<int, double> ReverseShearResistance
        {
            get { return reverseShearResistance; }
            private set { reverseShearResistance = value; }
        }
    }
}
