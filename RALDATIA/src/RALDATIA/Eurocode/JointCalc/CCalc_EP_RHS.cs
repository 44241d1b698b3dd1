/*
 * Checks one load case of a bolted joint between two end plates, one per member, and derives its
 * tension, compression, moment and shear resistances and its rotational stiffness. The
 * bolt-in-tension component comes first, because its F_t_Rd and bolt length L_b feed every T-stub
 * built later. Each plate has three sets of T-stubs: top stubs (four-sided layouts only), side
 * stubs, and tension rows. For every stub the weaker plate governs. The tension rows are then
 * loaded one by one in order, each limited by what earlier rows already used, and the row forces
 * give the moment resistance and equivalent lever arm. Results are stored in per-load-case
 * dictionaries and in a CCalcRess list that is added to MainResults.
 */
namespace RALDATIA.Eurocode.JointCalc
{
    using App.JointChecks;
    using RALDATIA.Eurocode.Components;
    using RALDATIA.Library.Calculation;
    using RALDATIA.Library.Helper;
    using RALDATIA.Library.Language;
    using RALDATIA.Library.Units;
    using System;
    using System.Collections.Generic;
    using CBoltRow = EN1993_App.CBoltRow;

    public partial class CCalc_EP_RHS : CCalc_FrameJoint
    {
        /// <summary>
        /// Runs the whole check for load case aLc. Several results go into dictionaries with Add,
        /// so calling this twice for the same aLc on one instance throws an ArgumentException.
        /// </summary>
        protected override void DoCalculate(int aLc)
        {
            // Both members take their flange yield strength from their own beam yield strength
            // before any component reads it.
            f_y_f_b = f_y_b;
            f_y_f_b__beam2 = f_y_b__beam2;

            // The grip length L_b spans both plate thicknesses, because one bolt passes through
            // both end plates. All later T-stubs reuse this component's F_t_Rd and L_b.
            bt_w = new CBoltsInTension_Cpnt(StringResources.Get(83872), "", fLog);
            var L_b = EN1993_1_8.L_b_Bolt(t_pl__beam2 + t_pl, k_head, m_nut, t_washer, n_washers);
            bt_w.SetData_General(Bolts.BoltClass, A_s, L_b, gamma_M2, 0);
            bt_w.Calculate();

            // In a four-sided layout the bottom stiffness factor is scaled by n_h/2. For example,
            // n_h = 4 doubles it; a two-sided layout keeps it equal to the top value.
            _kjtop = bt_w.BoltStiffnessFactor;
            _kjbottom = _kjtop;
            if (isFourSided) _kjbottom = _kjbottom * n_h / 2d;

            _F_tRd = bt_w.F_t_Rd;
            // Sums the bolt tension capacity over all bolts. For example, 8 bolts at 100 kN give
            // 800 kN.
            _BeamCapacitycalc = n_bolts * _F_tRd;

            // Four-sided layouts are treated as pivoting. The flag is passed to the tension-row
            // builder and loosens the cone-overlap factor for the row after the first.
            isPivot = isFourSided;

            _ResF_v = new CCalcRess(fLog, fMessages);
            // Per-bolt shear resistance. Every bolt-shear value below scales from this number.
            _F_vRd = EN1993_1_8.F_v_Rd(Bolts.BoltClass, A_b, A_s, Bolts.IsShearPlaneInThread, _ResF_v);

            // The array is indexed directly by load-case key, so the keys must run from 0 to Count
            // - 1.
            isTensionInJoint = new bool[LoadCaseSet.Keys.Count];
            foreach (var itm in LoadCaseSet.Keys)
            {
                // A load case counts as having tension only when the moment is positive and the
                // axial force is non-zero. A zero axial force, or a zero or negative moment,
                // leaves the flag false. The flag later chooses which shear results are reported.
                if (M_b_Ed(itm) > 0) if (N_b_Ed(itm) > 0 || N_b_Ed(itm) < 0) { isTensionInJoint[itm] = true; continue; }
                isTensionInJoint[itm] = false;
            }

            /// Weld
            if (JointConfig == EConfiguration.RHS_Beam) _Maxbetaw = CMathHelper.MaxValue(EN1993_1_8.beta_w(Beam_Section.Steelgrade, fNA), EN1993_1_8.beta_w(EndPlate_Section.Steelgrade, fNA), EN1993_1_8.beta_w(SuppMember_Section.Steelgrade, fNA));
            else _Maxbetaw = CMathHelper.MaxValue(EN1993_1_8.beta_w(Beam_Section.Steelgrade, fNA), EN1993_1_8.beta_w(EndPlate_Section.Steelgrade, fNA));

            // The second member's weld factor is the larger of its beam and end-plate grades. For
            // the RHS_Beam configuration the supporting member's grade is also included.
            if (JointConfig == EConfiguration.RHS_Beam) _Maxbetaw__beam2 = CMathHelper.MaxValue(EN1993_1_8.beta_w(Beam_Section__beam2.Steelgrade, fNA), EN1993_1_8.beta_w(EndPlate_Section__beam2.Steelgrade, fNA), EN1993_1_8.beta_w(SuppMember_Section.Steelgrade, fNA));
            else _Maxbetaw__beam2 = CMathHelper.MaxValue(EN1993_1_8.beta_w(Beam_Section__beam2.Steelgrade, fNA), EN1993_1_8.beta_w(EndPlate_Section__beam2.Steelgrade, fNA));

            /// Web weld
            MaxWidth = 2 * EN1993_1_8.a_FullStrength_DoubleFillet_Directional(_Maxbetaw, Math.Min(f_y_pl, f_y_b), Math.Min(f_u_pl, f_u_b), gamma_M0, gamma_M2, t_b);
            // Both values are twice the full-strength fillet size, computed with the weaker of
            // plate and member strengths. They cap the weld sizes used for the compression, shear
            // and required-weld results.
            MaxDepth = 2 * EN1993_1_8.a_FullStrength_DoubleFillet_Directional(_Maxbetaw__beam2, Math.Min(f_y_pl__beam2, f_y_b__beam2), Math.Min(f_u_pl__beam2, f_u_b__beam2), gamma_M0, gamma_M2, t_b__beam2);

            // Using the smaller edge distance of the two plates gives both plates' stubs the same,
            // more conservative edge. du equals dl and is the edge distance of the tension-row
            // stubs.
            var dl = Math.Min(e_v, e_v__beam2);
            var dr = Math.Min(e_h, e_h__beam2);
            var du = dl;

            /// Top Stub
            CBoltRow[] topBoltRows = new CBoltRow[n_h];
            // The top arrays are sized n_h in every layout, but only the four-sided branch fills
            // their entries.
            f_Top = new double[n_h];
            PlBending_Top = new CPlateInBending_Cpnt[n_h];
            PlBending_TopGroups = new List<CPlateInBending_Cpnt>[n_h];

            if (isFourSided)
            {
                // The horizontal geometry is passed first, with the final flag true, to build the
                // rows along the top edge. The side call below swaps the horizontal and vertical
                // arguments and passes false.
                Get_BoltRows(ref topBoltRows, isFourSided, dist_h, m_h, m_v, e_h, e_v, pitch0_h, p_h, true);

                // Produces, per bolt row, the effective-length inputs and left/right length lists
                // that CreateTStub_PlateBending needs for that row.
                EN1993_App.Calculate_Leffs(topBoltRows, out double[] e1_tens, out double[] e2_tens, out double[] e_tops,
                                                out List<double>[] LeftLef, out List<double>[] RightLef,
                                                out double[] Lef_gammas, out double[] Lef_m2s);

                for (int i = 0; i < n_h; i++)
                {
                    // Builds the first plate's T-stub for one top row. The out parameters are the
                    // single-row component and its list of group components; f_Top keeps the
                    // single-row resistance.
                    EN1993_App.CreateTStub_PlateBending(e1_tens[i], e2_tens[i], e_tops[i], LeftLef[i], RightLef[i], topBoltRows[i], dr, t_pl, f_y_pl, A_s, Bolts.d_w, bt_w.F_t_Rd, L_b, gamma_M0, e_min, out PlBending_Top[i], out PlBending_TopGroups[i], false, null);
                    f_Top[i] = PlBending_Top[i].F_PlB_Rd;
                }
            }

            /// Side Stub
            CBoltRow[] sideBoltRows = new CBoltRow[n_v];
            // The side rows are built in every layout, so two-sided joints still get side stubs.
            Get_BoltRows(ref sideBoltRows, isFourSided, dist_v, m_v, m_h, e_v, e_h, pitch0_v, p_v, false);

            EN1993_App.Calculate_Leffs(sideBoltRows, out double[] s1_tens, out double[] s2_tens, out double[] s_tops,
                                        out List<double>[] UpperLef, out List<double>[] LowerLef,
                                        out double[] s_gammas, out double[] s_m2s);

            f_Side = new double[n_v];
            PlBending_Side = new CPlateInBending_Cpnt[n_v];
            PlBending_SideGroups = new List<CPlateInBending_Cpnt>[n_v];

            for (int i = 0; i < n_v; i++)
            {
                // Side stubs use the vertical edge distance dl, whereas top stubs use dr.
                EN1993_App.CreateTStub_PlateBending(s1_tens[i], s2_tens[i], s_tops[i], UpperLef[i], LowerLef[i], sideBoltRows[i], dl, t_pl, f_y_pl, A_s, Bolts.d_w, bt_w.F_t_Rd, L_b, gamma_M0, e_min, out PlBending_Side[i], out PlBending_SideGroups[i], false, null);
                f_Side[i] = PlBending_Side[i].F_PlB_Rd;
            }

            /// Top Stub of the second plate
            CBoltRow[] topBoltRows__beam2 = new CBoltRow[n_h];
            // The second plate repeats the top-stub build with its own geometry, thickness and
            // yield strength. It shares the bolt data (A_s, d_w, F_t_Rd, L_b) and the pitch p_h
            // with the first plate.
            f_Top__beam2 = new double[n_h];
            PlBending_Top__beam2 = new CPlateInBending_Cpnt[n_h];
            PlBending_TopGroups__beam2 = new List<CPlateInBending_Cpnt>[n_h];

            if (isFourSided)
            {
                // The pitch p_h is shared; only the distances and pitch0 come from the second
                // plate.
                Get_BoltRows(ref topBoltRows__beam2, isFourSided, dist_h__beam2, m_h__beam2, m_v__beam2, e_h__beam2, e_v__beam2, pitch0_h__beam2, p_h, true);

                EN1993_App.Calculate_Leffs(topBoltRows__beam2, out double[] t1_tens, out double[] t2_tens, out double[] t_tops,
                                           out List<double>[] LefLeft__beam2, out List<double>[] LefRight__beam2,
                                           out double[] t_gammas, out double[] t_m2s);

                for (int i = 0; i < n_h; i++)
                {
                    EN1993_App.CreateTStub_PlateBending(t1_tens[i], t2_tens[i], t_tops[i], LefLeft__beam2[i], LefRight__beam2[i], topBoltRows__beam2[i], dr, t_pl__beam2, f_y_pl__beam2, A_s, Bolts.d_w, bt_w.F_t_Rd, L_b, gamma_M0, e_min, out PlBending_Top__beam2[i], out PlBending_TopGroups__beam2[i], false, null);
                    f_Top__beam2[i] = PlBending_Top__beam2[i].F_PlB_Rd;
                }
            }

            /// Side Stub of the second plate
            CBoltRow[] sideBoltRows__beam2 = new CBoltRow[n_v];
            // The second plate's side rows use its own distances and the shared pitch p_v.
            Get_BoltRows(ref sideBoltRows__beam2, isFourSided, dist_v__beam2, m_v__beam2, m_h__beam2, e_v__beam2, e_h__beam2, pitch0_v__beam2, p_v, false);

            EN1993_App.Calculate_Leffs(sideBoltRows__beam2, out double[] u1_tens, out double[] u2_tens, out double[] u_tops,
                                       out List<double>[] LefUpper__beam2, out List<double>[] LefLower__beam2,
                                       out double[] u_gammas, out double[] u_m2s);

            f_Side__beam2 = new double[n_v];
            PlBending_Side__beam2 = new CPlateInBending_Cpnt[n_v];
            PlBending_SideGroups__beam2 = new List<CPlateInBending_Cpnt>[n_v];

            for (int i = 0; i < n_v; i++)
            {
                // The second plate's side stubs also use the shared edge distance dl.
                EN1993_App.CreateTStub_PlateBending(u1_tens[i], u2_tens[i], u_tops[i], LefUpper__beam2[i], LefLower__beam2[i], sideBoltRows__beam2[i], dl, t_pl__beam2, f_y_pl__beam2, A_s, Bolts.d_w, bt_w.F_t_Rd, L_b, gamma_M0, e_min, out PlBending_Side__beam2[i], out PlBending_SideGroups__beam2[i], false, null);
                f_Side__beam2[i] = PlBending_Side__beam2[i].F_PlB_Rd;
            }

            /// Results
            double _FT_SideStub = 0;
            double _FT_TopStub = 0;

            // One governing resistance and one failure mode per top row, filled below.
            _effstubs = new double[n_h];
            _TopFailureModes = new EFailureMode[n_h];

            // These two are declared outside the loops, so a row whose index matches no case keeps
            // the previous row's values.
            int _FM_Column = 0;
            bool _UseFirstPlate = false;
            for (int i = 0; i < n_h; i++)
            {
                // Takes the weakest of four: the first plate's single row, its first group, the
                // second plate's single row, and its first group. indxx gives the position of the
                // minimum. For example, values 120, 110, 130 and 140 give 110 with indxx = 1, so
                // the first plate's group mode is used.
                _effstubs[i] = CMathHelper.MinValue(out var indxx, f_Top[i], PlBending_TopGroups[i][0].F_PlB_Rd, f_Top__beam2[i], PlBending_TopGroups__beam2[i][0].F_PlB_Rd);
                _FT_TopStub += _effstubs[i];

                // Positions 0 and 1 belong to the first plate and 2 and 3 to the second; the
                // matching component supplies the T-stub mode number.
                switch (indxx)
                {
                    case 0: _FM_Column = PlBending_Top[i].Mode; _UseFirstPlate = true; break;
                    case 1: _FM_Column = PlBending_TopGroups[i][0].Mode; _UseFirstPlate = true; break;
                    case 2: _FM_Column = PlBending_Top__beam2[i].Mode; _UseFirstPlate = false; break;
                    case 3: _FM_Column = PlBending_TopGroups__beam2[i][0].Mode; _UseFirstPlate = false; break;
                    default: break;
                }

                // Mode 1 maps to BC or TFC and mode 2 to BC2 or TFC2, depending on the governing
                // plate. Mode 3 maps to BT for either plate; other modes leave the default enum
                // value.
                switch (_FM_Column)
                {
                    case 1:
                        _TopFailureModes[i] = ((_UseFirstPlate ? EFailureMode.BC : EFailureMode.TFC)); break;
                    case 2:
                        _TopFailureModes[i] = ((_UseFirstPlate ? EFailureMode.BC2 : EFailureMode.TFC2)); break;
                    case 3:
                        _TopFailureModes[i] = EFailureMode.BT; break;
                    default:
                        break;
                }
            }

            _effstubs_v = new double[n_v];
            _SideFailureModes = new EFailureMode[n_v];

            for (int i = 0; i < n_v; i++)
            {
                // Same four-way minimum for each side row, using the side stubs of both plates.
                _effstubs_v[i] = CMathHelper.MinValue(out var indxx, f_Side[i], PlBending_SideGroups[i][0].F_PlB_Rd, f_Side__beam2[i], PlBending_SideGroups__beam2[i][0].F_PlB_Rd);
                _FT_SideStub += _effstubs_v[i];

                switch (indxx)
                {
                    case 0: _FM_Column = PlBending_Side[i].Mode; _UseFirstPlate = true; break;
                    case 1: _FM_Column = PlBending_SideGroups[i][0].Mode; _UseFirstPlate = true; break;
                    case 2: _FM_Column = PlBending_Side__beam2[i].Mode; _UseFirstPlate = false; break;
                    case 3: _FM_Column = PlBending_SideGroups__beam2[i][0].Mode; _UseFirstPlate = false; break;
                    default: break;
                }

                // Side rows map mode numbers to failure modes the same way as top rows.
                switch (_FM_Column)
                {
                    case 1:
                        _SideFailureModes[i] = ((_UseFirstPlate ? EFailureMode.BC : EFailureMode.TFC)); break;
                    case 2:
                        _SideFailureModes[i] = ((_UseFirstPlate ? EFailureMode.BC2 : EFailureMode.TFC2)); break;
                    case 3:
                        _SideFailureModes[i] = EFailureMode.BT; break;
                    default:
                        break;
                }
            }

            // The dictionary is created on first use. The tension resistance counts the top-stub
            // total twice and the side total once; for example, top 200 kN and side 300 kN give
            // 700 kN.
            if (N_t_Rd == null) N_t_Rd = new Dictionary<int, double>();
            N_t_Rd.Add(aLc, _FT_TopStub * 2d + _FT_SideStub);

            // Weld length is the flat part of the four walls, with the corner radius removed at
            // both ends of each wall. For example, h = 200, b = 100 and r = 10 give 2·(180 + 80) =
            // 520.
            _SumWeldHole = 2d * ((h_b - 2d * r_o_b) + (b_b - 2d * r_o_b));
            // Fillet weld resistance: length × throat × ultimate strength / (√2 · beta_w ·
            // gamma_M2). The throat is the smaller of BeamWidth and the full-strength cap
            // MaxWidth, and the weaker of beam and plate ultimate strength is used.
            _WelCapacity = _SumWeldHole * Math.Min(MaxWidth, BeamWidth) * Math.Min(f_u_b, f_u_pl) / (Math.Sqrt(2) * _Maxbetaw * gamma_M2);

            _SumWeldHole__beam2 = 2d * ((h_b__beam2 - 2d * r_o_b__beam2) + (b_b__beam2 - 2d * r_o_b__beam2));
            // The second member's weld uses a__beam2 capped by MaxDepth, with its own perimeter,
            // strengths and weld factor.
            _WelCapacity__beam2 = _SumWeldHole__beam2 * Math.Min(a__beam2, MaxDepth) * Math.Min(f_u_b__beam2, f_u_pl__beam2) / (Math.Sqrt(2) * _Maxbetaw__beam2 * gamma_M2);

            if (CompressionLimits == null) CompressionLimits = new Dictionary<int, double>();
            // The compression limit for this load case is the weaker of the two welds.
            CompressionLimits.Add(aLc, CMathHelper.MinValue(_WelCapacity, _WelCapacity__beam2));

            /// Lever arms of the bolt rows
            _z = z_Rows;
            // The lever-arm array whose first entry is smaller is used. _z refers to that same
            // array, not to a copy.
            if (z_Rows__beam2[0] < _z[0]) _z = z_Rows__beam2;

            // Flange compression resistances of both members, read from components prepared
            // outside this method.
            _F_fc_Rd = _BeamFlangeComp.DesignResistance;
            _F_fc_Rd__beam2 = _BeamFlangeComp__beam2.DesignResistance;

            // The number of tension rows equals the number of lever arms. Every per-row array
            // below has this length.
            n1_tens = _z.Length;

            /// Bolt rows of the first plate
            CBoltRow[] stub_t_BoltRows = null;
            if (isFourSided)
            {
                // Four-sided layouts pass their top rows into the row builder; two-sided layouts
                // pass null.
                stub_t_BoltRows = topBoltRows;
            }

            // Converts the first member's helper elements into tension bolt rows. It uses the
            // plate width minus twice e_v, the member section, z_Rows and the side-stub geometry;
            // the last argument is the index of the last tension row.
            CBoltRow[] s_BoltRows = CBoltRow.Get_BoltRowsFromHelperElements_EP_RHS(CBoltRow.CHelperElement.GetHelperElements_BeamSide(b_pl - 2d * e_v, b_pl, n1_tens, z_Rows, h_b, b_b, t_b, r_b, BeamWidth, true, isFourSided), l_stub, pitch0_v, isPivot, boltLayout, true, stub_t_BoltRows, dist_v, e_v, m_v, p_v, n1_tens - 1);

            EN1993_App.Calculate_Leffs(s_BoltRows, out double[] s0_tens, out double[] s01_tens, out double[] s0_tops, out List<double>[] uppers, out List<double>[] lowers, out double[] s0_gammas, out double[] s0_m2s);

            // Per-row results of the first plate: plate-bending components and their groups,
            // resistances, stiffness factors, and beam-web-in-tension resistances with their group
            // values.
            PlBending_Rows = new CPlateInBending_Cpnt[n1_tens];
            PlBending_RowGroups = new List<CPlateInBending_Cpnt>[n1_tens];
            f_Rows = new double[n1_tens];
            k_Rows = new double[n1_tens];
            f_WebRows = new double[n1_tens];
            f_WebRowGroups = new List<double>[n1_tens];
            var webOut = new double[n1_tens];

            for (int i = 0; i < n1_tens; i++)
            {
                // Each tension row is a T-stub of the first plate with edge distance du and the
                // shared bolt data.
                EN1993_App.CreateTStub_PlateBending
                    (
                    s0_tens[i],
                    s01_tens[i],
                    s0_tops[i],
                    uppers[i],
                    lowers[i],
                    s_BoltRows[i],
                    du,
                    t_pl, f_y_pl,
                    A_s,
                    Bolts.d_w,
                    bt_w.F_t_Rd,
                    L_b,
                    gamma_M0,
                    e_min,
                    out PlBending_Rows[i], out PlBending_RowGroups[i],
                    false, null
                    );

                f_Rows[i] = PlBending_Rows[i].F_PlB_Rd;
                // In a four-sided layout the first row's stiffness is multiplied by n_h/2. For
                // example, k = 5 with n_h = 4 gives 10; all other rows keep k_4_or_5.
                k_Rows[i] = isFourSided && i == 0 ? PlBending_Rows[i].k_4_or_5 * n_h * 0.5 : PlBending_Rows[i].k_4_or_5;

                // The web-in-tension effective length follows the plate's governing mode: the
                // first length when the mode is 1, otherwise the second. The lever arm comes from
                // this member's z_Rows.
                EN1993_App.CreateTStub_BeamWebInTension
                    (
                    PlBending_Rows[i].Mode == 1 ? s0_tens[i] : s01_tens[i],
                    uppers[i],
                    h_b, t_b, f_y_b, Is_LowerHaunch__1, h__LowerHaunch__1, t_w__LowerHaunch__1, Is_UpperHaunch__1, h__UpperHaunch__1, t_w__UpperHaunch__1, gamma_M0,
                    z_Rows[i],
                    out f_WebRows[i],
                    out f_WebRowGroups[i],
                    out webOut[i],
                    isFourSided
                    );
            }

            /// Bolt rows of the second plate
            CBoltRow[] ls_BoltRows = null;
            if (isFourSided)
            {
                ls_BoltRows = topBoltRows__beam2;
            }

            // Same row construction for the second member, with its own plate and section geometry
            // and z_Rows__beam2.
            CBoltRow[] h_BoltRows = CBoltRow.Get_BoltRowsFromHelperElements_EP_RHS(CBoltRow.CHelperElement.GetHelperElements_BeamSide(b_pl__beam2 - 2d * e_v__beam2, b_pl__beam2, n1_tens, z_Rows__beam2, h_b__beam2, b_b__beam2, t_b__beam2, r_b__beam2, BeamWidth, true, isFourSided), l_stub, pitch0_v__beam2, isPivot, boltLayout, true, ls_BoltRows, dist_v__beam2, e_v__beam2, m_v__beam2, p_v, n1_tens - 1);

            EN1993_App.Calculate_Leffs(h_BoltRows, out double[] h0_tens, out double[] h1_tens, out double[] h_tops, out List<double>[] lefts, out List<double>[] rights, out double[] h_gammas, out double[] h_m2s);

            PlBending_Rows__beam2 = new CPlateInBending_Cpnt[n1_tens];
            PlBending_RowGroups__beam2 = new List<CPlateInBending_Cpnt>[n1_tens];
            f_Rows__beam2 = new double[n1_tens];
            k_Rows__beam2 = new double[n1_tens];
            f_WebRows__beam2 = new double[n1_tens];
            f_WebRowGroups__beam2 = new List<double>[n1_tens];
            var webOut__beam2 = new double[n1_tens];

            for (int i1 = 0; i1 < n1_tens; i1++)
            {
                EN1993_App.CreateTStub_PlateBending
                    (
                    h0_tens[i1],
                    h1_tens[i1],
                    h_tops[i1],
                    lefts[i1],
                    rights[i1],
                    h_BoltRows[i1],
                    du,
                    t_pl__beam2,
                    f_y_pl__beam2,
                    A_s,
                    Bolts.d_w,
                    bt_w.F_t_Rd,
                    L_b,
                    gamma_M0,
                    e_min,
                    out PlBending_Rows__beam2[i1], out PlBending_RowGroups__beam2[i1],
                    false, null
                    );

                f_Rows__beam2[i1] = PlBending_Rows__beam2[i1].F_PlB_Rd;
                // Same first-row stiffness scaling as the first plate, written as n_h/2.
                k_Rows__beam2[i1] = isFourSided && i1 == 0
                    ? PlBending_Rows__beam2[i1].k_4_or_5 * n_h / 2d
                    : PlBending_Rows__beam2[i1].k_4_or_5;

                // The second member's web check takes its lever arm from _z, the array chosen
                // above, rather than from its own z_Rows__beam2.
                EN1993_App.CreateTStub_BeamWebInTension
                    (
                    PlBending_Rows__beam2[i1].Mode == 1 ? h0_tens[i1] : h1_tens[i1],
                    lefts[i1],
                    h_b__beam2,
                    t_b__beam2,
                    f_y_b__beam2,
                    Is_LowerHaunch__2,
                    h__LowerHaunch__2,
                    t_w__LowerHaunch__2,
                    Is_UpperHaunch__2,
                    h__UpperHaunch__2,
                    t_w__UpperHaunch__2,
                    gamma_M0,
                    _z[i1],
                    out f_WebRows__beam2[i1],
                    out f_WebRowGroups__beam2[i1],
                    out webOut__beam2[i1],
                    isFourSided
                    );
            }

            /// Equivalent stiffness of the bolt rows
            _k_eff_rows = new double[n1_tens];
            // For a series row, plate stiffnesses 10 and 10 with bolt stiffness 5 give 1/(0.1 +
            // 0.1 + 0.2) = 2.5.
            for (int i1 = 0; i1 < n1_tens; i1++)
            {
                // The first row of a four-sided layout combines both plates' stiffness with each
                // spread over n_h/4. All other rows put the two plates and the bolt stiffness in
                // series. The row's stiffness k_eff,r = 1 / sum(1/k_i,r) (EN 1993-1-8 (6.30)) is its
                // weight in the lever arm formula.
                if (isFourSided && i1 == 0)
                    _k_eff_rows[i1] = 1d / (1d / (PlBending_Rows__beam2[i1].k_4_or_5 * n_h / 4d) + 1d / (PlBending_Rows[i1].k_4_or_5 * n_h / 4d));
                else
                    _k_eff_rows[i1] = 1d / (1d / PlBending_Rows__beam2[i1].k_4_or_5 + 1d / PlBending_Rows[i1].k_4_or_5 + 1d / _kjtop);
            }

            /// Equivalent lever arm
            double sumKzz = 0;
            double sumKz = 0;
            // Accumulates Σk·z² and Σk·z over the tension rows.
            for (int i1 = 0; i1 < n1_tens; i1++)
            {
                sumKzz += _k_eff_rows[i1] * _z[i1] * _z[i1];
                sumKz += _k_eff_rows[i1] * _z[i1];
            }

            // Equivalent lever arm z_eq = Σk·z²/Σk·z. For example, k = 1 and 1 with z = 0.3 and
            // 0.2 give 0.13/0.5 = 0.26. If every k is zero the result is NaN.
            _z_eq = sumKzz / sumKz;
            // Equivalent stiffness k_eq = Σk·z/z_eq. In the example above this is 0.5/0.26 ≈ 1.92.
            _k_eq = sumKz / _z_eq;

            // The NL national annex uses 1.8 and all others 1.9. The factor sets both the
            // ductility test and the cone-overlap threshold.
            var ductilityFactor = fNA == EN1993_1_1.NationalAnnexes.ENationalAnnex.NL ? 1.8 : 1.9;
            // The joint counts as ductile when either the plate or the t_f_c thickness is at most
            // Depth/factor·√(f_ub/f_y). This only matters under the UK annex below.
            var isDuctile = t_pl <= Depth / ductilityFactor * Math.Sqrt(f_ub / f_y_pl) || t_f_c <= Depth / ductilityFactor * Math.Sqrt(f_ub / f_y_f_c);

            var _ChordFlangeMode = EFailureMode.None;
            // Compression cap for all tension rows together. Index 0 means the first member's
            // flange governs (BFC) and index 1 the second's (BFC2).
            _F_c_Rd = CMathHelper.MinValue(out int iii, _BeamFlangeComp.DesignResistance, _BeamFlangeComp__beam2.DesignResistance);
            switch (iii) { case 0: _ChordFlangeMode = EFailureMode.BFC; break; case 1: _ChordFlangeMode = EFailureMode.BFC2; break; }

            double sumF = 0;
            double sumM = 0;
            _Fts = new double[n1_tens];
            _TableFM = new EFailureMode[n1_tens];
            // F_Tr and h1 stay NaN until an overlap is found, and they are only read while the
            // flag is true.
            double F_Tr = double.NaN;
            double h1 = double.NaN;
            _UpperMostBoltConeOverlap = false;

            // Rows must be processed top-down, because group checks and the overlap test read _Fts
            // of rows already assigned.
            for (int jj = 0; jj < n1_tens; jj++)
            {
                EFailureMode mode = EFailureMode.None;
                // Starts from the single-row resistances and modes of both plates before any group
                // reduction.
                var sStubFirst = PlBending_Rows[jj].F_PlB_Rd;
                var sWebFirst = f_WebRows[jj];
                var modeFirst = PlBending_Rows[jj].Mode;
                var sWebSecond = f_WebRows__beam2[jj];
                var sStubSecond = PlBending_Rows__beam2[jj].F_PlB_Rd;
                var modeSecond = PlBending_Rows__beam2[jj].Mode;

                /// First plate group minimums
                for (int i1 = 1; i1 < (PlBending_RowGroups[jj].Count + 1); i1++)
                {
                    var Ls = 0d;
                    for (int ii = 1; ii <= i1; ii++)
                        Ls += _Fts[jj - ii];

                    // The web keeps its weakest single or reduced group value. No mode is tracked
                    // for the web.
                    sWebFirst = Math.Min(sWebFirst, f_WebRowGroups[jj][i1 - 1] - Ls);
                    // When a reduced group value is lower, the group's T-stub mode replaces the
                    // single-row mode.
                    if (sStubFirst > PlBending_RowGroups[jj][i1 - 1].F_PlB_Rd - Ls)
                    {
                        sStubFirst = PlBending_RowGroups[jj][i1 - 1].F_PlB_Rd - Ls;
                        modeFirst = PlBending_RowGroups[jj][i1 - 1].Mode;
                    }
                }

                /// Second plate group minimums
                for (int i1 = 1; i1 < (PlBending_RowGroups__beam2[jj].Count + 1); i1++)
                {
                    var Ls = 0d;
                    for (int ii = 1; ii <= i1; ii++)
                        Ls += _Fts[jj - ii];

                    sWebSecond = Math.Min(sWebSecond, f_WebRowGroups__beam2[jj][i1 - 1] - Ls);
                    if (sStubSecond > PlBending_RowGroups__beam2[jj][i1 - 1].F_PlB_Rd - Ls)
                    {
                        sStubSecond = PlBending_RowGroups__beam2[jj][i1 - 1].F_PlB_Rd - Ls;
                        modeSecond = PlBending_RowGroups__beam2[jj][i1 - 1].Mode;
                    }
                }

                // The row force is the smallest of four component values and the compression left
                // after earlier rows. For example, _F_c_Rd = 500 kN with sumF = 420 kN caps this
                // row at 80 kN. The index identifies the governing component.
                var F_1 = CMathHelper.MinValue(out var iiii, sWebSecond, sStubSecond, sStubFirst, sWebFirst, _F_c_Rd - sumF);
                // A force of zero or less leaves the mode None. The force itself is stored as
                // computed.
                if (F_1 > 0)
                {
                    switch (iiii)
                    {
                        case 0: mode = EFailureMode.BWT2; break;

                        case 1:
                            // Second-plate stub modes 2 and 1 map to TFC2 and TFC; any other mode
                            // is reported as BT.
                            mode = ((modeSecond == 2)
                                    ? EFailureMode.TFC2
                                    : ((modeSecond == 1)
                                        ? EFailureMode.TFC
                                        : EFailureMode.BT));
                            break;

                        case 2:
                            // First-plate stub modes 2 and 1 map to BC2 and BC; any other mode is
                            // reported as BT.
                            mode = ((modeFirst == 2)
                                    ? EFailureMode.BC2
                                    : ((modeFirst == 1)
                                        ? EFailureMode.BC
                                        : EFailureMode.BT));
                            break;

                        case 3: mode = EFailureMode.BWT1; break;

                        case 4: mode = _ChordFlangeMode; break;

                        default:
                            break;
                    }
                }

                // Once the overlap flag is true it stays true for the remaining rows, because it
                // is only re-evaluated while false.
                if (_UpperMostBoltConeOverlap == false)
                {
                    if (jj > 0)
                    {
                        // The factor is 1 with two bolts per row, or when the previous row is the
                        // first row of a pivot layout; otherwise it is 0.9.
                        var factor = (n_boltsPerRow == 2 || (jj - 1 == 0 && isPivot)) ? 1d : 0.9;
                        // Overlap means the row above carries more than factor · ductilityFactor/2
                        // · bolts per row · F_t_Rd. For example, with two bolts, factor 1 and 1.9
                        // the limit is 1.9·F_t_Rd.
                        _UpperMostBoltConeOverlap = _Fts[jj - 1] > factor * ductilityFactor / 2d * n_boltsPerRow * bt_w.F_t_Rd;
                    }
                    else
                    {
                        _UpperMostBoltConeOverlap = false;
                    }

                    if (_UpperMostBoltConeOverlap)
                    {
                        // The force and lever arm of the row above anchor the linear distribution
                        // for the rows below.
                        F_Tr = _Fts[jj - 1];
                        h1 = _z[jj - 1];
                    }

                    // Under the UK annex a ductile joint cancels the overlap. F_Tr and h1 may
                    // already be set, but they are not used while the flag is false.
                    if (fNA == EN1993_1_1.NationalAnnexes.ENationalAnnex.UK) _UpperMostBoltConeOverlap &= !isDuctile;
                }

                // Rows below the overlap are limited to a force proportional to their lever arm.
                // For example, F_Tr = 200 kN at h1 = 0.4 m limits a row at z = 0.3 m to 150 kN,
                // and the mode becomes ElasticDistr.
                if (_UpperMostBoltConeOverlap && F_1 > ((F_Tr / h1) * _z[jj]))
                {
                    F_1 = (F_Tr / h1) * _z[jj];
                    mode = EFailureMode.ElasticDistr;
                }

                // Created lazily and shared across load cases; each load case starts at None.
                if (_GoverningMode == null) _GoverningMode = new Dictionary<int, EFailureMode>();

                _Fts[jj] = F_1;
                _TableFM[jj] = mode;

                if (!_GoverningMode.ContainsKey(aLc)) _GoverningMode.Add(aLc, EFailureMode.None);

                // Each row with a component mode overwrites the governing mode, so the last such
                // row wins. ElasticDistr and None rows leave it unchanged.
                if (mode != EFailureMode.None && mode != EFailureMode.ElasticDistr)
                    _GoverningMode[aLc] = mode;

                // sumF feeds the remaining-compression cap of the next row, and sumM is the moment
                // Σ F·z.
                sumF += F_1;
                sumM += F_1 * _z[jj];
            }

            /// Moment resistance and stiffness
            MomentResistance = sumM;
            // The elastic moment is two thirds of the plastic one. For example, 300 kNm gives 200
            // kNm.
            _M_j_Rd_el = sumM * 2d / 3d;
            // The Full design method is checked against the elastic moment; other methods use the
            // plastic moment.
            referenceCapacity = ((JointDesignMethod == EJDM.Full) ? _M_j_Rd_el : MomentResistance);

            // Dividing by 1/k_eq multiplies by k_eq, so this is the constant × z_eq² × k_eq.
            _S_j_ini = 2.1e+11 * _z_eq * _z_eq / (1d / _k_eq);

            // The stiffness divisor is 1 for the Full method. Otherwise it is 2 for RHS_Beam and 3
            // for other configurations.
            var eta = ((JointDesignMethod == EJDM.Full)
                ? 1d
                : JointConfig == EConfiguration.RHS_Beam ? 2d : 3d);

            _S_j = _S_j_ini / eta;

            // Side rows pass 2 and top rows pass 1 as the second argument; both use the governing
            // stub resistances and the bolt tension and shear values.
            _FtRows_v = Ft_(n_v, 2, _effstubs_v, _F_tRd, _F_vRd);
            _FtRows_h = Ft_(n_h, 1, _effstubs, _F_tRd, _F_vRd);

            /// Bolt shear per row
            _Ft = new double[row_count];
            // Four-sided first rows and every last row get the sum of all top values. Other rows
            // take side values, shifted by one when a top row occupies index 0. For example,
            // four-sided with row_count = 4 gives: top sum, side 0, side 1, top sum.
            for (int jj = 0; jj < row_count; jj++)
            {
                if ((isFourSided && jj == 0) || jj == row_count - 1) for (int ii = 0; ii < n_h; ii++) _Ft[jj] += _FtRows_h[ii];
                else if (jj == 0) _Ft[jj] = _FtRows_v[jj];
                else if (jj > 0 && jj != row_count - 1) _Ft[jj] = _FtRows_v[isFourSided ? (jj - 1) : jj];
            }

            _FtWbs = new double[row_count];
            for (int jj = 0; jj < row_count; jj++)
            {
                double reduction;
                // Rows below the tension rows carry no tension, so their bolt shear is not
                // reduced.
                if (jj >= n1_tens)
                {
                    reduction = 1d;
                }
                else
                {
                    int boltsInRow = (isFourSided && jj == 0) ? n_h : 2;
                    // Shear capacity shrinks with the row's tension per bolt: 1 −
                    // F/(bolts·1.4·F_tRd). The floor is the same 2/7 used for _FtWds. For example,
                    // 140 kN on two bolts with F_tRd = 100 kN gives 0.5, while 280 kN gives 0 and
                    // is lifted to the floor.
                    reduction = Math.Max(0.28571428571428575, 1d - _Fts[jj] / boltsInRow / 1.4 / _F_tRd);
                }

                // Four-sided first and last rows have n_h bolts; all other rows are counted as two
                // bolts.
                _FtWbs[jj] = reduction * ((isFourSided && (jj == 0 || jj == row_count - 1)) ? n_h : 2) * _F_vRd;
                _SumFtWbs += _FtWbs[jj];
            }

            // The alternative per-row shear takes 2/7 of the full bolt shear with no tension
            // interaction.
            _FtWds = new double[row_count];
            for (int jj = 0; jj < row_count; jj++)
                _FtWds[jj] = ((isFourSided && (jj == 0 || jj == row_count - 1)) ? n_h : 2) * _F_vRd * 2d / 7d;

            // Bearing values of the first plate: a group result, a per-row-and-bolt matrix _Fb_Rd,
            // and per-row values. The final flag is true for this plate.
            GetFmWbWp(isFourSided, fLog, fMessages, out _Fb_Group, out _Fb_Rd, out _Fb_Rows, row_count, e_h, e_v, pitch0_h, pitch0_v, dist_h, dist_v,
                        p_h, p_v, n_h, n_v, h_horStiff, t_horStiff, b_horStiff, v_horStiff, b_b, h_pl, b_pl, t_pl, f_u_pl, gamma_M2, d_0, Depth, Bolts.BoltClass, true);

            // Same bearing check for the second plate, with the final flag false.
            GetFmWbWp(isFourSided, fLog, fMessages, out _Fb_Group__beam2, out _Fb_Rd__beam2, out _Fb_Rows__beam2, row_count, e_h__beam2, e_v__beam2, pitch0_h__beam2, pitch0_v__beam2, dist_h__beam2, dist_v__beam2,
                        p_h, p_v, n_h, n_v, h_horStiff, t_horStiff, b_horStiff, v_horStiff, b_b__beam2, h_pl__beam2, b_pl__beam2, t_pl__beam2, f_u_pl__beam2, gamma_M2, d_0, Depth, Bolts.BoltClass, false);

            /// Shear of the beam walls
            Fv0Wb = A_v_b;
            // Wall shear resistance is A_v·f_y/(√3·gamma_M0), halved.
            Fv0Wb_All = Fv0Wb * f_y_b / (Math.Sqrt(3) * gamma_M0) * 0.5;

            Fv0Wc = A_v_b__beam2;
            Fv0Wc_All = Fv0Wc * f_y_b__beam2 / (Math.Sqrt(3) * gamma_M0) * 0.5;

            /// Shear of the web welds
            Fw0Wb = 2d * (h_b - 2d * r_o_b);
            // The web welds are the two flat web lengths, using the √3 shear form instead of the
            // √2 used for the compression weld.
            M0Wwb = Fw0Wb * Math.Min(BeamWidth, MaxWidth) * Math.Min(f_u_b, f_u_pl) / (Math.Sqrt(3) * _Maxbetaw * gamma_M2);

            Fw0Wc = 2d * (h_b__beam2 - 2d * r_o_b__beam2);
            M0Wwc = Fw0Wc * Math.Min(a__beam2, MaxDepth) * Math.Min(f_u_b__beam2, f_u_pl__beam2) / (Math.Sqrt(3) * _Maxbetaw__beam2 * gamma_M2);

            // The matrix is allocated only on the first call. Four-sided layouts have two columns
            // (end and inner bolts of the top rows), others one.
            if (FwBiwdWas == null)
            {
                if (isFourSided) FwBiwdWas = new double[row_count, 2];
                else FwBiwdWas = new double[row_count, 1];
            }

            _SumMw = 0;
            for (int jj = 0; jj < row_count; jj++)
            {
                if (jj == 0 || jj == row_count - 1)
                {
                    if (isFourSided)
                    {
                        // Column 1 is only computed when a horizontal stiffener exists. Each entry
                        // is the weakest of the top-row value and both plates' bearing.
                        for (int ii = 0; ii < (h_horStiff > 0 ? 2 : 1); ii++)
                            FwBiwdWas[jj, ii] = CMathHelper.MinValue(_FtRows_h[ii], _Fb_Rd[jj, ii], _Fb_Rd__beam2[jj, ii]);

                        // End bolts of the row add column 0 and inner bolts add column 1. For
                        // example, n_h = 4 adds two column-0 and two column-1 values.
                        for (int ii = 0; ii < n_h; ii++)
                        {
                            if (ii == 0 || ii == (n_h - 1)) _SumMw += FwBiwdWas[jj, 0];
                            if (ii > 0 && ii != (n_h - 1)) _SumMw += FwBiwdWas[jj, 1];
                        }
                    }
                    else
                    {
                        // Without top rows, first and last rows compare the side value with twice
                        // each plate's per-bolt bearing.
                        FwBiwdWas[jj, 0] = CMathHelper.MinValue(_FtRows_v[jj], _Fb_Rd[jj, 0] * 2, _Fb_Rd__beam2[jj, 0] * 2);
                        _SumMw += FwBiwdWas[jj, 0];
                    }
                }
                else if (jj > 0)
                {
                    // Middle rows use the same rule, with the side index shifted by one in
                    // four-sided layouts.
                    FwBiwdWas[jj, 0] = CMathHelper.MinValue(_FtRows_v[isFourSided ? (jj - 1) : jj], _Fb_Rd[jj, 0] * 2, _Fb_Rd__beam2[jj, 0] * 2);
                    _SumMw += FwBiwdWas[jj, 0];
                }
            }

            // The shear resistance is the weakest of the bolt-row total, the two web welds and the
            // two walls.
            ShearResistance = CMathHelper.MinValue(out int _, _SumMw, M0Wwb, M0Wwc, Fv0Wb_All, Fv0Wc_All);

            Fm1Wc = new double[row_count];
            _SumV = 0;
            for (int jj = 0; jj < row_count; jj++)
            {
                // Per-row shear with tension interaction: the reduced bolt shear or either plate's
                // row bearing, whichever is smaller.
                Fm1Wc[jj] = CMathHelper.MinValue(_FtWbs[jj], _Fb_Rows[jj], _Fb_Rows__beam2[jj]);
                _SumV += Fm1Wc[jj];
            }

            // Total of the interaction rows, capped by walls and web welds.
            _MaximumVPat = CMathHelper.MinValue(_SumV, Fv0Wb_All, Fv0Wc_All, M0Wwb, M0Wwc);

            Fm0Wp = new double[row_count];
            _SumVt = 0;
            for (int jj = 0; jj < row_count; jj++)
            {
                // Per-row shear without interaction, using the 2/7 bolt value.
                Fm0Wp[jj] = CMathHelper.MinValue(_FtWds[jj], _Fb_Rows[jj], _Fb_Rows__beam2[jj]);
                _SumVt += Fm0Wp[jj];
            }

            _MaximumVSum = CMathHelper.MinValue(_SumVt, Fv0Wb_All, Fv0Wc_All, M0Wwb, M0Wwc);

            // The required weld size comes from the magnitudes of the actions, so their signs do
            // not matter. The size is capped at the full-strength value MaxWidth; the second
            // member is capped at MaxDepth.
            var _a4 = Calculation_weld(Math.Abs(M_b_Ed(aLc)), Math.Abs(N_b_Ed(aLc)), Math.Abs(V_b_Ed(aLc)), h_b, b_b, t_b, r_o_b, gamma_M2, _Maxbetaw, f_u_b, f_u_pl);
            AllowableWidths.Add(aLc, Math.Min(_a4, MaxWidth));

            var _a5 = Calculation_weld(Math.Abs(M_b_Ed(aLc)), Math.Abs(N_b_Ed(aLc)), Math.Abs(V_b_Ed(aLc)), h_b__beam2, b_b__beam2, t_b__beam2, r_o_b__beam2, gamma_M2, _Maxbetaw__beam2, f_u_b__beam2, f_u_pl__beam2);
            AllowableDepths.Add(aLc, Math.Min(_a5, MaxDepth));

            /// Messages
            var rescomp = new CCalcRess(fLog, fMessages);
            rescomp.SetActGroup("");

            rescomp.AddResult(new CDoubleRes(StringResources.Get(85433), StringResources.Get(104938), _BeamFlangeComp.DesignResistance, CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Screen, StringResources.Get(88694)) + StringResources.Get(87645), "", ""));
            rescomp.AddResult(new CDoubleRes(StringResources.Get(85695), StringResources.Get(104975), _BeamFlangeComp__beam2.DesignResistance, CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Screen, StringResources.Get(88694)) + StringResources.Get(88769), "", ""));

