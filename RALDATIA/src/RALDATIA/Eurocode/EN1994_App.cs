/*
 * Works out the elastic properties of a steel-concrete composite beam and holds the slab data they
 * need. EI_elast turns the slab's concrete modulus into a modular ratio and passes it to
 * z_s_elast, which returns the depth of the section centroid. EI_elast then builds the transformed
 * second moment of area and multiplies it by the steel modulus. Both methods can add their
 * intermediate values to a result collection, and CSlab_Section prints its own inputs. The
 * translation keys registered at load time are used as captions in these outputs.
 */
using System;
using RALDATIA.Library.Calculation;
using FW.DocumentOutputLib;
using RALDATIA.Library.Units;
using RALDATIA.Library.Language;

namespace RALDATIA.Eurocode
{
    [LanguageClass]
    public static class EN1994_App
    {
        /// <summary>
        /// Registers pairs of text keys with the language table. The result and output calls below
        /// pass some of these keys, for example TXT-26994 for A_c and TXT-27544 for I.
        /// </summary>
        [LanguageInitMethod]
        private static void LanguageInitMethod(CLanguage aLanguage)
        {
            aLanguage.AddTransStr("TXT-25535", "TXT-10730");
            aLanguage.AddTransStr("TXT-25578", "TXT-25617");
            aLanguage.AddTransStr("TXT-25648", "TXT-21592");
            aLanguage.AddTransStr("TXT-25703", "TXT-12112");
            aLanguage.AddTransStr("TXT-25742", "TXT-21746");
            aLanguage.AddTransStr("TXT-25779", "TXT-21678");
            aLanguage.AddTransStr("TXT-25836", "TXT-25871");
            aLanguage.AddTransStr("TXT-26029", "TXT-26064");
            aLanguage.AddTransStr("TXT-26101", "TXT-26136");
            aLanguage.AddTransStr("TXT-26219", "TXT-26278");
            aLanguage.AddTransStr("TXT-26339", "TXT-26374");
            aLanguage.AddTransStr("TXT-26530", "TXT-26569");
            aLanguage.AddTransStr("TXT-26632", "TXT-26669");
            aLanguage.AddTransStr("TXT-26698", "TXT-26741");
            aLanguage.AddTransStr("TXT-26828", "TXT-26865");
            aLanguage.AddTransStr("TXT-26904", "TXT-26961");
            aLanguage.AddTransStr("TXT-26994", "TXT-27039");
            aLanguage.AddTransStr("TXT-27108", "TXT-27153");
            aLanguage.AddTransStr("TXT-27250", "TXT-27281");
            aLanguage.AddTransStr("TXT-27400", "TXT-27435");
            aLanguage.AddTransStr("TXT-27544", "TXT-27585");
        }

        /// <summary>
        /// n must be nonzero, because A_c divides by it. The slab and the steel section are treated
        /// as rectangles stacked one above the other, and no overlap is checked.
        /// </summary>
        public static double z_s_elast(EN1994_App.CSlab_Section aSlabSection, EN1993_App.CIH_Section aIHSection, double n, CCalcRess aCalcRess)
        {
            // Only concrete above the deck ribs (h - h_ps) is counted.
            double h_c = aSlabSection.h - aSlabSection.h_ps;
            // Concrete area converted to steel with the modular ratio n. For example, n = 7, b_eff
            // = 2 and h_c = 0.1 give A_c = 0.0286.
            double A_c = 1.0 / n * aSlabSection.b_eff * h_c;
            // Kept as a named term so the centroid formula keeps its encased-profile form.
            double A_enc = 0;
            // A_enc is always 0 here, so an encased profile adds no area. z_s is measured from the
            // slab top. The slab centroid is at h_c/2, and the steel centroid is at h + h_a/2.
            double z_s = (A_c * h_c / 2 + A_enc * (aSlabSection.h + aIHSection.h / 2) + aIHSection.A * (aSlabSection.h + aIHSection.h / 2)) / (A_c + A_enc + aIHSection.A);
            // A null result collection skips reporting, and the return value is not affected.
            if (aCalcRess != null)
            {
                // A_c is added whenever a collection is given. A_enc is added only when the slab
                // is flagged as encased, so the results list changes length with that flag.
                aCalcRess.AddResult(new CDoubleRes("TXT-27672", "TXT-27687", A_c, CUnts.GetUnit(EUnit.Area), "TXT-26994", "", ""));
                if (aSlabSection.EncasedProfile)
                {
                    aCalcRess.AddResult(new CDoubleRes("TXT-27726", "TXT-27743", A_enc, CUnts.GetUnit(EUnit.Area), "TXT-27108", "", ""));
                }
            }
            // For example, A_c = 0.0286, h_c = 0.1, A_a = 0.005, h = 0.15 and h_a = 0.3 give z_s =
            // (0.00143 + 0.0015) / 0.0336 ≈ 0.087, a depth that lies inside the slab.
            return z_s;
        }

