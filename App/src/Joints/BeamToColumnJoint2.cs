/*
 * Calculates and reports a composite beam-to-column joint in which the beam bears on a contact
 * plate welded to the column, for each load case. The caller supplies geometry and plate data
 * through SetContactPlate and SetPlateThicknesses. DoPrepare then builds and calculates the beam
 * flange-and-web component and configures the contact-plate component. DoCalculate runs once per
 * load case index and combines the column-side, beam, contact-plate and slab-reinforcement
 * resistances into a moment resistance and stiffness, sizes the welds and records three weld
 * checks. Per-case values live in dictionaries keyed by load case index, while scalar fields are
 * overwritten on each call; DoOutput reads both for the summary, intermediate and results
 * sections.
 */
using System;
using System.Collections.Generic;
using FW.DocumentOutputLib;
using RALDATIA.Eurocode;
using RALDATIA.Eurocode.Components;
using static RALDATIA.Eurocode.EN1993_1_1;
using static RALDATIA.Eurocode.EN1993_App;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Helper;
using RALDATIA.Library.Language;
using RALDATIA.Library.Messages;
using RALDATIA.Library.Units;

namespace App.Joints
{
    [LanguageClassAttribute]
    internal class BeamToColumnJoint2 : EurocodeJointBase
    {
        /// <summary>
        /// Contact plate section from SetContactPlate. Its steel grade feeds the weld correlation
        /// factors whenever the beam's ultimate strength does not govern.
        /// </summary>
        CRect_Section plateColumnFlangeContFillet;
        /// <summary>
        /// Compression-zone and plate dimensions and plate strengths, copied from SetContactPlate.
        /// Together with the radius r_Plate_0 they drive the three column-side resistances in
        /// DoCalculate.
        /// </summary>
        double Lnb_CompBot_atLeft;
        double Lnb_CompBot_atRight;
        double Lnb_CompBot;
        double Lnb_Plate_atLeft;
        double Lnb_Plate_atRight;
        double Lnb_Plate;
        double Lmin;
        double r_Plate_0;
        CWeld weldRoot;
        CWeld weldAroundFillet;
        CWeld weldFillet;
        /// <summary>
        /// Thicknesses from SetPlateThicknesses. t2_Req, t2_Additional and t2_Avail are what the
        /// three weld checks compare against, and DoPrepare hands t3_Req and t2_Req to the
        /// contact-plate component.
        /// </summary>
        double t2_Additional;
        double t2_Avail;
        double t2_Req;
        CRect_Section additionalPlate;
        double t3_Bear;
        double t3_Avail;
        double t3_Req;
        double Z_heff_Plate;
        double Z_heff_Composite_btm;
        CRect_Section compositePlate;
        /// <summary>
        /// Contact-plate inputs that DoPrepare forwards to
        /// CContactPlateInCompression_Cpnt.SetData_ContactPlate.
        /// </summary>
        double hebp;
        double contPlate_a;
        double contPlate_egBelow;
        double contPlate_k8;
        double contPlate_r3;

        /// <summary>
        /// Slab reinforcement components keyed by load case index. DoCalculate adds one top entry
        /// per case, and output and GetAllComponents read them back.
        /// </summary>
        Dictionary<int, CSlabReinforcement_Cpnt> compCpnt_Top;
        Dictionary<int, CSlabReinforcement_Cpnt> compCpnt_Bot;

        CBeamFlangeAndWebInCompression_Cpnt beamCpnt;

        CContactPlateInCompression_Cpnt contPlateCpnt;

        /// <summary>
        /// Per-case flange weld throat: capped by the moment demand and possibly raised to the
        /// national-annex minimum.
        /// </summary>
        Dictionary<int, double> heff_plate;

        double r_Column_0;
        double r_Column_1;
        double r_ContPlate_0;
        double r_ContPlate_1;
        double r_Beam_0;
        double r_Beam_1;

        /// <summary>
        /// Full-strength double-fillet throats. Their inputs don't depend on the load case, so one
        /// value serves every row of the weld table.
        /// </summary>
        double a_w_attFD_flange;
        double a_w_attFD_web;
        double a_w_attFD_contPlate;

        double beta_w_Column;
        double beta_w_Plate;
        double beta_w_Beam;

        /// <summary>
        /// Per-case results. checkResults compares t2_Req with heff_plate, checkResults_a_w
        /// compares t2_Additional with the web throat, and checkResults_t2 compares t2_Avail with
        /// the contact-plate throat.
        /// </summary>
        Dictionary<int, double> M_Design;
        Dictionary<int, CCheckRes> checkResults;
        Dictionary<int, CCheckRes> checkResults_a_w;
        Dictionary<int, CCheckRes> checkResults_t2;

        /// <summary>
        /// Column-side resistances. They don't vary by load case, so the values left by the last
        /// DoCalculate call are the ones printed.
        /// </summary>
        double F_Area_Rd;
        double A_Comp;
        double F_Bear_Rd;
        double L_Shear;
        double F_Shear_Rd;