            for (int jj = 0; jj < n1_tens; jj++)
            {
                rescomp.AddResult(new CDoubleRes(StringResources.Get(105012) + jj, string.Format(StringResources.Get(105031), jj + 1), _Fts[jj], CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Screen, StringResources.Get(105072)), "", ""));
                // Loaded joints show the 2/7 shear per row; others show the interaction value.
                rescomp.AddResult(new CDoubleRes(StringResources.Get(105123) + jj, string.Format(StringResources.Get(85892), jj + 1), isTensionInJoint[aLc] ? Fm0Wp[jj] : Fm1Wc[jj], CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Screen, StringResources.Get(55088)), "", ""));
                rescomp.AddResult(new CDoubleRes(StringResources.Get(85929) + jj, string.Format(StringResources.Get(105138), jj + 1), _z[jj], CUnts.GetUnit(EUnit.Length), CLng.TranslateString(CLng.EDest.Screen, StringResources.Get(85965)), "", ""));
                rescomp.AddResult(new CEnumRes(StringResources.Get(105169) + jj, StringResources.Get(86005) + (jj + 1), _TableFM[jj], StringResources.Get(86044), "", ""));
            }

            rescomp.AddResult(new CEnumRes(StringResources.Get(86077), StringResources.Get(86082), _GoverningMode[aLc], StringResources.Get(86107), "", ""));

            /// Rows without tension force
            if (n1_tens < row_count)
            {
                // Rows beyond the tension rows only report their shear resistance.
                for (int jj = n1_tens; jj < row_count; jj++)
                {
                    rescomp.AddResult(new CDoubleRes(StringResources.Get(105123) + jj, string.Format(StringResources.Get(85892), jj + 1), isTensionInJoint[aLc] ? Fm0Wp[jj] : Fm1Wc[jj], CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Screen, StringResources.Get(55088)), "", ""));
                }
            }

            rescomp.AddResult(new CDoubleRes(StringResources.Get(86144), StringResources.Get(86157), _F_c_Rd, CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Screen, StringResources.Get(86190)), "", ""));
            rescomp.AddResult(new CDoubleRes(StringResources.Get(86249), StringResources.Get(86258), _z_eq, CUnts.GetUnit(EUnit.Length), CLng.TranslateString(CLng.EDest.Screen, StringResources.Get(86287)), "", ""));

            // Bolt-row output: first and last rows show top-stub data in four-sided layouts and
            // side-stub data otherwise; middle rows show side stubs.
            for (int jj = 0; jj < row_count; jj++)
            {
                if (jj == 0 || jj == (row_count - 1))
                {
                    if (isFourSided == true)
                    {
                        // With more than two bolts in a top row, keys and labels carry a bolt
                        // index, so end and inner bolts can be listed apart.
                        if (n_h > 2)
                        {
                            rescomp.AddResult(new CDoubleRes(StringResources.Get(105180) + jj + StringResources.Get(105199) + 0, string.Format(StringResources.Get(105202), jj + 1, 1), _effstubs[0], CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Screen, StringResources.Get(105072)), "", ""));
                            // In a loaded joint the row's shear is spread evenly over its n_h
                            // bolts.
                            rescomp.AddResult(new CDoubleRes(StringResources.Get(105251) + jj + StringResources.Get(105199) + 0, string.Format(StringResources.Get(105266), jj + 1, 1), isTensionInJoint[aLc] ? (Fm0Wp[jj] / n_h) : (FwBiwdWas[jj, 0]), CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Screen, StringResources.Get(55088)), "", ""));
                            rescomp.AddResult(new CEnumRes(StringResources.Get(105311) + jj + StringResources.Get(105199) + 0, StringResources.Get(86005) + (jj + 1) + StringResources.Get(93014) + 1, _TopFailureModes[0], string.Format(CLng.TranslateString(CLng.EDest.Screen, GetFailureModeText(_TopFailureModes[0])), StringResources.Get(87645)), "", ""));
                        }
                        else
                        {
                            rescomp.AddResult(new CDoubleRes(StringResources.Get(105180) + jj, string.Format(StringResources.Get(105031), jj + 1), _effstubs[0], CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Screen, StringResources.Get(105072)), "", ""));
                            rescomp.AddResult(new CDoubleRes(StringResources.Get(105251) + jj, string.Format(StringResources.Get(85892), jj + 1), isTensionInJoint[aLc] ? (Fm0Wp[jj] / n_h) : (FwBiwdWas[jj, 0]), CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Screen, StringResources.Get(55088)), "", ""));
                            rescomp.AddResult(new CEnumRes(StringResources.Get(105311) + jj, StringResources.Get(86005) + (jj + 1), _TopFailureModes[0], string.Format(CLng.TranslateString(CLng.EDest.Screen, GetFailureModeText(_TopFailureModes[0])), StringResources.Get(87645)), "", ""));
                        }

                        // A second top entry, for inner bolts, appears only with a horizontal
                        // stiffener, matching column 1 of FwBiwdWas.
                        if (h_horStiff > 0)
                        {
                            rescomp.AddResult(new CDoubleRes(StringResources.Get(105180) + jj + StringResources.Get(105199) + 1, string.Format(StringResources.Get(105202), jj + 1, 2), _effstubs[1], CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Screen, StringResources.Get(105072)), "", ""));
                            rescomp.AddResult(new CDoubleRes(StringResources.Get(105251) + jj + StringResources.Get(105199) + 1, string.Format(StringResources.Get(105266), jj + 1, 2), isTensionInJoint[aLc] ? (Fm0Wp[jj] / n_h) : (FwBiwdWas[jj, 1]), CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Screen, StringResources.Get(55088)), "", ""));
                            rescomp.AddResult(new CEnumRes(StringResources.Get(105311) + jj + StringResources.Get(105199) + 1, StringResources.Get(86005) + (jj + 1) + StringResources.Get(93014) + 2, _TopFailureModes[1], string.Format(CLng.TranslateString(CLng.EDest.Screen, GetFailureModeText(_TopFailureModes[1])), StringResources.Get(87645)), "", ""));
                        }
                    }
                    else
                    {
                        rescomp.AddResult(new CDoubleRes(StringResources.Get(105180) + jj, string.Format(StringResources.Get(105031), jj + 1), _effstubs_v[jj], CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Screen, StringResources.Get(105072)), "", ""));
                        rescomp.AddResult(new CDoubleRes(StringResources.Get(105251) + jj, string.Format(StringResources.Get(85892), jj + 1), isTensionInJoint[aLc] ? (Fm0Wp[jj]) : (FwBiwdWas[jj, 0]), CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Screen, StringResources.Get(55088)), "", ""));
                        rescomp.AddResult(new CEnumRes(StringResources.Get(105311) + jj, StringResources.Get(86005) + (jj + 1), _SideFailureModes[0], string.Format(CLng.TranslateString(CLng.EDest.Screen, GetFailureModeText(_SideFailureModes[0])), StringResources.Get(87645)), "", ""));
                    }
                }
                else if (jj > 0)
                {
                    // The last row is handled by the first branch, so this covers only middle
                    // rows.
                    if (jj != (row_count - 1))
                    {
                        rescomp.AddResult(new CDoubleRes(StringResources.Get(105180) + jj, string.Format(StringResources.Get(105031), jj + 1), _effstubs_v[isFourSided ? (jj - 1) : jj], CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Screen, StringResources.Get(105072)), "", ""));
                        rescomp.AddResult(new CDoubleRes(StringResources.Get(105251) + jj, string.Format(StringResources.Get(85892), jj + 1), isTensionInJoint[aLc] ? (Fm0Wp[jj]) : (FwBiwdWas[jj, 0]), CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Screen, StringResources.Get(55088)), "", ""));
                        rescomp.AddResult(new CEnumRes(StringResources.Get(105311) + jj, StringResources.Get(86005) + (jj + 1), _SideFailureModes[0], string.Format(CLng.TranslateString(CLng.EDest.Screen, GetFailureModeText(_SideFailureModes[0])), StringResources.Get(87645)), "", ""));
                    }
                }
            }

            rescomp.AddResult(new CDoubleRes(StringResources.Get(105322), StringResources.Get(105337), _WelCapacity, CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Screen, StringResources.Get(105382)) + StringResources.Get(87645), "", ""));
            rescomp.AddResult(new CDoubleRes(StringResources.Get(105447), StringResources.Get(105476), _WelCapacity__beam2, CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Screen, StringResources.Get(105382)) + StringResources.Get(88769), "", ""));
            rescomp.AddResult(new CDoubleRes(StringResources.Get(105521), StringResources.Get(105540), Fv0Wb_All, CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Print, StringResources.Get(91527)) + StringResources.Get(87645), "", ""));
            rescomp.AddResult(new CDoubleRes(StringResources.Get(105579), StringResources.Get(105600), Fv0Wc_All, CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Print, StringResources.Get(91527)) + StringResources.Get(88769), "", ""));
            rescomp.AddResult(new CDoubleRes(StringResources.Get(105639), StringResources.Get(105658), M0Wwb, CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Print, StringResources.Get(91721)) + StringResources.Get(87645), "", ""));
            rescomp.AddResult(new CDoubleRes(StringResources.Get(105699), StringResources.Get(105720), M0Wwc, CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Print, StringResources.Get(91721)) + StringResources.Get(88769), "", ""));

            // The following results belong to the group named by this resource.
            rescomp.SetActGroup(StringResources.Get(78478));
            rescomp.SetActGroup(StringResources.Get(78478));

            rescomp.AddResult(new CDoubleRes(StringResources.Get(86405), StringResources.Get(86414), referenceCapacity, CUnts.GetUnit(EUnit.Moment), CLng.TranslateString(CLng.EDest.Screen, StringResources.Get(86443)), "", ""));
            rescomp.AddResult(new CDoubleRes(StringResources.Get(86492), StringResources.Get(86507), MomentResistance, CUnts.GetUnit(EUnit.Moment), CLng.TranslateString(CLng.EDest.Screen, StringResources.Get(86542)), "", ""));
            rescomp.AddResult(new CDoubleRes(StringResources.Get(86605), StringResources.Get(86618), _M_j_Rd_el, CUnts.GetUnit(EUnit.Moment), CLng.TranslateString(CLng.EDest.Screen, StringResources.Get(86653)), "", ""));
            rescomp.AddResult(new CDoubleRes(StringResources.Get(86716), StringResources.Get(86731), _S_j_ini, CUnts.GetUnit(EUnit.Springstif), CLng.TranslateString(CLng.EDest.Screen, StringResources.Get(45728)), "", ""));
            rescomp.AddResult(new CDoubleRes(StringResources.Get(105761), StringResources.Get(86785), _S_j, CUnts.GetUnit(EUnit.Springstif), CLng.TranslateString(CLng.EDest.Screen, StringResources.Get(45609)), "", ""));
            // A note is added only when a row below was limited by the linear distribution.
            if (_UpperMostBoltConeOverlap == true)
            {
                rescomp.AddResult(new CTextRes(StringResources.Get(86825), StringResources.Get(86860), StringResources.Get(86899) + CLng.TranslateString(CLng.EDest.Screen, StringResources.Get(86902)) + StringResources.Get(86985), "", "", ""));
            }

            rescomp.AddResult(new CDoubleRes(StringResources.Get(105768), StringResources.Get(3202), isTensionInJoint[aLc] ? _MaximumVSum : _MaximumVPat, CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Screen, StringResources.Get(78531)), "", ""));
            rescomp.AddResult(new CDoubleRes(StringResources.Get(87368), StringResources.Get(40435), Phi_Cd(aLc), CUnts.GetUnit(EUnit.None), CLng.TranslateString(CLng.EDest.Screen, StringResources.Get(40456)), "", ""));

            // Zero or tensile axial force shows the tension resistance; compression shows the
            // magnitude of the weld limit.
            if (N_b_Ed(aLc) >= 0) rescomp.AddResult(new CDoubleRes(StringResources.Get(105781), StringResources.Get(105790), N_t_Rd[aLc], CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Screen, StringResources.Get(105072)), "", ""));
            else rescomp.AddResult(new CDoubleRes(StringResources.Get(105781), StringResources.Get(6032), Math.Abs(CompressionLimits[aLc]), CUnts.GetUnit(EUnit.Force), CLng.TranslateString(CLng.EDest.Screen, StringResources.Get(86190)), "", ""));

            var shearText = CLng.TranslateString(CLng.EDest.Screen, StringResources.Get(105836)) + StringResources.Get(88871) + CLng.TranslateString(CLng.EDest.Screen, StringResources.Get(105883));

            rescomp.AddResult(new CDoubleRes(StringResources.Get(105823), StringResources.Get(3202), isTensionInJoint[aLc] ? _MaximumVSum : ShearResistance, CUnts.GetUnit(EUnit.Force), shearText, "", ""));

            // The shear result depends on the signs of the actions. Axial force with positive
            // moment uses the 2/7 total, and a pure positive moment uses the interaction total.
            // Pure axial force uses ShearResistance, and no action uses the smaller of the two. A
            // negative moment adds no entry.
            if ((N_b_Ed(aLc) > 0 || N_b_Ed(aLc) < 0) && M_b_Ed(aLc) > 0)
            {
                rescomp.AddResult(new CDoubleRes(StringResources.Get(3193), StringResources.Get(3202), _MaximumVSum, CUnts.GetUnit(EUnit.Force), shearText, "", ""));
            }
            else if (N_b_Ed(aLc) == 0 && M_b_Ed(aLc) > 0)
            {
                rescomp.AddResult(new CDoubleRes(StringResources.Get(3193), StringResources.Get(3202), _MaximumVPat, CUnts.GetUnit(EUnit.Force), shearText, "", ""));
            }
            else if ((N_b_Ed(aLc) > 0 || N_b_Ed(aLc) < 0) && M_b_Ed(aLc) == 0)
            {
                rescomp.AddResult(new CDoubleRes(StringResources.Get(3193), StringResources.Get(3202), ShearResistance, CUnts.GetUnit(EUnit.Force), shearText, "", ""));
            }
            else if (N_b_Ed(aLc) == 0 && M_b_Ed(aLc) == 0)
            {
                rescomp.AddResult(new CDoubleRes(StringResources.Get(3193), StringResources.Get(3202), Math.Min(ShearResistance, _MaximumVPat), CUnts.GetUnit(EUnit.Force), shearText, "", ""));
            }

            // Weld sizes are rounded to five decimals for display only; the dictionaries keep the
            // unrounded values.
            rescomp.AddResult(new CDoubleRes(StringResources.Get(105926), StringResources.Get(105937), Math.Round(AllowableWidths[aLc], 5), CUnts.GetUnit(EUnit.Length), string.Format(CLng.TranslateString(CLng.EDest.Screen, StringResources.Get(105972)), StringResources.Get(87645)), "", ""));
            rescomp.AddResult(new CDoubleRes(StringResources.Get(106041), StringResources.Get(106066), Math.Round(AllowableDepths[aLc], 5), CUnts.GetUnit(EUnit.Length), string.Format(CLng.TranslateString(CLng.EDest.Screen, StringResources.Get(105972)), StringResources.Get(88769)), "", ""));

            // Add throws if results for this load case already exist.
            MainResults.Add(aLc, rescomp);
        }
    }
}