        public static double EI_elast(EN1994_App.CSlab_Section aSlabSection, EN1993_App.CIH_Section aIHSection, CCalcRess aCalcRess)
        {
            // Fixed steel modulus, independent of EN1994_1_1.E_s (2e+11).
            double E_a = 2.1e+11;
            // Modular ratio of steel to concrete. For example, E_c = 3.0e+10 gives n = 7. This n
            // is also passed on to z_s_elast.
            double n = E_a / aSlabSection.E_c;
            double z_s = z_s_elast(aSlabSection, aIHSection, n, aCalcRess);
            double h_c = aSlabSection.h - aSlabSection.h_ps;
            double b_eff = aSlabSection.b_eff;
            double h_slab = aSlabSection.h;
            double I_a = aIHSection.I_yy;
            double h_a = aIHSection.h;
            double A_a = aIHSection.A;
            // Parallel-axis sum about z_s. It adds the steel's own I_a, A_a times the squared
            // distance from the steel centroid at h + h_a/2 to z_s, and the transformed concrete
            // rectangle, b_eff*h_c^3/12 plus its area times (z_s - h_c/2)^2, divided by n.
            double I = I_a + A_a * Math.Pow(h_slab + h_a / 2 - z_s, 2) + 1.0 / n * (b_eff * h_c * h_c * h_c / 12 + b_eff * h_c * Math.Pow(z_s - h_c / 2, 2));
            if (aCalcRess != null)
            {
                aCalcRess.AddResult(new CDoubleRes("TXT-18116", "TXT-18116", n, CUnts.GetUnit(EUnit.DimLess), "TXT-27250", "", ""));
                aCalcRess.AddResult(new CDoubleRes("TXT-27782", "NL-F92D14BAD", z_s, CUnts.GetUnit(EUnit.Length), "TXT-27400", "", ""));
                aCalcRess.AddResult(new CDoubleRes("TXT-27816", "TXT-27829", I, CUnts.GetUnit(EUnit.SecondMomentOfArea), "TXT-27544", "", ""));
            }
            return E_a * I;
        }

        /// <summary>
        /// Public mutable fields hold the slab geometry, reinforcement, stud and material data.
        /// Only b_eff, h, h_ps and E_c are read by the composite methods above.
        /// </summary>
        public class CSlab_Section : EN1993_App.CSection
        {
            public double b_eff;
            public double h;
            public double a_cs;
            public double h_ps;
            public double e_L;
            public double A_s;
            public double a_0;
            public double A_s_transversal;
            public double f_y_s;
            public double f_ck;
            public int N_studs;
            public double k_sc;
            public double L_eff;
            public double E_c;
            public bool EncasedProfile;

            /// <summary>
            /// Parameter b is stored as b_eff. e_T is not stored, and A_s_transversal stays 0.
            /// </summary>
            public CSlab_Section(double b, double h, double a_cs, double h_ps, double e_L, double A_s, double a_0, double e_T, double f_y_s, double f_ck, int N_studs, double k_sc, double L_eff, double E_c, bool aEncasedProfile)
            {
                b_eff = b;
                this.h = h;
                this.a_cs = a_cs;
                this.h_ps = h_ps;
                this.e_L = e_L;
                this.A_s = A_s;
                this.a_0 = a_0;
                this.f_y_s = f_y_s;
                this.f_ck = f_ck;
                this.N_studs = N_studs;
                this.k_sc = k_sc;
                this.L_eff = L_eff;
                this.E_c = E_c;
                EncasedProfile = aEncasedProfile;
            }

            /// <summary>
            /// The height does not depend on rotation.
            /// </summary>
            public double GetHeight(double aRotY)
            {
                return h;
            }

            /// <summary>
            /// Plastic moduli are not defined for the slab and return NaN.
            /// </summary>
            public double W_pl_y
            {
                get { return double.NaN; }
            }

            public double W_pl_z
            {
                get { return double.NaN; }
            }

            /// <summary>
            /// Writes one line per input, each with its unit and a caption key. N_studs is written
            /// as an integer and EncasedProfile as a boolean with an empty symbol. h_ps is the only
            /// conditional line.
            /// </summary>
            protected override void DoOutput(IDocumentOutput aOutput)
            {
                aOutput.AddText(CDoubleRes.ToOutputStr("TXT-58656", b_eff, CUnts.GetUnit(EUnit.Length), "TXT-25578", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("TXT-58659", h, CUnts.GetUnit(EUnit.Length), "TXT-25648", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("TXT-17629", L_eff, CUnts.GetUnit(EUnit.Length), "TXT-25703", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("TXT-156163", a_cs, CUnts.GetUnit(EUnit.Length), "TXT-25742", ""));
                // The rib height is reported only for a profiled deck, where h_ps > 0.
                if (h_ps > 0)
                {
                    aOutput.AddText(CDoubleRes.ToOutputStr("TXT-156192", h_ps, CUnts.GetUnit(EUnit.Length), "TXT-25779", ""));
                }
                aOutput.AddText(CDoubleRes.ToOutputStr("TXT-64980", e_L, CUnts.GetUnit(EUnit.Length), "TXT-25836", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("TXT-31370", A_s, CUnts.GetUnit(EUnit.Area), "TXT-26029", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("TXT-156221", a_0, CUnts.GetUnit(EUnit.Length), "TXT-26101", ""));
                // This is printed even though the constructor never sets it.
                aOutput.AddText(CDoubleRes.ToOutputStr("TXT-156248", A_s_transversal, CUnts.GetUnit(EUnit.Area), "TXT-26219", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("TXT-64904", f_y_s, CUnts.GetUnit(EUnit.Stress), "TXT-26530", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("TXT-156299", f_ck, CUnts.GetUnit(EUnit.Stress), "TXT-26632", ""));
                aOutput.AddText(CIntRes.ToOutputStr("TXT-156328", N_studs, "TXT-26698", ""));
                aOutput.AddText(CDoubleRes.ToOutputStr("TXT-156363", k_sc, CUnts.GetUnit(EUnit.Stiffness), "TXT-26828", ""));
                aOutput.AddText(CBoolRes.ToOutputStr("", EncasedProfile, "TXT-26904", ""));
            }
        }
    }
}