        /// <summary>
        /// Per-case minimum of F_Area_Rd, F_Bear_Rd and F_Shear_Rd; the output reads the entry of
        /// the first load case key.
        /// </summary>
        Dictionary<int, double> FComponent_Column_FD_Rd;
        Dictionary<int, double> F_Slab;
        Dictionary<int, double> k13;
        double F_BeamFlange_Rd;
        double F_ContPlate_Rd;
        Dictionary<int, double> N_Rd_c;
        Dictionary<int, double> F_Rd;
        double z;
        Dictionary<int, double> M_Rd;
        Dictionary<int, double> S_j_ini;
        Dictionary<int, double> S_j;


        /// <summary>
        /// Creates every per-case dictionary empty and registers four data sections with the
        /// DoPrepare action. The two setters pass these same four resource keys to Set_DataSection,
        /// two keys each.
        /// </summary>
        internal BeamToColumnJoint2(string aItemName, string aName, CMessages aMessages)
            : base(aItemName, aName, aMessages)
        {
            heff_plate = new Dictionary<int, double>();
            compCpnt_Top = new Dictionary<int, CSlabReinforcement_Cpnt>();
            compCpnt_Bot = new Dictionary<int, CSlabReinforcement_Cpnt>();
            M_Design = new Dictionary<int, double>();

            checkResults = new Dictionary<int, CCheckRes>();
            checkResults_a_w = new Dictionary<int, CCheckRes>();
            checkResults_t2 = new Dictionary<int, CCheckRes>();
            N_Rd_c = new Dictionary<int, double>();
            F_Slab = new Dictionary<int, double>();
            M_Rd = new Dictionary<int, double>();
            k13 = new Dictionary<int, double>();
            F_Rd = new Dictionary<int, double>();
            S_j_ini = new Dictionary<int, double>();
            S_j = new Dictionary<int, double>();

            FComponent_Column_FD_Rd = new Dictionary<int, double>();

            this.Add_DataSection(ResourceLoader.arr(730), CCalculation.EAction.DoPrepare);
            this.Add_DataSection(ResourceLoader.arr(29840), CCalculation.EAction.DoPrepare);
            this.Add_DataSection(ResourceLoader.arr(42976), CCalculation.EAction.DoPrepare);
            this.Add_DataSection(ResourceLoader.arr(13926), CCalculation.EAction.DoPrepare);
        }

        /// <summary>
        /// The contact plate welded to the column (b is its thickness, h its width; h_cp its
        /// height), the compression zone on the column (length and width), the plate's length and
        /// width in it and its radius r_0.
        /// </summary>
        internal void SetContactPlate(CRect_Section aContactPlate, double h_cp, double aCompLength, double aCompWidth,
            double aPlateLength, double aPlateWidth, double r_0)
        {
            // Mapping as coded: the plate's h goes to contPlate_a and its b to contPlate_k8, while
            // contPlate_r3 and Lnb_Plate both take its f_y and Lmin takes its f_u.
            plateColumnFlangeContFillet = aContactPlate;
            contPlate_a = aContactPlate.h;
            contPlate_egBelow = h_cp;
            contPlate_k8 = aContactPlate.b;
            contPlate_r3 = aContactPlate.f_y;
            Lnb_Plate = aContactPlate.f_y;
            Lmin = aContactPlate.f_u;
            // Stored as given. A_Comp in DoCalculate stays positive only while Lnb_CompBot_atLeft
            // exceeds Lnb_Plate_atLeft.
            Lnb_CompBot_atLeft = aCompLength;
            Lnb_CompBot_atRight = aCompWidth;
            Lnb_Plate_atLeft = aPlateLength;
            Lnb_Plate_atRight = aPlateWidth;
            r_Plate_0 = r_0;
            // Sets the first two of the constructor's data sections; SetPlateThicknesses sets the
            // other two.
            this.Set_DataSection(ResourceLoader.arr(730));
            this.Set_DataSection(ResourceLoader.arr(29840));
        }

        /// <summary>
        /// The thicknesses of the welded plates at hand and required (t2 at the column, t3 in
        /// bearing) and the lever arm of the plate's effective height.
        /// </summary>
        internal void SetPlateThicknesses(double t2_Additional, double t2_Avail, double t2_Req, double t3_Bear, double t3_Avail, double t3_Req, double Z_heff_Plate)
        {
            // Values are stored without validation. They must be set before DoPrepare, which hands
            // t3_Req and t2_Req to the contact-plate component.
            this.t2_Additional = t2_Additional;
            this.t2_Avail = t2_Avail;
            this.t2_Req = t2_Req;
            this.t3_Bear = t3_Bear;
            this.t3_Avail = t3_Avail;
            this.t3_Req = t3_Req;
            this.Z_heff_Plate = Z_heff_Plate;
            this.Set_DataSection(ResourceLoader.arr(42976));
            this.Set_DataSection(ResourceLoader.arr(13926));
        }

        #region Overrides

