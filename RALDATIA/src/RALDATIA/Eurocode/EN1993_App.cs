/*
 * Static helpers and nested types for steel-joint calculations. Section classes derive areas,
 * inertias and moduli from profile dimensions. CSteel and CBoltPattern hold material tables and
 * bolt grids. CBoltRow turns the surroundings of each bolt row into arrays of candidate effective
 * lengths. A typical path runs in four steps: GetHelperElements_BeamSide builds a z-sorted list of
 * bolts and stiffeners, Get_BoltRowsFromHelperElements links it into CBoltRow objects,
 * Calculate_Leffs reduces their pattern arrays to per-row and per-group minima, and the
 * CreateTStub_* methods feed those lengths into component objects and call Calculate. The Set_*
 * calls on a row must come before L_eff is read, because L_eff only reads what they stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALDATIA.Library.Language;
using RALDATIA.Library.Helper;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Units;
using RALDATIA.Library.Messages;
using FW.DocumentOutputLib;
using RALDATIA.Eurocode.Components;

namespace RALDATIA.Eurocode
{
    [LanguageClass]
    public static class EN1993_App
    {
        #region Language Init Class
        /// <summary>
        /// Registers each English key with its German text. The DoOutput methods of the section
        /// classes, and the Output methods of CWeld and CNotches, pass these same keys (for example
        /// "height", "web_thickness" or "yield stengh web") as line descriptions. Renaming a key
        /// here therefore means renaming it at every call, otherwise the output shows the
        /// untranslated key. Keys only used by CBoltPattern are registered in its own InitLanguage
        /// further down.
        /// </summary>
        [LanguageInitMethod]
        static void InitLanguage(CLanguage aLang)
        {
            aLang.AddTransStr("profil", "Profil");
            aLang.AddTransStr("steel", "Stahl");
            aLang.AddTransStr("hollow section", "Hohlprofil");
            aLang.AddTransStr("coupled section", "Zusammengesetzter Querschnitt");
            aLang.AddTransStr("bolt pattern", "Schraubenpattern");
            aLang.AddTransStr("height", "Höhe");
            aLang.AddTransStr("width", "Breite");
            aLang.AddTransStr("flange thickness", "Flanschdicke");
            aLang.AddTransStr("web_thickness", "Stegdicke");
            aLang.AddTransStr("root radius", "Rundungsradius");
            aLang.AddTransStr("yield stengh flange", "Streckgrenze Flansch");
            aLang.AddTransStr("ultimate tensile strength flange", "Zugfestigkeit Flansch");
            aLang.AddTransStr("yield stengh web", "Streckgrenze Steg");
            aLang.AddTransStr("ultimate tensile strength web", "Zugfestigkeit Steg");
            aLang.AddTransStr("clear depth of web", "Lichte Stegweite");
            aLang.AddTransStr("area", "Fläche");
            aLang.AddTransStr("shear area", "Schubfläche");
            aLang.AddTransStr("equal leg angle", "Winkel mit gleichen Schenkeln");
            aLang.AddTransStr("yield strength", "Streckgrenze");
            aLang.AddTransStr("ultimate tensile strength", "Zugfestigkeit");
            aLang.AddTransStr("length clear of root radii", "Lang lichte Radien");
            aLang.AddTransStr("half length clear of root radii", "Kurz lichte Radien");
            aLang.AddTransStr("uniform thickness", "Gleichmassige Dicke");
            aLang.AddTransStr("root radius leg", "Rundungsradisu Schenkel");
            aLang.AddTransStr("toe radius leg", "Halsradius Schenkel");
            aLang.AddTransStr("circle hollow section", "Rundhohlprofil");
            aLang.AddTransStr("diameter", "Durchmesser");
            aLang.AddTransStr("solid circle", "Vollkreis");
            aLang.AddTransStr("rectangle", "Rechteck");
            aLang.AddTransStr("inner radius", "Innenradius");
            aLang.AddTransStr("outer radius", "Aussenradius");
            aLang.AddTransStr("hot-rolled tees", "warmgewalzte T-Profile");
            aLang.AddTransStr("inner radius root", "Innenradius Wurzel");
            aLang.AddTransStr("outer radius toe", "Außenradius Zehe");
            aLang.AddTransStr("weld", "Schweißnaht");
            aLang.AddTransStr("a_w_xx", "Dicke der Schweißnaht");
            aLang.AddTransStr("notches", "Klassische Ausklinkung");
            aLang.AddTransStr("length", "Aussparungslänge");
            aLang.AddTransStr("height upper notch", "Höhe obere Aussparung");
            aLang.AddTransStr("height lower notch", "Höhe untere Aussparung");
            aLang.AddTransStr("radius", "Radius");
            aLang.AddTransStr("notch type", "Aussparungstyp");
            aLang.AddTransStr("notch symetrically on upper and lower side", "Symetrische Aussparung oben und unten");
            aLang.AddTransStr("notch at lower side", "Aussparung am unteren Rand");
            aLang.AddTransStr("notch at upper side", "Aussparung am oberen Rand");
        }
        #endregion // LanguageInitMethod

        /// <summary>
        /// Reduces the strength f_yp for the slenderness lambda_LT. k = π²·E/λ² is an Euler-type
        /// term and eta is the slenderness below which no reduction applies. eps grows by 7/1000
        /// for each unit of slenderness above eta. The result is the smaller root of f² − 2·temp·f
        /// + k·f_yp = 0, written as k·f_yp/(temp + √(temp² − k·f_yp)) so that subtracting two
        /// nearly equal numbers is avoided. Example: f_yp = 275e6 and λ = 100 give k ≈ 2.073e8, eta
        /// ≈ 34.7, eps ≈ 0.457, temp ≈ 2.885e8 and a result of about 1.265e8.
        /// </summary>
        public static double Get_f_pLT(double f_yp, double lambda_LT)
        {
            // E is a fixed modulus, so f_yp must be given in the same stress unit. Both k and eta
            // compare against it, and a mismatched unit would shift eta and the result by orders
            // of magnitude.
            const double E = 2.1e11;
            // A lambda_LT of zero makes k infinite; temp then becomes infinite too and the final
            // expression evaluates to NaN.
            double k = Math.PI * Math.PI * E / lambda_LT / lambda_LT;
            double eta = 0.4 * Math.Sqrt(Math.PI * Math.PI * E / f_yp);
            double k_c = 7;
            // Math.Max keeps eps at zero while lambda_LT is at or below eta. Then temp = (f_yp +
            // k)/2, the quadratic factors as (f − f_yp)(f − k), and the result is simply the
            // smaller of f_yp and k.
            double eps = Math.Max(0, k_c * (lambda_LT - eta) / 1000);
            double temp = (f_yp + (eps + 1) * k) / 2;
            return k * f_yp / (temp + Math.Sqrt(temp * temp - k * f_yp));
        }

        /// <summary>
        /// Builds the plate-in-bending component for one bolt row, plus one more for each row group
        /// in L_eff1_Groups. Each component gets SetData_Bolts, SetData_Plate and SetData_General,
        /// and the half-T-stub switch where needed, before Calculate runs. L_eff2_Groups and, when
        /// given, force2Bolts are indexed with the same i as L_eff1_Groups, so they need at least
        /// as many entries. rot selects the rotated direction for external rows with a gusset;
        /// Calculate_Leffs produces matching lengths in its _rot arrays.
        /// </summary>
        public static void CreateTStub_PlateBending(double L_eff1, double L_eff2, double L_eff_min, List<double> L_eff1_Groups, List<double> L_eff2_Groups, CBoltRow aBoltRow, double e_min, double t_pl, double f_y_pl, double A_s,  double d_w, double F_t_Rd, double L_b_Bolt, double gamma_m0, bool alternativeMethod, out CPlateInBending_Cpnt F_Rd_PlateBending, out List<CPlateInBending_Cpnt> F_Rd_Group_PlateInBending, bool rot = false, List<bool> force2Bolts = null)
        {
            double L_eff1_i = L_eff1;
            double L_eff2_i = L_eff2;
            double L_eff_min_i = L_eff_min;
            double e_1_PoD = double.NaN;
            double m_i = double.NaN;
            int n2_i = aBoltRow.n2;
            // Two kinds of row bend about the distance m_x and have no p_2 offset (e_1_PoD stays
            // NaN): external rows without a gusset, and gusset rows checked in the rotated
            // direction. For RHS external rows the lengths come from the sums built in
            // Set_ExternalRHS, and they are halved here. Example: L_eff1 = 300 becomes 150, and
            // L_eff_min is halved the same way.
            if (aBoltRow.IsExternal && (!aBoltRow.IsWithGusset || rot))
            {
                e_1_PoD = double.NaN;
                m_i = aBoltRow.m_x;
                if (aBoltRow.Is_RHS)
                {
                    L_eff1_i = L_eff1 / 2;
                    L_eff2_i = L_eff2 / 2;
                    L_eff_min_i = L_eff_min / 2;
                }
            }
            else
            {
                // All other rows use the inner distance m and pass the column spacing p_2 as
                // e_1_PoD. For a two-column row built with CBoltRow(double.NaN), p_2 is NaN, so
                // e_1_PoD is NaN as well.
                e_1_PoD = aBoltRow.p_2;
                m_i = aBoltRow.m;
            }

            F_Rd_PlateBending = new CPlateInBending_Cpnt("plate data", "", null);
            F_Rd_PlateBending.SetData_Bolts(n2_i, A_s, d_w, F_t_Rd, L_b_Bolt);
            F_Rd_PlateBending.SetData_Plate(m_i, e_min, e_1_PoD, L_eff1_i, L_eff2_i, L_eff_min_i, t_pl, f_y_pl);
            F_Rd_PlateBending.SetData_General(gamma_m0, alternativeMethod);
            // The half-T-stub setting must be applied before Calculate, which runs on the next
            // statement. Horizontal rows use it both for the single row and for every group
            // component below.
            if (aBoltRow.IsHorizontalRow)
            {
                F_Rd_PlateBending.UseHalfTStub();
            }
            F_Rd_PlateBending.Calculate();

            F_Rd_Group_PlateInBending = new List<CPlateInBending_Cpnt>();
            // One component per group. Index i follows the order of Calculate_Leffs, where entry i
            // of a row's group list spans that row and the i + 1 rows above it, i.e. i + 2 rows.
            // That is why the bolt count below multiplies by i + 2.
            for (int i = 0; i < L_eff1_Groups.Count; i++)
            {
                double L_eff1_i_Group = L_eff1_Groups[i];
                double L_eff2_i_Group = L_eff2_Groups[i];
                // Group halving checks only IsExternal and Is_RHS. The gusset and rot condition
                // used for the single row above plays no part here, so a gusset RHS external row
                // is halved in its groups as well.
                if (aBoltRow.IsExternal && aBoltRow.Is_RHS)
                {
                    L_eff1_i_Group = L_eff1_Groups[i] / 2;
                    L_eff2_i_Group = L_eff2_Groups[i] / 2;
                }

                CPlateInBending_Cpnt plateInBending_i_group = new CPlateInBending_Cpnt("plate data", "", null);
                // Bolt count of the group. Horizontal rows and normal-force rows keep n2_i.
                // Otherwise the group holds i + 2 rows of n2_i bolts, or of 2 bolts when
                // force2Bolts[i] is set. Example: n2_i = 4 and i = 1 give 3·4 = 12 bolts, or 3·2 =
                // 6 when force2Bolts[1] is true. A null force2Bolts always means n2_i bolts per
                // row.
                plateInBending_i_group.SetData_Bolts(aBoltRow.IsHorizontalRow ? n2_i : (aBoltRow.IsCalculationNormalForce ? n2_i : (i + 2) * (force2Bolts != null && force2Bolts[i] ? 2 : n2_i)), A_s, d_w, F_t_Rd, L_b_Bolt);
                // When a four-bolt row is forced down to two bolts, the column spacing e_1_PoD is
                // added to e_min. Example: e_min = 40 and p_2 = 90 give 130 in the call below, and
                // e_1_PoD itself is passed as NaN. In every other case e_1 is 0 and e_min is
                // passed unchanged. If e_1_PoD is NaN, as for external rows, the sum is NaN as
                // well.
                double e_1 = force2Bolts != null && force2Bolts[i] && n2_i == 4 ? e_1_PoD : 0;
                // Groups pass NaN for L_eff_min, so only the single-row component receives a
                // minimum length.
                plateInBending_i_group.SetData_Plate(m_i, e_1 + e_min, force2Bolts != null && force2Bolts[i] ? double.NaN : e_1_PoD, L_eff1_i_Group, L_eff2_i_Group, double.NaN, t_pl, f_y_pl);
                plateInBending_i_group.SetData_General(gamma_m0, alternativeMethod);
                if (aBoltRow.IsHorizontalRow)
                {
                    plateInBending_i_group.UseHalfTStub();
                }
                plateInBending_i_group.Calculate();

                F_Rd_Group_PlateInBending.Add(plateInBending_i_group);
            }
        }

        /// <summary>
        /// Computes beam-web-in-tension resistances directly as L_eff·t_w·f_y_w_b/gamma_m0, for the
        /// row and for each group length. z is compared with the haunch and beam heights as if
        /// measured from the bottom of the lower haunch, or of the beam when there is none. It must
        /// lie strictly between 0 and the total height h_c, otherwise the value is NaN. Example:
        /// L_eff = 200, t_w = 8, f_y = 235 and gamma_m0 = 1.0 give 376000. k_8 is set to positive
        /// infinity on every call.
        /// </summary>
        public static void CreateTStub_BeamWebInTension(double L_eff, List<double> L_eff_Groups, double h_b, double t_w_b, double f_y_w_b, bool isLowerHaunch, double h_lower_haunch, double t_w_lowerhaunch, bool isUpperHaunch, double h_upper_haunch, double t_w_upperhaunch, double gamma_m0, double z, out double F_Rd_BWT, out List<double> F_Rd_Group_BWT, out double k_8, bool isFoursided = false)
        {
            // h_c stacks the lower haunch, the beam and the upper haunch. A missing haunch adds 0,
            // so without haunches h_c equals h_b.
            double h_c = (isLowerHaunch ? h_lower_haunch : 0) + h_b + (isUpperHaunch ? h_upper_haunch : 0);
            double t_w = t_w_b;
            // The web thickness follows the part the row lies in: below the lower haunch height,
            // the lower haunch web; above beam plus lower haunch, the upper haunch web; otherwise
            // the beam web. Both conditions cannot hold at once. The yield strength stays f_y_w_b
            // whichever web is chosen.
            if (isLowerHaunch && z < h_lower_haunch)
            {
                t_w = t_w_lowerhaunch;
            }
            if (isUpperHaunch)
            {
                if (z > h_b + (isLowerHaunch ? h_lower_haunch : 0))
                {
                    t_w = t_w_upperhaunch;
                }
            }

            double b_eff = z > 0 && z < h_c ? (L_eff * t_w * f_y_w_b) / gamma_m0 : double.NaN;
            F_Rd_BWT = b_eff;
            // A four-sided plate drops the upper limit z < h_c, so a row above h_c still gets a
            // value and only z ≤ 0 gives NaN. The group values below keep both limits.
            if (isFoursided)
            {
                F_Rd_BWT = z > 0 ? (L_eff * t_w * f_y_w_b) / gamma_m0 : double.NaN;
            }
            // k_8 is not derived from the inputs; it is always returned as positive infinity.
            k_8 = double.PositiveInfinity;
            F_Rd_Group_BWT = new List<double>();
            for (int i = 0; i < L_eff_Groups.Count; i++)
            {
                // Each group uses its own length with the same web thickness and limits as the
                // single row. A NaN z or h_c makes every entry NaN.
                double b_eff_i = z > 0 && z < h_c  ? (L_eff_Groups[i] * t_w * f_y_w_b) / gamma_m0 : double.NaN;
                F_Rd_Group_BWT.Add(b_eff_i);
            }
        }

        /// <summary>
        /// Applies the same web-thickness choice and z range as CreateTStub_BeamWebInTension, but
        /// returns configured and calculated CBeamWebInTension_Cpnt objects. Outside 0 &lt; z &lt;
        /// h_c the single result is null, and the group list holds exactly one null entry whatever
        /// the number of group lengths. Callers must therefore test for null before reading results
        /// and cannot rely on the list count matching L_eff_Groups.
        /// </summary>
        public static void CreateTStub_BeamWebInTension_NEW(double L_eff, List<double> L_eff_Groups, double h_b, double t_w_b, double f_y_w_b, bool isLowerHaunch, double h_lower_haunch, double t_w_lowerhaunch, bool isUpperHaunch, double h_upper_haunch, double t_w_upperhaunch, double gamma_m0, double z, out CBeamWebInTension_Cpnt BWT, out List<CBeamWebInTension_Cpnt> BWTs_Gr)
        {
            double h_c = (isLowerHaunch ? h_lower_haunch : 0) + h_b + (isUpperHaunch ? h_upper_haunch : 0);
            double t_w = t_w_b;
            if (isLowerHaunch && z < h_lower_haunch)
            {
                t_w = t_w_lowerhaunch;
            }
            if (isUpperHaunch)
            {
                if (z > h_b + (isLowerHaunch ? h_lower_haunch : 0))
                {
                    t_w = t_w_upperhaunch;
                }
            }
            BWTs_Gr = new List<CBeamWebInTension_Cpnt>();
            // Components are built only for rows inside the web height. Each gets its length, web
            // data and safety factor before Calculate; the call order mirrors the group loop
            // below.
            if (z > 0 && z < h_c)
            {
                BWT = new CBeamWebInTension_Cpnt("beam", "", null);
                BWT.SetData_General(L_eff);
                BWT.SetData_Beam_Web(t_w, f_y_w_b);
                BWT.SetData_SafetyFactors(gamma_m0);
                BWT.Calculate();

                for (int i = 0; i < L_eff_Groups.Count; i++)
                {
                    CBeamWebInTension_Cpnt BWTs_i_Gr = new CBeamWebInTension_Cpnt("beam", "", null);
                    BWTs_i_Gr.SetData_General(L_eff_Groups[i]);
                    BWTs_i_Gr.SetData_Beam_Web(t_w, f_y_w_b);
                    BWTs_i_Gr.SetData_SafetyFactors(gamma_m0);
                    BWTs_i_Gr.Calculate();

                    BWTs_Gr.Add(BWTs_i_Gr);
                }
            }
            else
            {
                // The single null in the group list keeps the list non-empty; a caller reading
                // BWTs_Gr[0] sees null rather than an index error.
                BWT = null;
                BWTs_Gr.Add(null);
            }
        }

        /// <summary>
        /// Builds the column-web-in-tension component for the row and one per group. Every
        /// component gets identical column, beam, safety-factor and web-plate data; only the length
        /// and beta change. The fourth safety factor is passed as NaN and the column's extra flag
        /// as false. Groups get NaN for L_eff_min. They take beta_Groups[i] when a list is given,
        /// which then needs an entry for each group, and otherwise the single-row beta.
        /// </summary>
        public static void CreateTStub_ColumnWebInTension(double L_eff, double L_eff_min, List<double> L_eff_Groups, CIH_Section SuppMember_Section_IH, CIH_Section Beam_Section_IH, bool IsLeftWebPlate, bool IsRightWebPlate, double t_wp, double a_w_wp, EN1993_1_8.EWebPlateStyle WebPlateStyle, double gamma_m0, double gamma_m1, double gamma_m2, double beta, out CColumnWebInTension_Cpnt CWT, out List<CColumnWebInTension_Cpnt> CWTs_Gr, List<double> beta_Groups = null)
        {
            CWT = new CColumnWebInTension_Cpnt("column", "", null);
            CWT.SetData_Column_IH(SuppMember_Section_IH, false, double.NaN);
            CWT.SetData_Beam_IH(Beam_Section_IH);
            CWT.SetData_SafetyFactors(gamma_m0, gamma_m1, gamma_m2, double.NaN);
            CWT.SetData_WebPlates(IsLeftWebPlate, IsRightWebPlate, t_wp, a_w_wp, WebPlateStyle);
            CWT.SetData_General(L_eff, L_eff_min, beta);
            CWT.Calculate();

            CWTs_Gr = new List<CColumnWebInTension_Cpnt>();
            for (int i = 0; i < L_eff_Groups.Count; i++)
            {
                CColumnWebInTension_Cpnt CWTs_i_Gr = new CColumnWebInTension_Cpnt("column", "", null);
                CWTs_i_Gr.SetData_Column_IH(SuppMember_Section_IH, false, double.NaN);
                CWTs_i_Gr.SetData_Beam_IH(Beam_Section_IH);
                CWTs_i_Gr.SetData_SafetyFactors(gamma_m0, gamma_m1, gamma_m2, double.NaN);
                CWTs_i_Gr.SetData_WebPlates(IsLeftWebPlate, IsRightWebPlate, t_wp, a_w_wp, WebPlateStyle);
                // The group index i selects both the length and, if present, the beta from the
                // parallel list.
                CWTs_i_Gr.SetData_General(L_eff_Groups[i], double.NaN, beta_Groups == null ? beta : beta_Groups[i]);
                CWTs_i_Gr.Calculate();

                CWTs_Gr.Add(CWTs_i_Gr);
            }
        }

        /// <summary>
        /// Reduces each row's candidate pattern arrays to effective lengths. L_eff1s is the
        /// smallest circular or non-circular value, and L_eff2s the smallest non-circular value.
        /// L_eff_min tracks the smallest length that any single-row, rotated or group pattern gives
        /// for that row, including groups built from rows below it. Group lists are filled for rows
        /// flagged HasBoltAbove and for RHS normal-force rows; all other rows get empty lists. The
        /// _rot arrays stay 0 for rows without a gusset. Rows must be in top-to-bottom order, since
        /// group j of row i reads rows i − 1 … i − j.
        /// </summary>
        public static void Calculate_Leffs(CBoltRow[] hBoltRows, out double[] L_eff1s, out double[] L_eff2s, out double[] L_eff_min, out List<double>[] L_eff1s_Group, out List<double>[] L_eff2s_Group, out double[] L_eff1s_rot, out double[] L_eff2s_rot)
        {
            int count = hBoltRows.Length;
            L_eff1s = new double[count];
            L_eff2s = new double[count];
            L_eff_min = new double[count];
            L_eff1s_Group = new List<double>[count];
            L_eff2s_Group = new List<double>[count];
            L_eff1s_rot = new double[count];
            L_eff2s_rot = new double[count];

            for (int i = 0; i < count; i++)
            {
                // Single-row patterns: false for both group flags means each side touching another
                // row uses its individual bolt pattern.
                double[] _L_eff1_i_Circ = hBoltRows[i].L_eff(CBoltRow.EPatternForm.Circular, false, false);
                double[] _L_eff1_i_NonCirc = hBoltRows[i].L_eff(CBoltRow.EPatternForm.NonCircular, false, false);
                // RHS external rows take the sums stored by Set_ExternalRHS, using whichever of
                // the individual and first-group sums is smaller. Set_ExternalRHS must have run on
                // the row first, otherwise both sums are still 0.
                if (hBoltRows[i].Is_RHS && hBoltRows[i].IsExternal)
                {
                    L_eff1s[i] = Math.Min(hBoltRows[i].L_eff1_Ext_RHS, hBoltRows[i].L_eff1_Ext_RHS_Group);
                    L_eff2s[i] = Math.Min(hBoltRows[i].L_eff2_Ext_RHS, hBoltRows[i].L_eff2_Ext_RHS_Group);
                    L_eff_min[i] = L_eff1s[i];
                }
                else
                {
                    // Mode 1 may come from either pattern form, while mode 2 below uses
                    // non-circular patterns only. Example: circular {250, 300} and non-circular
                    // {220} give L_eff1 = 220 and L_eff2 = 220; circular {200} with non-circular
                    // {220} gives 200 and 220.
                    L_eff1s[i] = CMathHelper.MinValue(CMathHelper.MinValue(_L_eff1_i_Circ), CMathHelper.MinValue(_L_eff1_i_NonCirc));
                    L_eff2s[i] = CMathHelper.MinValue(_L_eff1_i_NonCirc);
                    L_eff_min[i] = L_eff1s[i];
                }
                // Gusset rows are also checked in the rotated direction. The rotated minima may
                // lower L_eff_min, but L_eff1s and L_eff2s keep the unrotated values.
                if (hBoltRows[i].IsWithGusset)
                {
                    double[] _L_eff1_i_Circ_rot = hBoltRows[i].L_eff(CBoltRow.EPatternForm.Circular, false, false, rot: true);
                    double[] _L_eff1_i_NonCirc_rot = hBoltRows[i].L_eff(CBoltRow.EPatternForm.NonCircular, false, false, rot: true);
                    L_eff1s_rot[i] = CMathHelper.MinValue(CMathHelper.MinValue(_L_eff1_i_Circ_rot), CMathHelper.MinValue(_L_eff1_i_NonCirc_rot));
                    L_eff2s_rot[i] = CMathHelper.MinValue(_L_eff1_i_NonCirc_rot);
                    L_eff_min[i] = CMathHelper.MinValue(L_eff_min[i], L_eff1s_rot[i], L_eff2s_rot[i]);
                }

                L_eff1s_Group[i] = new List<double>();
                L_eff2s_Group[i] = new List<double>();
                // RHS normal-force rows form one group across the plate. Both left and right sides
                // count as group sides (the last two true arguments), and the result is the only
                // entry in each of the row's group lists.
                if (hBoltRows[i].Is_RHS && hBoltRows[i].IsCalculationNormalForce)
                {
                    _L_eff1_i_Circ = hBoltRows[i].L_eff(CBoltRow.EPatternForm.Circular, false, false, false, true, true);
                    _L_eff1_i_NonCirc = hBoltRows[i].L_eff(CBoltRow.EPatternForm.NonCircular, false, false, false, true, true);
                    L_eff_min[i] = CMathHelper.MinValue(L_eff_min[i], CMathHelper.MinValue(_L_eff1_i_Circ), CMathHelper.MinValue(_L_eff1_i_NonCirc));
                    L_eff1s_Group[i].Add(CMathHelper.MinValue(CMathHelper.MinValue(_L_eff1_i_Circ), CMathHelper.MinValue(_L_eff1_i_NonCirc)));
                    L_eff2s_Group[i].Add(CMathHelper.MinValue(_L_eff1_i_NonCirc));
                }
                else if (hBoltRows[i].HasBoltAbove)
                {
                    // Builds one group per extent. j = 1 joins row i with the row above, and each
                    // further j adds one more row, up to one more than the row above has groups.
                    // Example: three rows where rows 1 and 2 have bolts above give row 1 one group
                    // (rows 0–1) and row 2 two groups (rows 1–2, then rows 0–2). Row 0 must not
                    // carry HasBoltAbove, because L_eff1s_Group[i − 1] is read.
                    for (int j = 1; j <= L_eff1s_Group[i - 1].Count + 1; j++)
                    {
                        // Row i is the lowest row of the group, so its top side counts as a group
                        // side and its bottom side as a free side. The running sums restart from
                        // these two arrays for each j.
                        _L_eff1_i_Circ = hBoltRows[i].L_eff(CBoltRow.EPatternForm.Circular, asGroup_Top: true, asGroup_Bottom: false);
                        _L_eff1_i_NonCirc = hBoltRows[i].L_eff(CBoltRow.EPatternForm.NonCircular, asGroup_Top: true, asGroup_Bottom: false);
                        L_eff_min[i] = CMathHelper.MinValue(L_eff_min[i], CMathHelper.MinValue(_L_eff1_i_Circ), CMathHelper.MinValue(_L_eff1_i_NonCirc));

                        for (int k = 1; k <= j; k++)
                        {
                            // Rows above act as group rows on their bottom side. On the top side
                            // only the uppermost row of the group (k = j) keeps its individual
                            // pattern; the rows between count as group sides on both faces. Each
                            // of these rows also has its own L_eff_min lowered by the group
                            // patterns it takes part in.
                            double[] _L_eff1_k_Circ = hBoltRows[i - k].L_eff(CBoltRow.EPatternForm.Circular, asGroup_Top: k < j, asGroup_Bottom: true);
                            double[] _L_eff1_k_NonCirc = hBoltRows[i - k].L_eff(CBoltRow.EPatternForm.NonCircular, asGroup_Top: k < j, asGroup_Bottom: true);
                            L_eff_min[i - k] = CMathHelper.MinValue(L_eff_min[i - k], CMathHelper.MinValue(_L_eff1_k_Circ), CMathHelper.MinValue(_L_eff1_k_NonCirc));

                            // Circular arrays can have one entry (two-column rows) or two
                            // (four-column rows). The one-entry array is widened to two copies of
                            // its value so that ArrayAddition receives arrays of equal length.
                            // Example: {120} and {150, 260} become {120, 120} and {150, 260},
                            // summing to {270, 380}.
                            if (_L_eff1_i_Circ.Count() < _L_eff1_k_Circ.Count())
                            {
                                _L_eff1_i_Circ = new double[] { _L_eff1_i_Circ.First(), _L_eff1_i_Circ.First() };
                            }
                            else if (_L_eff1_i_Circ.Count() > _L_eff1_k_Circ.Count())
                            {
                                _L_eff1_k_Circ = new double[] { _L_eff1_k_Circ.First(), _L_eff1_k_Circ.First() };
                            }
                            _L_eff1_i_Circ = CMathHelper.ArrayAddition(_L_eff1_i_Circ, _L_eff1_k_Circ);
                            // Non-circular arrays are added without widening. The ordinary side
                            // patterns each contribute a single entry.
                            _L_eff1_i_NonCirc = CMathHelper.ArrayAddition(_L_eff1_i_NonCirc, _L_eff1_k_NonCirc);
                        }
                        // The group's mode-1 length is the smallest summed value over both pattern
                        // forms. Mode 2 again uses the non-circular sums only; each j appends one
                        // entry to the two lists.
                        L_eff1s_Group[i].Add(CMathHelper.MinValue(CMathHelper.MinValue(_L_eff1_i_Circ), CMathHelper.MinValue(_L_eff1_i_NonCirc)));
                        L_eff2s_Group[i].Add(CMathHelper.MinValue(_L_eff1_i_NonCirc));
                    }
                }
            }
        }

        #region CSection
        /// <summary>
        /// Base for every printable section: Output forwards to the DoOutput each subclass
        /// supplies, so callers print any section through the same method.
        /// </summary>
        public abstract class CSection
        {
            #region protected Methods
            protected abstract void DoOutput(IDocumentOutput aOutput);
            #endregion // protected Methods
            #region constructor
            protected CSection()
            {
            }
            #endregion // constructor
            #region public Methods

            public void Output(IDocumentOutput aOutput)
            {
                DoOutput(aOutput);
            }

            #endregion // public Methods
        }
        #endregion // CSection

        #region CSteelSection
        /// <summary>
        /// Adds the steel grade and the geometric properties that joint calculations read without
        /// knowing the concrete profile shape. Every override of GetHeight divides by Math.Cos of
        /// its argument, so the rotation is in radians.
        /// </summary>
        public abstract class CSteelSection : CSection
        {
            #region constructor
            protected CSteelSection()
            {

            }
            #endregion // constructor
            #region public Fields

            public EN1993_1_1.ESteelgradeFromEC3 Steelgrade;
            #endregion // public Fields
            #region public Properties
            public abstract double GetHeight(double aRotY);

            public abstract double W_el_y { get; }
            public abstract double W_el_z { get; }
            public abstract double W_pl_y { get; }
            public abstract double W_pl_z { get; }
            public abstract double I_yy { get; }
            public abstract double A_v { get; }
            public abstract double A { get; }

            #endregion // public Properties
        }
        #endregion // CSteelSection class

        #region CIH_Section
        /// <summary>
        /// Rolled or welded I/H profile. The flange thicknesses may differ at top (t_fo) and bottom
        /// (t_fu), but A, A_v, I_yy, I_zz and all four moduli are computed from t_fo and r alone,
        /// as for a symmetric section. For welded profiles r is 0, so those properties lose their
        /// fillet terms. The weld size a only enters dw.
        /// </summary>
        public class CIH_Section : CSteelSection
        {
            #region private Fields
            private string fName;
            private double fb;
            private double fh;
            private double ft_w;
            private double ft_fo;
            private double ft_fu;
            private double fr;
            private double fa;
            private double ff_y_w;
            private double ff_u_w;
            private double ff_y_f;
            private double ff_u_f;
            private bool fIsWelded;
            #endregion // private Fields
            #region constructor
            /// <summary>
            /// r_or_a holds the root radius for rolled profiles and the weld size for welded ones;
            /// a stays NaN for rolled profiles. A NaN t_fu makes the lower flange as thick as the
            /// upper one, so t_f = 10.7 with no t_fu gives t_fu = 10.7.
            /// </summary>
            public CIH_Section(string aName, double b, double h, double t_w, double t_f, double r_or_a, double f_y_f, double f_u_f, double f_y_w, double f_u_w, EN1993_1_1.ESteelgradeFromEC3 aSteelgrade, bool isWelded, double t_fu = double.NaN)
            {
                Name = aName;
                this.b = b;
                this.h = h;
                this.t_w = t_w;
                t_fo = t_f;
                IsWelded = isWelded;
                this.f_y_w = f_y_w;
                this.f_u_w = f_u_w;
                this.f_y_f = f_y_f;
                this.f_u_f = f_u_f;
                if (isWelded)
                {
                    r = 0;
                    a = r_or_a;
                }
                else
                {
                    r = r_or_a;
                    a = double.NaN;
                }
                Steelgrade = aSteelgrade;
                this.t_fu = double.IsNaN(t_fu) ? t_f : t_fu;
            }
            #endregion // constructor
            #region public Fields
            public string Name
            {
                get
                {
                    return fName;
                }
                private set
                {
                    fName = value;
                }
            }
            /// <summary>
            /// Flange width of profile
            /// </summary>
            public double b
            {
                get
                {
                    return fb;
                }
                private set
                {
                    fb = value;
                }
            }
            /// <summary>
            /// Height of profile
            /// </summary>
            public double h
            {
                get
                {
                    return fh;
                }
                private set
                {
                    fh = value;
                }
            }
            /// <summary>
            /// Web thickness of profile
            /// </summary>
            public double t_w
            {
                get
                {
                    return ft_w;
                }
                private set
                {
                    ft_w = value;
                }
            }
            /// <summary>
            /// Flange thickness of profile
            /// </summary>
            public double t_fo
            {
                get
                {
                    return ft_fo;
                }
                private set
                {
                    ft_fo = value;
                }
            }
            /// <summary>
            /// Flange thickness of profile at the root radius
            /// </summary>
            public double t_fu
            {
                get
                {
                    return ft_fu;
                }
                // Unlike the other dimensions, t_fu has a public setter. d and dw read it, and
                // Get_A_v_Notched uses it for an upper notch, while A, A_v and the inertias do not
                // change when it is set.
                set
                {
                    ft_fu = value;
                }
            }
            /// <summary>
            /// Radius between flange and web
            /// </summary>
            public double r
            {
                get
                {
                    return fr;
                }
                private set
                {
                    fr = value;
                }
            }
            /// <summary>
            /// Welding thickness
            /// </summary>
            public double a
            {
                get
                {
                    return fa;
                }
                private set
                {
                    fa = value;
                }
            }
            /// <summary>
            /// Yield stress of web
            /// </summary>
            public double f_y_w
            {
                get
                {
                    return ff_y_w;
                }
                private set
                {
                    ff_y_w = value;
                }
            }
            /// <summary>
            /// Ultimate stress of web
            /// </summary>
            public double f_u_w
            {
                get
                {
                    return ff_u_w;
                }
                private set
                {
                    ff_u_w = value;
                }
            }
            /// <summary>
            /// Yield stress of flange
            /// </summary>
            public double f_y_f
            {
                get
                {
                    return ff_y_f;
                }
                private set
                {
                    ff_y_f = value;
                }
            }
            /// <summary>
            /// Ultimate stress of flange
            /// </summary>
            public double f_u_f
            {
                get
                {
                    return ff_u_f;
                }
                private set
                {
                    ff_u_f = value;
                }
            }
            /// <summary>
            /// Profile is  welded
            /// </summary>
            public bool IsWelded
            {
                get
                {
                    return fIsWelded;
                }
                private set
                {
                    fIsWelded = value;
                }
            }
            /// <summary>
            /// Internal height of profile
            /// </summary>
            public double d
            {
                // Welded profiles use 0 instead of r here, so d is then the full distance between
                // the flanges; rolled profiles also subtract both fillets.
                get
                {
                    double _h = h;
                    double _t_fo = t_fo;
                    double _t_fu = t_fu;
                    double _r_or_0 = IsWelded ? 0 : r;
                    return Get_d(_h, _t_fo, _t_fu, _r_or_0);
                }
            }
            /// <summary>
            /// Internal height of web
            /// </summary>
            public double dw
            {
                // Welded profiles subtract √2·a on each side instead of r. Example: a = 5 removes
                // about 14.1 in total, where d removes nothing.
                get
                {
                    double _h = h;
                    double _t_fo = t_fo;
                    double _t_fu = t_fu;
                    double _r_or_0 = IsWelded ? Math.Sqrt(2) * a : r;
                    return Get_dw(_h, _t_fo, _t_fu, _r_or_0);
                }
            }
            /// <summary>
            /// Profile Area
            /// </summary>
            public override double A
            {
                // Uses t_fo for both flanges. A different lower flange set through t_fu does not
                // change A.
                get
                {
                    return Get_A(h, b, t_fo, t_w, r);
                }
            }
            public override double A_v
            {
                // For welded profiles r = 0, which triggers the extra t_f·t_w deduction in
                // Get_Avz.
                get
                {
                    return Get_Avz(h, b, t_fo, t_w, r);
                }
            }
            /// <summary>
            /// Area moment of inertia of a section relative to the y-y axis
            /// </summary>
            public override double I_yy
            {
                get
                {
                    return Get_Iyy(h, b, t_fo, t_w, r);
                }
            }
            public double I_zz
            {
                get
                {
                    return Get_Izz(h, b, t_fo, t_w, r);
                }
            }
            public override double W_el_y
            {
                get
                {
                    return Get_Wely(h, b, t_fo, t_w, r);
                }
            }
            public override double W_el_z
            {
                get
                {
                    return Get_Welz(h, b, t_fo, t_w, r);
                }
            }
            public override double W_pl_y
            {
                get
                {
                    return Get_Wply(h, b, t_fo, t_w, r);
                }
            }
            public override double W_pl_z
            {
                get
                {
                    return Get_Wplz(h, b, t_fo, t_w, r);
                }
            }
            #endregion // public Fields
            #region public Properties
            /// <summary>
            /// Projected height of a member rotated by aRotY radians: h/cos. 0 gives h, π/3 gives
            /// 2h, and the value grows without bound towards π/2. The same rule is used by every
            /// section type.
            /// </summary>
            public override double GetHeight(double aRotY)
            {
                return h / Math.Cos(aRotY);
            }

            /// <summary>
            /// A_v when notches are present in beam: ECCS No.150/ Table 4-4b
            /// </summary>
            public double Get_A_v_Notched(CNotches aNotches)
            {
                // IsAnyBoth is tested first because Both and BothR also report IsAnyUpper and
                // IsAnyLower. With notches on both sides only the web between them counts: t_w·(h
                // − dH1 − dH2). Example: t_w = 7.1, h = 300 and dH1 = dH2 = 50 give 1420.
                if (aNotches.IsAnyBoth)
                {
                    return t_w * (h - aNotches.dH1 - aNotches.dH2);
                }
                else if (aNotches.IsAnyUpper)
                {
                    // One notch at the top: half the gross area, plus the web from mid-height down
                    // to the notch, minus the flange b·t_fo, plus the root zone (t_w + 2r) times
                    // half a flange thickness. The upper case uses t_fu for that last factor, the
                    // lower case below uses t_fo.
                    return A / 2 + t_w * (h / 2 - aNotches.dH1) - b * t_fo + (t_w + 2 * r) * t_fu / 2;
                }
                else if (aNotches.IsAnyLower)
                {
                    return A / 2 + t_w * (h / 2 - aNotches.dH2) - b * t_fo + (t_w + 2 * r) * t_fo / 2;
                }
                else
                {
                    // Without any notch the unnotched A_v is returned, so callers can call this
                    // method unconditionally.
                    return A_v;
                }
            }
            /// <summary>
            /// Returns the elastic modulus about y of the notched section and, through the out
            /// values, its neutral-axis distance, inertia and first moments. For None, Both and
            /// BothR the outs keep their starting values: z_s = h/2, Iyy = I_yy and NaN for both
            /// first moments. They describe the unnotched section in those cases, not the reduced
            /// web.
            /// </summary>
            public double Get_W_el_y_Notched(CNotches aNotches, out double z_s, out double Iyy, out double s_y_max, out double s_y_1)
            {
                z_s = h / 2;
                Iyy = I_yy;
                s_y_max = s_y_1 = double.NaN;
                if (aNotches.NotchType == CNotches.ENotchType.None)
                {
                    return W_el_y;
                }
                else if (aNotches.IsBoth)
                {
                    // Two-sided notches leave only a web rectangle: t_w·h_r²/6 with h_r = h − H_1
                    // − H_2. Example: t_w = 7.1 and h_r = 200 give about 47333.
                    return (t_w * Math.Pow(h - aNotches.H_1 - aNotches.H_2, 2)) / 6;
                }
                else if (aNotches.IsBothR)
                {
                    // With radii, R is removed on each side as well, so h_r = h − H_1 − H_2 − 2R.
                    return (t_w * Math.Pow(h - aNotches.H_1 - aNotches.R - aNotches.H_2 - aNotches.R, 2)) / 6;
                }
                else
                {
                    // A single notch leaves a T: the remaining flange plus a web of height h_w −
                    // t_fo. n, m and alpha are 0, so every fillet term in A_1, S, Iyy and s_y_1
                    // drops out and r has no effect on the result.
                    double h_w = h - aNotches.dH1 - aNotches.dH2;
                    double n = 0;
                    double m = 0;
                    double alpha = 0;
                    double A_1 = b * t_fo + 2 * n * r * r + (h_w - t_fo) * t_w;
                    double S = b * t_fo * (t_fo / 2) + 2 * n * r * r * (m * r + t_fo) + (h_w - t_fo) * t_w * ((h_w - t_fo) / 2 + t_fo);
                    // z_s is measured from the outer face of the remaining flange. Example: b =
                    // 150, t_fo = 10, t_w = 7 and h_w = 200 give A_1 = 1500 + 1330 = 2830, S =
                    // 7500 + 139650 = 147150 and z_s ≈ 52.0.
                    z_s = S / A_1;
                    // Own inertias of the flange and web plus parallel-axis terms about z_s. The
                    // squared offsets use −z_s + centroid height, which gives the same value as
                    // the reverse order.
                    Iyy = b * t_fo * t_fo * t_fo / 12 + b * t_fo * Math.Pow(-z_s + t_fo / 2, 2) + 2 * alpha * r * r * r * r + 2 * n * r * r * Math.Pow(-z_s + t_fo + m * r, 2) + t_w * Math.Pow(h_w - t_fo, 3) / 12 + (h_w - t_fo) * t_w * Math.Pow(-z_s + (h_w - t_fo) / 2 + t_fo, 2);
                    // s_y_max is the first moment of the web part beyond the neutral axis, taken
                    // as t_w·(h_w − z_s)²/2. s_y_1 is the first moment of the flange about the
                    // axis.
                    s_y_max = t_w * Math.Pow(h_w - z_s, 2) / 2;
                    s_y_1 = b * t_fo * (z_s - t_fo / 2) + 2 * n * r * r * (z_s - t_fo - m * r);
                    // The smaller modulus governs. The flange side uses z_s and the web tip uses
                    // h_w − z_s. In the example the tip is farther away (148 against 52), so
                    // Iyy/(h_w − z_s) is returned.
                    return Math.Min(Iyy / z_s, Iyy / (h_w - z_s));
                }
            }
            #endregion // public Properties
            #region public Methods
            /// <summary>
            /// Clear depth between fillets or weld legs. Passing r = 0 gives the distance between
            /// the flanges. Example: 300 − 10.7 − 10.7 − 2·15 = 248.6.
            /// </summary>
            public static double Get_d(double h, double t_fo, double t_fu, double r)
            {
                return h - t_fo - t_fu - 2 * r;
            }
            /// <summary>
            /// Internal height of web
            /// </summary>
            /// <param name="r_or_sqrt2a">For Rolled sections input r, for welded sections input sqrt(2)*a</param>
            public static double Get_dw(double h, double t_fo, double t_fu, double r_or_sqrt2a)
            {
                // Same formula as Get_d; only the caller's choice of r or √2·a for the fourth
                // argument differs.
                return Get_d(h, t_fo, t_fu, r_or_sqrt2a);
            }
            public static double Get_A(double h, double b, double t_f, double t_w, double r)
            {
                // Two flanges, the web between them, and the four fillet areas (4 − π)·r², which
                // vanish when r = 0. Example: h = 300, b = 150, t_f = 10.7, t_w = 7.1 and r = 15
                // give 3210 + 1978.06 + 193.14 ≈ 5381.2.
                return 2 * t_f * b + (h - 2 * t_f) * t_w + (4 - Math.PI) * r * r;
            }
            public static double Get_Avz(double h, double b, double t_f, double t_w, double r)
            {
                // Gross area minus both flanges, plus the flange strip (t_w + 2r)·t_f. A zero
                // radius, as for welded profiles, removes a further t_f·t_w. Example with the data
                // of Get_A: 5381.2 − 3210 + 37.1·10.7 ≈ 2568.2.
                return Get_A(h, b, t_f, t_w, r) - 2 * b * t_f + (t_w + 2 * r) * t_f - (r == 0 ? t_f * t_w : 0);
            }
            public static double Get_Iyy(double h, double b, double t_f, double t_w, double r)
            {
                // Outer rectangle minus the two voids beside the web, plus fillet terms with fixed
                // coefficients that vanish for r = 0. Example with r = 0, h = 300, b = 150, t_f =
                // 10, t_w = 7: (4.05e9 − 143·280³)/12 ≈ 7.59e7.
                return 1.0 / 12 * (b * h * h * h - (b - t_w) * Math.Pow(h - 2 * t_f, 3)) + 0.03 * r * r * r * r + 0.2146 * r * r * Math.Pow(h - 2 * t_f - 0.4468 * r, 2);
            }
            public static double Get_Izz(double h, double b, double t_f, double t_w, double r)
            {
                // Flanges and web as rectangles about the web axis; the fillet terms again vanish
                // for r = 0.
                return 1.0 / 12 * (2 * t_f * b * b * b + (h - 2 * t_f) * t_w * t_w * t_w) + 0.03 * r * r * r * r + 0.2146 * r * r * Math.Pow(t_w + 0.4468 * r, 2);
            }
            /// <summary>
            /// Section modulus of an I or H section:
            /// </summary>
            public static double Get_Wely(double h, double b, double t_f, double t_w, double r)
            {
                // Divides I_yy by h/2, the extreme fibre distance. The 7.59e7 example gives about
                // 5.06e5.
                return 2 * Get_Iyy(h, b, t_f, t_w, r) / h;
            }
            /// <summary>
            /// Section modulus of an I or H section: 
            /// </summary>
            public static double Get_Welz(double h, double b, double t_f, double t_w, double r)
            {
                // Divides I_zz by b/2, the flange tip distance.
                return 2 * Get_Izz(h, b, t_f, t_w, r) / b;
            }
            /// <summary>
            /// Plastic modulus of an I or H section: 
            /// </summary>
            public static double Get_Wply(double h, double b, double t_f, double t_w, double r)
            {
                // The web contributes t_w·h²/4 and the flange outstands (b − t_w)·t_f act at the
                // lever h − t_f. The fillet terms use fixed coefficients of r², of r³ and of the
                // clear height, and vanish for r = 0.
                return t_w * h * h / 4 + (b - t_w) * (h - t_f) * t_f + 0.42920367320510344 * r * r * (h - 2 * t_f) + -0.19174067974354023 * r * r * r;
            }
            /// <summary>
            /// Plastic modulus of an I or H section: 
            /// </summary>
            public static double Get_Wplz(double h, double b, double t_f, double t_w, double r)
            {
                // Both flanges give b²·t_f/2 together, the web gives (h − 2t_f)·t_w²/4, and the
                // fillet terms with fixed coefficients vanish for r = 0.
                return b * b * t_f / 2 + (h - 2 * t_f) / 4 * t_w * t_w + r * r * r * 0.19174067974354037 + 0.42920367320510344 * t_w * r * r;
            }
            #endregion // public Methods
            /// <summary>
            /// Writes the name and steel grade only when a name is set, then the dimensions,
            /// strengths, clear depth d and the computed A and A_v. Each line's description is a
            /// key registered in InitLanguage.
            /// </summary>
            protected override void DoOutput(IDocumentOutput aOutput)
            {
                if (!string.IsNullOrEmpty(Name))
                {
                    aOutput.AddText(CTextRes.ToOutputStr("", Name, "profil", "") + "type:" + Steelgrade.ToString());
                }
                aOutput.AddText(CDoubleRes.ToOutputStr("h", h, CUnts.GetUnit(EUnit.Length), "height", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("b", b, CUnts.GetUnit(EUnit.Length), "width", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("t_f", t_fo, CUnts.GetUnit(EUnit.Length), "flange thickness", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("t_w", t_w, CUnts.GetUnit(EUnit.Length), "web_thickness", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("r", r, CUnts.GetUnit(EUnit.Length), "root radius", ""));

                aOutput.AddText(CDoubleRes.ToOutputStr("f_y,f", f_y_f, CUnts.GetUnit(EUnit.Stress), "yield stengh flange", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("f_u,f", f_u_f, CUnts.GetUnit(EUnit.Stress), "ultimate tensile strength flange", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("f_y,w", f_y_w, CUnts.GetUnit(EUnit.Stress), "yield stengh web", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("f_u,w", f_u_w, CUnts.GetUnit(EUnit.Stress), "ultimate tensile strength web", ""));

                aOutput.AddText(CDoubleRes.ToOutputStr("d", d, CUnts.GetUnit(EUnit.Length), "clear depth of web", ""));

                // computation of the properties values
                aOutput.AddText(CDoubleRes.ToOutputStr("A", A, CUnts.GetUnit(EUnit.Area), "area", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("A_v", A_v, CUnts.GetUnit(EUnit.Area), "shear area", ""));
            }
        }
        #endregion // CIH_Section class

        #region CUC_Section
        /// <summary>
        /// I/H profile with a single flange thickness and one strength pair used for both web and
        /// flange. A uses the same expression as CIH_Section.Get_A. A_v omits the zero-radius
        /// deduction of Get_Avz.
        /// </summary>
        public class CUC_Section : CSteelSection
        {
            #region private Fields
            private string fName;
            private double fb;
            private double fh;
            private double ft_w;
            private double ft_f;
            private double fr;
            private double ff_y_w;
            private double ff_u_w;
            private double ff_y_f;
            private double ff_u_f;
            #endregion // private Fields
            #region constructor
            /// <summary>
            /// f_y and f_u are written into both the web and the flange values, so f_y_w always
            /// equals f_y_f and f_u_w equals f_u_f.
            /// </summary>
            public CUC_Section(string aName, double b, double h, double t_w, double t_f, double r, double f_y, double f_u, EN1993_1_1.ESteelgradeFromEC3 aSteelgrade)
            {
                Name = aName;
                this.b = b;
                this.h = h;
                this.t_w = t_w;
                this.t_f = t_f;
                this.r = r;
                f_y_w = f_y;
                f_u_w = f_u;
                f_y_f = f_y;
                f_u_f = f_u;
                Steelgrade = aSteelgrade;
            }
            #endregion // constructor
            #region public Fields
            public string Name
            {
                get
                {
                    return fName;
                }
                private set
                {
                    fName = value;
                }
            }
            /// <summary>
            /// Flange width of profile
            /// </summary>
            public double b
            {
                get
                {
                    return fb;
                }
                private set
                {
                    fb = value;
                }
            }
            /// <summary>
            /// Height of profile
            /// </summary>
            public double h
            {
                get
                {
                    return fh;
                }
                private set
                {
                    fh = value;
                }
            }
            /// <summary>
            /// Web thickness of profile
            /// </summary>
            public double t_w
            {
                get
                {
                    return ft_w;
                }
                private set
                {
                    ft_w = value;
                }
            }
            /// <summary>
            /// Flange thickness of profile
            /// </summary>
            public double t_f
            {
                get
                {
                    return ft_f;
                }
                private set
                {
                    ft_f = value;
                }
            }
            /// <summary>
            /// Radius between flange and web
            /// </summary>
            public double r
            {
                get
                {
                    return fr;
                }
                private set
                {
                    fr = value;
                }
            }
            /// <summary>
            /// Yield stress of web
            /// </summary>
            public double f_y_w
            {
                get
                {
                    return ff_y_w;
                }
                private set
                {
                    ff_y_w = value;
                }
            }
            /// <summary>
            /// Ultimate stress of web
            /// </summary>
            public double f_u_w
            {
                get
                {
                    return ff_u_w;
                }
                private set
                {
                    ff_u_w = value;
                }
            }
            /// <summary>
            /// Yield stress of flange
            /// </summary>
            public double f_y_f
            {
                get
                {
                    return ff_y_f;
                }
                private set
                {
                    ff_y_f = value;
                }
            }
            /// <summary>
            /// Ultimate stress of flange
            /// </summary>
            public double f_u_f
            {
                get
                {
                    return ff_u_f;
                }
                private set
                {
                    ff_u_f = value;
                }
            }
            /// <summary>
            /// Internal height of profile
            /// </summary>
            public double d
            {
                get
                {
                    // Clear web depth. Example: h = 260, r = 24 and t_f = 17.5 give 260 − 48 − 35
                    // = 177.
                    return h - 2 * r - 2 * t_f;
                }
            }
            /// <summary>
            /// Profile Area
            /// </summary>
            public override double A
            {
                get
                {
                    return 2 * t_f * b + (h - 2 * t_f) * t_w + (4 - Math.PI) * r * r;
                }
            }
            public override double A_v
            {
                get
                {
                    // Same flange-strip form as CIH_Section.Get_Avz, but without the t_f·t_w
                    // deduction for r = 0.
                    return this.A - 2 * b * t_f + (t_w + 2 * r) * t_f;
                }
            }
            /// <summary>
            /// Area moment of inertia of a section relative to the y-y axis
            /// </summary>
            public override double I_yy
            {
                get
                {
                    throw new NotSupportedException("This section is not fully implemented.");
                }
            }
            public override double W_el_y
            {
                get
                {
                    throw new NotSupportedException("This section is not fully implemented.");
                }
            }
            public override double W_el_z
            {
                get
                {
                    throw new NotSupportedException("This section is not fully implemented.");
                }
            }
            public override double W_pl_y
            {
                get
                {
                    throw new NotSupportedException("This section is not fully implemented.");
                }
            }
            public override double W_pl_z
            {
                get
                {
                    throw new NotSupportedException("This section is not fully implemented.");
                }
            }
            #endregion // public Fields
            #region public Properties
            public override double GetHeight(double aRotY)
            {
                return h / Math.Cos(aRotY);
            }
            #endregion // public Properties

            /// <summary>
            /// Prints the same block as CIH_Section, with t_f in place of t_fo.
            /// </summary>
            protected override void DoOutput(IDocumentOutput aOutput)
            {
                if (!string.IsNullOrEmpty(Name))
                {
                    aOutput.AddText(CTextRes.ToOutputStr("", Name, "profil", "") + "type:" + Steelgrade.ToString());
                }
                aOutput.AddText(CDoubleRes.ToOutputStr("h", h, CUnts.GetUnit(EUnit.Length), "height", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("b", b, CUnts.GetUnit(EUnit.Length), "width", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("t_f", t_f, CUnts.GetUnit(EUnit.Length), "flange thickness", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("t_w", t_w, CUnts.GetUnit(EUnit.Length), "web_thickness", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("r", r, CUnts.GetUnit(EUnit.Length), "root radius", ""));

                aOutput.AddText(CDoubleRes.ToOutputStr("f_y,f", f_y_f, CUnts.GetUnit(EUnit.Stress), "yield stengh flange", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("f_u,f", f_u_f, CUnts.GetUnit(EUnit.Stress), "ultimate tensile strength flange", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("f_y,w", f_y_w, CUnts.GetUnit(EUnit.Stress), "yield stengh web", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("f_u,w", f_u_w, CUnts.GetUnit(EUnit.Stress), "ultimate tensile strength web", ""));

                aOutput.AddText(CDoubleRes.ToOutputStr("d", d, CUnts.GetUnit(EUnit.Length), "clear depth of web", ""));

                // computation of the properties values
                aOutput.AddText(CDoubleRes.ToOutputStr("A", A, CUnts.GetUnit(EUnit.Area), "area", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("A_v", A_v, CUnts.GetUnit(EUnit.Area), "shear area", ""));
            }
        }
        #endregion // CUC_Section class

        #region CL_Section
        /// <summary>
        /// Angle profile with legs h and b of common thickness t, a root radius r_1, and a toe
        /// radius r_2 that enters twice with a minus sign. Centroid offsets e_y and e_z and all
        /// inertias are recomputed from the static formulas on every read. DoOutput prints nothing
        /// for this type.
        /// </summary>
        public class CL_Section : CSteelSection
        {
            #region private Fields
            private string fName;
            private double fb;
            private double fh;
            private double ft;
            private double fr_1;
            private double fr_2;
            private double ff_y;
            private double ff_u;
            #endregion // private Fields
            #region constructor
            public CL_Section(string aName, double b, double h, double t, double r_1, double r_2, double f_y, double f_u, EN1993_1_1.ESteelgradeFromEC3 aSteelgrade)
            {
                Name = aName;
                this.b = b;
                this.h = h;
                this.t = t;
                this.r_1 = r_1;
                this.r_2 = r_2;
                this.f_y = f_y;
                this.f_u = f_u;
                Steelgrade = aSteelgrade;
            }
            #endregion // constructor
            #region public Fields
            public string Name
            {
                get
                {
                    return fName;
                }
                private set
                {
                    fName = value;
                }
            }
            /// <summary>
            /// Horizontal leg width of profile
            /// </summary>
            public double b
            {
                get
                {
                    return fb;
                }
                private set
                {
                    fb = value;
                }
            }
            /// <summary>
            /// Vertical leg width of profile
            /// </summary>
            public double h
            {
                get
                {
                    return fh;
                }
                private set
                {
                    fh = value;
                }
            }
            /// <summary>
            /// Web and flange thickness of profile
            /// </summary>
            public double t
            {
                get
                {
                    return ft;
                }
                private set
                {
                    ft = value;
                }
            }
            /// <summary>
            /// Radius root of profile
            /// </summary>
            public double r_1
            {
                get
                {
                    return fr_1;
                }
                private set
                {
                    fr_1 = value;
                }
            }
            /// <summary>
            /// Radius toe of profile
            /// </summary>
            public double r_2
            {
                get
                {
                    return fr_2;
                }
                private set
                {
                    fr_2 = value;
                }
            }
            /// <summary>
            /// Yield stress
            /// </summary>
            public double f_y
            {
                get
                {
                    return ff_y;
                }
                private set
                {
                    ff_y = value;
                }
            }
            /// <summary>
            /// Ultimate stress 
            /// </summary>
            public double f_u
            {
                get
                {
                    return ff_u;
                }
                private set
                {
                    ff_u = value;
                }
            }

            /// <summary>
            /// Profile Area
            /// </summary>
            public override double A
            {
                get
                {
                    return Get_A(h, b, t, r_1, r_2);
                }
            }
            /// <summary>
            /// Calls Get_A_s on every read; see there for what it sums.
            /// </summary>
            public double A_s
            {
                get
                {
                    return Get_A_s(h, b, t, r_1, r_2);
                }
            }
            public override double A_v
            {
                get
                {
                    throw new NotSupportedException("This section is not fully implemented.");
                }
            }
            /// <summary>
            /// Each read recomputes A and the centroid. I_yy, I_zz and I_yz call these properties
            /// in turn, so one I_yz read evaluates Get_A twice.
            /// </summary>
            public double e_y
            {
                get
                {
                    return Get_e_y(h, b, t, r_1, r_2, A);
                }
            }
            public double e_z
            {
                get
                {
                    return Get_e_z(h, b, t, r_1, r_2, A);
                }
            }
            /// <summary>
            /// Area moment of inertia of a section relative to the y-y axis
            /// </summary>
            public override double I_yy
            {
                get
                {
                    return Get_I_yy(h, b, t, r_1, r_2, e_z);
                }
            }
            public double I_zz
            {
                get
                {
                    return Get_I_zz(h, b, t, r_1, r_2, e_y);
                }
            }
            public double I_yz
            {
                get
                {
                    return Get_I_yz(h, b, t, r_1, r_2, e_y, e_z);
                }
            }
            public override double W_el_y
            {
                get
                {
                    throw new NotSupportedException("This section is not fully implemented.");
                }
            }
            public override double W_el_z
            {
                get
                {
                    throw new NotSupportedException("This section is not fully implemented.");
                }
            }
            public override double W_pl_y
            {
                get
                {
                    throw new NotSupportedException("This section is not fully implemented.");
                }
            }
            public override double W_pl_z
            {
                get
                {
                    throw new NotSupportedException("This section is not fully implemented.");
                }
            }
            #endregion // public Fields
            #region public Properties
            public override double GetHeight(double aRotY)
            {
                return h / Math.Cos(aRotY);
            }

            public static double Get_A(double h, double b, double t, double r_1, double r_2)
            {
                // The two legs overlap in a t·t square, which is counted once through h + b − t.
                // The fillet terms add 0.2146·(r_1² − 2·r_2²). Example: h = b = 100, t = 10, r_1 =
                // 12 and r_2 = 6 give 1900 + 0.2146·72 ≈ 1915.5.
                return t * (h + b - t) + 0.2146 * (Math.Pow(r_1, 2) - 2 * Math.Pow(r_2, 2));
            }
            public static double Get_A_s(double h, double b, double t, double r_1, double r_2)
            {
                // Sums leg lengths and radius arcs (π·r_2 and π/2·r_1). Every term is linear in
                // the dimensions.
                return b + h + 2 * (t - r_2) + Math.PI * r_2 + Math.PI / 2 * r_1 + (h - r_2 - t - r_1) + (b - t - r_1 - r_2);
            }
            public static double Get_e_y(double h, double b, double t, double r_1, double r_2, double A)
            {
                // Area-times-arm terms for the vertical leg, the rest of the horizontal leg, the
                // root fillet and the toe roundings, divided by the A passed in. For h = b = 100,
                // t = 10 and no radii both e_y and e_z come out as 54500/1900 ≈ 28.7.
                return ((0.5 * Math.Pow(h, 2) * t) + ((t / 2) * (b - t) * t) + ((t + 0.22337 * r_1) * 0.2146 * Math.Pow(r_1, 2)) - ((h - 0.22337 * r_2) * 0.2146 * Math.Pow(r_2, 2)) - ((t - 0.22337 * r_2) * 0.2146 * Math.Pow(r_2, 2))) / A;
            }
            public static double Get_e_z(double h, double b, double t, double r_1, double r_2, double A)
            {
                // Mirrors Get_e_y with the roles of the legs exchanged, so equal legs give equal
                // offsets.
                return ((0.5 * h * Math.Pow(t, 2)) + ((t + (b - t) / 2) * (b - t) * t) + ((t + 0.22337 * r_1) * 0.2146 * Math.Pow(r_1, 2)) - ((t - 0.22337 * r_2) * 0.2146 * Math.Pow(r_2, 2)) - ((b - 0.22337 * r_2) * 0.2146 * Math.Pow(r_2, 2))) / A;
            }
            public static double Get_I_yy(double h, double b, double t, double r_1, double r_2, double e_z)
            {
                // Parallel-axis sum: each leg's own inertia plus its area times the squared
                // distance of its centre from e_z, then fillet terms. e_z must be the centroid
                // from Get_e_z for the result to be the centroidal inertia.
                return (1.0 / 12) * h * h * h * t + (1.0 / 12) * (b - t) * t * t * t + Math.Pow((e_z - t / 2), 2) * (b - t) * t + Math.Pow((h / 2 - e_z), 2) * h * t + 0.00755 * (r_1 * r_1 * r_1 * r_1 - 2 * r_2 * r_2 * r_2 * r_2) + 0.2146 * (Math.Pow(r_1, 2) * Math.Pow(e_z - t - 0.2234 * r_1, 2) - Math.Pow(r_2, 2) * (Math.Pow(e_z - t + 0.2234 * r_2, 2) + Math.Pow(h - e_z - 0.2234 * r_2, 2)));
            }
            public static double Get_I_zz(double h, double b, double t, double r_1, double r_2, double e_y)
            {
                // Same construction as Get_I_yy about the other axis, using e_y.
                return (1.0 / 12 * h * t * t * t) + (1.0 / 12 * (b - t) * (b - t) * (b - t) * t) + (Math.Pow((b + t) / 2 - e_y, 2) * (b - t) * t) + (Math.Pow(e_y - t / 2, 2) * h * t) + 0.00755 * (r_1 * r_1 * r_1 * r_1 - 2 * r_2 * r_2 * r_2 * r_2) + 0.2146 * (Math.Pow(r_1, 2) * Math.Pow(e_y - t - 0.2234 * r_1, 2) - Math.Pow(r_2, 2) * (Math.Pow(b - e_y - 0.2234 * r_2, 2) + Math.Pow(e_y - t + 0.2234 * r_2, 2)));
            }
            public static double Get_I_yz(double h, double b, double t, double r_1, double r_2, double e_y, double e_z)
            {
                // Product of inertia about the centroid. The leg term is negative, and for an
                // angle the total is non-zero, which is why principal values need Get_alpha.
                return -(1.0 / 4) * h * b * (h - t) * (b - t) * t / (b + h - t) + 0.2146 * (Math.Pow(r_1, 2) * (e_y - t - 0.2234 * r_1) * (e_z - t - 0.2234 * r_1) - Math.Pow(r_2, 2) * ((e_y - t + 0.2234 * r_2) * (e_z + 0.2234 * r_2 - h) + (e_z - t + 0.2234 * r_2) * (e_y + 0.2234 * r_2 - b))) + 0.004439 * (r_1 * r_1 * r_1 * r_1 - 2 * r_2 * r_2 * r_2 * r_2);
            }
            public static double Get_alpha(double I_yy, double I_zz, double I_yz)
            {
                // Principal axis angle in radians from tan 2α = 2I_yz/(I_zz − I_yy). For equal
                // legs I_zz equals I_yy, so the division yields an infinity, Math.Atan returns
                // ±π/2 and α = ±π/4. If I_yz is also 0 the result is NaN.
                return 0.5 * Math.Atan((2 * I_yz) / (I_zz - I_yy));
            }
            public static double Get_I_11(double I_yy, double I_zz, double I_yz, double alpha)
            {
                // Transformation to the principal axes with α from Get_alpha. I_11 and I_22 always
                // add up to I_yy + I_zz, as the cosine and sine terms cancel in the sum.
                return 0.5 * (I_yy + I_zz) + 0.5 * (I_yy - I_zz) * Math.Cos(2 * alpha) - I_yz * Math.Sin(2 * alpha);
            }
            public static double Get_I_22(double I_yy, double I_zz, double I_yz, double alpha)
            {
                return 0.5 * (I_yy + I_zz) - 0.5 * (I_yy - I_zz) * Math.Cos(2 * alpha) + I_yz * Math.Sin(2 * alpha);
            }
            public static double Get_I_t(double h, double b, double t)
            {
                // Thin-walled open-section torsion constant: t³ times the midline length h + b −
                // t, divided by 3. Example: h = b = 100 and t = 10 give 1000·190/3 ≈ 63333.
                return 1.0 / 3 * t * t * t * (h + b - t);
            }
            #endregion // public Properties

            protected override void DoOutput(IDocumentOutput aOutput)
            {
            }
        }
        #endregion // CL_Section class

        #region CRHS_Section
        /// <summary>
        /// Shared base for the round and rectangular hollow types and the solid round bar; it adds
        /// the minor-axis inertia and the torsion constant to CSteelSection.
        /// </summary>
        public abstract class CHollow_Section : CSteelSection
        {
            protected CHollow_Section() : base()
            {
            }

            public abstract double I_zz { get; }
            public abstract double I_t { get; }
        }
        /// <summary>
        /// Rectangular hollow section with outer corner radius r_o and inner radius r_i. Every
        /// property is recomputed from the static formulas. These take the outer rectangle minus
        /// the inner one, remove the roundings at the four outer corners and add back those at the
        /// four inner corners.
        /// </summary>
        public class CRHS_Section : CHollow_Section
        {
            #region private Fields
            private string fName;
            private double fB;
            private double fH;
            private double fT;
            private double fr_i;
            private double fr_o;
            private double ff_y;
            private double ff_u;
            #endregion // private Fields
            #region constructor
            public CRHS_Section(string aName, double B, double H, double T, double r_i, double r_o, double f_y, double f_u, EN1993_1_1.ESteelgradeFromEC3 aSteelgrade)
            {
                Name = aName;
                this.B = B;
                this.H = H;
                this.T = T;
                this.r_i = r_i;
                this.r_o = r_o;
                this.f_y = f_y;
                this.f_u = f_u;
                Steelgrade = aSteelgrade;
            }
            #endregion // constructor
            #region public Fields
            public string Name
            {
                get
                {
                    return fName;
                }
                private set
                {
                    fName = value;
                }
            }
            /// <summary>
            /// Width of profile
            /// </summary>
            public double B
            {
                get
                {
                    return fB;
                }
                private set
                {
                    fB = value;
                }
            }
            /// <summary>
            /// Height of profile
            /// </summary>
            public double H
            {
                get
                {
                    return fH;
                }
                private set
                {
                    fH = value;
                }
            }
            /// <summary>
            /// Thickness of profile
            /// </summary>
            public double T
            {
                get
                {
                    return fT;
                }
                private set
                {
                    fT = value;
                }
            }
            /// <summary>
            /// Inner Radius root of profile
            /// </summary>
            public double r_i
            {
                get
                {
                    return fr_i;
                }
                private set
                {
                    fr_i = value;
                }
            }
            /// <summary>
            /// Outer Radius toe of profile
            /// </summary>
            public double r_o
            {
                get
                {
                    return fr_o;
                }
                private set
                {
                    fr_o = value;
                }
            }
            /// <summary>
            /// Yield stress
            /// </summary>
            public double f_y
            {
                get
                {
                    return ff_y;
                }
                private set
                {
                    ff_y = value;
                }
            }
            /// <summary>
            /// Ultimate stress 
            /// </summary>
            public double f_u
            {
                get
                {
                    return ff_u;
                }
                private set
                {
                    ff_u = value;
                }
            }

            /// <summary>
            /// Profile Area
            /// </summary>
            public override double A
            {
                get
                {
                    return Get_A(H, B, T, r_o, r_i);
                }
            }
            public override double A_v
            {
                get
                {
                    return Get_Av(H, B, T, r_o, r_i);
                }
            }
            /// <summary>
            /// Area moment of inertia of a section relative to the y-y axis
            /// </summary>
            public override double I_yy
            {
                get
                {
                    return Get_Iyy(H, B, T, r_o, r_i);
                }
            }
            public override double I_zz
            {
                get
                {
                    return Get_Izz(H, B, T, r_o, r_i);
                }
            }
            /// <summary>
            /// The section is doubly symmetric, so the product of inertia is 0 and the principal
            /// values I_11 and I_22 simply equal I_yy and I_zz.
            /// </summary>
            public double I_yz
            {
                get
                {
                    return 0;
                }
            }
            public double I_11
            {
                get
                {
                    return I_yy;
                }
            }
            public double I_22
            {
                get
                {
                    return I_zz;
                }
            }
            public override double W_el_y
            {
                get
                {
                    return Get_Wely(H, B, T, r_o, r_i);
                }
            }
            public override double W_el_z
            {
                get
                {
                    return Get_Welz(H, B, T, r_o, r_i);
                }
            }
            public override double W_pl_y
            {
                get
                {
                    return Get_Wply(H, B, T, r_o, r_i);
                }
            }
            public override double W_pl_z
            {
                get
                {
                    return Get_Wplz(H, B, T, r_o, r_i);
                }
            }
            /// <summary>
            /// Torsion inertia
            /// </summary>
            public override double I_t
            {
                get
                {
                    return Get_It(H, B, T, r_o, r_i);
                }
            }
            /// <summary>
            /// Torsional modulus
            /// </summary>
            public double C_t
            {
                get
                {
                    return Get_Ct(H, B, T, r_o, r_i);
                }
            }
            #endregion // public Fields
            #region public Properties
            public override double GetHeight(double aRotY)
            {
                return H / Math.Cos(aRotY);
            }

            public static double Get_A(double H, double B, double T, double r_o, double r_i)
            {
                // Wall area from the midline perimeter 2(B + H − 2T) times T, less (4 − π) times
                // the difference of the squared outer and inner radii. Example: B = H = 100, T =
                // 5, r_o = 10 and r_i = 5 give 1900 − 0.8584·75 ≈ 1835.6.
                return 2 * T * (B + H - 2 * T) - (4 - Math.PI) * (r_o * r_o - r_i * r_i);
            }
            public static double Get_Av(double H, double B, double T, double r_o, double r_i)
            {
                // Splits the area in the ratio H/(B + H). A square section gets half of A, about
                // 917.8 for the example above.
                return Get_A(H, B, T, r_o, r_i) * H / (B + H);
            }
            public static double Get_Iyy(double H, double B, double T, double r_o, double r_i)
            {
                // Outer rectangle minus inner rectangle. Then, for the four outer corners, the
                // rounding's own inertia plus its area at its offset from the axis is removed, and
                // for the four inner corners the same is added back, all through the Calc_*
                // helpers.
                return B * H * H * H / 12 - (B - 2 * T) * (H - 2 * T) * (H - 2 * T) * (H - 2 * T) / 12 - 4 * (Calc_I_corner_o(r_o) + Calc_A_corner_o(r_o) * Calc_d_corner_o_y(H, r_o) * Calc_d_corner_o_y(H, r_o)) + 4 * (Calc_I_corner_i(r_i) + Calc_A_corner_i(r_i) * Calc_d_corner_i_y(H, T, r_i) * Calc_d_corner_i_y(H, T, r_i));
            }
            public static double Get_Izz(double H, double B, double T, double r_o, double r_i)
            {
                return H * B * B * B / 12 - (H - 2 * T) * (B - 2 * T) * (B - 2 * T) * (B - 2 * T) / 12 - 4 * (Calc_I_corner_o(r_o) + Calc_A_corner_o(r_o) * Calc_d_corner_o_z(B, r_o) * Calc_d_corner_o_z(B, r_o)) + 4 * (Calc_I_corner_i(r_i) + Calc_A_corner_i(r_i) * Calc_d_corner_i_z(B, T, r_i) * Calc_d_corner_i_z(B, T, r_i));
            }
            public static double Get_Wely(double H, double B, double T, double r_o, double r_i)
            {
                // Divides by H/2; Get_Welz below uses B/2.
                return 2 * Get_Iyy(H, B, T, r_o, r_i) / H;
            }
            public static double Get_Welz(double H, double B, double T, double r_o, double r_i)
            {
                return 2 * Get_Izz(H, B, T, r_o, r_i) / B;
            }
            public static double Get_Wply(double H, double B, double T, double r_o, double r_i)
            {
                // Half-section first moments: outer minus inner rectangle, with corner areas times
                // their offsets removed outside and added back inside.
                return B * H * H / 4 - (B - 2 * T) * (H - 2 * T) * (H - 2 * T) / 4 - 4 * Calc_A_corner_o(r_o) * Calc_d_corner_o_y(H, r_o) + 4 * Calc_A_corner_i(r_i) * Calc_d_corner_i_y(H, T, r_i);
            }
            public static double Get_Wplz(double H, double B, double T, double r_o, double r_i)
            {
                return H * B * B / 4 - (H - 2 * T) * (B - 2 * T) * (B - 2 * T) / 4 - 4 * Calc_A_corner_o(r_o) * Calc_d_corner_o_z(B, r_o) + 4 * Calc_A_corner_i(r_i) * Calc_d_corner_i_z(B, T, r_i);
            }
            public static double Get_It(double H, double B, double T, double r_o, double r_i)
            {
                // Closed-section torsion constant: an open-wall part T³·rc_1/3 plus 2·t_m_s·A_m.
                // A_m is the area inside the wall midline with corners rounded at R_c, and rc_1 is
                // the midline length. Since t_m_s = 2·A_m·T/rc_1, the second part equals
                // 4·A_m²·T/rc_1. Example: B = H = 100, T = 5, r_o = 10, r_i = 5 give rc_1 ≈ 367.1,
                // A_m ≈ 8976.7 and I_t ≈ 4.405e6.
                return T * T * T * Calc_rc_1(H, B, T, r_o, r_i) / 3 + 2 * Calc_t_m_s(H, B, T, r_o, r_i) * Calc_A_m(H, B, T, r_o, r_i);
            }
            public static double Get_Ct(double H, double B, double T, double r_o, double r_i)
            {
                // Divides I_t by T + t_m_s/T. In the example t_m_s ≈ 244.5, so C_t ≈ 4.405e6/53.9
                // ≈ 81700.
                return Get_It(H, B, T, r_o, r_i) / (T + Calc_t_m_s(H, B, T, r_o, r_i) / T);
            }
            public static double R_c(double r_o, double r_i)
            {
                // Mean corner radius; r_o = 10 and r_i = 5 give 7.5.
                return (r_o + r_i) / 2;
            }
            /// <summary>
            /// The outer and inner corner helpers apply the same fixed coefficients. They differ
            /// only in the radius and in the half-dimension (H/2 or (H − 2T)/2) that the callers
            /// pass for the offset.
            /// </summary>
            private static double Calc_A_corner_o(double r)
            {
                return 0.21460183660255172 * r * r;
            }
            private static double Calc_A_corner_i(double r)
            {
                return 0.21460183660255172 * r * r;
            }
            private static double Calc_d_corner_o_y(double H, double r)
            {
                return H / 2 - 0.22336793894575216 * r;
            }
            private static double Calc_d_corner_o_z(double B, double r)
            {
                return B / 2 - 0.22336793894575216 * r;
            }
            private static double Calc_d_corner_i_y(double H, double T, double r)
            {
                return (H - 2 * T) / 2 - 0.22336793894575216 * r;
            }
            private static double Calc_d_corner_i_z(double B, double T, double r)
            {
                return (B - 2 * T) / 2 - 0.22336793894575216 * r;
            }
            private static double Calc_I_corner_o(double r)
            {
                return 0.0075451156415966 * r * r * r * r;
            }
            private static double Calc_I_corner_i(double r)
            {
                return 0.0075451156415966 * r * r * r * r;
            }
            private static double Calc_rc_1(double H, double B, double T, double r_o, double r_i)
            {
                // Midline length: twice the midline sides, less what the rounded corners save,
                // 2·R_c·(4 − π).
                return 2 * (B - T + (H - T)) - 2 * R_c(r_o, r_i) * (4 - Math.PI);
            }
            private static double Calc_A_m(double H, double B, double T, double r_o, double r_i)
            {
                return (B - T) * (H - T) - R_c(r_o, r_i) * R_c(r_o, r_i) * (4 - Math.PI);
            }
            private static double Calc_t_m_s(double H, double B, double T, double r_o, double r_i)
            {
                return 2 * Calc_A_m(H, B, T, r_o, r_i) * T / Calc_rc_1(H, B, T, r_o, r_i);
            }
            #endregion // public Properties
            /// <summary>
            /// Prints the name line only for a named section, then dimensions, radii and strengths.
            /// A and the other computed values are not printed for this type.
            /// </summary>
            protected override void DoOutput(IDocumentOutput aOutput)
            {
                if (!string.IsNullOrEmpty(Name))
                {
                    aOutput.AddText(CTextRes.ToOutputStr("", Name, "profil", "") + "type:" + Steelgrade.ToString());
                }
                aOutput.AddText(CDoubleRes.ToOutputStr("H", H, CUnts.GetUnit(EUnit.Length), "height", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("B", B, CUnts.GetUnit(EUnit.Length), "width", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("t", T, CUnts.GetUnit(EUnit.Length), "root radius", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("r_i", r_i, CUnts.GetUnit(EUnit.Length), "inner radius root", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("r_o", r_o, CUnts.GetUnit(EUnit.Length), "outer radius toe", ""));

                aOutput.AddText(CDoubleRes.ToOutputStr("f_y", f_y, CUnts.GetUnit(EUnit.Stress), "yield stengh web", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("f_u", f_u, CUnts.GetUnit(EUnit.Stress), "ultimate tensile strength web", ""));
            }
        }
        #endregion // CRHS

        #region CCHS_Section
        /// <summary>
        /// Circular tube of outer diameter D and wall T. By symmetry every z value returns the
        /// matching y value.
        /// </summary>
        public class CCHS_Section : CHollow_Section
        {
            #region private Fields
            private string fName;
            private double fD;
            private double fT;
            private double ff_y;
            private double ff_u;
            #endregion // private Fields
            #region constructor
            public CCHS_Section(string aName, double d, double t, double f_y, double f_u, EN1993_1_1.ESteelgradeFromEC3 aSteelgrade)
            {
                Name = aName;
                D = d;
                T = t;
                this.f_y = f_y;
                this.f_u = f_u;
                Steelgrade = aSteelgrade;
            }
            #endregion // constructor
            #region public Fields
            public string Name
            {
                get
                {
                    return fName;
                }
                private set
                {
                    fName = value;
                }
            }
            /// <summary>
            /// Outer Diameter of profile
            /// </summary>
            public double D
            {
                get
                {
                    return fD;
                }
                private set
                {
                    fD = value;
                }
            }
            /// <summary>
            /// Thickness of profile
            /// </summary>
            public double T
            {
                get
                {
                    return fT;
                }
                private set
                {
                    fT = value;
                }
            }
            /// <summary>
            /// Yield stress
            /// </summary>
            public double f_y
            {
                get
                {
                    return ff_y;
                }
                private set
                {
                    ff_y = value;
                }
            }
            /// <summary>
            /// Ultimate stress 
            /// </summary>
            public double f_u
            {
                get
                {
                    return ff_u;
                }
                private set
                {
                    ff_u = value;
                }
            }
            /// <summary>
            /// Internal diameter of profile
            /// </summary>
            private double d
            {
                get
                {
                    return Calc_d(D, T);
                }
            }
            /// <summary>
            /// Profile Area
            /// </summary>
            public override double A
            {
                get
                {
                    return Get_A(D, T);
                }
            }
            public override double A_v
            {
                get
                {
                    return Get_Av(D, T);
                }
            }
            /// <summary>
            /// Area moment of inertia of a section relative to the y-y axis
            /// </summary>
            public override double I_yy
            {
                get
                {
                    return Get_Iyyzz(D, T);
                }
            }
            public override double I_zz
            {
                get
                {
                    return I_yy;
                }
            }
            public double I_yz
            {
                get
                {
                    return 0;
                }
            }
            public double I_11
            {
                get
                {
                    return I_yy;
                }
            }
            public double I_22
            {
                get
                {
                    return I_zz;
                }
            }
            public override double W_el_y
            {
                get
                {
                    return Get_Welyz(D, T);
                }
            }
            public override double W_el_z
            {
                get
                {
                    return W_el_y;
                }
            }
            public override double W_pl_y
            {
                get
                {
                    return Get_Wplyz(D, T);
                }
            }
            public override double W_pl_z
            {
                get
                {
                    return W_pl_y;
                }
            }
            /// <summary>
            /// Torsion inertia
            /// </summary>
            public override double I_t
            {
                get
                {
                    return Get_It(D, T);
                }
            }
            /// <summary>
            /// Torsional modulus
            /// </summary>
            public double C_t
            {
                get
                {
                    return Get_Ct(D, T);
                }
            }
            #endregion // public Fields
            #region public Properties
            public override double GetHeight(double aRotY)
            {
                return D / Math.Cos(aRotY);
            }
            private static double Calc_d(double a, double b)
            {
                return a - 2 * b;
            }
            public static double Get_A(double D, double T)
            {
                // Ring area π(D² − d²)/4 with d = D − 2T. Example: D = 100 and T = 5 give π·1900/4
                // ≈ 1492.3.
                return Math.PI * (Math.Pow(D, 2) - Math.Pow(Calc_d(D, T), 2)) / 4;
            }
            public static double Get_Av(double D, double T)
            {
                // Takes 2A/π, about 950.0 for the example.
                return 2 * Get_A(D, T) / Math.PI;
            }
            public static double Get_Iyyzz(double D, double T)
            {
                double d = Calc_d(D, T);
                // π(D⁴ − d⁴)/64, about 1.688e6 for D = 100 and T = 5.
                return Math.PI * (D * D * D * D - d * d * d * d) / 64;
            }
            /// <summary>
            /// Section modulus of a round tube, relative to the y-y and z-z axis: 
            /// </summary>
            public static double Get_Welyz(double D, double T)
            {
                return 2 * Get_Iyyzz(D, T) / D;
            }
            /// <summary>
            /// Plastic modulus of an a round tube, relative to the y-y and z-z axis: 
            /// </summary>
            public static double Get_Wplyz(double D, double T)
            {
                double d = Calc_d(D, T);
                // (D³ − d³)/6; e.g. (1e6 − 729000)/6 ≈ 45167.
                return (D * D * D - d * d * d) / 6;
            }
            /// <summary>
            /// Torsion inertia
            /// </summary>
            public static double Get_It(double D, double T)
            {
                // For a ring the torsion constant is the polar moment, twice I_yy.
                return 2 * Get_Iyyzz(D, T);
            }
            /// <summary>
            /// Torsional modulus
            /// </summary>
            public static double Get_Ct(double D, double T)
            {
                // Twice W_el, i.e. the polar moment divided by D/2.
                return 2 * Get_Welyz(D, T);
            }
            #endregion // public Properties
            protected override void DoOutput(IDocumentOutput aOutput)
            {
                if (!string.IsNullOrEmpty(Name))
                {
                    aOutput.AddText(CTextRes.ToOutputStr("", Name, "profil", "") + "type:" + Steelgrade.ToString());
                }
                aOutput.AddText(CDoubleRes.ToOutputStr("D", D, CUnts.GetUnit(EUnit.Length), "diameter", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("t", T, CUnts.GetUnit(EUnit.Length), "root radius", ""));

                aOutput.AddText(CDoubleRes.ToOutputStr("f_y", f_y, CUnts.GetUnit(EUnit.Stress), "yield stengh web", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("f_u", f_u, CUnts.GetUnit(EUnit.Stress), "ultimate tensile strength web", ""));
            }
        }
        #endregion // CCHS

        #region CT_Section
        /// <summary>
        /// T profile whose area and I_yy are built once in the constructor from 13 sub-shapes of
        /// one symmetric half, then kept in fA and fI_yy. All dimension setters are private and
        /// only the constructor calls them, so the stored values always match the dimensions.
        /// </summary>
        public class CT_Section : CSteelSection
        {
            #region private Fields
            private string fName;
            private double fh;
            private double fb;
            private double ft;
            private double fs;
            private double fr;
            private double fr1;
            private double fr2;
            private double ff_y;
            private double ff_u;
            private double fA;
            private double fI_yy;
            #endregion // private Fields
            #region constructor
            /// <summary>
            /// The dimension assignments must stay before the table, because every private getter
            /// it reads computes from h, b, t, s and the radii.
            /// </summary>
            public CT_Section(string aName, double h, double b, double t, double s, double r, double r1, double r2, double f_y, double f_u, EN1993_1_1.ESteelgradeFromEC3 aSteelgrade)
            {
                Name = aName;
                this.h = h;
                this.b = b;
                this.t = t;
                this.s = s;
                this.r = r;
                this.r1 = r1;
                this.r2 = r2;
                this.f_y = f_y;
                this.f_u = f_u;
                Steelgrade = aSteelgrade;

                #region Calculations

                // Each row holds one sub-shape: centroid height y, area, and own inertia about its
                // centroid. Rectangles use base·height³/12, triangles base·height³/36, and the
                // fillet pieces fixed coefficients of r⁴. Columns are read by position in the loop
                // below, so the row layout must stay y, area, inertia.
                double[,] S_in = new double[,] {
                    {_ay, Width, Y_b},
                    {Y_a_1_y, _Width, Y_a_1_b},
                    {Y_r1, Y_D_2_y_0_2146, Y_r},
                    {Y_a_2_rz1_y, _Y_D_2_Width, Y_a_2_rz1},
                    {Y_tri1, A_tri1, I_tri1},
                    {Y_tri2, A_tri2, I_tri2},
                    {Y_rect2, A_rect2, I_rect2},
                    {Y_fillet2, A_fillet2, I_fillet2},
                    {Y_rect3, A_rect3, I_rect3},
                    {e2_minus_c, A_tri3, I_tri3},
                    {_c_plus_b, A_tri4, I_tri4},
                    {_a_plus_v, Y_b_1, Y_b_2},
                    {Y_o, _0_02146_1, Y_0_0075451_1}
                };

                double S = 0;
                double Sy = 0;
                double Sy2 = 0;
                fA = 0;

                // The bound 13 has to equal the number of table rows.
                for (int i = 0; i < 13; i++)
                {
                    fA = fA + S_in[i, 1];
                    S = S + S_in[i, 2];
                    Sy = Sy + S_in[i, 0] * S_in[i, 1];
                    Sy2 = Sy2 + S_in[i, 0] * S_in[i, 0] * S_in[i, 1];
                }

                // y_cb is the centroid height of the half. S + Sy2 − y_cb²·A moves every own
                // inertia to that axis, and the factor 2 adds the mirrored half. Example with two
                // parts (y = 5, A = 100, I = 833 and y = 50, A = 100, I = 0): y_cb = 27.5 and
                // 2·(833 + 252500 − 151250) ≈ 204166.
                double y_cb = Sy / fA;
                fI_yy = 2 * (S + Sy2 - y_cb * y_cb * fA);

                #endregion Calculations
            }
            #endregion // constructor
            #region public Fields
            public string Name
            {
                get
                {
                    return fName;
                }
                private set
                {
                    fName = value;
                }
            }
            public double h
            {
                get
                {
                    return fh;
                }
                private set
                {
                    fh = value;
                }
            }
            public double b
            {
                get
                {
                    return fb;
                }
                private set
                {
                    fb = value;
                }
            }
            public double t
            {
                get
                {
                    return ft;
                }
                private set
                {
                    ft = value;
                }
            }
            public double s
            {
                get
                {
                    return fs;
                }
                private set
                {
                    fs = value;
                }
            }
            public double r
            {
                get
                {
                    return fr;
                }
                private set
                {
                    fr = value;
                }
            }
            public double r1
            {
                get
                {
                    return fr1;
                }
                private set
                {
                    fr1 = value;
                }
            }
            public double r2
            {
                get
                {
                    return fr2;
                }
                private set
                {
                    fr2 = value;
                }
            }
            public double f_y
            {
                get
                {
                    return ff_y;
                }
                private set
                {
                    ff_y = value;
                }
            }
            public double f_u
            {
                get
                {
                    return ff_u;
                }
                private set
                {
                    ff_u = value;
                }
            }

            /// <summary>
            /// Profile Area
            /// </summary>
            public override double A
            {
                get
                {
                    // fA sums the half section, as I_yy does before it is doubled.
                    return 2 * fA;
                }
            }
            public override double A_v
            {
                get
                {
                    throw new NotSupportedException("This section is not fully implemented.");
                }
            }
            /// <summary>
            /// Area moment of inertia of a section relative to the y-y axis
            /// </summary>
            public override double I_yy
            {
                get
                {
                    return fI_yy;
                }
            }
            public override double W_el_y
            {
                get
                {
                    throw new NotSupportedException("This section is not fully implemented.");
                }
            }
            public override double W_el_z
            {
                get
                {
                    throw new NotSupportedException("This section is not fully implemented.");
                }
            }
            public override double W_pl_y
            {
                get
                {
                    throw new NotSupportedException("This section is not fully implemented.");
                }
            }
            public override double W_pl_z
            {
                get
                {
                    throw new NotSupportedException("This section is not fully implemented.");
                }
            }
            #endregion // public Fields
            #region public Properties
            public override double GetHeight(double aRotY)
            {
                return h / Math.Cos(aRotY);
            }
            /// <summary>
            /// Y_c, Y_d and their tilde forms are linear combinations of the dimensions with fixed
            /// coefficients. They set the heights and widths of the triangle and rectangle pieces
            /// in the table.
            /// </summary>
            private double Y_c_tilde
            {
                get
                {
                    return -0.01 * h + 0.25 * b - 0.98 * r + 0.02 * t - 0.5 * s;
                }
            }
            private double Y_c_tilde_1
            {
                get
                {
                    return 0.5 * h - 0.005 * b - 0.98 * r - t + 0.01 * s;
                }
            }
            private double Y_c
            {
                get
                {
                    return s - 0.04 * (h / 2 - r2);
                }
            }
            private double Y_c_1
            {
                get
                {
                    return s + 0.04 * Y_c_tilde_1;
                }
            }
            private double Y_d
            {
                get
                {
                    return t - 0.02 * (b / 4 - r1);
                }
            }
            private double Y_d_tilde
            {
                get
                {
                    return t + 0.02 * Y_c_tilde;
                }
            }
            /// <summary>
            /// Row 0 of the table: a flange strip t high and b/2 wide, centred at y = t/2, with own
            /// inertia t³·(b/2)/12.
            /// </summary>
            private double _hypoc
            {
                get
                {
                    return t;
                }
            }
            private double _base
            {
                get
                {
                    return b / 2;
                }
            }
            private double _ay
            {
                get
                {
                    return t / 2;
                }
            }
            private double Width
            {
                get
                {
                    return _hypoc * _base;
                }
            }
            private double Y_b
            {
                get
                {
                    return _hypoc * Math.Pow(_hypoc, 2) * _base / 12;
                }
            }
            /// <summary>
            /// Row 1: the half web, s/2 wide over the height h − t and centred at t + (h − t)/2.
            /// </summary>
            private double _H_minus_T_y
            {
                get
                {
                    return h - t;
                }
            }
            private double _ay_1_y
            {
                get
                {
                    return s / 2;
                }
            }
            private double Y_a_1_y
            {
                get
                {
                    return t + (h - t) / 2;
                }
            }
            private double _Width
            {
                get
                {
                    return _H_minus_T_y * _ay_1_y;
                }
            }
            private double Y_a_1_b
            {
                get
                {
                    return _H_minus_T_y * Math.Pow(_H_minus_T_y, 2) * _ay_1_y / 12;
                }
            }
            private double _r1
            {
                get
                {
                    return r1;
                }
            }
            /// <summary>
            /// Row 2: a fillet of radius r1 placed 0.22337·r1 below Y_d; its area and own inertia
            /// use the fixed coefficients of the other fillet rows.
            /// </summary>
            private double Y_r1
            {
                get
                {
                    return Y_d - 0.22337 * r1;
                }
            }
            private double Y_D_2_y_0_2146
            {
                get
                {
                    return 0.2146 * _r1 * _r1;
                }
            }
            private double Y_r
            {
                get
                {
                    return 0.0075451 * _r1 * _r1 * _r1 * _r1;
                }
            }
            private double _T_minus_Y_d
            {
                get
                {
                    return t - Y_d;
                }
            }

            private double _rz1
            {
                get
                {
                    return r1;
                }
            }
            /// <summary>
            /// Row 3: a rectangle of height t − Y_d and width r1, centred halfway between Y_d and
            /// t.
            /// </summary>
            private double Y_a_2_rz1_y
            {
                get
                {
                    return Y_d + (t - Y_d) / 2;
                }
            }
            private double _Y_D_2_Width
            {
                get
                {
                    return _T_minus_Y_d * _rz1;
                }
            }

            private double Y_a_2_rz1
            {
                get
                {
                    return _T_minus_Y_d * Math.Pow(_T_minus_Y_d, 2) * _rz1 / 12;
                }
            }

            private double _T_minus_Y_d_y
            {
                get
                {
                    return t - Y_d;
                }
            }
            /// <summary>
            /// Triangle rows use base·height/2 for area and base·height³/36 for own inertia. Y_tri1
            /// and Y_tri2 multiply their second term by 0, so the triangles are placed at Y_d and
            /// at t.
            /// </summary>
            private double _h_4_minus_r1 { get { return h / 4 - r1; } }
            private double Y_tri1 { get { return Y_d + 0 * (t - Y_d); } }
            private double A_tri1 { get { return _T_minus_Y_d_y * _h_4_minus_r1 / 2; } }
            private double I_tri1 { get { return _T_minus_Y_d_y * _T_minus_Y_d_y * _T_minus_Y_d_y * _h_4_minus_r1 / 36; } }

            private double Y_d_tilde_minus_t
            {
                get
                {
                    return Y_d_tilde - t;
                }
            }
            private double _Y_c_tilde_w { get { return Y_c_tilde; } }
            private double Y_tri2 { get { return t + 0 * (Y_d_tilde - t); } }
            private double A_tri2 { get { return Y_d_tilde_minus_t * _Y_c_tilde_w / 2; } }
            private double I_tri2 { get { return Y_d_tilde_minus_t * Y_d_tilde_minus_t * Y_d_tilde_minus_t * _Y_c_tilde_w / 36; } }

            private double _Y_d_tilde_minus_t_2 { get { return Y_d_tilde - t; } }
            private double _r { get { return r; } }
            /// <summary>
            /// Rectangle row of height Y_d_tilde − t and width r, centred halfway up that height.
            /// </summary>
            private double Y_rect2 { get { return t + (Y_d_tilde - t) / 2; } }
            private double A_rect2 { get { return _Y_d_tilde_minus_t_2 * _r; } }
            private double I_rect2 { get { return _Y_d_tilde_minus_t_2 * _Y_d_tilde_minus_t_2 * _Y_d_tilde_minus_t_2 * _r / 12; } }

            private double _r_2 { get { return r; } }
            /// <summary>
            /// Fillet row for radius r, placed 0.22337·r above Y_d_tilde.
            /// </summary>
            private double Y_fillet2 { get { return Y_d_tilde + 0.22337 * r; } }
            private double A_fillet2 { get { return 0.2146 * _r_2 * _r_2; } }
            private double I_fillet2 { get { return 0.0075451 * _r_2 * _r_2 * _r_2 * _r_2; } }

            private double _r_plus_Y_d_tilde_minus_t { get { return r + Y_d_tilde - t; } }
            private double _a_minus_t_minus_a
            {
                get
                {
                    return b / 4 - Y_c_tilde - r - s / 2;
                }
            }
            /// <summary>
            /// Rectangle of height r + Y_d_tilde − t over the remaining width b/4 − Y_c_tilde − r −
            /// s/2.
            /// </summary>
            private double Y_rect3 { get { return t + (r + Y_d_tilde - t) / 2; } }
            private double A_rect3 { get { return _r_plus_Y_d_tilde_minus_t * _a_minus_t_minus_a; } }
            private double I_rect3 { get { return _r_plus_Y_d_tilde_minus_t * _r_plus_Y_d_tilde_minus_t * _r_plus_Y_d_tilde_minus_t * _a_minus_t_minus_a / 12; } }

            private double _Y_c_tilde_1_h { get { return Y_c_tilde_1; } }
            private double _a_minus_t_minus_0_0
            {
                get
                {
                    return b / 4 - Y_c_tilde - r - t / 2;
                }
            }

            /// <summary>
            /// Triangle of height Y_c_tilde_1, centred at h/2 − Y_c_tilde_1/2.
            /// </summary>
            private double e2_minus_c
            {
                get
                {
                    return h / 2 - Y_c_tilde_1 / 2;
                }
            }
            private double A_tri3 { get { return _Y_c_tilde_1_h * _a_minus_t_minus_0_0 / 2; } }
            private double I_tri3 { get { return _Y_c_tilde_1_h * _Y_c_tilde_1_h * _Y_c_tilde_1_h * _a_minus_t_minus_0_0 / 36; } }

            private double _e2_3
            {
                get
                {
                    return h / 2 - r2;
                }
            }
            private double _e2_4
            {
                get
                {
                    return s / 2 - Y_c / 2;
                }
            }
            /// <summary>
            /// The second term is multiplied by 0, so this triangle row sits at height h − r2.
            /// </summary>
            private double _c_plus_b
            {
                get
                {
                    return h - r2 - 0 * (h / 2 - r2);
                }
            }
            private double A_tri4 { get { return _e2_3 * _e2_4 / 2; } }
            private double I_tri4 { get { return _e2_3 * _e2_3 * _e2_3 * _e2_4 / 36; } }

            private double _e2_5
            {
                get
                {
                    return r2;
                }
            }
            private double _ay_2
            {
                get
                {
                    return t / 2 - Y_c / 2;
                }
            }
            /// <summary>
            /// Row 11: a strip r2 high and t/2 − Y_c/2 wide, centred at h − r2/2.
            /// </summary>
            private double _a_plus_v
            {
                get
                {
                    return h - r2 / 2;
                }
            }
            private double Y_b_1
            {
                get
                {
                    return _e2_5 * _ay_2;
                }
            }
            private double Y_b_2
            {
                get
                {
                    return _e2_5 * _e2_5 * _e2_5 * _ay_2 / 12;
                }
            }

            private double _e2_6
            {
                get
                {
                    return r2;
                }
            }
            /// <summary>
            /// Row 12: the toe fillet of radius r2, placed 0.22337·r2 below the top h.
            /// </summary>
            private double Y_o
            {
                get
                {
                    return h - 0.22337 * r2;
                }
            }
            private double _0_02146_1
            {
                get
                {
                    return 0.2146 * _e2_6 * _e2_6;
                }
            }
            private double Y_0_0075451_1
            {
                get
                {
                    return 0.0075451 * _e2_6 * _e2_6 * _e2_6 * _e2_6;
                }
            }
            #endregion // public Properties
            /// <summary>
            /// Prints name, dimensions and strengths, then the computed values. All three radii
            /// share the "root radius" description key.
            /// </summary>
            protected override void DoOutput(IDocumentOutput aOutput)
            {
                if (!string.IsNullOrEmpty(Name))
                {
                    aOutput.AddText(CTextRes.ToOutputStr("", Name, "profil", "") + "type:" + Steelgrade.ToString());
                }
                aOutput.AddText(CDoubleRes.ToOutputStr("h", h, CUnts.GetUnit(EUnit.Length), "height", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("b", b, CUnts.GetUnit(EUnit.Length), "width", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("t", t, CUnts.GetUnit(EUnit.Length), "flange thickness", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("s", s, CUnts.GetUnit(EUnit.Length), "web_thickness", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("r", r, CUnts.GetUnit(EUnit.Length), "root radius", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("r_i", r1, CUnts.GetUnit(EUnit.Length), "root radius", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("r_o", r2, CUnts.GetUnit(EUnit.Length), "root radius", ""));

                aOutput.AddText(CDoubleRes.ToOutputStr("f_y", f_y, CUnts.GetUnit(EUnit.Stress), "yield stengh web", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("f_u", f_u, CUnts.GetUnit(EUnit.Stress), "ultimate tensile strength web", ""));

                // computation of the properties values
                aOutput.AddText(CDoubleRes.ToOutputStr("A", A, CUnts.GetUnit(EUnit.Area), "area", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("A_v", A_v, CUnts.GetUnit(EUnit.Area), "shear area", ""));
            }

            public static double Get_A(double h, double b, double t, double s, double r, double r1, double r2)
            {
                // Builds a throwaway section with NaN strengths and grade None only to run the
                // constructor's sums, so each call repeats the full 13-part calculation.
                return new CT_Section("", h, b, t, s, r, r1, r2, double.NaN, double.NaN, EN1993_1_1.ESteelgradeFromEC3.None).A;
            }
            public static double Get_Iyy(double h, double b, double t, double s, double r, double r1, double r2)
            {
                return new CT_Section("", h, b, t, s, r, r1, r2, double.NaN, double.NaN, EN1993_1_1.ESteelgradeFromEC3.None).I_yy;
            }
        }
        #endregion // T-Section class

        #region CSolidCircle_Section
        /// <summary>
        /// Solid round bar treated as a tube whose wall is D/2. Every formula runs through
        /// CCHS_Section with an inner diameter of 0.
        /// </summary>
        public class CSolidCircle_Section : CHollow_Section
        {
            #region private Fields
            private string fName;
            private double fD;
            private double ff_y;
            private double ff_u;
            #endregion // private Fields
            #region constructor
            public CSolidCircle_Section(string aName, double d, double f_y, double f_u, EN1993_1_1.ESteelgradeFromEC3 aSteelgrade)
            {
                Name = aName;
                D = d;
                this.f_y = f_y;
                this.f_u = f_u;
                Steelgrade = aSteelgrade;
            }
            #endregion // constructor
            #region public Fields
            public string Name
            {
                get
                {
                    return fName;
                }
                private set
                {
                    fName = value;
                }
            }
            /// <summary>
            /// Outer Diameter of profile
            /// </summary>
            public double D
            {
                get
                {
                    return fD;
                }
                private set
                {
                    fD = value;
                }
            }
            /// <summary>
            /// Yield stress
            /// </summary>
            public double f_y
            {
                get
                {
                    return ff_y;
                }
                private set
                {
                    ff_y = value;
                }
            }
            /// <summary>
            /// Ultimate stress 
            /// </summary>
            public double f_u
            {
                get
                {
                    return ff_u;
                }
                private set
                {
                    ff_u = value;
                }
            }
            /// <summary>
            /// Profile Area
            /// </summary>
            public override double A
            {
                get
                {
                    return Get_A(D);
                }
            }
            public override double A_v
            {
                get
                {
                    return Get_Av(D);
                }
            }
            /// <summary>
            /// Area moment of inertia of a section relative to the y-y axis
            /// </summary>
            public override double I_yy
            {
                get
                {
                    return Get_Iyyzz(D);
                }
            }
            public override double I_zz
            {
                get
                {
                    return I_yy;
                }
            }
            public override double W_el_y
            {
                get
                {
                    return Get_Welyz(D);
                }
            }
            public override double W_el_z
            {
                get
                {
                    return W_el_y;
                }
            }
            public override double W_pl_y
            {
                get
                {
                    return Get_Wplyz(D);
                }
            }
            public override double W_pl_z
            {
                get
                {
                    return W_pl_y;
                }
            }
            /// <summary>
            /// Torsion inertia
            /// </summary>
            public override double I_t
            {
                get
                {
                    return Get_It(D);
                }
            }
            #endregion // public Fields
            #region public Properties
            protected override void DoOutput(IDocumentOutput aOutput)
            {
                if (!string.IsNullOrEmpty(Name))
                {
                    aOutput.AddText(CTextRes.ToOutputStr("", Name, "profil", "") + "type:" + Steelgrade.ToString());
                }
                aOutput.AddText(CDoubleRes.ToOutputStr("D", D, CUnts.GetUnit(EUnit.Length), "diameter", ""));

                aOutput.AddText(CDoubleRes.ToOutputStr("f_y", f_y, CUnts.GetUnit(EUnit.Stress), "yield stengh web", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("f_u", f_u, CUnts.GetUnit(EUnit.Stress), "ultimate tensile strength web", ""));
            }

            public override double GetHeight(double aRotY)
            {
                return D / Math.Cos(aRotY);
            }
            #endregion // public Properties

            private static double Calc_d(double a)
            {
                return a;
            }
            public static double Get_A(double D)
            {
                // T = D/2 makes d = 0, so A = πD²/4, about 7854 for D = 100.
                return CCHS_Section.Get_A(D, D / 2);
            }
            public static double Get_Av(double D)
            {
                return CCHS_Section.Get_Av(D, D / 2);
            }
            public static double Get_Iyyzz(double D)
            {
               // With d = 0 this is πD⁴/64.
               return CCHS_Section.Get_Iyyzz(D, D / 2);
            }
            /// <summary>
            /// Section modulus of a round tube, relative to the y-y and z-z axis: 
            /// </summary>
            public static double Get_Welyz(double D)
            {
                return CCHS_Section.Get_Welyz(D, D / 2);
            }
            /// <summary>
            /// Plastic modulus of an a round tube, relative to the y-y and z-z axis: 
            /// </summary>
            public static double Get_Wplyz(double D)
            {
                return CCHS_Section.Get_Wplyz(D, D / 2);
            }
            /// <summary>
            /// Torsion inertia
            /// </summary>
            public static double Get_It(double D)
            {
                // The polar moment πD⁴/32, twice I.
                return CCHS_Section.Get_It(D, D / 2);
            }
            /// <summary>
            /// Torsional modulus
            /// </summary>
            public static double Get_Ct(double D)
            {
                return CCHS_Section.Get_Ct(D, D / 2);
            }
        }
        #endregion // CSolidCircle_Section

        #region CRect_Section
        /// <summary>
        /// Solid rectangle b wide and h high. The shear area is taken as the whole area.
        /// </summary>
        public class CRect_Section : CSteelSection
        {
            #region private Fields
            private double fb;
            private double fh;
            private double ff_y;
            private double ff_u;
            #endregion // private Fields
            #region constructor
            public CRect_Section(double b, double h, double f_y, double f_u, EN1993_1_1.ESteelgradeFromEC3 aSteelgrade)
            {
                this.b = b;
                this.h = h;
                this.f_y = f_y;
                this.f_u = f_u;
                Steelgrade = aSteelgrade;
            }
            #endregion // constructor
            #region public Fields
            /// <summary>
            /// Outer Width of profile
            /// </summary>
            public double b
            {
                get
                {
                    return fb;
                }
                private set
                {
                    fb = value;
                }
            }
            /// <summary>
            /// Outer Height of profile
            /// </summary>
            public double h
            {
                get
                {
                    return fh;
                }
                private set
                {
                    fh = value;
                }
            }
            /// <summary>
            /// Yield stress
            /// </summary>
            public double f_y
            {
                get
                {
                    return ff_y;
                }
                private set
                {
                    ff_y = value;
                }
            }
            /// <summary>
            /// Ultimate stress 
            /// </summary>
            public double f_u
            {
                get
                {
                    return ff_u;
                }
                private set
                {
                    ff_u = value;
                }
            }
            #endregion // public Fields
            #region public Properties
            public override double GetHeight(double aRotY)
            {
                return h / Math.Cos(aRotY);
            }

            public override double A_v
            {
                get
                {
                   return this.A;
                }
            }
            /// <summary>
            /// Profile Area
            /// </summary>
            public override double A
            {
                get
                {
                    return b * h;
                }
            }
            /// <summary>
            /// Area moment of inertia of a section relative to the y-y axis
            /// </summary>
            public override double I_yy
            {
                get
                {
                    // Example: b = 20 and h = 100 give I_yy = 20·1e6/12 ≈ 1.667e6, W_el_y ≈ 33333
                    // and W_pl_y = 50000.
                    return b * h * h * h / 12;
                }
            }
            /// <summary>
            /// Area moment of inertia of a section relative to the z-z axis
            /// </summary>
            public double I_zz
            {
                get
                {
                    return h * b * b * b / 12;
                }
            }
            public override double W_el_y
            {
                get
                {
                    return  I_yy/ (h / 2);
                }
            }
            public override double W_el_z
            {
                get
                {
                    return I_zz / (b / 2);
                }
            }
            public override double W_pl_y
            {
                get
                {
                    return b * h * h / 4;
                }
            }
            public override double W_pl_z
            {
                get
                {
                    return h * b * b / 4;
                }
            }
            #endregion // public Properties
            /// <summary>
            /// No name or steel grade line is printed; the width is labelled w.
            /// </summary>
            protected override void DoOutput(IDocumentOutput aOutput)
            {
                aOutput.AddText(CDoubleRes.ToOutputStr("w", b, CUnts.GetUnit(EUnit.Length), "width", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("h", h, CUnts.GetUnit(EUnit.Length), "height", ""));

                aOutput.AddText(CDoubleRes.ToOutputStr("f_y", f_y, CUnts.GetUnit(EUnit.Stress), "yield stengh web", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("f_u", f_u, CUnts.GetUnit(EUnit.Stress), "ultimate tensile strength web", ""));
            }
        }
        #endregion // CRect_Section

        #region CSteel
        /// <summary>
        /// Thickness-dependent strengths. Parallel lists give threshold thicknesses and the
        /// strength valid from each threshold up to the next. The constructor copies the sequences
        /// into new lists, so later changes to the caller's collections do not reach this object.
        /// </summary>
        public class CSteel
        {
            #region private Fields
            string fName;
            EN1993_1_1.ESteelgradeFromEC3 fSteelgrade;
            /// <summary>
            /// ft_fy[i] pairs with fyield_strength[i] and ft_fu[i] with fultimate_strength[i]. Each
            /// pair needs equal counts and ascending thresholds for the lookup below.
            /// </summary>
            List<double> ft_fy, fyield_strength, ft_fu, fultimate_strength;
            #endregion // private Fields
            #region constructor
            public CSteel(string aName,  IEnumerable<double> t_fys, IEnumerable<double> fys, IEnumerable<double> t_fus, IEnumerable<double> fus, EN1993_1_1.ESteelgradeFromEC3 steelgrade)
            {
                Name = aName;
                ft_fy = new List<double>(t_fys);
                fyield_strength = new List<double>(fys);
                ft_fu = new List<double>(t_fus);
                fultimate_strength = new List<double>(fus);
                Steelgrade = steelgrade;
            }
            #endregion // constructor
            #region public Methods
            public string Name
            {
                get
                {
                    return fName;
                }
                private set
                {
                    fName = value;
                }
            }
            public EN1993_1_1.ESteelgradeFromEC3 Steelgrade
            {
                get
                {
                    return fSteelgrade;
                }
                private set
                {
                    fSteelgrade = value;
                }
            }
            public double fy(double t)
            {
                // Finds the first threshold strictly greater than t and returns the strength one
                // index before it. Example: thresholds {0, 40, 80} with strengths {235, 215, 195}
                // give 235 for t = 30 and 215 for t = 40. A t at or above the last threshold makes
                // First throw InvalidOperationException. A t below the first threshold gives index
                // −1 and throws ArgumentOutOfRangeException.
                return fyield_strength[ft_fy.IndexOf(ft_fy.First(x => x > t)) - 1];
            }
            public double fu(double t)
            {
                // Same lookup over the ultimate-strength table.
                return fultimate_strength[ft_fu.IndexOf(ft_fu.First(x => x > t)) - 1];
            }
            #endregion // public Methods
        }
        #endregion // CSteel class

        #region CBoltPattern
        /// <summary>
        /// Bolt grid with bolt and washer data. p1 holds the gaps between rows along the force and
        /// p2 those between columns across it, so n1 = p1.Length + 1. Positions are measured from
        /// the centre of the grid.
        /// </summary>
        [LanguageClass]
        public class CBoltPattern
        {
            #region private Fields
            private string fName;
            private string fDescription;
            private double[] fp1;
            private double[] fp2;
            private bool fIsShearPlaneInThread;
            private double fd;
            private double fd_0;
            private double fA;
            private double fA_s;
            private double fk_b;
            private double fm_n;
            private double fh_w;
            /// <summary>
            /// s and d_2 start as NaN; e and d_w stay NaN until the public constructor stores real
            /// values.
            /// </summary>
            private double fs = double.NaN;
            private double fd_2 = double.NaN;
            private int fn_Washer;
            private bool fIsExposed;
            private EN1993_1_8.EBoltClass fBoltClass;
            private bool fPreStressed;
            private bool fIs2SidedInRHSJoint;
            private int[] fn2i;
            #endregion // private Fields
            #region constructor
            /// <summary>
            /// Clones both spacing arrays, so the caller may change its arrays afterwards. Note the
            /// order: p_x becomes p2 and p_y becomes p1.
            /// </summary>
            private CBoltPattern(string aName, string aDescription, double[] p_x, double[] p_y, double d, double d_0, double A, double A_S, double k_b, double m_n, double h_w, int n_Washer, bool IsShearPlaneInThread, bool IsExposed, EN1993_1_8.EBoltClass BoltClass, bool PreStressed)
            {
                Name = aName;
                Description = aDescription;
                p2 = (double[])p_x.Clone();
                p1 = (double[])p_y.Clone();
                this.d = d;
                this.d_0 = d_0;
                this.A = A;
                A_s = A_S;
                this.k_b = k_b;
                this.m_n = m_n;
                this.h_w = h_w;
                this.n_Washer = n_Washer;
                this.IsShearPlaneInThread = IsShearPlaneInThread;
                this.IsExposed = IsExposed;
                this.BoltClass = BoltClass;
                this.PreStressed = PreStressed;
            }
            /// <summary>
            /// Adds s and d_2, which d_w reads, the per-row bolt counts n2s and the two-sided RHS
            /// flag. n2s is stored without copying.
            /// </summary>
            public CBoltPattern(string aName, string aDescription, double[] p_x, double[] p_y, double d, double d_0, double A, double A_s, double k_b, double m_n, double h_w, int n_Washer, double s, double d_2, bool IsShearPlaneInThread, bool IsExposed, EN1993_1_8.EBoltClass BoltClass, bool PreStressed, int[] n2s = null, bool is2SidedInRHSJoint = false)
                : this(aName, aDescription, p_x, p_y, d, d_0, A, A_s, k_b, m_n, h_w, n_Washer, IsShearPlaneInThread, IsExposed, BoltClass, PreStressed)
            {
                this.s = s;
                this.d_2 = d_2;
                Is2SidedInRHSJoint = is2SidedInRHSJoint;
                n2i = n2s == null ? null : n2s;
            }
            #endregion // constructor

            #region LanguageInitMethod
            /// <summary>
            /// Registers the keys that Output below passes as headings and line descriptions.
            /// </summary>
            [LanguageInitMethod]
            private static void InitLanguage(CLanguage aLang)
            {
                aLang.AddTransStr("bolt text", "Schraube text");
                aLang.AddTransStr("grid", "Lochmuster");
                aLang.AddTransStr("bolt grade", "Schraubengrade");
                aLang.AddTransStr("minimum ultimate tensile strength of steel", "Minimale Zugfestigkeit des Stahles");
                aLang.AddTransStr("ratio of minimum height of bolt head to width across points", "Verhältnis Minimale Höhe des Schraubenkopfes zum Spitzenabstand");
                aLang.AddTransStr("point", "Punkt");
                aLang.AddTransStr("width", "Breite");
                aLang.AddTransStr("height", "Höhe");
                aLang.AddTransStr("area of bolt at shear plane", "Bolzenfläche an der Scherebene");
                aLang.AddTransStr("area of bolt at threads", "Gewinde Schraubenfläche");
                aLang.AddTransStr("simplification factor", "Vereinfachungsfaktor");
                aLang.AddTransStr("washer dimension", "Waschergroße");
                aLang.AddTransStr("initial residual stresses", "Ursprunglicher Eigenspannungen");
                aLang.AddTransStr("the shear plane passes through", "Die Scherebene verläuft durch");
                aLang.AddTransStr("nominal yield strength", "Nominelle Streckgrenze");
                aLang.AddTransStr("nominal ultimate tensile strength", "Nominele Zugfestigkeit");
            }
            #endregion // LanguageInitMethod
            #region public Fields

            #region General
            public string Name
            {
                get
                {
                    return fName;
                }
                private set
                {
                    fName = value;
                }
            }
            public string Description
            {
                get
                {
                    return fDescription;
                }
                private set
                {
                    fDescription = value;
                }
            }

            /// <summary>
            /// Norm: Spaltnabstände der Schrauben in Kraftrichtung = p_y
            /// </summary>
            public double[] p1
            {
                get
                {
                    return fp1;
                }
                private set
                {
                    fp1 = value;
                }
            }
            /// <summary>
            /// Norm: Spaltnabstände der Schrauben rechtwinklig zur Kraftrichtung = p_x
            /// </summary>
            public double[] p2
            {
                get
                {
                    return fp2;
                }
                private set
                {
                    fp2 = value;
                }
            }
            /// <summary>
            /// Die Scherebene verläuft durch
            /// </summary>
            public bool IsShearPlaneInThread
            {
                get
                {
                    return fIsShearPlaneInThread;
                }
                private set
                {
                    fIsShearPlaneInThread = value;
                }
            }
            /// <summary>
            /// Norm: Schraubendurchmesser
            /// </summary>
            public double d
            {
                get
                {
                    return fd;
                }
                private set
                {
                    fd = value;
                }
            }
            public double d_0
            {
                get
                {
                    return fd_0;
                }
                private set
                {
                    fd_0 = value;
                }
            }
            public double A
            {
                get
                {
                    return fA;
                }
                private set
                {
                    fA = value;
                }
            }
            public double A_s
            {
                get
                {
                    return fA_s;
                }
                private set
                {
                    fA_s = value;
                }
            }
            /// <summary>
            /// Koeffizient k2 für den Ausnutzungsgrad in den Lochleibungs-nachweisen: k_b = factor for resistance of connection to bearing ECCS 150 st.263
            /// </summary>
            public double k_b
            {
                get
                {
                    return fk_b;
                }
                private set
                {
                    fk_b = value;
                }
            }
            public double m_n
            {
                get
                {
                    return fm_n;
                }
                private set
                {
                    fm_n = value;
                }
            }
            public double h_w
            {
                get
                {
                    return fh_w;
                }
                private set
                {
                    fh_w = value;
                }
            }
            /// <summary>
            /// e = 2/sqrt(3)*s
            /// </summary>
            public double e
            {
                get
                {
                    return 2 / Math.Sqrt(3) * s;
                }
            }
            public double s
            {
                get
                {
                    return fs;
                }
                private set
                {
                    fs = value;
                }
            }
            public double d_2
            {
                get
                {
                    return fd_2;
                }
                private set
                {
                    fd_2 = value;
                }
            }
            public int n_Washer
            {
                get
                {
                    return fn_Washer;
                }
                private set
                {
                    fn_Washer = value;
                }
            }
            public bool IsExposed
            {
                get
                {
                    return fIsExposed;
                }
                private set
                {
                    fIsExposed = value;
                }
            }
            public EN1993_1_8.EBoltClass BoltClass
            {
                get
                {
                    return fBoltClass;
                }
                private set
                {
                    fBoltClass = value;
                }
            }
            public bool PreStressed
            {
                get
                {
                    return fPreStressed;
                }
                private set
                {
                    fPreStressed = value;
                }
            }
            public bool Is2SidedInRHSJoint
            {
                get
                {
                    return fIs2SidedInRHSJoint;
                }
                private set
                {
                    fIs2SidedInRHSJoint = value;
                }
            }
            #endregion // General
            #region Calc
            public double d_w
            {
                get
                {
                    // With fewer than two washers the width across corners e, derived from s, is
                    // used, and otherwise d_2. Example: s = 24 with one washer gives d_w ≈ 27.7.
                    if (n_Washer < 2)
                    {
                        return e;
                    }
                    return d_2;
                }
            }
            /// <summary>
            /// Anzahl Schrauben in der Reihe für RHS-Trägerstoß
            /// </summary>
            public int[] n2i
            {
                get
                {
                    return fn2i;
                }
                private set
                {
                    fn2i = value;
                }
            }
            /// <summary>
            /// Anzahl Schrauben in y-Richtung
            /// </summary>
            public int n1
            {
                // One more bolt than gaps; an empty p1 means a single row.
                get
                {
                    return p1.Length + 1;
                }
            }
            /// <summary>
            /// Anzahl Schrauben in x-Richtung
            /// </summary>
            public int n2
            {
                get
                {
                    if (n2i != null) // Ausdrücklich um Doppelschrauben in RHS -Trägerstoß anzugeben
                    {
                        throw new Exception("Not yet implemented: n2 von RHS abhängig machen.");
                    }
                    return p2.Length + 1;
                }
            }
            /// <param name="i_x">Bolt column index</param>
            public double Get_Pos_x(int i_x)
            {
                // Starts at minus half the total spread and adds the gaps before column i_x, so
                // positions are centred on the grid. Example: p2 = {60, 80} gives −70, −10 and 70
                // for columns 0, 1 and 2. i_x may run from 0 to p2.Length.
                double x_i = -Get_Sum_p_x() / 2;

                for (int i = 0; i < i_x; i++)
                {
                    x_i += p2[i];
                }
                return x_i;
            }
            /// <param name="i_y">Bolt row index</param>
            public double Get_Pos_y(int i_y)
            {
                // Row positions follow the same rule over p1; i_y may run from 0 to p1.Length.
                double y_i = -Get_Sum_p_y() / 2;

                for (int i = 0; i < i_y; i++)
                {
                    y_i += p1[i];
                }
                return y_i;
            }
            /// <summary>
            /// Bereich in rechtwinklig zur Beanspruchung
            /// </summary>
            public double Get_Sum_p_x()
            {
                // Total spread of the columns: 0 for a single column, 140 for p2 = {60, 80}.
                double sum = 0;
                for (int i = 0; i < p2.Length; i++)
                {
                    sum += p2[i];
                }
                return sum;
            }
            /// <summary>
            /// Abstand in der Beanspruchung
            /// </summary>
            public double Get_Sum_p_y()
            {
                double sum = 0;
                for (int i = 0; i < p1.Length; i++)
                {
                    sum += p1[i];
                }
                return sum;
            }
            /// <summary>
            /// Polar sum of squared bolt distances from the grid centre over n2 columns and n1
            /// rows. Example: p2 = {100} and p1 = {80} place four bolts at (±50, ±40), giving
            /// 4·(2500 + 1600) = 16400.
            /// </summary>
            public double Get_I_p()
            {
                double p = 0;
                for (int i = 0; i < n2; i++)
                {
                    for (int j = 0; j < n1; j++)
                    {
                        p += Math.Pow(Get_Pos_x(i), 2) + Math.Pow(Get_Pos_y(j), 2);
                    }
                }
                return p;
            }
            /// <summary>
            /// Links und rechts vertauschen (um Flansch auf jeder Seite nachzuweisen): Wird gebraucht um effektive Längen linke seite BFL und rechte Seite BFR zu bestimmen
            /// </summary>
            public CBoltPattern Reverse()
            {
                // Mirrors the pattern by reversing the row gaps p1 and the per-row counts n2i; p2
                // is passed unchanged. Example: p1 = {70, 90, 110} becomes {110, 90, 70}. The new
                // pattern's name and description are prefixed with "reverse", and
                // Is2SidedInRHSJoint is false whatever this pattern holds.
                double[] pReversed_p1 = new double[this.p1.Length];
                Array.Copy(p1, pReversed_p1, p1.Length);
                Array.Reverse(pReversed_p1);

                int[] pReversed_n2i = null;
                if (n2i != null) // Ausdrücklich um Doppelschrauben in RHS -Trägerstoß anzugeben
                {
                    pReversed_n2i = new int[n2i.Length];
                    Array.Copy(n2i, pReversed_n2i, n2i.Length);
                    Array.Reverse(pReversed_n2i);
                }
                return new CBoltPattern("reverse" + Name, "reverse" + Description, p2, pReversed_p1, d, d_0, A, A_s, k_b, m_n, h_w, n_Washer, s, d_2, IsShearPlaneInThread, IsExposed, BoltClass, PreStressed, pReversed_n2i, false);
            }

            #endregion // Calc
            #endregion // public Fields
            #region public Methods
            public void Output(IDocumentOutput aOutput)
            {
                Output(aOutput, false);
            }

            /// <summary>
            /// IncHeadingLevel at the start is paired with DecHeadingLevel at the end, so any early
            /// return added here must restore the level. fullOutput adds k_b, m_n and h_w. The bolt
            /// strengths are looked up from BoltClass.
            /// </summary>
            public void Output(IDocumentOutput aOutput, bool fullOutput)
            {
                int l = aOutput.IncHeadingLevel();
                IHeading hGrid = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Client, "bolt text"));
                aOutput.AddText(CTextRes.ToOutputStr("", Name, "bolt grade", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("d", d, CUnts.GetUnit(EUnit.Length), "width", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("d_0", d_0, CUnts.GetUnit(EUnit.Length), "height", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("A_s", A_s, CUnts.GetUnit(EUnit.Area), "area of bolt at threads", ""));
                if (fullOutput)
                {
                    aOutput.AddText(CDoubleRes.ToOutputStr("k_b", k_b, CUnts.GetUnit(EUnit.Length), "simplification factor", ""));
                    aOutput.AddText(CDoubleRes.ToOutputStr("m_n", m_n, CUnts.GetUnit(EUnit.Length), "washer dimension", ""));
                    aOutput.AddText(CDoubleRes.ToOutputStr("h_w", h_w, CUnts.GetUnit(EUnit.Length), "initial residual stresses", ""));
                }
                aOutput.AddText(CDoubleRes.ToOutputStr("f_y,b", EN1993_1_8.GetBoltYieldStrength(BoltClass, null), CUnts.GetUnit(EUnit.Stress), "nominal yield strength", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("f_u,b", EN1993_1_8.GetBoltUltimateStrength(BoltClass, null), CUnts.GetUnit(EUnit.Stress), "nominal ultimate tensile strength", ""));

                IHeading hPattern = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Client, "grid"));
                aOutput.AddText(CDoubleRes.ToOutputStr("n_1", n1, CUnts.GetUnit(EUnit.NoUnit), "height", ""));
                for (int i = 0; i < p1.Length; i++)
                {
                    aOutput.AddText(CDoubleRes.ToOutputStr("p_1," + (i + 1).ToString() + "col", p1[i], CUnts.GetUnit(EUnit.Length), "point", ""));
                }
                // Two-sided RHS joints skip the column count and the p2 gaps. When n2i is set, n_2
                // shows the largest per-row count.
                if (!this.Is2SidedInRHSJoint)
                {
                    aOutput.AddText(CDoubleRes.ToOutputStr("n_2", n2i != null ? n2i.Max() : (double)n2, CUnts.GetUnit(EUnit.NoUnit), "width", ""));
                    for (int i = 0; i < p2.Length; i++)
                    {
                        aOutput.AddText(CDoubleRes.ToOutputStr("p_2," + (i + 1).ToString() + "col", p2[i], CUnts.GetUnit(EUnit.Length), "point", ""));
                    }
                }

                aOutput.DecHeadingLevel();
            }

            #endregion // public Methods

            #region internal
            /// <summary>
            /// For groups that end at row lastIndex, lists whether any row of the group has exactly
            /// 2 bolts in n2i. Entry 0 covers rows lastIndex − 1 … lastIndex, and each later entry
            /// reaches one row further up, down to firstIndex. Example: n2i = {4, 2, 4, 4},
            /// lastIndex 3 and firstIndex 0 give {false, true, true}. This order, two rows first,
            /// is the one CreateTStub_PlateBending assumes for force2Bolts[i] with groups of i + 2
            /// rows. n2i must not be null.
            /// </summary>
            internal List<bool> GetBoltRowGroup(int lastIndex, int firstIndex)
            {
                List<bool> Row_Col2Bolts_Found = new List<bool>();
                var part_n2i = n2i.ToList().GetRange(firstIndex, lastIndex - firstIndex + 1);

                // The list has lastIndex − firstIndex entries; equal indices give an empty list.
                for (int i = lastIndex - 1; i >= firstIndex; i--)
                {
                    var  part_n2i2 = n2i.ToList().GetRange(i, lastIndex - i + 1);
                    if (part_n2i2.Any(x => x == 2))
                    {
                        Row_Col2Bolts_Found.Add(true);
                    }
                    else
                    {
                        Row_Col2Bolts_Found.Add(false);
                    }

                } 
                return Row_Col2Bolts_Found;
            }
            #endregion
        }
        #endregion // CBoltPattern

        #region CBoltRow
        /// <summary>
        /// Bolt-Row
        /// </summary>
        public class CBoltRow
        {
            #region Private Fields
            /// <summary>
            /// External bolt count for RHS rows, set by the int constructor and returned by n2 when
            /// the row is external.
            /// </summary>
            private int fn2_RHS_External;
            /// <summary>
            /// Top and bottom adjacency default to Bolt, the first enum member, so a side that was
            /// never set counts as a bolt neighbour. Its individual patterns do not read p_1, so
            /// they still yield numbers.
            /// </summary>
            private EAdjacentTo fAdjacentTo_Top;
            private EAdjacentTo fAdjacentTo_Bottom;
            private EBoltRowColCount fColCount;
            private bool isNextRowTwoCols;
            private bool isPreviousRowTwoCols;
            /// <summary>
            /// The private distances start as NaN. Any pattern that reads a value whose setter was
            /// not called produces NaN.
            /// </summary>
            private double e_1l = double.NaN;
            private double e_1r = double.NaN;
            /// <summary>
            /// Corner cap for sides facing an external RHS row, set by the ToExternalRHS setters.
            /// </summary>
            private double L_eff_ExtHelp_RHS_norm = double.NaN;
            private double m_2_Top = double.NaN;
            private double m_2_Bottom = double.NaN;
            private double p_1_Top = double.NaN;
            private double p_1_Bottom = double.NaN;
            private double e_1 = double.NaN;
            private double e_1n = double.NaN;
            private double w = double.NaN;
            #endregion

            #region Public Fields

            /// <summary>
            /// When true, non-circular stiffener and gusset patterns use the e value returned by
            /// EN1993_1_8.Get_Alpha instead of the raw edge distance.
            /// Get_BoltRowsFromHelperElements copies the caller's choice into every row.
            /// </summary>
            public bool use_e_stern = true;
            #region Adjacent to RHS
            /// <summary>
            /// Left and right adjacency is read only in the RHS normal-force branch of L_eff. Like
            /// top and bottom, it defaults to Bolt.
            /// </summary>
            public EAdjacentTo fAdjacentTo_Left;

            public EAdjacentTo fAdjacentTo_Right;

            public double m_2l = double.NaN;

            public double m_2r = double.NaN;

            public double p_2l = double.NaN;

            public double p_2r = double.NaN;

            /// <summary>
            /// RHS edge distance shared by the left and right setters; the setter called last wins.
            /// </summary>
            public double e = double.NaN;

            public double L_eff_RHS = double.NaN;
            #endregion // Adjacent to RHS
            #endregion // Public Fields

            #region Propterties
            /// <summary>
            /// Sums filled by Set_ExternalRHS. They start at 0, and each call adds to them again.
            /// </summary>
            public double L_eff1_Ext_RHS_Group { get; private set; } = 0;
            public double L_eff2_Ext_RHS_Group { get; private set; } = 0;
            public double L_eff1_Ext_RHS { get; private set; } = 0;
            public double L_eff2_Ext_RHS { get; private set; } = 0;

            #region bool
            public bool IsAdjacentToLeft_CornerBolt { get; private set; } = false;
            public bool IsAdjacentToRight_CornerBolt { get; private set; } = false;

            /// <summary>
            /// RHS Bolt Row
            /// </summary>
            public bool Is_RHS { get; private set; } = false;

            /// <summary>
            /// Necessary to calc group effects 
            /// </summary>
            public bool IsCalculationNormalForce { get; private set; } = false;

            /// <summary>
            /// Normally a bolt row is vertical to the tension force (column joint). In endplate joints bolt rows are often horizontal to the beam.
            /// </summary>
            public bool IsHorizontalRow { get; private set; } = false;

            #endregion // bool

            #region distance in mm
            public double m_x { get; private set; } = double.NaN;

            public double m { get; private set; } = double.NaN;
            public double p_2 { get; private set; } = double.NaN;
            public double e_2 { get; private set; } = double.NaN;
            /// <summary>
            /// Allgemeiner Randabstand für SR, OR, EndPl, Giebel
            /// </summary>
            public double e_x { get; private set; } = double.NaN;
            #endregion // distance in mm

            #region bool
            /// <summary>
            /// Bolt row has a neighbouring bolt row above it.
            /// </summary>
            public bool HasBoltAbove { get; private set; } = false;

            public bool IsExternal { get; private set; } = false;

            public bool IsWithGusset { get; private set; } = false;

            #endregion // bool
            #region integer

            /// <summary>
            /// Bolts per row. Ordinary rows have 2 or 4 depending on the column count. RHS rows
            /// have the external count given to the constructor, or 1 for horizontal and 2 for
            /// other inner rows. Example: new CBoltRow(90) gives 4 and new CBoltRow(double.NaN)
            /// gives 2.
            /// </summary>
            public int n2 { 
                get
                {
                    if (!Is_RHS)
                    {
                        return fColCount == EBoltRowColCount.TwoCols ? 2 : 4;
                    }
                    else
                    {
                        return IsExternal ? fn2_RHS_External : (IsHorizontalRow ? 1 : 2);
                    }
                }
            }
            #endregion // integer
            #endregion // Propterties

            #region Constructor

            public CBoltRow()
            {
                fColCount = EBoltRowColCount.TwoCols;
            }
            /// <summary>
            /// Sets up a row; with a given p_2 the row has four columns
            /// </summary>
            public CBoltRow(double p_2) : this()
            {
                // p_2 is stored even when NaN, and only a real spacing switches the row to four
                // columns. A call with an int literal such as new CBoltRow(2) binds to the RHS
                // constructor below instead.
                this.p_2 = p_2;
                if (!double.IsNaN(p_2) )
                {
                    fColCount = EBoltRowColCount.FourCols;
                }
            }

            /// <summary>
            /// Set up RHS row
            /// </summary>
            /// <param name="nRHS">Number of bolts of the external row</param>
            public CBoltRow(int nRHS) : this()
            {
                // Marks the row as RHS and stores the bolt count that n2 returns for external
                // rows.
                fn2_RHS_External = nRHS;
                Is_RHS = true;
            }
            #endregion // Constructor

            #region Set
            /// <summary>
            /// Adjacent to Stiffener through the top
            /// </summary>
            public CBoltRow Set_AdjacentType_Top_ToStiffener(double m, double m_2, double e_2)
            {
                // Every side setter also overwrites the shared m and e_2. When top and bottom are
                // set with different values, the later call wins for both sides. All setters
                // return this so calls can be chained.
                fAdjacentTo_Top = EAdjacentTo.Stiffener;
                this.m = m;
                m_2_Top = m_2;
                this.e_2 = e_2;
                return this;
            }
            /// <summary>
            /// Adjacent to stiffener through the bottom
            /// </summary>
            public CBoltRow Set_AdjacentType_Bottom_ToStiffener(double m, double m_2, double e_2)
            {
                fAdjacentTo_Bottom = EAdjacentTo.Stiffener;
                this.m = m;
                m_2_Bottom = m_2;
                this.e_2 = e_2;
                return this;
            }

            /// <summary>
            /// Adjacent to bolt-row through the top
            /// </summary>
            /// <param name="isPreviousRowTwoCols">Vorherige Reihe hat zwei Spalten</param>
            public CBoltRow Set_AdjacentType_Top_ToBolt(double m, double p_1, double e_2, bool isPreviousRowTwoCols = false)
            {
                // p_1 is the gap to the row above. It is used only when this side counts as a
                // group side, where isPreviousRowTwoCols selects the four-column pattern πm + p_1
                // instead of 2p_1.
                fAdjacentTo_Top = EAdjacentTo.Bolt;
                this.m = m;
                p_1_Top = p_1;
                this.e_2 = e_2;
                this.isPreviousRowTwoCols = isPreviousRowTwoCols;
                return this;
            }
            /// <summary>
            /// Adjacent to bolt-row through the bottom
            /// </summary>
            /// <param name="isNextRowTwoCols">Nächste Reihe hat zwei Spalten</param>
            public CBoltRow Set_AdjacentType_Bottom_ToBolt(double m, double p_1, double e_2, bool isNextRowTwoCols = false)
            {
                // Same as the top version, with the gap to the row below and that row's column
                // count.
                fAdjacentTo_Bottom = EAdjacentTo.Bolt;
                this.m = m;
                p_1_Bottom = p_1;
                this.e_2 = e_2;
                this.isNextRowTwoCols = isNextRowTwoCols;
                return this;
            }

            /// <summary>
            /// Adjacent to edge through the top
            /// </summary>
            public CBoltRow Set_AdjacentType_Top_ToEdge(double m, double e_1, double e_2)
            {
                // e_1 is the end distance towards the top edge; the bottom edge keeps its own
                // e_1n.
                fAdjacentTo_Top = EAdjacentTo.Edge;
                this.m = m;
                this.e_1 = e_1;
                this.e_2 = e_2;
                return this;
            }

            /// <summary>
            /// Adjacent to edge through the bottom
            /// </summary>
            public CBoltRow Set_AdjacentType_Bottom_ToEdge(double m, double e_1n, double e_2)
            {
                fAdjacentTo_Bottom = EAdjacentTo.Edge;
                this.m = m;
                this.e_1n = e_1n;
                this.e_2 = e_2;
                return this;
            }

            /// <summary>
            /// Calculate_Leffs builds groups only for rows with this flag and then reads the
            /// previous row's group list.
            /// </summary>
            public CBoltRow Set_HasBoltAbove()
            {
                HasBoltAbove = true;
                return this;
            }

            /// <summary>
            /// Nicht zwischen Schrauben, sondern an der Kopfplatte
            /// </summary>
            public CBoltRow Set_External(double m_x, double e_x, double w,  double e_2)
            {
                // Marks the row as lying outside the beam flange. L_eff then works with m_x, e_x,
                // w and e_2 and no longer reads the top and bottom adjacency.
                this.e_x = e_x;
                this.m_x = m_x;
                this.e_2 = e_2;
                this.w = w;
                IsExternal = true;
                return this;
            }
            /// <summary>
            /// Adds the inner distance m. The gusset patterns and CreateTStub_PlateBending read it
            /// for the unrotated direction.
            /// </summary>
            public CBoltRow Set_ExternalWithGusset(double m_x, double e_x, double w, double e_2, double m)
            {
                var temp = Set_External(m_x, e_x, w, e_2);
                this.m = m;
                IsWithGusset = true;
                return this;
            } 

            /// <summary>
            /// Red book Examples, P. 14.25ff
            /// </summary>
            public CBoltRow Set_ExternalRHS(CBoltRow[] hBolts_external_RHS)
            {
                // Runs Calculate_Leffs on the given external bolts and adds up each one's
                // single-row lengths and its first group lengths. Calculate_Leffs later reads
                // these sums for this row. Every row passed needs a non-empty group list (an RHS
                // normal-force row or a row with a bolt above), because [i][0] is read. m_x is
                // taken from the first row's m, so the array must not be empty.
                Is_RHS = true;
                IsExternal = true;
                double[] _L_eff1_i_External = new double[hBolts_external_RHS.Length];
                double[] _L_eff2_i_External = new double[hBolts_external_RHS.Length];
                List<double>[] _L_eff1_i_Group_External = new List<double>[hBolts_external_RHS.Length];
                List<double>[] _L_eff2_i_Group_External = new List<double>[hBolts_external_RHS.Length];
                double[] _L_eff_min = new double[hBolts_external_RHS.Length];
                double[] _L_eff1_i_rot = new double[hBolts_external_RHS.Length];
                double[] _L_eff2_i_rot = new double[hBolts_external_RHS.Length];
                m_x = hBolts_external_RHS[0].m;
                EN1993_App.Calculate_Leffs(hBolts_external_RHS, out _L_eff1_i_External, out _L_eff2_i_External, out _L_eff_min, out _L_eff1_i_Group_External, out _L_eff2_i_Group_External, out _L_eff1_i_rot, out _L_eff2_i_rot);
                for(int i = 0; i < hBolts_external_RHS.Length; i++)
                {
                    L_eff1_Ext_RHS += _L_eff1_i_External[i];
                    L_eff2_Ext_RHS += _L_eff2_i_External[i];
                    L_eff1_Ext_RHS_Group += _L_eff1_i_Group_External[i][0];
                    L_eff2_Ext_RHS_Group += _L_eff2_i_Group_External[i][0];
                }
                return this;
            }
            /// <summary>
            /// Red book Examples, P. 14.25ff
            /// </summary>
            /// <param name="e">Randabstand des RHS</param>
            public CBoltRow Set_AdjacentType_Top_ToExternalRHS(CBoltRow[] hBolts_Horizontal, double s_1, double e, double m, double e_1)
            {
                fAdjacentTo_Top = EAdjacentTo.ExternalRHSRow;
                Is_RHS = true;
                this.e_2 = e;
                this.e_1 = e_1;
                this.m = m;
                // Stores the corner cap from Calculation_leff_i, using this row's m and e with the
                // first horizontal row's m and e. L_eff caps the non-circular pattern on this side
                // with it.
                L_eff_ExtHelp_RHS_norm = Calculation_leff_i(s_1, m, hBolts_Horizontal[0].m, e, hBolts_Horizontal[0].e);
                return this;
            }
            /// <summary>
            /// Red book Examples, P. 14.25ff
            /// </summary>
            /// <param name="e">Randabstand des RHS</param>
            public CBoltRow Set_AdjacentType_Bottom_ToExternalRHS(CBoltRow[] hBolts_Horizontal, double s_1, double e, double m, double e_1)
            {
                fAdjacentTo_Bottom = EAdjacentTo.ExternalRHSRow;
                Is_RHS = true;
                this.e_2 = e;
                this.e_1n = e_1;
                this.m = m;
                L_eff_ExtHelp_RHS_norm = Calculation_leff_i(s_1, m, hBolts_Horizontal[0].m, e, hBolts_Horizontal[0].e);
                return this;
            }

            /// <summary>
            /// Stiffener
            /// </summary>
            public CBoltRow Set_AdjacentType_Left_ToStiffener_RHS(double m, double m_2, double e)
            {
                // RHS left-side stiffener: m_2l is the distance to the stiffener, and e is shared
                // with the right side.
                fAdjacentTo_Left = EAdjacentTo.Stiffener;
                this.m = m;
                this.m_2l = m_2;
                this.e = e;
                return this;
            }
            public CBoltRow Set_AdjacentType_Right_ToStiffenerRHS(double m, double m_2, double e)
            {
                fAdjacentTo_Right = EAdjacentTo.Stiffener;
                this.m = m;
                this.m_2r = m_2;
                this.e = e;
                return this;
            }

            /// <summary>
            /// Edge
            /// </summary>
            public CBoltRow Set_AdjacentType_Left_ToEdgeRHS(double m, double e, double e_1)
            {
                // e_1l is the end distance on the left; EdgeSide patterns take their e_1 from it.
                fAdjacentTo_Left = EAdjacentTo.Edge;
                this.m = m;
                this.e = e;
                this.e_1l = e_1;
                return this;
            }
            /// <summary>
            /// Edge
            /// </summary>
            public CBoltRow Set_AdjacentType_Right_ToEdgeRHS(double m, double m_otherSide, double e, double e_otherSide, double e_1)
            {
                fAdjacentTo_Right = EAdjacentTo.Edge;
                this.m = m;
                this.e = e;
                this.e_1r = e_1;
                return this;
            }
            /// <summary>
            /// Corner Bolt
            /// </summary>
            /// <param name="m_otherSide">m for the other side</param>
            /// <param name="e_otherSide">e for the otherside</param>
            public CBoltRow Set_AdjacentType_Left_ToCornerBoltRHS(double s_1, double m, double m_otherSide, double e, double e_otherSide)
            {
                // Both corner setters write the same L_eff_RHS, so a row marked as a corner on
                // both sides keeps the value from the later call. EdgeSide non-circular patterns
                // cap by it.
                IsAdjacentToLeft_CornerBolt = true;
                L_eff_RHS = Calculation_leff_i(s_1, m, m_otherSide, e, e_otherSide);
                return this;
            }
            /// <summary>
            /// Corner Bolt
            /// </summary>
            /// <param name="m_otherSide">m for the other side</param>
            /// <param name="e_otherSide">e for the otherside</param>
            public CBoltRow Set_AdjacentType_Right_ToCornerBoltRHS(double s_1, double m, double m_otherSide, double e, double e_otherSide)
            {
                IsAdjacentToRight_CornerBolt = true;
                L_eff_RHS = Calculation_leff_i(s_1, m, m_otherSide, e, e_otherSide);
                return this;
            }
            /// <summary>
            /// Two-more-bolts
            /// </summary>
            /// <param name="p_2">Left</param>
            public CBoltRow Set_AdjacentType_Left_ToBoltRHS(double m, double p_2, double e)
            {
                // The left bolt neighbour also sets HasBoltAbove, which makes Calculate_Leffs
                // treat the row as linked; the right setter does not.
                var temp = Set_HasBoltAbove();
                fAdjacentTo_Left = EAdjacentTo.Bolt;
                this.m = m;
                this.p_2l = p_2;
                this.e = e;
                return this;
            }
            /// <summary>
            /// Two-more-bolts
            /// </summary>
            /// <param name="p_2">Right</param>
            public CBoltRow Set_AdjacentType_Right_ToBoltRHS(double m, double p_2, double e)
            {
                fAdjacentTo_Right = EAdjacentTo.Bolt;
                this.m = m;
                this.p_2r = p_2;
                this.e = e;
                return this;
            }
            /// <summary>
            /// Row parallel to the beams
            /// </summary>
            public CBoltRow Set_HorizontalRow()
            {
                // Horizontal rows count 1 bolt per RHS row in n2 and switch
                // CreateTStub_PlateBending to the half T-stub.
                IsHorizontalRow = true;
                return this;
            }

            /// <summary>
            /// Necessary to calc group effects. Cause they appear in both cases (horizontal & normal force)
            /// </summary>
            public CBoltRow Set_IsNormalForceCalculation()
            {
                // Also sets Is_RHS, so L_eff takes the left/right branch for this row unless it is
                // external.
                Is_RHS = true;
                IsCalculationNormalForce = true;
                return this;
            }
            #endregion // Set

            #region Calc
            /// <summary>
            /// Berechnung according to Red Book
            /// </summary>
            public static double Calculation_leff_i(double s_1, double m_1, double m_2, double e_1, double e_2)
            {
                // x is the positive root of a quadratic, written as (−b + √disc)/(2a) with a =
                // m_1. The diagonal √((m_1 + e_1)² + (m_2 + e_2)²) enters both the root and the
                // length. Example: s_1 = 50, m_1 = m_2 = 30 and e_1 = e_2 = 40 give a diagonal ≈
                // 99.0, a discriminant of 31.36e6, √ = 5600 and x ≈ 26.67.
                double x = 1 / (2 * m_1) * (-2 * e_1 * s_1 + Math.Sqrt( 4 * e_1 * e_1 * s_1 * s_1 + 4 * m_1 * e_1 * s_1 * s_1 + 4 * m_1 * m_1 * e_1 * e_1 + 4 * e_1 * m_1 * m_1 * m_1 + 2 * m_1 * e_1 * (m_1 - s_1) * Math.Sqrt(2) * Math.Sqrt((m_1 + e_1) * (m_1 + e_1) + (m_2 + e_2) * (m_2 + e_2))));
                // Continuing the example: numerator ≈ 96000 + 42667 + 80000 + 400000 + 72000 +
                // 280000 = 970667, denominator 4·(800 + 2000) = 11200, length ≈ 86.7.
                return (2 * m_1 * e_1 * e_1 + 2 * m_1 * x * x + 2 * s_1 * m_1 * x + 4 * e_1 * s_1 * s_1 + 2 * e_1 * m_1 * m_1 + m_1 * (x + e_1) * Math.Sqrt(2) * Math.Sqrt((m_1 + e_1) * (m_1 + e_1) + (m_2 + e_2) * (m_2 + e_2))) / (4 * (m_1 * x + e_1 * s_1));
            }
            #endregion // Calc

            #region private Methods
            private static double[] Calculate_WithKindOfPattern(AdjacencyKind kind, EPatternForm patternForm, EBoltRowColCount colCount, double m, double m_2, double e_2, double p_2, double e_1, double p_1, bool use_e_stern, bool isNeighbourRowTwoCols = false, bool isCornerBolt = false, double L_eff_Corner = double.NaN)
            {
                // Four-column rows measure the edge distance from the outer bolt, so p_2 is added.
                // Example: e_2 = 50 and p_2 = 90 give 140.
                double e_2_p_2 = colCount == EBoltRowColCount.TwoCols ? e_2 : e_2 + p_2;

                switch (kind)
                {
                    case AdjacencyKind.StiffenerSide:
                        switch (patternForm)
                        {
                            case EPatternForm.Circular:
                                // Circular stiffener side: πm for two columns, or πm + p_2 and 2πm
                                // for four. Example: m = 40 and p_2 = 90 give {215.7, 251.3}.
                                if (colCount == EBoltRowColCount.TwoCols)
                                {
                                    return new double[] { Math.PI * m };
                                }
                                return new double[] { Math.PI * m + p_2, 2 * Math.PI * m };
                            case EPatternForm.NonCircular:
                                double e_stern;
                                // Get_Alpha receives m, m_2 and the edge distance and returns
                                // alpha and e_stern. The free-side part 2m + 0.625e is subtracted
                                // because L_eff adds the opposite side. With use_e_stern false and
                                // a bolt side opposite, which gives exactly 2m + 0.625e, the row
                                // total becomes alpha·m.
                                double alpha = EN1993_1_8.Get_Alpha(m, m_2, e_2_p_2, out e_stern);
                                return new double[] { alpha * m - (2 * m + 0.625 * (use_e_stern ? e_stern : e_2_p_2)) };
                        }
                        break;

                    case AdjacencyKind.BoltSide:
                        switch (patternForm)
                        {
                            case EPatternForm.Circular:
                                // Circular bolt sides equal stiffener sides. The recursive call
                                // passes NaN for e_1 and p_1, which that branch does not read.
                                return Calculate_WithKindOfPattern(AdjacencyKind.StiffenerSide, patternForm, colCount, m, m_2, e_2, p_2, double.NaN, double.NaN, use_e_stern, isNeighbourRowTwoCols, false, double.NaN);
                            case EPatternForm.NonCircular:
                                // Example: m = 40 and e = 50 give 80 + 31.25 = 111.25.
                                return new double[] { 2 * m + 0.625 * e_2_p_2 };
                        }
                        break;

                    case AdjacencyKind.BoltGroupSide:
                        switch (patternForm)
                        {
                            case EPatternForm.Circular:
                                // Group sides count the gap p_1 instead of a circle. For four
                                // columns the second entry is πm + p_1 when the neighbour row has
                                // two columns, and 2p_1 otherwise. Example: p_1 = 80 and m = 40
                                // give {80, 205.7} or {80, 160}.
                                if (colCount == EBoltRowColCount.TwoCols)
                                {
                                    return new double[] { p_1 };
                                }
                                if (isNeighbourRowTwoCols)
                                {
                                    return new double[] { p_1, Math.PI * m + p_1 };
                                }
                                return new double[] { p_1, 2 * p_1 };
                            case EPatternForm.NonCircular:
                                // Each row of a pair contributes half the gap, so together they
                                // cover p_1 once.
                                return new double[] { 0.5 * p_1 };
                        }
                        break;

                    case AdjacencyKind.EdgeSide:
                        switch (patternForm)
                        {
                            case EPatternForm.Circular:
                                if (colCount == EBoltRowColCount.TwoCols)
                                {
                                    // Edge sides cap each circular pattern by the end distance:
                                    // min(2e_1, πm). Example: e_1 = 50 and m = 40 give 100.
                                    return new double[] { Math.Min(2 * e_1, Math.PI * m) };
                                }
                                return new double[] { Math.Min(2 * e_1, Math.PI * m + p_2), Math.Min(4 * e_1, 2 * Math.PI * m) };
                            case EPatternForm.NonCircular:
                                if (isCornerBolt)
                                {
                                    // A corner bolt is further capped by L_eff_Corner, the value
                                    // from Calculation_leff_i; the smallest of the three is
                                    // returned.
                                    return new double[] { CMathHelper.MinValue(e_1, 2 * m + 0.625 * e_2_p_2, L_eff_Corner) };
                                }
                                return new double[] { Math.Min(e_1, 2 * m + 0.625 * e_2_p_2) };
                        }
                        break;
                }

                // Any combination not covered above falls through to an empty array.
                return new double[] { };
            }

            /// <summary>
            /// Calculates both beam sides in row
            /// </summary>
            public double[] L_eff(EPatternForm patternForm, bool asGroup_Top, bool asGroup_Bottom, bool rot = false, bool asGroup_Left = false, bool asGroup_Right = false)
            {
                // Returns the candidate lengths of the whole row, both sides together. External
                // rows ignore adjacency and return their own lists. RHS normal-force rows add left
                // and right arrays, and all other rows add top and bottom arrays through
                // CMathHelper.ArrayAddition. rot affects only external rows with a gusset. The
                // asGroup flags choose group or individual patterns for sides facing another row.
                if (IsExternal)
                {
                    // With a gusset, rot swaps the roles of m and m_x and of e_x and e_2, matching
                    // the two directions checked by Calculate_Leffs.
                    if (IsWithGusset)
                    {
                        switch (patternForm)
                        {
                            case EPatternForm.Circular:
                                if (fColCount == EBoltRowColCount.TwoCols)
                                {
                                    if (rot)
                                    {
                                        // Rotated two-column circular patterns. Example without
                                        // rotation in the else-branch: m = 40 and e_x = 30 give
                                        // {π·40 + 60, 2π·40} ≈ {185.7, 251.3}.
                                        return new double[] { Math.PI * m_x + 2 * e_2, 2.0 * Math.PI * m_x };
                                    }
                                    else
                                    {
                                        return new double[] { Math.PI * m + 2 * e_x, 2.0 * Math.PI * m };
                                    }
                                }
                                else
                                {
                                    if (rot)
                                    {
                                        return new double[] { 3.0 * Math.PI * m_x + 2 * e_2, Math.PI * m_x + 2 * (p_2 + e_2), 2 * (Math.PI * m_x + p_2),  4.0 * Math.PI * m_x };
                                    }
                                    else
                                    {
                                        return new double[] {Math.PI * m + p_2 + 2 * e_x, 2.0 * Math.PI * m + 4 * e_x, 2 * (Math.PI * m + p_2), 4.0 * Math.PI * m};
                                    }
                                }
                            case EPatternForm.NonCircular:
                                double e_x_temp;
                                // alpha for the gusset direction uses m_x with m as the second
                                // distance. When use_e_stern is false, the returned e is replaced
                                // by the raw e_x.
                                double alpha = EN1993_1_8.Get_Alpha(m_x, m, e_x, out e_x_temp);
                                if (!use_e_stern) e_x_temp = e_x;
                                // alpha2 belongs to the other direction, with m first. Four-column
                                // rows pass p_2 + e_2 as the edge distance.
                                if (fColCount == EBoltRowColCount.TwoCols)
                                {
                                    double e_2_temp;
                                    double alpha2 = EN1993_1_8.Get_Alpha(m, m_x, e_2, out e_2_temp);
                                    if (!use_e_stern) e_2_temp = e_2;
                                    if (rot)
                                    {
                                        return new double[] { alpha * m_x , alpha * m_x - (2 * m_x + 0.625 * e_x_temp) + e_2 };
                                    }
                                    else
                                    {
                                        return new double[] { alpha2 * m    , alpha2 * m     - (2 * m + 0.625 * e_2_temp   ) + e_x };
                                    }
                                }
                                else
                                {
                                    double e_2_temp;
                                    double alpha2 = EN1993_1_8.Get_Alpha(m, m_x, p_2 + e_2, out e_2_temp);
                                    if (!use_e_stern) e_2_temp = p_2 + e_2;
                                    if (rot)
                                    {
                                        return new double[] { alpha * m_x + 2 * m_x + 0.625 * e_x + e_2, alpha * m_x + Math.PI * m_x + 2 * e_2, alpha * m_x + 4 * m_x + 1.25 * e_x, alpha * m_x + p_2, alpha * m_x - (2 * m_x + 0.625 * e_x_temp) + (p_2 + e_2) };
                                    }
                                    else
                                    {
                                        return new double[] { alpha2 * m - (2 * m + 0.625 * e_2_temp) + e_x, alpha2 * m};
                                    }
                                }

                        }
                    }
                    else
                    {
                        // Plain external rows build everything from m_x, e_x, e_2 and w. Example
                        // for two columns: m_x = 40, e_x = 30, w = 100 and e_2 = 50 give
                        // non-circular {197.5, 100, 148.75, 148.75}.
                        switch (patternForm)
                        {
                            case EPatternForm.Circular:
                                if (fColCount == EBoltRowColCount.TwoCols)
                                {
                                    return new double[] { Math.PI * m_x + 2 * e_2, Math.PI * m_x + w, 2.0 * Math.PI * m_x };
                                }
                                else
                                {
                                    return new double[] { 3.0 * Math.PI * m_x + w, 3.0 * Math.PI * m_x + 2 * e_2, Math.PI * m_x + 2 * (p_2 + e_2), 2 * (Math.PI * m_x + p_2), Math.PI * m_x + 2 * p_2 + w, 4.0 * Math.PI * m_x };
                                }
                            case EPatternForm.NonCircular:
                                if (fColCount == EBoltRowColCount.TwoCols)
                                {
                                    // e_2 + 0.5·w combines the edge distance with half the column
                                    // gap.
                                    return new double[] { 4 * m_x + 1.25 * e_x, e_2 + 0.5 * w, 2 * m_x + 0.625 * e_x + 0.5 * w, 2 * m_x + 0.625 * e_x + e_2 };
                                }
                                else
                                {
                                    return new double[] {4 * m_x + 1.25 * e_x + 0.5 * w + e_2, 6 * m_x + 1.875 * e_x + e_2,
                                    2 * m_x + 0.625 * e_x + 0.5 * w + Math.PI * m_x + 2 * e_2, 4 * m_x + 1.25 * e_x + Math.PI * m_x + 2 * e_2,
                                    6 * m_x + 1.875 * e_x + 0.5 * w, 8 * m_x + 2.5 * e_x,
                                       0.5 * (2 * p_2 + 2 * e_2 + w),   2 * m_x + 0.625 * e_x + p_2 + 0.5 * w, 4 * m_x + 1.25 * e_x + p_2, 2 * m_x + 0.625 * e_x + p_2 +  e_2 };
                                }
                        }
                    }
                }
                else if(Is_RHS && IsCalculationNormalForce)
                {
                    // Left and right sides use the RHS fields m_2l/m_2r, p_2l/p_2r and e_1l/e_1r
                    // together with the shared e. p_2l or p_2r is passed both as p_2 and as p_1.
                    // RHS rows keep two columns, so p_2 is not added to e.
                    var temp1 = new double[] { };
                    var temp2 = new double[] { };
                    switch (fAdjacentTo_Left)
                    {
                        case EAdjacentTo.Stiffener:
                            temp1 = Calculate_WithKindOfPattern(AdjacencyKind.StiffenerSide, patternForm, fColCount, m, m_2l, e, p_2l, e_1l, p_2l, use_e_stern, false, false, double.NaN);
                            break;
                        case EAdjacentTo.Edge:
                            // Only Edge sides pass the corner flag, which adds the L_eff_RHS cap.
                            temp1 = Calculate_WithKindOfPattern(AdjacencyKind.EdgeSide, patternForm, fColCount, m, m_2l, e, p_2l, e_1l, p_2l, use_e_stern, false, IsAdjacentToLeft_CornerBolt, L_eff_RHS);
                            break;
                        case EAdjacentTo.Bolt:
                            if(asGroup_Left)
                                temp1 = Calculate_WithKindOfPattern(AdjacencyKind.BoltGroupSide, patternForm, fColCount, m, m_2l, e, p_2l, e_1l, p_2l, use_e_stern, false, false, double.NaN);
                            else
                                temp1 = Calculate_WithKindOfPattern(AdjacencyKind.BoltSide, patternForm, fColCount, m, m_2l, e, p_2l, e_1l, p_2l, use_e_stern, false, false, double.NaN);
                            break;
                        default:
                            break;
                    }
                    switch (fAdjacentTo_Right)
                    {
                        case EAdjacentTo.Stiffener:
                            temp2 = Calculate_WithKindOfPattern(AdjacencyKind.StiffenerSide, patternForm, fColCount, m, m_2r, e, p_2r, e_1r, p_2r, use_e_stern, false, false, double.NaN);
                            break;
                        case EAdjacentTo.Edge:
                            temp2 = Calculate_WithKindOfPattern(AdjacencyKind.EdgeSide, patternForm, fColCount, m, m_2r, e, p_2r, e_1r, p_2r, use_e_stern, false, IsAdjacentToRight_CornerBolt, L_eff_RHS);
                            break;
                        case EAdjacentTo.Bolt:
                            if (asGroup_Right)
                                temp2 = Calculate_WithKindOfPattern(AdjacencyKind.BoltGroupSide, patternForm, fColCount, m, m_2r, e, p_2r, e_1r, p_2r, use_e_stern, false, false, double.NaN);
                            else
                                temp2 = Calculate_WithKindOfPattern(AdjacencyKind.BoltSide, patternForm, fColCount, m, m_2r, e, p_2r, e_1r, p_2r, use_e_stern, false, false, double.NaN);
                            break;
                        default:
                            break;
                    }
                    return CMathHelper.ArrayAddition(temp1, temp2);
                }
                else
                {
                    // Ordinary rows: the top side uses e_1 and p_1_Top, the bottom side e_1n and
                    // p_1_Bottom, while m, e_2 and p_2 are shared.
                    var temp1 = new double[] { };
                    var temp2 = new double[] { };
                    switch (fAdjacentTo_Top)
                    {
                        case EAdjacentTo.Stiffener:
                            temp1 = Calculate_WithKindOfPattern(AdjacencyKind.StiffenerSide, patternForm, fColCount, m, m_2_Top, e_2, p_2, e_1, p_1_Top, use_e_stern, false, false, double.NaN);
                            break;
                        case EAdjacentTo.Edge:
                            temp1 = Calculate_WithKindOfPattern(AdjacencyKind.EdgeSide, patternForm, fColCount, m, m_2_Top, e_2, p_2, e_1, p_1_Top, use_e_stern, false, false, double.NaN);
                            break;
                        case EAdjacentTo.Bolt:
                            if (asGroup_Top)
                            {
                                // The neighbour's column count matters only on group sides.
                                temp1 = Calculate_WithKindOfPattern(AdjacencyKind.BoltGroupSide, patternForm, fColCount, m, m_2_Top, e_2, p_2, e_1, p_1_Top, use_e_stern, isPreviousRowTwoCols, false, double.NaN);
                            }
                            else
                            {
                                temp1 = Calculate_WithKindOfPattern(AdjacencyKind.BoltSide, patternForm, fColCount, m, m_2_Top, e_2, p_2, e_1, p_1_Top, use_e_stern, false, false, double.NaN);
                            }
                            break;
                        // A side facing an external RHS row. Circular patterns take min(2e_1, πm).
                        // Non-circular patterns are also capped by L_eff_ExtHelp_RHS_norm, which
                        // is NaN unless a ToExternalRHS setter stored it; Math.Min then returns
                        // NaN.
                        case EAdjacentTo.ExternalRHSRow:
                            switch (patternForm)
                            {
                                case EPatternForm.Circular:
                                    temp1 = new double[] { Math.Min(2 * e_1, Math.PI * m)};
                                    break;
                                case EPatternForm.NonCircular:
                                    temp1 = new double[] { Math.Min(L_eff_ExtHelp_RHS_norm, Math.Min(e_1, 2 * m + 0.625 * e_2)) };
                                    break;
                            }
                            break;
                        default:
                            break;
                    }
                    switch (fAdjacentTo_Bottom)
                    {
                        case EAdjacentTo.Stiffener:
                            temp2 = Calculate_WithKindOfPattern(AdjacencyKind.StiffenerSide, patternForm, fColCount, m, m_2_Bottom, e_2, p_2, e_1n, p_1_Bottom, use_e_stern, false, false, double.NaN);
                            break;
                        case EAdjacentTo.Edge:
                            temp2 = Calculate_WithKindOfPattern(AdjacencyKind.EdgeSide, patternForm, fColCount, m, m_2_Bottom, e_2, p_2, e_1n, p_1_Bottom, use_e_stern, false, false, double.NaN);
                            break;
                        case EAdjacentTo.Bolt:
                            if (asGroup_Bottom)
                            {
                                temp2 = Calculate_WithKindOfPattern(AdjacencyKind.BoltGroupSide, patternForm, fColCount, m, m_2_Bottom, e_2, p_2, e_1n, p_1_Bottom, use_e_stern, isNextRowTwoCols, false, double.NaN);
                            }
                            else
                            {
                                temp2 = Calculate_WithKindOfPattern(AdjacencyKind.BoltSide, patternForm, fColCount, m, m_2_Bottom, e_2, p_2, e_1n, p_1_Bottom, use_e_stern, false, false, double.NaN);
                            }
                            break;
                        // Bottom counterpart, using e_1n.
                        case EAdjacentTo.ExternalRHSRow:
                            switch (patternForm)
                            {
                                case EPatternForm.Circular:
                                    temp2 = new double[] { Math.Min(2 * e_1n, Math.PI * m) };
                                    break;
                                case EPatternForm.NonCircular:
                                    temp2 = new double[] { Math.Min(L_eff_ExtHelp_RHS_norm, Math.Min(e_1n, 2 * m + 0.625 * e_2)) };
                                    break;
                            }
                            break;
                        default:
                            break;
                    }
                    return CMathHelper.ArrayAddition(temp1, temp2);
                }
                return new double[] { };
            }

            #region IH
            /// <summary>
            /// Creates a list of bolt rows from the given helper elements as well as additional values which are not stored in the helper elements (e_x, e_z, m_x, etc.)
            /// </summary>
            public static CBoltRow[] Get_BoltRowsFromHelperElements(List<CHelperElement> hHelperElements, double[] p1, double[] p2s, double e1, double e1n, double[] e2s, double w, bool IsEndPlate, bool IsUpperGusset, bool IsLowerGusset, bool use_e_stern)
            {
                // Walks the helper list top to bottom, and each bolt element becomes one CBoltRow;
                // ibolt indexes p2s, e2s and p1. The element above decides the top side: a
                // stiffener gives m_pl (distance to it, minus half its projected thickness, minus
                // 0.8·√2·a), and a bolt row gives the gap p1[ibolt − 1]. The element below decides
                // the bottom side the same way. p2s and e2s need one entry per row and p1 one
                // fewer.
                List<CBoltRow> hBoltRows = new List<CBoltRow>();
                int ibolt = 0;
                for (int iHelper= 0; iHelper < hHelperElements.Count; iHelper++)
                {
                    if (hHelperElements[iHelper] is CHelperElement_Bolts)
                    {
                        CHelperElement_Bolts hBoltRow = (CHelperElement_Bolts)hHelperElements[iHelper];
                        double m = hBoltRow.m;
                        double e_2 = e2s[ibolt];
                        hBoltRows.Add(new CBoltRow(p2s[ibolt]));
                        hBoltRows[ibolt].use_e_stern = use_e_stern;

                        // With an end plate the first row is external, with m_x measured to the
                        // next element, which must be a stiffener for the cast to work. Example:
                        // bolt z = 650, stiffener z = 600, t_proj = 10 and a = 5 give 650 − 600 −
                        // 5 − 5.66 ≈ 39.3.
                        if (ibolt == 0 && iHelper == 0)
                        {
                            if (IsEndPlate)
                            {
                                CHelperElement_Stiffener hLowerEndPlate = (CHelperElement_Stiffener)hHelperElements[iHelper + 1];
                                double external_m_x = hBoltRow.z - hLowerEndPlate.z - hLowerEndPlate.t_proj / 2 - 0.8 * Math.Sqrt(2) * hLowerEndPlate.a;
                                // With an upper gusset the row also keeps m for the gusset
                                // patterns.
                                if (IsUpperGusset)
                                {
                                    hBoltRows[ibolt].Set_ExternalWithGusset(external_m_x, e1, w, e_2, m);
                                }
                                else
                                {
                                    var temp = hBoltRows[ibolt].Set_External(external_m_x, e1, w, e_2);
                                }
                            }
                            else
                            {
                                // Without an end plate the first row faces the top edge at e1.
                                var temp = hBoltRows[ibolt].Set_AdjacentType_Top_ToEdge(m, e1, e_2);
                            }
                        }
                        else
                        {
                            if (hHelperElements[iHelper - 1] is CHelperElement_Stiffener)
                            {
                                CHelperElement_Stiffener hStiffener = (CHelperElement_Stiffener)hHelperElements[iHelper - 1];
                                // The list is sorted by descending z, so the stiffener above has
                                // the larger z and this distance is positive.
                                double m_pl = hStiffener.z - hBoltRow.z - hStiffener.t_proj / 2 - 0.8 * Math.Sqrt(2) * hStiffener.a;
                                var temp = hBoltRows[ibolt].Set_AdjacentType_Top_ToStiffener(m, m_pl, e_2);
                            }
                            else
                            {
                                double p_1_above = p1[ibolt - 1];
                                // The flag is true when the row above has a NaN p2, which the
                                // CBoltRow constructor turns into a two-column row.
                                var temp = hBoltRows[ibolt].Set_AdjacentType_Top_ToBolt(m, p_1_above, e_2, double.IsNaN(p2s[ibolt - 1])); // p2 double.NaN means 4 bolts row above
                                var temp1 = hBoltRows[ibolt].Set_HasBoltAbove();
                            }
                        }
                        // The last row (ibolt equals p1.Length) is treated here only when it is
                        // also the last helper element; if a stiffener follows, the branch below
                        // handles it.
                        if (ibolt == p1.Length && iHelper == hHelperElements.Count - 1)
                        {
                            if (IsEndPlate)
                            {
                                // The last end-plate row is rebuilt, so the top adjacency set
                                // above is dropped and only the external setting and the
                                // use_e_stern flag remain. The element above it must be a
                                // stiffener for the cast to succeed.
                                hBoltRows[ibolt] = new CBoltRow(p2s[ibolt]);
                                hBoltRows[ibolt].use_e_stern = use_e_stern;
                                CHelperElement_Stiffener hUpperEndPlate = (CHelperElement_Stiffener)hHelperElements[iHelper - 1];
                                double external_m_x = hUpperEndPlate.z - hBoltRow.z - hUpperEndPlate.t_proj / 2 - 0.8 * Math.Sqrt(2) * hUpperEndPlate.a;
                                if (IsLowerGusset)
                                {
                                    var temp = hBoltRows[ibolt].Set_ExternalWithGusset(external_m_x, e1n, w, e_2, m);
                                }
                                else
                                {
                                    var temp = hBoltRows[ibolt].Set_External(external_m_x, e1n, w, e_2);
                                }
                            }
                            else
                            {
                                var temp = hBoltRows[ibolt].Set_AdjacentType_Bottom_ToEdge(m, e1n, e_2);
                            }
                        }
                        else if (!hBoltRows[ibolt].IsExternal)
                        {
                            // Rows that became external keep their settings; others look at the
                            // element below. A bolt below needs p2s[ibolt + 1], so p2s must reach
                            // the next row.
                            if (hHelperElements[iHelper + 1] is CHelperElement_Stiffener)
                            {
                                CHelperElement_Stiffener hStiffener = (CHelperElement_Stiffener)hHelperElements[iHelper + 1];
                                // The stiffener below has the smaller z, so the bolt z minus the
                                // stiffener z is positive.
                                double m_pl = hBoltRow.z - hStiffener.z - hStiffener.t_proj / 2 - 0.8 * Math.Sqrt(2) * hStiffener.a;
                                var temp = hBoltRows[ibolt].Set_AdjacentType_Bottom_ToStiffener(m, m_pl, e_2);
                            }
                            else
                            {
                                double p_1_below = p1[ibolt];
                                var temp = hBoltRows[ibolt].Set_AdjacentType_Bottom_ToBolt(m, p_1_below, e_2, double.IsNaN(p2s[ibolt + 1])); // p2 double.NaN means 4 bolts row below
                            }
                        }
                        ibolt++;
                    }
                }
                return hBoltRows.ToArray();
            }
            /// <summary>
            /// Variant for RHS end plates. Every row uses the same m_RHS, e2_RHS and gap p1_RHS, so
            /// the helper elements only fix the count and order of rows. Rows use the int
            /// constructor and are therefore RHS rows, with the external bolt count or 2 when no
            /// external rows are given. A first external row is built from hBoltsExtern_RHS, and
            /// the second row then faces it.
            /// </summary>
            public static CBoltRow[] Get_BoltRowsFromHelperElements_EP_RHS(List<CHelperElement> hHelperElements, double[] p_v, double e1v, bool firstRowIsExternal, bool use_e_stern, bool IsRHSEndPlate, CBoltRow[] hBoltsExtern_RHS, double s_1, double e2_RHS, double m_RHS, double p1_RHS, int n1_tens)
            {
                List<CBoltRow> hBoltRows = new List<CBoltRow>();
                int ibolt = 0;
                for (int iHelper = 0; iHelper < hHelperElements.Count; iHelper++)
                {
                    if (hHelperElements[iHelper] is CHelperElement_Bolts)
                    {
                        CHelperElement_Bolts hBoltRow = (CHelperElement_Bolts)hHelperElements[iHelper];
                        double m = m_RHS;
                        double e_2 = e2_RHS;
                        // The int overload is selected here, so Is_RHS is set on every row.
                        hBoltRows.Add(new CBoltRow(hBoltsExtern_RHS == null ? 2 : hBoltsExtern_RHS.Length));

                        // The first row is configured only when it is also the first helper
                        // element.
                        if (ibolt == 0)
                        {
                            if (iHelper == 0)
                            {
                                if (firstRowIsExternal && hBoltsExtern_RHS != null)
                                {
                                    var temp = hBoltRows[ibolt].Set_ExternalRHS(hBoltsExtern_RHS);
                                }
                                else
                                {
                                    var temp = hBoltRows[ibolt].Set_AdjacentType_Top_ToEdge(m, e1v, e_2);
                                }
                            }
                        }
                        else
                        {
                            if (firstRowIsExternal && ibolt == 1)
                            {
                                // Needs hBoltsExtern_RHS whenever firstRowIsExternal holds and a
                                // second row exists, since its first element is read.
                                hBoltRows[ibolt].Set_AdjacentType_Top_ToExternalRHS(hBoltsExtern_RHS, s_1, e_2, m, e1v);
                            }
                            else
                            {
                                // Each inner row links both ways: its top to the row above and
                                // that row's bottom to it. Rows must therefore be processed in
                                // order.
                                var temp = hBoltRows[ibolt].Set_AdjacentType_Top_ToBolt(m, p1_RHS, e_2).Set_HasBoltAbove();
                                var temp1 = hBoltRows[ibolt - 1].Set_AdjacentType_Bottom_ToBolt(m, p1_RHS, e_2);
                            }
                        }

                        // Without an RHS end plate the last row faces the external RHS bolts or
                        // the bottom edge, but only when it is also the last helper element.
                        if (!IsRHSEndPlate && ibolt == p_v.Length)
                        {
                            if (iHelper == hHelperElements.Count - 1)
                            {
                                if (firstRowIsExternal && hBoltsExtern_RHS != null)
                                {
                                    var temp = hBoltRows[ibolt].Set_ExternalRHS(hBoltsExtern_RHS);
                                }
                                else
                                {
                                    var temp = hBoltRows[ibolt].Set_AdjacentType_Bottom_ToEdge(m, e1v, e_2);
                                }
                            }
                        }
                        else if (hBoltRows[ibolt].Is_RHS && ibolt == n1_tens)
                        {
                            // Row n1_tens, the last tension row, gets a bottom edge when it ends
                            // the list.
                            if (iHelper == hHelperElements.Count - 1)
                            {
                                hBoltRows[ibolt].Set_AdjacentType_Bottom_ToEdge(m, e1v, e_2);
                            }
                            // When external bolts exist, the bottom side is then set to face them.
                            // This replaces an edge setting, since both write the same field and
                            // e_1n.
                            if (hBoltsExtern_RHS != null)
                            {
                                var temp = hBoltRows[ibolt].Set_AdjacentType_Bottom_ToExternalRHS(hBoltsExtern_RHS, s_1, e_2, m, e1v);
                            }
                        }
                        ibolt++;
                    }
                }
                return hBoltRows.ToArray();
            }
            #endregion // IH
            #endregion // private Methods

            #region HelperElement
            /// <summary>
            /// Helper elements for bolt rows, which are calculated on the side of the beam
            /// </summary>
            public abstract class CHelperElement : IComparable
            {
                #region private Fields
                /// <summary>
                /// Base for items placed along the beam height z. Bolts and stiffeners share one
                /// list so that each bolt row can see what lies above and below it.
                /// </summary>
                double fz;
                #endregion // private Fields
                #region constructor
                public CHelperElement(double z)
                {
                    this.z = z;
                }
                #endregion // constructor

                #region public Methods
                /// <summary>
                /// Reverses the comparison of z so that List.Sort orders elements from the top
                /// down. Any other object type throws ArgumentException. Equal z values compare as
                /// 0, and List.Sort then keeps no defined order among them.
                /// </summary>
                public int CompareTo(object obj)
                {
                    var c = obj as CHelperElement;
                    if (c != null)
                    {
                        return -1 * z.CompareTo(c.z); // descending sort
                    }
                    throw new ArgumentException("Object is no CHelperElement");
                }

                public double z
                {
                    get
                    {
                        return fz;
                    }
                    private set
                    {
                        fz = value;
                    }
                }
                /// <summary>
                /// Gets a list of the helper elements on the z-axis, sorted from top to bottom.
                /// </summary>
                /// <param name="h_z__EP1">Heights of the bolt rows</param>
                /// <param name="r">Radius at the transition from web to flange</param>
                /// <param name="a">Welding size</param>
                /// <param name="IsEndplateRHSFourSided">If the Endplate is four-sided, the first bolt row uses the flange distance</param>
                public static List<CHelperElement> GetHelperElements_BeamSide(double w, double b_pl, int n1_tens, double[] h_z__EP1, double h, double b, double t_b, double r, double a, bool IsEndplateRHS, bool IsEndplateRHSFourSided)
                {
                    // Forwards with NaN for the flange projections, web thickness, web weld and
                    // all haunch data. With IsEndplateRHS true, e_w comes from w, b and a and no
                    // flange elements are created, so those NaN values are not read. With it
                    // false, the flange elements and e_w would be built from NaN values.
                    return GetHelperElements_BeamSide(w, b_pl, n1_tens, h_z__EP1, h, b, t_b, double.NaN, double.NaN, double.NaN, double.NaN, r, a, double.NaN, false, false, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, false, false, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, IsEndplateRHS, IsEndplateRHSFourSided);
                }
                public static List<CHelperElement> GetHelperElements_BeamSide(double w, double b_pl, int n1_tens, double[] h_z__EP1, double h, double b, 
                    double t_f, double t_f_proj, double t_fu, double t_fu_proj, double t_w, double r, double a_f, double a_w,
                    bool Is_LowerHaunch, bool Is_LowerGusset, double h__LowerHaunch, double b__LowerHaunch, double t_f__LowerHaunch, double t_f__LowerHaunch_proj, double t_w__LowerHaunch, double a_f_LowerHaunch, double a_w_LowerHaunch,
                    bool Is_UpperHaunch, bool Is_UpperGusset, double h__UpperHaunch, double b__UpperHaunch, double t_f__UpperHaunch, double t_f__UpperHaunch_proj, double t_w__UpperHaunch, double a_f_UpperHaunch, double a_w_UpperHaunch,
                    bool IsEndplateRHS = false, bool IsEndplateRHSFourSided = false)
                {
                    // For a four-sided RHS plate the first bolt is measured from the flange: first
                    // bolt height plus half the flange, minus h, minus 0.8·√2·a_f.
                    double e_f = 0;
                    if (IsEndplateRHSFourSided)
                    {
                        e_f = h_z__EP1[0] + t_f / 2 - h - 0.8 * Math.Sqrt(2) * a_f;
                    }
                    // Clear distance from the web weld to a bolt at half the gauge w. Example: w =
                    // 100, t_w = 8 and a_w = 4 give 46 − 4.53 ≈ 41.5.
                    double e_w = (w - t_w) / 2 - 0.8 * Math.Sqrt(2) * a_w;
                    if (IsEndplateRHS)
                    {
                        // RHS end plates measure from the tube wall b instead of the web.
                        e_w = (w - b) / 2 - 0.8 * Math.Sqrt(2) * a_f;
                    }
                    // Haunch or gusset distances use that part's web and weld; without one they
                    // stay NaN.
                    double e_f_wSR = (Is_LowerHaunch | Is_LowerGusset) ? (w - t_w__LowerHaunch) / 2 - 0.8 * Math.Sqrt(2) * a_w_LowerHaunch : double.NaN;
                    double e_f_wOR = (Is_UpperHaunch | Is_UpperGusset) ? (w - t_w__UpperHaunch) / 2 - 0.8 * Math.Sqrt(2) * a_w_UpperHaunch : double.NaN;
                    List<CHelperElement> hHelperElements = new List<CHelperElement>();
                    if (!IsEndplateRHS)
                    {
                        // Flange elements are placed at their centrelines, with z = 0 at the lower
                        // flange or, with a lower haunch, at the haunch flange. L_w is the weld
                        // length 2b − t_w − 2r.
                        hHelperElements.Add(new CHelperElement_Stiffener(CHelperElement_Stiffener.StiffenerType.BeamFlange_upper, t_f_proj, a_f, z: h - t_f_proj / 2 - t_fu_proj / 2 + (Is_LowerHaunch? t_fu_proj / 2 + h__LowerHaunch - t_f__LowerHaunch_proj / 2 : 0), L_w: 2 * b - t_w - 2 * r, t: t_f));
                        hHelperElements.Add(new CHelperElement_Stiffener(CHelperElement_Stiffener.StiffenerType.BeamFlange_lower, t_fu_proj, a_f, z: Is_LowerHaunch? t_fu_proj / 2 + h__LowerHaunch - t_f__LowerHaunch_proj / 2 : 0, L_w: 2 * b - t_w - 2 * r, t: t_fu));
                    }
                    for (int i = 0; i < n1_tens; i++)
                    {
                        if (Is_LowerHaunch | Is_LowerGusset)
                        {
                            // Bolts below the lower haunch height use the haunch distance. With
                            // only a gusset the threshold is 0, so only negative heights qualify.
                            if (h_z__EP1[i] < (Is_LowerHaunch ? h__LowerHaunch : 0))
                            {
                                hHelperElements.Add(new CHelperElement_Bolts(h_z__EP1[i], e_f_wSR));
                                continue;
                            }
                        }
                        if (Is_UpperHaunch | Is_UpperGusset)
                        {
                            // Bolts above the beam, plus the lower haunch if present, use the
                            // upper haunch or gusset distance.
                            if (h_z__EP1[i] > (Is_LowerHaunch ? h__LowerHaunch : 0) + h)
                            {
                                hHelperElements.Add(new CHelperElement_Bolts(h_z__EP1[i], e_f_wOR));
                                continue;
                            }
                        }

                        // Only the first bolt of a four-sided RHS plate takes the flange distance
                        // e_f.
                        if (IsEndplateRHS && IsEndplateRHSFourSided && i == 0)
                        {
                            hHelperElements.Add(new CHelperElement_Bolts(h_z__EP1[i], e_f));
                        }
                        else
                        {
                            hHelperElements.Add(new CHelperElement_Bolts(h_z__EP1[i], e_w));
                        }
                    }
                    if (Is_LowerHaunch)
                    {
                        hHelperElements.Add(new CHelperElement_Stiffener(CHelperElement_Stiffener.StiffenerType.HaunchFlange_lower, t_f__LowerHaunch_proj, a_f_LowerHaunch, z: 0, L_w: 2 * b__LowerHaunch - t_w__LowerHaunch - 2 * Math.Sqrt(2) * a_w_LowerHaunch, t: t_f__LowerHaunch));
                    }
                    if (Is_UpperHaunch)
                    {
                        hHelperElements.Add(new CHelperElement_Stiffener(CHelperElement_Stiffener.StiffenerType.HaunchFlange_upper, t_f__UpperHaunch_proj, a_f_UpperHaunch, z: h - t_fu / 2 + h__UpperHaunch - t_f__UpperHaunch_proj / 2 + (Is_LowerHaunch? t_fu / 2 + h__LowerHaunch - t_f__LowerHaunch_proj / 2 : 0), L_w: 2 * b__UpperHaunch - t_w__UpperHaunch - 2 * Math.Sqrt(2) * a_w_UpperHaunch, t: t_f__UpperHaunch));
                    }
                    // Sort uses CompareTo, so the list comes back ordered by descending z, which
                    // Get_BoltRowsFromHelperElements relies on.
                    hHelperElements.Sort();
                    return hHelperElements;
                }

                #endregion // public Methods
            }
            /// <summary>
            /// Helper element bolts
            /// </summary>
            public class CHelperElement_Bolts : CHelperElement
            {
                #region private Fields
                double fm;
                #endregion // private Fields
                #region constructor
                /// <summary>
                /// m defaults to NaN when the caller gives no distance.
                /// </summary>
                public CHelperElement_Bolts(double z, double m = double.NaN) : base(z)
                {
                    this.m = m;
                }
                #endregion // constructor
                #region public Fields
                /// <summary>
                /// Distance from the edge of the welded flange / Plate Edge to the bolt row.
                /// </summary>
                public double m
                {
                    get
                    {
                        return fm;
                    }
                    private set
                    {
                        fm = value;
                    }
                }
                #endregion // public Fields
            }
            /// <summary>
            /// Helper element stiffener
            /// </summary>
            public class CHelperElement_Stiffener : CHelperElement
            {
                #region private Fields
                StiffenerType fType;
                double ft_proj;
                double ft;
                double fa;
                double fL_w;
                #endregion // private Fields
                #region constructor
                /// <summary>
                /// For Type None every value stays 0. Otherwise t falls back to t_proj when it is
                /// not given.
                /// </summary>
                public CHelperElement_Stiffener(StiffenerType _Type, double t_proj, double a, double z, double L_w = double.NaN, double? t = null) : base(z)
                {
                    fType = _Type;
                    if (Type != StiffenerType.None)
                    {
                        ft_proj = t_proj;
                        fa = a;
                        fL_w = L_w;
                        ft = t == null ? t_proj : (double)t;
                    }
                }
                #endregion // constructor

                #region public Fields
                /// <summary>
                /// The extra names are aliases of the first four values: RightWebPlate equals
                /// BeamFlange_upper and LeftWebPlate equals BeamFlange_lower, for example. A Type
                /// comparison cannot tell them apart, and ToString may return either name.
                /// </summary>
                public enum StiffenerType { HaunchFlange_upper, HaunchFlange_lower, BeamFlange_upper, BeamFlange_lower, IntermediateStiffener, DiagonalStiffener, None,
                    BottomStiff = HaunchFlange_upper, TopStiff = HaunchFlange_lower, ThresholdMove = BeamFlange_upper, RightWebPlate = BeamFlange_upper, BackToBackMove = BeamFlange_lower, LeftWebPlate = BeamFlange_lower }
                public StiffenerType Type
                {
                    get
                    {
                        return fType;
                    }
                    private set
                    {
                        fType = value;
                    }
                }
                /// <summary>
                /// Projection thickness
                /// </summary>
                public double t_proj
                {
                    get
                    {
                        return ft_proj;
                    }
                    private set
                    {
                        ft_proj = value;
                    }
                }
                /// <summary>
                /// Thickness
                /// </summary>
                public double t
                {
                    get
                    {
                        return ft;
                    }
                    private set
                    {
                        ft = value;
                    }
                }
                /// <summary>
                /// Thickness of weld to web
                /// </summary>
                public double a
                {
                    get
                    {
                        return fa;
                    }
                    private set
                    {
                        fa = value;
                    }
                }
                /// <summary>
                /// Length of web
                /// </summary>
                public double L_w
                {
                    get
                    {
                        return fL_w;
                    }
                    private set
                    {
                        fL_w = value;
                    }
                }
                #endregion // public Fields
            }
            #endregion // HelperElement

            #region Enums
            /// <summary>
            /// Selects the branch in Calculate_WithKindOfPattern. L_eff derives it from EAdjacentTo
            /// and the asGroup flags.
            /// </summary>
            internal enum AdjacencyKind
            {
                StiffenerSide,
                BoltSide,
                BoltGroupSide,
                EdgeSide,
            }
            /// <summary>
            /// Bolt is this enum's default value, so an unset side counts as a bolt neighbour.
            /// </summary>
            public enum EAdjacentTo
            {
                Bolt,
                Stiffener,
                Edge,
                ExternalRHSRow,
            }
            public enum EBoltRowColCount { TwoCols, FourCols }
            public enum EPatternForm { Circular, NonCircular }
            #endregion // Enums
        }
        #endregion // CBoltRow

        #region CWeld
        /// <summary>
        /// Weld type and size. The second constructor copies both values from another weld.
        /// </summary>
        public class CWeld
        {
            #region  Fields
            EN1993_1_8.EWeldType fWeldType;
            double fa_w;
            #endregion // private Fields
            #region Contructors & initalisation
            public CWeld(EN1993_1_8.EWeldType aType, double a_w)
            {
                WeldType = aType;
                this.a_w = a_w;
            }
            public CWeld(CWeld aWeld)
            {
                WeldType = aWeld.WeldType;
                a_w = aWeld.a_w;
            }
            #endregion
            #region Properties
            public EN1993_1_8.EWeldType WeldType
            {
                get
                {
                    return fWeldType;
                }
                private set
                {
                    fWeldType = value;
                }
            }
            public double a_w
            {
                get
                {
                    return fa_w;
                }
                private set
                {
                    fa_w = value;
                }
            }
            #endregion // Properties
            #region Public Methods
            /// <summary>
            /// Prints the type through its enum text and the size under the "a_w_xx" key.
            /// </summary>
            public void Output(IDocumentOutput aOutput)
            {
                aOutput.AddText(CEnumRes.ToOutputStr("", WeldType, "weld", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("a_w", a_w, CUnts.GetUnit(EUnit.Length), "a_w_xx", ""));
            }
            #endregion // Public Methods
        }
        #endregion // CWeld

        #region CNotches
        /// <summary>
        /// Rectangle notch
        /// </summary>
        public class CNotches
        {
            #region  Fields
            /// <summary>
            /// Notch geometry at a beam end: length L, upper and lower heights and a radius, with
            /// the type deciding which are used. dH1 and dH2 give the depth removed at each side,
            /// which CIH_Section reads for the reduced shear area and modulus.
            /// </summary>
            double fL;
            double fH_1;
            double fH_2;
            double fR;
            ENotchType fNotchType;
            #endregion // private Fields
            #region Contructors & initalisation
            public CNotches(double L, double H_1, double H_2, double R, ENotchType aNotchType)
            {
                this.L = L;
                this.H_1 = H_1;
                this.H_2 = H_2;
                this.R = R;
                NotchType = aNotchType;
            }
            #endregion
            #region Properties
            public double L
            {
                get
                {
                    return fL;
                }
                private set
                {
                    fL = value;
                }
            }
            /// <summary>
            /// Height of upper notch
            /// </summary>
            public double H_1
            {
                get
                {
                    return fH_1;
                }
                private set
                {
                    fH_1 = value;
                }
            }
            /// <summary>
            /// Height of lower notch
            /// </summary>
            public double H_2
            {
                get
                {
                    return fH_2;
                }
                private set
                {
                    fH_2 = value;
                }
            }
            public double R
            {
                get
                {
                    return fR;
                }
                private set
                {
                    fR = value;
                }
            }
            public ENotchType NotchType
            {
                get
                {
                    return fNotchType;
                }
                private set
                {
                    fNotchType = value;
                }
            }
            public bool IsUpper
            {
                get
                {
                    // Both and BothR count as upper and as lower, so callers test IsAnyBoth before
                    // the one-sided flags.
                    return NotchType == ENotchType.Both || NotchType == ENotchType.Upper;
                }
            }
            public bool IsUpperR
            {
                get
                {
                    return NotchType == ENotchType.BothR || NotchType == ENotchType.UpperR;
                }
            }
            public bool IsAnyUpper
            {
                get
                {
                    return IsUpper || IsUpperR;
                }
            }
            public bool IsLower
            {
                get
                {
                    return NotchType == ENotchType.Both || NotchType == ENotchType.Lower;
                }
            }
            public bool IsLowerR
            {
                get
                {
                    return NotchType == ENotchType.BothR || NotchType == ENotchType.LowerR;
                }
            }
            public bool IsAnyLower
            {
                get
                {
                    return IsLower || IsLowerR;
                }
            }
            public bool IsBoth
            {
                get
                {
                    return NotchType == ENotchType.Both;
                }
            }
            public bool IsBothR
            {
                get
                {
                    return NotchType == ENotchType.BothR;
                }
            }
            public bool IsAnyBoth
            {
                get
                {
                    return IsBoth || IsBothR;
                }
            }
            public double dH1
            {
                get
                {
                    // Example: UpperR with H_1 = 50 and R = 10 gives dH1 = 60 and dH2 = 0. Both
                    // with H_1 = 50 and H_2 = 40 gives 50 and 40.
                    return (IsAnyUpper? H_1 : 0) + (IsUpperR? R : 0);
                }
            }
            public double dH2
            {
                get
                {
                    return (IsAnyLower ? H_2 : 0) + (IsLowerR ? R : 0);
                }
            }
            public enum ENotchType { None, Upper, UpperR, Lower, LowerR, Both, BothR }
            #endregion // Properties
            #region Public Methods
            public void Output(IDocumentOutput aOutput)
            {
                aOutput.AddText(CDoubleRes.ToOutputStr("L", L, CUnts.GetUnit(EUnit.Length), "length", ""));
                if (IsAnyUpper)
                {
                    aOutput.AddText(CDoubleRes.ToOutputStr("H_1", H_1, CUnts.GetUnit(EUnit.Length), "height upper notch", ""));
                }
                if (IsAnyLower)
                {
                    aOutput.AddText(CDoubleRes.ToOutputStr("H_2", H_2, CUnts.GetUnit(EUnit.Length), "height lower notch", ""));
                }
                aOutput.AddText(CDoubleRes.ToOutputStr("R", R, CUnts.GetUnit(EUnit.Length), "root radius", ""));
                // The type is printed through a translation key built from "notch type:" and the
                // enum name.
                var temp1 = aOutput.AddText(CTextRes.ToOutputStr("", CLng.TranslateString(CLng.EDest.Client, "notch type:" + NotchType.ToString()), CLng.TranslateString(CLng.EDest.Client, "notch type"), ""));
            }
            #endregion // Public Methods
        }
        #endregion // CNotches

        #region Converstion
        /// <summary>
        /// Maps names from stored data onto the EN1993 enums.
        /// </summary>
        public static class CConversions
        {
            public static EN1993_1_8.EBoltClass GetBoltClassFromName(string aBoltSteel)
            {
                // Substrings are checked in this order and the first match wins, so a text
                // containing several grade strings maps to the earliest in the list. No match
                // throws CException.
                if (aBoltSteel.Contains("4.6")) return EN1993_1_8.EBoltClass.BC_4_6;
                if (aBoltSteel.Contains("4.8")) return EN1993_1_8.EBoltClass.BC_4_8;
                if (aBoltSteel.Contains("5.6")) return EN1993_1_8.EBoltClass.BC_5_6;
                if (aBoltSteel.Contains("5.8")) return EN1993_1_8.EBoltClass.BC_5_8;
                if (aBoltSteel.Contains("5.8")) return EN1993_1_8.EBoltClass.BC_5_8;
                if (aBoltSteel.Contains("8.8")) return EN1993_1_8.EBoltClass.BC_8_8;
                if (aBoltSteel.Contains("10.9")) return EN1993_1_8.EBoltClass.BC_10_9;
                throw new CException("unknown BoltClass " + aBoltSteel + ": Please edit ConvertBoltClassFromName");
            }
            public static EN1993_1_1.ESteelgradeFromEC3 ENSteelGradeFromDBSteel(string aSteelEC3Name)
            {
                // Finds the single enum name that contains the given text. Several matches make
                // SingleOrDefault throw InvalidOperationException. No match writes a console
                // message and returns None.
                var aSteelgrade = new List<string>(Enum.GetNames(typeof(EN1993_1_1.ESteelgradeFromEC3))).SingleOrDefault(x => x.Contains(aSteelEC3Name));
                if (!String.IsNullOrEmpty(aSteelgrade))
                {
                    return (EN1993_1_1.ESteelgradeFromEC3)Enum.Parse(typeof(EN1993_1_1.ESteelgradeFromEC3), aSteelgrade);
                }
                else
                {
                    Console.WriteLine("Materialname nicht in Enum-Liste");
                    return EN1993_1_1.ESteelgradeFromEC3.None;
                }
            }
        }
        #endregion // Conversion
    }
}