        /// <summary>
        /// Builds the list in report order: the beam, then the top slab components in dictionary
        /// order, then the bottom ones, then the contact plate. Before DoPrepare, beamCpnt and
        /// contPlateCpnt are null and go into the array as null entries.
        /// </summary>
        protected override CComponent[] GetAllComponents()
        {
            List<CComponent> lRes = new List<CComponent>();
            lRes.Add(beamCpnt as CComponent);

            foreach (KeyValuePair<int, CSlabReinforcement_Cpnt> lkvp in compCpnt_Top)
            {
                lRes.Add(lkvp.Value as CComponent);
            }

            foreach (KeyValuePair<int, CSlabReinforcement_Cpnt> lkvp in compCpnt_Bot)
            {
                lRes.Add(lkvp.Value as CComponent);
            }

            lRes.Add(contPlateCpnt as CComponent);

            return lRes.ToArray();
        }

        protected override void DoPrepare()
        {
            base.DoPrepare();

            // Both sections are required. The beam component is calculated here so that
            // DoCalculate can read its DesignResistance.
            if (BeamSection != null && ColumnSection != null)
            {
                beamCpnt = new CBeamFlangeAndWebInCompression_Cpnt(ResourceLoader.arr(1611), "", fLog);
                beamCpnt.SetData_Beam_IH(BeamSection, 0);
                beamCpnt.SetData_SafetyFactors(fGamma_M0);
                beamCpnt.Calculate();

                // Receives the column flags, stiffener width b_st and joint configuration, then
                // the contact-plate inputs and t3_Req, r_Plate_0 and t2_Req. Both setters must
                // therefore have run before DoPrepare.
                contPlateCpnt = new CContactPlateInCompression_Cpnt(ResourceLoader.arr(29874), "", fLog);
                contPlateCpnt.SetData_SuppMember_IH(ColumnSection, IsEncased, IsBottomStiff, b_st, JointConfig);
                contPlateCpnt.SetData_Beam_IH(BeamSection);
                contPlateCpnt.SetData_ContactPlate(contPlate_a, contPlate_egBelow, contPlate_k8, contPlate_r3);
                contPlateCpnt.SetData_SafetyFactors(fGamma_M0);
                contPlateCpnt.SetData_For_BR_EP_Conn(t3_Req, r_Plate_0, t2_Req);
            }
            else
            {
                // Should never happen
                throw new CException(ResourceLoader.arr(1618));
            }
        }


        /// <summary>
        /// Adds no checks of its own beyond the base class.
        /// </summary>
        protected override void DoDataCheck()
        {
            base.DoDataCheck();
        }

        /// <summary>
        /// Runs once per load case index aLc and needs beamCpnt and contPlateCpnt from DoPrepare.
        /// Every per-case dictionary is filled with Add, so a second call for the same aLc on one
        /// instance throws ArgumentException.
        /// </summary>
        protected override void DoCalculate(int aLc)
        {
            // Elastic modulus
            double aE = 2.1e11;

            // Beam height less half the flange thickness, plus slab depth and haunch, less a_cs.
            // Example: h_b = 0.30, t_f_b = 0.010, SlabDepth = 0.12, no haunch, a_cs = 0.03 gives z
            // = 0.30 - 0.005 + 0.12 - 0.03 = 0.385.
            z = h_b - 0.5 * t_f_b + SlabDepth + SlabHaunchHeight - a_cs;

            // The compression area is the right length times the left compression length less the
            // left plate length. Scaling by Lnb_Plate / fGamma_M0 gives the area resistance.
            A_Comp = Lnb_CompBot_atRight * (Lnb_CompBot_atLeft - Lnb_Plate_atLeft);
            // Example: A_Comp = 0.2 * (0.3 - 0.1) = 0.04; with Lnb_Plate = 235e6 and fGamma_M0 =
            // 1.0 this gives F_Area_Rd = 9.4e6.
            F_Area_Rd = A_Comp * Lnb_Plate / fGamma_M0;
            // Bearing uses the right compression length times the right plate length instead of
            // the reduced area, at the same strength Lnb_Plate.
            F_Bear_Rd = Lnb_CompBot_atRight * Lnb_Plate_atRight * Lnb_Plate / fGamma_M0;
            // The left compression length less the plate length, the radius r_Plate_0, the beam
            // flange thickness and the root radius r_b. Example: 0.3 - 0.1 - 0.015 - 0.010 - 0.015
            // = 0.16.
            L_Shear = Lnb_CompBot_atLeft - Lnb_Plate_atLeft - r_Plate_0 - t_f_b - r_b;
            // Web shear resistance, with the yield strength divided by sqrt(3). Example: L_Shear =
            // 0.16, t_w_b = 0.007, f_y_w_b = 235e6 and fGamma_M0 = 1.0 give about 1.52e5.
            F_Shear_Rd = L_Shear * t_w_b * f_y_w_b / (Math.Sqrt(3) * fGamma_M0);
            // The smallest of the three column-side resistances governs.
            FComponent_Column_FD_Rd.Add(aLc, CMathHelper.MinValue(F_Area_Rd, F_Bear_Rd, F_Shear_Rd));

            F_BeamFlange_Rd = beamCpnt.DesignResistance;

            // A new slab component for each load case. It is stored before it is calculated, so
            // GetAllComponents and the output find it under the same key.
            CSlabReinforcement_Cpnt lSlabCpnt = new CSlabReinforcement_Cpnt(ResourceLoader.arr(1759), "", fLog);
            compCpnt_Top.Add(aLc, lSlabCpnt);
            // Passes the case's Beta, the design moments on this side and the other side, the
            // double-sided flag and the joint configuration.
            lSlabCpnt.SetData_General(Beta(aLc), IsDoubleSided, JointConfig, M_Ed(aLc), M_Ed_other(aLc), false);
            lSlabCpnt.SetData_SupportingMember(ColumnSection);
            lSlabCpnt.SetData_Beam(BeamSection);
            // Both depths add SlabSection.h - a_cs, the first to half the beam height and the
            // second to the beam height less half the flange. Example: h_b = 0.30, t_f_b = 0.010,
            // SlabSection.h = 0.12, a_cs = 0.03 gives 0.24 and 0.385.
            lSlabCpnt.SetData_Slab(SlabSection, double.NaN, h_b / 2 + SlabSection.h - a_cs, h_b - t_f_b / 2 + SlabSection.h - a_cs);
            lSlabCpnt.SetData_SafetyFactors(fGamma_c, fGamma_s);
            lSlabCpnt.Calculate();
            // This case's F_SRT_Rd and k_13 feed F_Rd and S_j_ini below.
            F_Slab.Add(aLc, lSlabCpnt.F_SRT_Rd);
            k13.Add(aLc, lSlabCpnt.k_13);

            F_ContPlate_Rd = contPlateCpnt.F_CPC_Rd;
            // N_Rd_c is the weaker of the beam flange and the contact plate. F_Rd then also caps
            // it by the slab reinforcement, so the weakest of the three sets M_Rd.
            N_Rd_c.Add(aLc, CMathHelper.MinValue(F_BeamFlange_Rd, F_ContPlate_Rd));
            F_Rd.Add(aLc, Math.Min(F_Slab[aLc], N_Rd_c[aLc]));

            // Design resistance and stiffness of the joint
            M_Rd.Add(aLc, F_Rd[aLc] * z);
            // Dividing by 1 / k13 equals multiplying by k13, so S_j_ini = E z² k13. Example: z =
            // 0.385 and k13 = 0.005 give 2.1e11 * 0.148225 * 0.005 ≈ 1.56e8.
            S_j_ini.Add(aLc, aE * z * z / (1 / k13[aLc]));
            double lEta = 2;
            // The secant stiffness is the initial stiffness divided by the fixed factor lEta = 2.
            S_j.Add(aLc, S_j_ini[aLc] / lEta);

            // Weld strengths take the smaller yield strength (index 0) and the smaller ultimate
            // strength (index 1) of the two parts joined. For the contact plate and the beam
            // flange, the plate's values are Lnb_Plate and Lmin.
            r_Column_0 = Math.Min(f_y_w_c, f_y_w_b);
            r_Column_1 = Math.Min(f_u_w_c, f_u_w_b);
            r_ContPlate_0 = Math.Min(f_y_w_b, Lnb_Plate);
            r_ContPlate_1 = Math.Min(f_u_w_b, Lmin);
            r_Beam_0 = Math.Min(f_y_f_b, Lnb_Plate);
            r_Beam_1 = Math.Min(f_u_f_b, Lmin);

            // The column weld takes the beam steel grade only when the column limit came from
            // f_u_w_b rather than f_u_w_c. The Plate and Beam correlation factors
            // below use the same comparison-based selection.
            ESteelgradeFromEC3 lSteelgrade = (r_Column_1 != f_u_w_c) ? BeamSection.Steelgrade : ColumnSection.Steelgrade;
            beta_w_Column = EN1993_1_8.beta_w(lSteelgrade, fNA);
            // Unlike the column case, these test equality with the beam value, so a tie picks the
            // beam grade. plateColumnFlangeContFillet is dereferenced only when the plate's value
            // governs.
            beta_w_Plate = EN1993_1_8.beta_w(r_ContPlate_1 == f_u_w_b ? BeamSection.Steelgrade : plateColumnFlangeContFillet.Steelgrade, fNA);
            beta_w_Beam = EN1993_1_8.beta_w(r_Beam_1 == f_u_f_b ? BeamSection.Steelgrade : plateColumnFlangeContFillet.Steelgrade, fNA);

            // M_Design for the case comes from that case's M_Rd, passed as the single value to
            // CMathHelper.MaxValue.
            M_Design.Add(aLc, CMathHelper.MaxValue(M_Rd[aLc]));

            // Full-strength flange throat, using the beam correlation factor and t_f_b.
            a_w_attFD_flange = EN1993_1_8.a_FullStrength_DoubleFillet_Directional(beta_w_Beam, r_Beam_0, r_Beam_1, fGamma_M0, fGamma_M2, t_f_b);
            // The second term is the throat needed for M_Design. The moment is divided by r_Beam_1
            // / sqrt(2) / (beta_w_Beam * fGamma_M2), times the weld length 2 b_b - t_w_b - 2 r_b,
            // times the arm h_b - t_f_b. The smaller of the full-strength throat and this
            // demand-based throat is kept.
            heff_plate.Add(aLc, Math.Min(a_w_attFD_flange,
                M_Design[aLc] / (r_Beam_1 / Math.Sqrt(2) / (beta_w_Beam * fGamma_M2) * (2 * b_b - t_w_b - 2 * r_b) * (h_b - t_f_b))));
            // The web and contact-plate throats both use t_w_b as the connected thickness but
            // differ in correlation factor and strengths.
            a_w_attFD_web = EN1993_1_8.a_FullStrength_DoubleFillet_Directional(beta_w_Column, r_Column_0, r_Column_1, fGamma_M0, fGamma_M2, t_w_b);
            a_w_attFD_contPlate = EN1993_1_8.a_FullStrength_DoubleFillet_Directional(beta_w_Plate, r_ContPlate_0, r_ContPlate_1, fGamma_M0, fGamma_M2, t_w_b);


            #region Code for the MINUMUM reqs
            // Only national annex C imposes minimum throats; under any other annex the computed
            // values stand.
            if (fNA == RALDATIA.Eurocode.EN1993_1_1.NationalAnnexes.ENationalAnnex.C)
            {
                // The lower limit is the square root of the thickness in mm, less 0.5 mm,
                // converted back to metres. Example: for a 16 mm flange, sqrt(16) - 0.5 = 3.5 mm.
                double lt_limit1 = (Math.Sqrt(t_f_b * 1000) - 0.5) / 1000;
                // A throat below the limit adds an Info message and is raised to the limit, so the
                // check below compares t2_Req with the raised value.
                if (heff_plate[aLc] < lt_limit1)
                {
                    fMessages.AddMsg(new CDataMsg(EMsgType.Info, EDataMsgOrigin.Components, null, null,
                        CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(1853)),
                        CUnts.GetFormattedValuePlusUnit(EUnit.Length_mm, heff_plate[aLc]), CUnts.GetFormattedValuePlusUnit(EUnit.Length_mm, lt_limit1), CLng.TranslateString(CLng.EDest.ProgramSettingLib, string.Concat(ResourceLoader.arr(1898), fNA))));
                    heff_plate[aLc] = lt_limit1;
                }
                // The web and contact-plate throats share one limit because both were sized on
                // t_w_b.
                double lt_limit2 = (Math.Sqrt(t_w_b * 1000) - 0.5) / 1000;
                if (a_w_attFD_web < lt_limit2)
                {
                    fMessages.AddMsg(new CDataMsg(EMsgType.Info, EDataMsgOrigin.Components, null, null,
                        CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(1853)),
                        CUnts.GetFormattedValuePlusUnit(EUnit.Length_mm, a_w_attFD_web), CUnts.GetFormattedValuePlusUnit(EUnit.Length_mm, lt_limit2), CLng.TranslateString(CLng.EDest.ProgramSettingLib, string.Concat(ResourceLoader.arr(1898), fNA))));
                    a_w_attFD_web = lt_limit2;
                }
                if (a_w_attFD_contPlate < lt_limit2)
                {
                    fMessages.AddMsg(new CDataMsg(EMsgType.Info, EDataMsgOrigin.Components, null, null,
                        CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(1853)),
                        CUnts.GetFormattedValuePlusUnit(EUnit.Length_mm, a_w_attFD_contPlate), CUnts.GetFormattedValuePlusUnit(EUnit.Length_mm, lt_limit2), CLng.TranslateString(CLng.EDest.ProgramSettingLib, string.Concat(ResourceLoader.arr(1898), fNA))));
                    a_w_attFD_contPlate = lt_limit2;
                }
            }

            #endregion

            // Fails when t2_Req is smaller than heff_plate. A failure adds an Error message that
            // gives the load case as aLc + 1 and the throat value.
            checkResults.Add(aLc, new CCheckRes(ResourceLoader.arr(14889), "", ResourceLoader.arr(42991), t2_Req >= heff_plate[aLc], CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(42112)), "", ""));
            if (!checkResults[aLc].Passed)
            {
                fMessages.AddMsg(new CDataMsg(EMsgType.Error, EDataMsgOrigin.Checks, null, null,
                    CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(42472)),
                    string.Concat(ResourceLoader.arr(2021), aLc + 1, ResourceLoader.arr(2030)), CUnts.GetFormattedValuePlusUnit(EUnit.Length_mm, heff_plate[aLc])));
            }

            // Passes only when t2_Additional covers the web throat, including any national-annex
            // raise.
            checkResults_a_w.Add(aLc, new CCheckRes(ResourceLoader.arr(14900), "", ResourceLoader.arr(43066), t2_Additional >= a_w_attFD_web, CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(42236)), "", ""));
            if (!checkResults_a_w[aLc].Passed)
            {
                fMessages.AddMsg(new CDataMsg(EMsgType.Error, EDataMsgOrigin.Checks, null, null,
                    CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(42644)),
                    string.Concat(ResourceLoader.arr(2021), aLc + 1, ResourceLoader.arr(2030)), CUnts.GetFormattedValuePlusUnit(EUnit.Length_mm, a_w_attFD_web)));
            }

            // Passes only when t2_Avail covers the contact-plate throat, including any
            // national-annex raise.
            checkResults_t2.Add(aLc, new CCheckRes(ResourceLoader.arr(43145), "", ResourceLoader.arr(43156), t2_Avail >= a_w_attFD_contPlate, CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(42354)), "", ""));
            if (!checkResults_t2[aLc].Passed)
            {
                fMessages.AddMsg(new CDataMsg(EMsgType.Error, EDataMsgOrigin.Checks, null, null,
                    CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(42810)),
                    string.Concat(ResourceLoader.arr(2021), aLc + 1, ResourceLoader.arr(2030)), CUnts.GetFormattedValuePlusUnit(EUnit.Length_mm, a_w_attFD_contPlate)));
            }

            // Hands this case's initial stiffness to the base class, with NaN as the second value.
            Set_S_j_ini(aLc, S_j_ini[aLc], double.NaN);

            CCalcRess lResults = new CCalcRess(fLog, fMessages);
            lResults.SetActGroup(ResourceLoader.arr(2115));

            // M_Rd is reported only for final-state cases. FComponent_Column_FD_Rd was added above
            // for every case, so it is always reported.
            if (Lcs[aLc].IsFinalState)
            {
                if (M_Rd.ContainsKey(aLc))
                {
                    lResults.AddResult(new CDoubleRes(ResourceLoader.arr(2124), ResourceLoader.arr(29938), M_Rd[aLc], CUnts.GetUnit(EUnit.Moment_kNm), "", "", ""));
                }
            }

            if (FComponent_Column_FD_Rd.ContainsKey(aLc))
            {
                lResults.AddResult(new CDoubleRes(ResourceLoader.arr(14911), ResourceLoader.arr(2794), FComponent_Column_FD_Rd[aLc], CUnts.GetUnit(EUnit.Force_kN), "", "", ""));
            }

            // MainResults also uses Add, so it accepts each case only once.
            MainResults.Add(aLc, lResults);
        }

        #endregion

        /// <summary>
        /// Summary and Intermediate both call the base output first, while Results calls it last, so
        /// the report order depends on the section.
        /// </summary>
        protected override void DoOutput(IDocumentOutput aOutput, EOutputSection aOutputSection)
        {
            // Tabs are set before any section writes, including the base class output.
            aOutput.SetTabs(OutputHelper.Tabs_100_115_120);

            // Any section other than Summary, Intermediate and Results writes nothing beyond the
            // tab setting.
            if (aOutputSection == EOutputSection.Summary)
            {
                base.DoOutput(aOutput, aOutputSection);

                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(39844)));
                // Lists the bearing plate thicknesses and Z_heff_Plate, then the contact-plate
                // component's own summary. contPlateCpnt is read here, so DoPrepare must have run.
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(16989), t3_Avail, CUnts.GetUnit(EUnit.Length_mm), ResourceLoader.arr(39899), string.Empty));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(43235), t3_Bear, CUnts.GetUnit(EUnit.Length_mm), ResourceLoader.arr(39966), string.Empty));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17043), t3_Req, CUnts.GetUnit(EUnit.Length_mm), ResourceLoader.arr(40031), string.Empty));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(4920), Z_heff_Plate, CUnts.GetUnit(EUnit.Length), ResourceLoader.arr(40104), string.Empty));
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(41382)));
                contPlateCpnt.Output(aOutput, EOutputSection.Summary);
            }
            else if (aOutputSection == EOutputSection.Intermediate)
            {
                base.DoOutput(aOutput, aOutputSection);
            }
            else if (aOutputSection == EOutputSection.Results)
            {
                if (AnyFinalLoadPositive)
                {
                    // The final-state component details are left out only for the embedded pocket-slab
                    // configuration when it is single-sided.
                    if (JointConfig != EJointConfig2.CJC_Pocket_Slab_embedded || !IsSingleSided)
                    {
                        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(3045))); aOutput.IncHeadingLevel();
                        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(3094)));
                        beamCpnt.Output(aOutput, EOutputSection.All);

                        // Top slab components are printed only for final-state cases, each headed
                        // with the one-based case number and the case name.
                        foreach (var item in compCpnt_Top)
                        {
                            if (Lcs[item.Key].IsFinalState)
                            {
                                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(3169)) + ResourceLoader.arr(3220) + (item.Key + 1) + ResourceLoader.arr(3233) + Lcs[item.Key].Name);
                                compCpnt_Top[item.Key].Output(aOutput, EOutputSection.All);
                            }
                        }

                        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(43262)));
                        contPlateCpnt.Output(aOutput, EOutputSection.All);
                        aOutput.DecHeadingLevel();
                    }
                }

                ITable lTableMRd;

                // Moment resistance output appears only when a positive load exists;
                // construction-stage cases get fixed text instead of numbers.
                if (HasPositiveLoad)
                {
                    aOutput.AddHeading(CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(3238)));
                    aOutput.IncHeadingLevel();
                    if (AnyConstructionLoadPositive)
                    {
                        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(3482)));
                        aOutput.AddText(CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(30034)));
                    }
                    if (AnyFinalLoadPositive)
                    {
                        // Only the standard configuration or a double-sided joint gets a numeric
                        // table per final-state case; otherwise a heading with fixed text replaces
                        // it. Each table reads N_Rd_c, F_Slab, compCpnt_Top and the other per-case
                        // entries by key, so DoCalculate must have run for that case.
                        if (JointConfig == EJointConfig2.CJC_Standard || IsDoubleSided)
                        {
                            foreach (int lLc in Lcs.Keys)
                            {
                                if (Lcs[lLc].IsFinalState)
                                {
                                    aOutput.AddHeading(ResourceLoader.arr(3694) + (lLc + 1) + ResourceLoader.arr(3233) + Lcs[lLc].Name);
                                    lTableMRd = aOutput.AddTable(6, CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(3533)));
                                    lTableMRd.SetWrapTypes(WrapType.NoWrap, WrapType.NoWrap, WrapType.NoWrap, WrapType.Wrap, WrapType.NoWrap);
                                    lTableMRd.AddRow("", CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(3852)), ResourceLoader.arr(3915), CUnts.GetFormattedValuePlusUnit(EUnit.Force_kN, F_BeamFlange_Rd), ResourceLoader.arr(3952), CUnts.GetFormattedValuePlusUnit(EUnit.Length_mm, beamCpnt.StiffnessCoefficient));
                                    // The contact-plate row shows an infinite stiffness
                                    // coefficient, passed through CUnts formatting.
                                    lTableMRd.AddRow("", CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(41561)), ResourceLoader.arr(30087), CUnts.GetFormattedValuePlusUnit(EUnit.Force_kN, F_ContPlate_Rd), ResourceLoader.arr(43351), CUnts.GetFormattedValuePlusUnit(EUnit.Length_mm, double.PositiveInfinity));
                                    lTableMRd.AddRow("", CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(3979)), ResourceLoader.arr(4038), CUnts.GetFormattedValuePlusUnit(EUnit.Force_kN, N_Rd_c[lLc]));
                                    lTableMRd.AddRow();
                                    lTableMRd.AddRow(CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(15672)), CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(3169)), ResourceLoader.arr(4080), CUnts.GetFormattedValuePlusUnit(EUnit.Force_kN, F_Slab[lLc]), ResourceLoader.arr(4117), CUnts.GetFormattedValuePlusUnit(EUnit.Length_mm, compCpnt_Top[lLc].k_13));
                                    lTableMRd.AddRow("", CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(4146)), ResourceLoader.arr(4197), CUnts.GetFormattedValuePlusUnit(EUnit.Force_kN, F_Rd[lLc]));
                                    lTableMRd.AddRow("", CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(4234)), ResourceLoader.arr(4532), CUnts.GetFormattedValuePlusUnit(EUnit.Length_mm, z));
                                    lTableMRd.AddRow();
                                    lTableMRd.AddRow("", "", ResourceLoader.arr(3665), CUnts.GetFormattedValuePlusUnit(EUnit.Moment_kNm, M_Rd[lLc]), ResourceLoader.arr(4535), CUnts.GetFormattedValuePlusUnit(EUnit.RotationalStiffness_kNm_rad, S_j_ini[lLc]));
                                    // Pairs two thirds of M_Rd with the secant stiffness S_j,
                                    // beneath the row pairing M_Rd with S_j_ini.
                                    lTableMRd.AddRow("", "", ResourceLoader.arr(4570), CUnts.GetFormattedValuePlusUnit(EUnit.Moment_kNm, 2.0 / 3.0 * M_Rd[lLc]), ResourceLoader.arr(4603), CUnts.GetFormattedValuePlusUnit(EUnit.RotationalStiffness_kNm_rad, S_j[lLc]));
                                }
                            }
                        }
                        else
                        {
                            aOutput.AddHeading(CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(30184)));
                            aOutput.AddText(CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(30034)));
                        }
                    }
                    aOutput.DecHeadingLevel();
                }

                if (HasNegativeLoad)
                {
                    // Negative loads get only a heading and fixed text.
                    aOutput.AddHeading(CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(4630)));
                    aOutput.AddText(CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(30221)));
                }

                // Welding results

                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(41170)));
                // Weld inputs and results follow. The throats printed are the values after any
                // national-annex raise.
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(43354), t2_Additional, CUnts.GetUnit(EUnit.Length_mm), ResourceLoader.arr(33685), string.Empty));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(43385), t2_Avail, CUnts.GetUnit(EUnit.Length_mm), ResourceLoader.arr(33685), string.Empty));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(43416), t2_Req, CUnts.GetUnit(EUnit.Length_mm), ResourceLoader.arr(33685), string.Empty));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(43447), r_Column_0, CUnts.GetUnit(EUnit.Length), ResourceLoader.arr(4947), string.Empty));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(43478), r_Column_1, CUnts.GetUnit(EUnit.Length), ResourceLoader.arr(5017), string.Empty));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(43509), r_ContPlate_0, CUnts.GetUnit(EUnit.Length), ResourceLoader.arr(4947), string.Empty));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(43540), r_ContPlate_1, CUnts.GetUnit(EUnit.Length), ResourceLoader.arr(5017), string.Empty));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(43571), r_Beam_0, CUnts.GetUnit(EUnit.Length), ResourceLoader.arr(4947), string.Empty));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(43602), r_Beam_1, CUnts.GetUnit(EUnit.Length), ResourceLoader.arr(5017), string.Empty));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(5066), a_w_attFD_flange, CUnts.GetUnit(EUnit.Length_mm), ResourceLoader.arr(40870), ResourceLoader.arr(5119)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(43633), a_w_attFD_web, CUnts.GetUnit(EUnit.Length_mm), ResourceLoader.arr(40953), ResourceLoader.arr(5119)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(43690), a_w_attFD_contPlate, CUnts.GetUnit(EUnit.Length_mm), ResourceLoader.arr(41032), ResourceLoader.arr(5119)));

                #region TABLE&MSG

                lTableMRd = aOutput.AddTable(8, CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(41219)));
                lTableMRd.SetWrapTypes(WrapType.NoWrap, WrapType.NoWrap, WrapType.NoWrap, WrapType.Wrap, WrapType.NoWrap, WrapType.Wrap, WrapType.NoWrap);
                lTableMRd.HeaderRowCount = 1;
                lTableMRd.AddRow(ResourceLoader.arr(5187), ResourceLoader.arr(16913), ResourceLoader.arr(5235),
                    CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(41286)),
                    ResourceLoader.arr(43747), CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(41337)) + ResourceLoader.arr(43786),
                    ResourceLoader.arr(43795), CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(41337)) + ResourceLoader.arr(43834));

                // Writes one row per load case, and only when all three check dictionaries hold
                // that case; any other case is skipped. Each row shows the one-based case number,
                // M_Design, and each throat with its pass or fail marker.
                foreach (var item in Lcs.Keys)
                {
                    if (checkResults.ContainsKey(item))
                    {
                        if (checkResults_a_w.ContainsKey(item))
                        {
                            if (checkResults_t2.ContainsKey(item))
                            {
                                lTableMRd.AddRow((item + 1), CUnts.GetFormattedValuePlusUnit(EUnit.Moment_kNm, M_Design[item]),
                              CUnts.GetFormattedValuePlusUnit(EUnit.Length_mm, heff_plate[item]),
                              checkResults[item].Passed ? ResourceLoader.arr(5498) + CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(5533)) + ResourceLoader.arr(5473) : ResourceLoader.arr(5389) + CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(5420)) + ResourceLoader.arr(5473),
                              CUnts.GetFormattedValuePlusUnit(EUnit.Length_mm, a_w_attFD_web),
                              checkResults_a_w[item].Passed ? ResourceLoader.arr(5498) + CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(5533)) + ResourceLoader.arr(5473) : ResourceLoader.arr(5389) + CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(5420)) + ResourceLoader.arr(5473),
                              CUnts.GetFormattedValuePlusUnit(EUnit.Length_mm, a_w_attFD_contPlate),
                              checkResults_t2[item].Passed ? ResourceLoader.arr(5498) + CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(5533)) + ResourceLoader.arr(5473) : ResourceLoader.arr(5389) + CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(5420)) + ResourceLoader.arr(5473));
                            }
                        }
                    }
                }

                #endregion

                // Column-side detail: the area, bearing and shear resistances, none of which vary
                // by load case.
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(5586))); aOutput.IncHeadingLevel();
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(41650)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(43843), A_Comp, CUnts.GetUnit(EUnit.Area_mm2), ResourceLoader.arr(40583), string.Empty));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(31733), F_Area_Rd, CUnts.GetUnit(EUnit.Force_kN), ResourceLoader.arr(5705), string.Empty)).SetBold(true);
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(41776)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(31766), F_Bear_Rd, CUnts.GetUnit(EUnit.Force_kN), ResourceLoader.arr(5705), ResourceLoader.arr(43876))).SetBold(true);
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(41445)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(44016), L_Shear, CUnts.GetUnit(EUnit.Length_mm), ResourceLoader.arr(40711), string.Empty));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(31799), F_Shear_Rd, CUnts.GetUnit(EUnit.Force_kN), ResourceLoader.arr(5705), ResourceLoader.arr(18977))).SetBold(true);
                aOutput.DecHeadingLevel();
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(17997)));
                // The governing value is read for the first key of Lcs, so that case must have
                // been calculated.
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(14930), FComponent_Column_FD_Rd[Lcs.Keys[0]], CUnts.GetUnit(EUnit.Force_kN), ResourceLoader.arr(5705), string.Empty));
                ITable lTableSummary = aOutput.AddTable(3, CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(20264)));
                lTableSummary.AddRow(CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(41650)), ResourceLoader.arr(31733), CUnts.GetFormattedValuePlusUnit(EUnit.Force_kN, F_Area_Rd));
                lTableSummary.AddRow(CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(41776)), ResourceLoader.arr(31766), CUnts.GetFormattedValuePlusUnit(EUnit.Force_kN, F_Bear_Rd));
                lTableSummary.AddRow(CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(41445)), ResourceLoader.arr(31799), CUnts.GetFormattedValuePlusUnit(EUnit.Force_kN, F_Shear_Rd));
                lTableSummary.AddRow();
                lTableSummary.AddRow(CLng.TranslateString(CLng.EDest.ProgramLib, ResourceLoader.arr(5779)), ResourceLoader.arr(2794), CUnts.GetFormattedValuePlusUnit(EUnit.Force_kN, FComponent_Column_FD_Rd[Lcs.Keys[0]]));

                // The base class Results output comes after all joint-specific content.
                base.DoOutput(aOutput, EOutputSection.Results);
            }
        }
    }
}
