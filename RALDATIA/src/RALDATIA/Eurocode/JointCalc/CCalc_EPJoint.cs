/*
 * Holds the plate, bolt-pattern and weld inputs of an end-plate joint, derives edge distances and
 * bolt-row lever arms from them, warns about doubtful geometry and prints weld-throat comparison
 * tables. Callers supply data through SetPlateData, SetBoltPattern and SetWelds, plus SetPlateEp2
 * and SetBeam2Welds for the second plate and beam used when JointConfig is Sp. The first three
 * setters each mark the data section that the constructor registered under the same resource key.
 * Derived arrays (_p2s, _e2s__EP1, _e2s__EP2, _e2s__COL, _h_z__EP1, _h_z__EP2) are computed on
 * first read and kept. Only the two h_z caches are cleared by SetBoltPattern, so plate, bolt and
 * column data must be in place before any of these is first read. DoDataCheck and OutputWeldChecks
 * override base-class hooks and read these values; OutputWeldChecks also needs the required-throat
 * dictionaries filled for every load case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALDATIA.Library.Language;
using FW.DocumentOutputLib;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Units;
using RALDATIA.Library.Messages;
using RALDATIA.Eurocode.Components;
using App.JointChecks;

using System.Drawing;

namespace RALDATIA.Eurocode.JointCalc
{
    /// <summary>
    /// Abstract end-plate joint base. Geometry such as h_b_proj, b_c, h_c, the haunch and gusset
    /// flags, JointConfig, LoadCaseSet and fMessages comes from the CCalc_FrameJoint chain, because
    /// the class is not partial and declares none of them.
    /// </summary>
    [LanguageClassAttribute]
    public abstract class CCalc_EPJoint : CCalc_FrameJoint
    {
        /// <summary>
        /// Sets defaults that the setters overwrite later. With SecondGauge NaN the pattern counts
        /// as two-column until SetBoltPattern assigns it. alternativeMethod and use_e_stern stay
        /// true until SetPlateData replaces them.
        /// </summary>
        internal CCalc_EPJoint(string aProjectFileName, string aProjectFolderName, CMessages parentMessages)
            : base(aProjectFileName, aProjectFolderName, parentMessages)
        {
        SecondGauge = double.NaN;
        alternativeMethod = true;
            use_e_stern = true;

            // The three sections are keyed by resource strings. SetPlateData, SetBoltPattern and
            // SetWelds pass the same keys to Set_DataSection, so a key changed here must also be
            // changed in the matching setter.
            Add_DataSection(StringResources.cs(103494), EAction.ALL);     // Plates
            Add_DataSection(StringResources.cs(103511), EAction.ALL);     // Bolts
            Add_DataSection(StringResources.cs(103534), EAction.ALL);     // Welds
        }

        /// <summary>
        /// Language-init hook that registers resource-string pairs with the CLanguage instance, one
        /// pair per AddTransStr call; the first string of each pair is the source and the second
        /// its translation.
        /// </summary>
        [RALDATIA.Library.Language.LanguageInitMethodAttribute]
        private static void OutStringJoint(RALDATIA.Library.Language.CLanguage L)
        {
            L.AddTransStr(StringResources.cs(87606), StringResources.cs(93017));
            L.AddTransStr(StringResources.cs(87654), StringResources.cs(93036));
            L.AddTransStr(StringResources.cs(87705), StringResources.cs(93069));
            L.AddTransStr(StringResources.cs(87754), StringResources.cs(93100));
            L.AddTransStr(StringResources.cs(87811), StringResources.cs(93139));
            L.AddTransStr(StringResources.cs(93190), StringResources.cs(93239));
            L.AddTransStr(StringResources.cs(93266), StringResources.cs(71535));
            L.AddTransStr(StringResources.cs(93321), StringResources.cs(93356));
            L.AddTransStr(StringResources.cs(93393), StringResources.cs(93452));
            L.AddTransStr(StringResources.cs(93495), StringResources.cs(93564));
            L.AddTransStr(StringResources.cs(93617), StringResources.cs(93664));
            L.AddTransStr(StringResources.cs(93711), StringResources.cs(70368));
            L.AddTransStr(StringResources.cs(93758), StringResources.cs(93819));
            L.AddTransStr(StringResources.cs(93864), StringResources.cs(93927));
            L.AddTransStr(StringResources.cs(93974), StringResources.cs(94037));
            L.AddTransStr(StringResources.cs(88834), StringResources.cs(94082));
            L.AddTransStr(StringResources.cs(91578), StringResources.cs(70426));
            L.AddTransStr(StringResources.cs(92022), StringResources.cs(94099));
            L.AddTransStr(StringResources.cs(92383), StringResources.cs(94136));
            L.AddTransStr(StringResources.cs(90891), StringResources.cs(94193));
            L.AddTransStr(StringResources.cs(88142), StringResources.cs(27862));
            L.AddTransStr(StringResources.cs(89318), StringResources.cs(94240));
            L.AddTransStr(StringResources.cs(92746), StringResources.cs(94257));
            L.AddTransStr(StringResources.cs(40456), StringResources.cs(94262));

            L.AddTransStr(StringResources.cs(87606), StringResources.cs(93017));
            L.AddTransStr(StringResources.cs(89848), StringResources.cs(29703));
            L.AddTransStr(StringResources.cs(94321), StringResources.cs(94380));
            L.AddTransStr(StringResources.cs(94473), StringResources.cs(94532));
            L.AddTransStr(StringResources.cs(88874), StringResources.cs(94585));
            L.AddTransStr(StringResources.cs(89109), StringResources.cs(94634));
            L.AddTransStr(StringResources.cs(89166), StringResources.cs(94675));
            L.AddTransStr(StringResources.cs(90342), StringResources.cs(94714));
            L.AddTransStr(StringResources.cs(90501), StringResources.cs(94743));

            L.AddTransStr(StringResources.cs(90558), StringResources.cs(66041));
            L.AddTransStr(StringResources.cs(90623), StringResources.cs(94784));
            L.AddTransStr(StringResources.cs(91413), StringResources.cs(94837));
            L.AddTransStr(StringResources.cs(94898), StringResources.cs(94971));
            L.AddTransStr(StringResources.cs(91527), StringResources.cs(95032));
            L.AddTransStr(StringResources.cs(90430), StringResources.cs(95067));
            L.AddTransStr(StringResources.cs(95132), StringResources.cs(95217));
            L.AddTransStr(StringResources.cs(95308), StringResources.cs(95373));
            L.AddTransStr(StringResources.cs(89002), StringResources.cs(95426));

            L.AddTransStr(StringResources.cs(95459), StringResources.cs(95530));

            L.AddTransStr(StringResources.cs(95583), StringResources.cs(95612));
            L.AddTransStr(StringResources.cs(95619), StringResources.cs(95654));
            L.AddTransStr(StringResources.cs(95667), StringResources.cs(39056));
            L.AddTransStr(StringResources.cs(87042), StringResources.cs(95700));
            L.AddTransStr(StringResources.cs(87155), StringResources.cs(95751));
            L.AddTransStr(StringResources.cs(95796), StringResources.cs(45238));
            L.AddTransStr(StringResources.cs(95849), StringResources.cs(95886));
            L.AddTransStr(StringResources.cs(95903), StringResources.cs(95950));
            L.AddTransStr(StringResources.cs(95981), StringResources.cs(96028));
            L.AddTransStr(StringResources.cs(96059), StringResources.cs(96118));
            L.AddTransStr(StringResources.cs(96161), StringResources.cs(96220));
            L.AddTransStr(StringResources.cs(91832), StringResources.cs(96263));
            L.AddTransStr(StringResources.cs(91930), StringResources.cs(96314));
            L.AddTransStr(StringResources.cs(92183), StringResources.cs(96365));
            L.AddTransStr(StringResources.cs(92285), StringResources.cs(96436));
            L.AddTransStr(StringResources.cs(96507), StringResources.cs(96580));

            L.AddTransStr(StringResources.cs(96804), StringResources.cs(96877));
            L.AddTransStr(StringResources.cs(97093), StringResources.cs(97164));
            L.AddTransStr(StringResources.cs(97366), StringResources.cs(97421));

            L.AddTransStr(StringResources.cs(88222), StringResources.cs(97979));
            L.AddTransStr(StringResources.cs(88267), StringResources.cs(98010));
            L.AddTransStr(StringResources.cs(88315), StringResources.cs(52376));
            L.AddTransStr(StringResources.cs(89251), StringResources.cs(98041));
            L.AddTransStr(StringResources.cs(90315), StringResources.cs(98100));
            L.AddTransStr(StringResources.cs(86287), StringResources.cs(98111));
            L.AddTransStr(StringResources.cs(86340), StringResources.cs(98152));
            L.AddTransStr(StringResources.cs(86542), StringResources.cs(98207));

            L.AddTransStr(StringResources.cs(98258), StringResources.cs(98305));
            L.AddTransStr(StringResources.cs(98338), StringResources.cs(57853));
            L.AddTransStr(StringResources.cs(98377), StringResources.cs(57949));
            L.AddTransStr(StringResources.cs(98418), StringResources.cs(57755));
            L.AddTransStr(StringResources.cs(98459), StringResources.cs(58051));
            L.AddTransStr(StringResources.cs(98518), StringResources.cs(98571));

            L.AddTransStr(StringResources.cs(98612), StringResources.cs(98663));
            L.AddTransStr(StringResources.cs(98704), StringResources.cs(98761));
            L.AddTransStr(StringResources.cs(98808), StringResources.cs(98847));
            L.AddTransStr(StringResources.cs(85479), StringResources.cs(98872));
            L.AddTransStr(StringResources.cs(88520), StringResources.cs(98919));
            L.AddTransStr(StringResources.cs(88379), StringResources.cs(98968));
            L.AddTransStr(StringResources.cs(99017), StringResources.cs(99058));
            L.AddTransStr(StringResources.cs(91721), StringResources.cs(99087));
            L.AddTransStr(StringResources.cs(88173), StringResources.cs(99122));
            L.AddTransStr(StringResources.cs(91664), StringResources.cs(99173));
            L.AddTransStr(StringResources.cs(90191), StringResources.cs(99447));
            L.AddTransStr(StringResources.cs(92957), StringResources.cs(86860));
            L.AddTransStr(StringResources.cs(88783), StringResources.cs(99777));
            L.AddTransStr(StringResources.cs(92767), StringResources.cs(99810));
            L.AddTransStr(StringResources.cs(92858), StringResources.cs(99891));
            L.AddTransStr(StringResources.cs(86902), StringResources.cs(99980));
            L.AddTransStr(StringResources.cs(84364), StringResources.cs(100043));
            L.AddTransStr(StringResources.cs(84554), StringResources.cs(100092));
            L.AddTransStr(StringResources.cs(100135), StringResources.cs(100170));
            L.AddTransStr(StringResources.cs(100334), StringResources.cs(100369));
            L.AddTransStr(StringResources.cs(100533), StringResources.cs(100568));
            L.AddTransStr(StringResources.cs(83465), StringResources.cs(100722));
            L.AddTransStr(StringResources.cs(100841), StringResources.cs(100878));
            L.AddTransStr(StringResources.cs(100989), StringResources.cs(101026));
            L.AddTransStr(StringResources.cs(84409), StringResources.cs(101131));
            L.AddTransStr(StringResources.cs(84599), StringResources.cs(101263));
            L.AddTransStr(StringResources.cs(101388), StringResources.cs(101423));
            L.AddTransStr(StringResources.cs(101538), StringResources.cs(101575));
            L.AddTransStr(StringResources.cs(101713), StringResources.cs(101748));
            L.AddTransStr(StringResources.cs(101829), StringResources.cs(101864));
            L.AddTransStr(StringResources.cs(101979), StringResources.cs(102016));
            L.AddTransStr(StringResources.cs(102113), StringResources.cs(102150));
            L.AddTransStr(StringResources.cs(102235), StringResources.cs(102272));
            L.AddTransStr(StringResources.cs(102748), StringResources.cs(102785));
            L.AddTransStr(StringResources.cs(102931), StringResources.cs(102970));
            L.AddTransStr(StringResources.cs(103138), StringResources.cs(103177));
            L.AddTransStr(StringResources.cs(103345), StringResources.cs(103382));
            L.AddTransStr(StringResources.cs(83503), StringResources.cs(103439));
        }

        #region Plates

        /// <summary>
        /// The plate properties below have private setters and are assigned only in SetPlateData,
        /// so they keep their default values until that call.
        /// </summary>
        public EN1993_App.CRect_Section Plate_Section { get; private set; }
        public double b_pl { get; private set; }
        public double h_pl { get; private set; }
        public double t_pl { get; private set; }
        public double f_y_pl { get; private set; }
        public double f_u_pl { get; private set; }
        public double e_pl { get; private set; }
        /// <summary>
        /// Equals u1n__EP1 when there are no haunches: u1n = h_pl − (−e_pl) − h_b_proj = e_pl +
        /// h_pl − h_b_proj. Example: e_pl −30, h_pl 500, h_b_proj 400 gives 70.
        /// </summary>
        private double cfx { get { return e_pl + h_pl - h_b_proj; } }

        /// <summary>
        /// Stores the plate geometry, material and picture, and the two method flags. It does not
        /// clear the e2s or h_z caches, so call it before anything reads those values.
        /// </summary>
        internal void SetPlateData(EN1993_App.CRect_Section aSection, double b_pl, double e_pl, System.Drawing.Bitmap aPicture,
            bool alternativeMethod, bool use_e_stern)
        {
            this.Plate_Section = aSection;
            this.EPBitmap = aPicture;

            this.b_pl = b_pl;
            // The plate is passed as a rectangular section whose h is the plate height and whose b
            // is taken as the plate thickness; the plate width comes in separately as b_pl.
            this.h_pl = aSection.h;
            this.t_pl = aSection.b;
            this.f_y_pl = aSection.f_y;
            this.f_u_pl = aSection.f_u;
            this.e_pl = e_pl;

            this.alternativeMethod = alternativeMethod;
            this.use_e_stern = use_e_stern;

            // Marks the plates section, the first of the three registered in the constructor, as
            // supplied.
            Set_DataSection(StringResources.cs(103494));
        }

        protected System.Drawing.Bitmap EPBitmap;

        #endregion
        #region Bolts

        public EN1993_App.CBoltPattern BoltPattern { get; private set; }
        /// <summary>
        /// Any BoltCount other than TwoCols yields 4, including the enum default before
        /// SetBoltPattern runs.
        /// </summary>
        public int ColumnsPerRow { get { return BoltCount == EN1993_App.CBoltRow.EBoltRowColCount.TwoCols ? 2 : 4; } }
        /// <summary>
        /// p1 holds the spacings between consecutive rows, so rows = spacings + 1. Example: p1 {80,
        /// 90, 90} gives 4, the same length Get_h_z returns.
        /// </summary>
        public int P1SpacingCount { get { return p1.Length + 1; } }
        /// <summary>
        /// n2i holds the bolt count of each row. Example: {4, 2, 2} gives 8.
        /// </summary>
        public int TotalBoltCount { get { return BoltPattern.n2i.Sum(); } }
        public double e_bp { get; private set; }
        public double SecondGauge { get; private set; }
        /// <summary>
        /// Per-row second gauge, built once: every entry starts as SecondGauge and rows with
        /// exactly two bolts are set to NaN. Example: n2i {4, 2, 2} and SecondGauge 60 give {60,
        /// NaN, NaN}. The array length is P1SpacingCount, so n2i must not have more entries than
        /// there are rows.
        /// </summary>
        public double[] p2s
        {
            get
            {
                if (_p2s == null)
                {
                    // The new array only supplies the length; every element is replaced by
                    // SecondGauge.
                    _p2s = new double[P1SpacingCount].Select(U => SecondGauge).ToArray();

                    for (int lNdx = 0; lNdx < BoltPattern.n2i.Length; lNdx++)
                        if (BoltPattern.n2i[lNdx] == 2)
                            _p2s[lNdx] = double.NaN;
                }
                return _p2s;
            }
        }

        /// <summary>
        /// Cache behind p2s. Null means not built yet; SetBoltPattern does not reset it.
        /// </summary>
        protected double[] _p2s;

        public double BoltGauge { get; private set; }
        public double f_y_bp { get; private set; }
        public double f_u_bp { get; private set; }

        /// <summary>
        /// Copies the pattern and derives the column layout from the length of p2. One gauge gives
        /// two columns with BoltGauge = p2[0]. Three values, e.g. {60, 100, 60}, give four columns
        /// with SecondGauge 60 (outer) and BoltGauge 100 (inner). Any other length leaves
        /// SecondGauge, BoltGauge and BoltCount as they were and carries on.
        /// </summary>
        internal void SetBoltPattern(EN1993_App.CBoltPattern aBoltPattern, double e_bp, bool isReverse = false)
        {
            // The lever-arm caches depend on p1 and e_bp, which change here, so they are cleared
            // and rebuilt on next read. The e2s caches are not cleared.
            this._h_z__EP1 = null;
            this._h_z__EP2 = null;
            this.isReverse = isReverse;

            this.BoltPattern = aBoltPattern;
            this.e_bp = e_bp;
            this.p1 = BoltPattern.p1;
            if (BoltPattern.p2.Length == 1)
            {
                this.SecondGauge = double.NaN;
                this.BoltGauge = BoltPattern.p2[0];
                this.BoltCount = EN1993_App.CBoltRow.EBoltRowColCount.TwoCols;
            }
            else if (BoltPattern.p2.Length == 3)
            {
                this.SecondGauge = BoltPattern.p2[0];
                this.BoltGauge = BoltPattern.p2[1];
                this.BoltCount = EN1993_App.CBoltRow.EBoltRowColCount.FourCols;

                // When the two outer spacings differ, the method stops here. It then skips the
                // bolt strengths and properties below and does not call Set_DataSection for the
                // bolts section.
                if (BoltPattern.p2[2] != BoltPattern.p2[0])
                    return;
            }

            // Yield and ultimate strength are looked up from the bolt class; the second argument
            // is passed as null.
            f_y_bp = EN1993_1_8.GetBoltYieldStrength(BoltPattern.BoltClass, null);
            f_u_bp = EN1993_1_8.GetBoltUltimateStrength(BoltPattern.BoltClass, null);

            // Bolt geometry copied into protected fields for the calculation code that works on
            // these values.
            this.A = BoltPattern.A;
            this.A_s = BoltPattern.A_s;
            this.k_b = BoltPattern.k_b;
            this.m_n = BoltPattern.m_n;
            this.h_w = BoltPattern.h_w;
            this.n_Washer = BoltPattern.n_Washer;

            Set_DataSection(StringResources.cs(103511));
        }

        /// <summary>
        /// Row spacings shared by P1SpacingCount, p2s sizing, Get_h_z and the gusset checks; copied
        /// from the pattern in SetBoltPattern.
        /// </summary>
        protected double[] p1;
        protected double A;
        protected double A_s;
        protected double k_b;
        protected double m_n;
        protected double h_w;
        protected double n_Washer;

        /// <summary>
        /// Two or four columns per row, set in SetBoltPattern from the length of p2 and read by
        /// ColumnsPerRow.
        /// </summary>
        protected EN1993_App.CBoltRow.EBoltRowColCount BoltCount;

        #endregion
        #region Weld

        public EN1993_App.CWeld FlangeWeld { get; private set; }
        public EN1993_App.CWeld WebWeld { get; private set; }
        /// <summary>
        /// Both throats read straight through the weld objects, so SetWelds must have run before
        /// a_f or a_w is read.
        /// </summary>
        public double a_f { get { return FlangeWeld.a_w; } }
        public double a_w { get { return WebWeld.a_w; } }

        public bool CompBearing { get; private set; }

        /// <summary>
        /// Stores the flange and web welds and the two option flags, then marks the welds section
        /// as supplied.
        /// </summary>
        internal void SetWelds(EN1993_App.CWeld aFlangeWeld, EN1993_App.CWeld aWebWeld,
            bool OptimWeld, bool CompBearing)
        {
            this.CompBearing = CompBearing;

            this.FlangeWeld = aFlangeWeld;
            this.WebWeld = aWebWeld;
            this.OptimWeld = OptimWeld;

            Set_DataSection(StringResources.cs(103534));
        }

        protected bool OptimWeld;

        /// <summary>
        /// Nothing sets it, so it stays NaN and CCalc_EP always checks the weld throats.
        /// </summary>
        protected double cia = double.NaN;

        #endregion

        #region Coupling plate

        /// <summary>
        /// Second end plate, used by the checks and lever arms only when JointConfig is Sp. It
        /// follows the same layout as the first plate and is set by SetPlateEp2.
        /// </summary>
        protected EN1993_App.CRect_Section Plate_Section__EP2;

        protected double b_pl__EP2;
        protected double h_pl__EP2;
        protected double t_pl__EP2 { get; private set; }

        protected double f_y_pl__EP2;
        protected double f_u_pl__EP2;
        protected double e_pl__EP2;

        /// <summary>
        /// Same mapping as SetPlateData: section h is the plate height and section b the thickness.
        /// Unlike the other setters it marks no data section.
        /// </summary>
        internal void SetPlateEp2(EN1993_App.CRect_Section aSection, double b_pl, double e_pl)
        {
            this.Plate_Section__EP2 = aSection;

            this.b_pl__EP2 = b_pl;
            this.h_pl__EP2 = aSection.h;
            this.t_pl__EP2 = aSection.b;
            this.f_y_pl__EP2 = aSection.f_y;
            this.f_u_pl__EP2 = aSection.f_u;
            this.e_pl__EP2 = e_pl;
        }

        #region Welds Coupling plate

        public EN1993_App.CWeld FlangeWeld__beam2 { get; private set; }
        public EN1993_App.CWeld WebWeld__beam2 { get; private set; }
        /// <summary>
        /// NaN when no beam-2 weld was given. A NaN throat makes every &gt;= comparison in
        /// OutputWeldChecks false, so that table then shows the failing mark.
        /// </summary>
        public double a_f__beam2 => FlangeWeld__beam2 == null ? double.NaN : FlangeWeld__beam2.a_w;
        public double a_w__beam2 => WebWeld__beam2 == null ? double.NaN : WebWeld__beam2.a_w;

        internal void SetBeam2Welds(EN1993_App.CWeld aFlangeWeld, EN1993_App.CWeld aWebWeld)
        {
            this.FlangeWeld__beam2 = aFlangeWeld;
            this.WebWeld__beam2 = aWebWeld;
        }

        #endregion

        /// <summary>
        /// Starts true in the constructor and is replaced by SetPlateData.
        /// </summary>
        protected bool use_e_stern;
        public bool alternativeMethod { get; private set; }

        /// <summary>
        /// Negated plate offset, reduced by the upper haunch height when there is one. Example:
        /// e_pl −30 gives 30; with a 200 upper haunch it gives −170.
        /// </summary>
        public double u1__EP1 { get => -e_pl - (Is_UpperHaunch__1 ? h__UpperHaunch__1 : 0); }
        /// <summary>
        /// Plate length below the beam bottom once the top overhang and haunches are removed.
        /// Example: h_pl 500, e_pl −30, h_b_proj 400, no haunch: 500 − 30 − 400 = 70. With a 200
        /// upper haunch u1 is −170 and 500 + 170 − 400 − 200 is still 70, because the haunch term
        /// cancels.
        /// </summary>
        public double u1n__EP1 { get => h_pl - u1__EP1 - h_b_proj - (Is_LowerHaunch__1 ? h__LowerHaunch__1 : 0) - (Is_UpperHaunch__1 ? h__UpperHaunch__1 : 0); }
        protected double e1__EP1 { get => e_bp; }
        /// <summary>
        /// Distance from the last row to the plate bottom. Example: h_pl 500, e1 50, Get_Sum_p_y()
        /// 350 gives 100.
        /// </summary>
        protected double e1n__EP1 { get => h_pl - e1__EP1 - BoltPattern.Get_Sum_p_y(); }
        /// <summary>
        /// Built once from the plate width b_pl; later changes to b_pl or the gauges do not reach
        /// it.
        /// </summary>
        protected double[] e2s__EP1 { get => _e2s__EP1 ?? (_e2s__EP1 = Get_e_2(b_pl, BoltGauge, SecondGauge, BoltPattern.n2i)); }
        private double[] _e2s__EP1;

        protected double u1__EP2 { get => -e_pl__EP2 - (Is_UpperHaunch__2 ? h__UpperHaunch__2 : 0); }
        protected double u1n__EP2 { get => h_pl__EP2 - u1__EP2 - h_b_proj__beam2 - (Is_LowerHaunch__2 ? h__LowerHaunch__2 : 0) - (Is_UpperHaunch__2 ? h__UpperHaunch__2 : 0); }
        /// <summary>
        /// Uses the same bolt-pattern sum as EP1, because one pattern serves both plates.
        /// </summary>
        protected double e1n__EP2 { get => h_pl__EP2 - e1__EP2 - BoltPattern.Get_Sum_p_y(); }
        /// <summary>
        /// Moves the EP1 first-row distance onto EP2 through both plate offsets and the beam-2
        /// level. Example: e_pl −30, e1__EP1 50, Pos_Z 0, e_pl__EP2 −30: −30 + 50 − (0 − 30) = 50,
        /// so equal offsets keep e1 unchanged.
        /// </summary>
        protected double e1__EP2 { get => e_pl + e1__EP1 - (Pos_Z__Beam2RelativeToBeam1Top + e_pl__EP2); }
        protected double[] e2s__EP2 { get => _e2s__EP2 ?? (_e2s__EP2 = Get_e_2(b_pl__EP2, BoltGauge, SecondGauge, BoltPattern.n2i)); }
        private double[] _e2s__EP2;

        /// <summary>
        /// Returns +∞ when IsTopOfColumn is false. Otherwise it returns ColExt less the vertical
        /// share of the plate thickness, t_pl·sin(Beam_Inclination) with the inclination in
        /// radians. Example: ColExt 50, t_pl 20, inclination 0 gives 50.
        /// </summary>
        protected double delta_ColTop_Beam1Top
        {
            get
            {
                if (!IsTopOfColumn)
                    return double.PositiveInfinity;

                return ColExt - t_pl * Math.Sin(Beam_Inclination);
            }
        }
        /// <summary>
        /// Edge distances across the column flange, taken from the column width b_c with the same
        /// gauges as the plates.
        /// </summary>
        protected double[] e2s__COL => _e2s__COL ?? (_e2s__COL = Get_e_2(b_c, BoltGauge, SecondGauge, BoltPattern.n2i));
        protected double[] _e2s__COL;

        /// <summary>
        /// Lever arms of the rows on plate 1. The flange thickness is that of the lower haunch when
        /// one exists, else t_fu_b_proj. The cache is cleared by SetBoltPattern.
        /// </summary>
        protected double[] h_z__EP1 => _h_z__EP1 ?? (_h_z__EP1 = Get_h_z(h_pl,
            u1n__EP1, e1__EP1,
            Is_LowerHaunch__1 ? t_f__LowerHaunch1_proj : t_fu_b_proj,
            p1));
        protected double[] _h_z__EP1;

        /// <summary>
        /// Computed only when JointConfig is Sp; in any other configuration it yields null, and the
        /// `??` then re-evaluates to null on each read.
        /// </summary>
        protected double[] h_z__EP2 => _h_z__EP2 ?? (_h_z__EP2 = JointConfig == EJointConfig2.Sp ? Get_h_z(h_pl__EP2,
            u1n__EP2, e1__EP2,
            Is_LowerHaunch__2 ? t_f__LowerHaunch2_proj : t_fo_b_proj__beam2,
            p1) : null);
        protected double[] _h_z__EP2;

        /// <summary>
        /// With Sp, takes the plate whose first lever arm is smaller. Example: EP1 starts at 450
        /// and EP2 at 430, so EP2 is chosen. Any other configuration uses EP1.
        /// </summary>
        public double[] h_z => JointConfig == EJointConfig2.Sp ? h_z__EP2[0] < h_z__EP1[0] ? h_z__EP2 : h_z__EP1 : h_z__EP1;

        /// <summary>
        /// Keyed by load-case key. OutputWeldChecks indexes these with every LoadCaseSet key, so a
        /// missing entry throws KeyNotFoundException.
        /// </summary>
        public Dictionary<int, double> a_f_req { get; protected set; } = new Dictionary<int, double>();
        public Dictionary<int, double> a_w_req { get; protected set; } = new Dictionary<int, double>();
        public Dictionary<int, double> a_f_req__beam2 { get; protected set; } = new Dictionary<int, double>();
        public Dictionary<int, double> a_w_req__beam2 { get; protected set; } = new Dictionary<int, double>();

        #endregion

        /// <summary>
        /// Runs the base checks, then adds warnings or info to fMessages; it throws nothing of its
        /// own. It compares edge distances with 1.2·d0, plate overhangs with flange thickness,
        /// gusset positions, weld-to-bolt clearances, inclination and beam level mismatch. CALC
        /// messages carry this object as source, DATA messages carry null.
        /// </summary>
        protected override void DoDataCheck()
        {
            base.DoDataCheck();

            double d0 = BoltPattern.d_0;

            // With a second plate its edge distances are checked; otherwise the bolts sit on the
            // column flange, so e2s__COL is checked instead.
            if (JointConfig == EJointConfig2.Sp)
            {
                if (Math.Min(e1__EP2, e1n__EP2) < 1.2 * d0)
                    fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.CALC, this, StringResources.cs(103545)));

                if (e2s__EP2.Min() < 1.2 * d0)
                    fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.CALC, this, StringResources.cs(103658)));
            }
            else
            {
                if (e2s__COL.Min() < 1.2 * d0)
                    fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.CALC, this, StringResources.cs(103775)));
            }

            #region common

            // Warns when the plate top overhang is more negative than the flange thickness in use.
            // Example: t_f 15 and u1 −20 warn; u1 −10 does not.
            if (u1__EP1 < -(Is_UpperHaunch__1 ? t_f__UpperHaunch1_proj : t_fo_b_proj))
                fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.DATA, null,
                    StringResources.cs(100135), StringResources.cs(83500))
                    );

            if (u1n__EP1 < -(Is_LowerHaunch__1 ? t_f__LowerHaunch1_proj : t_fu_b_proj))
                fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.DATA, null,
                    StringResources.cs(100334), StringResources.cs(83500))
                    );

            // Example: d0 22 gives a limit of 26.4, so an end distance of 25 at either end warns.
            if (Math.Min(e1__EP1, e1n__EP1) < 1.2 * d0)
                fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.CALC, this, StringResources.cs(103882)));

            if (e2s__EP1.Min() < 1.2 * d0)
                fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.CALC, this, StringResources.cs(103995)));

            if (Is_UpperGusset__1)
            {
                // The p1.Length test guards p1[0]. The sum places the second row's hole edge by
                // plate offset, first-row distance and first spacing, and warns when it is at or
                // beyond the negated haunch height.
                if (p1.Length != 0 && e_pl + e1__EP1 + p1[0] - BoltPattern.d_0 / 2 <= -h__UpperHaunch__1)
                    fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.DATA, null, StringResources.cs(101713)));

                if (p1.Length != 0)
                    if (e_pl + e1__EP1 + p1[0] <= 0.0001)
                        fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.DATA, null, StringResources.cs(101829)));
            }

            // Half the web, the weld leg a·√2 of a fillet with throat a, half the washer diameter
            // d_w and 2E-3 must fit within half the gauge. Example: 0.010/2 + 0.005·1.414 +
            // 0.037/2 + 0.002 ≈ 0.0326, which is under 0.100/2, so there is no warning.
            if (Beam_Section_IH.t_w / 2 + a_w * Math.Sqrt(2) + BoltPattern.d_w / 2 + 2E-3 > BoltGauge / 2)
                fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.DATA, null,
                    StringResources.cs(101388), StringResources.cs(83500))
                    );

            if (Is_UpperGusset__1 || Is_UpperHaunch__1)
                if (t_w__UpperHaunch__1 / 2 + a_w_UpperHaunch__1 * Math.Sqrt(2) + BoltPattern.d_w / 2 + 2E-3 > BoltGauge / 2)
                    fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.DATA, null,
                        StringResources.cs(101388), StringResources.cs(83500))
                        );

            if (Is_LowerGusset__1 || Is_LowerHaunch__1)
                if (t_w__LowerHaunch__1 / 2 + a_w_LowerHaunch__1 * Math.Sqrt(2) + BoltPattern.d_w / 2 + 2E-3 > BoltGauge / 2)
                    fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.DATA, null,
                        StringResources.cs(101388), StringResources.cs(83500))
                        );

            // Warns when either plate overhang is shorter than the flange weld leg √2·a. The
            // haunch throat is used on the haunched side. Example: a_f 6 gives 8.49, so |u1| = 5
            // warns.
            if (Math.Abs(u1__EP1) < Math.Sqrt(2) * (Is_UpperHaunch__1 ? a_f_UpperHaunch__1 : a_f) ||
                Math.Abs(u1n__EP1) < Math.Sqrt(2) * (Is_LowerHaunch__1 ? a_f_LowerHaunch__1 : a_f))
                fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.DATA, null, StringResources.cs(101979)));

            // Beam_Inclination is in radians; beyond ±30° only an Info message is added.
            if (Math.Abs(Beam_Inclination) > 30 * Math.PI / 180)
                fMessages.AddMsg(new CMsg(EMsgType.Info, EDataMsgOrigin.DATA, null, StringResources.cs(102235)));

            #endregion

            if (JointConfig == EJointConfig2.Sp)
            {
                #region EP1 & EP2
                if (Math.Min(e1__EP2, e1n__EP2) < 1.2 * d0)
                    fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.CALC, this, StringResources.cs(103545)));

                if (e2s__EP2.Min() < 1.2 * d0)
                    fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.CALC, this, StringResources.cs(103658)));
                #endregion
            }
            else
            {
                #region Common
                if (e2s__COL.Min() < 1.2 * d0)
                    fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.CALC, this, StringResources.cs(103775)));
                #endregion
            }

            // Overhang and clearance checks for the second plate and beam, labelled with a
            // different second resource string from the plate-1 checks.
            if (JointConfig == EJointConfig2.Sp)
            {
                if (u1__EP2 < -(Is_UpperHaunch__2 ? t_f__UpperHaunch2_proj : t_fo_b_proj__beam2))
                    fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.DATA, null,
                        StringResources.cs(100135), StringResources.cs(30796)));

                if (u1n__EP2 < -(Is_LowerHaunch__2 ? t_f__LowerHaunch2_proj : t_fo_b_proj__beam2))
                    fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.DATA, null,
                        StringResources.cs(100334), StringResources.cs(30796)));

                if (Is_UpperGusset__2)
                {
                    if (e_pl__EP2 + e1__EP2 - BoltPattern.d_0 / 2 <= -h__UpperHaunch__2)
                        fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.DATA, null, StringResources.cs(101713)));

                    if (p1.Length != 0)
                        if (e_pl__EP2 + e1__EP2 + p1[0] <= 0.0001)
                            fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.DATA, null, StringResources.cs(101829)));
                }

                if (Beam_Section_IH__beam2.t_w / 2 + a_w__beam2 * Math.Sqrt(2) + BoltPattern.d_w / 2 + 2E-3 > BoltGauge / 2)
                    fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.DATA, null,
                        StringResources.cs(101388), StringResources.cs(30796)));

                if (Is_UpperGusset__2 || Is_UpperHaunch__2)
                    if (t_w__UpperHaunch__2 / 2 + a_w_UpperHaunch__2 * Math.Sqrt(2) + BoltPattern.d_w / 2 + 2E-3 > BoltGauge / 2)
                        fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.DATA, null,
                            StringResources.cs(101388), StringResources.cs(30796)));

                if (Is_LowerGusset__2 || Is_LowerHaunch__2)
                    if (t_w__LowerHaunch__2 / 2 + a_w_LowerHaunch__2 * Math.Sqrt(2) + BoltPattern.d_w / 2 + 2E-3 > BoltGauge / 2)
                        fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.DATA, null,
                            StringResources.cs(101388), StringResources.cs(30796)));

                // Compares the bottom levels of beam 2 and beam 1, each including its lower
                // haunch, relative to the two plate thicknesses. Example: a 15 offset over 20 + 20
                // gives 0.375 > 0.3 and warns.
                if (Math.Abs(Pos_Z__Beam2RelativeToBeam1Top + h_b_proj__beam2 + (Is_LowerHaunch__2 ? h__LowerHaunch__2 : 0) - (h_b_proj + (Is_LowerHaunch__1 ? h__LowerHaunch__1 : 0))) / (t_pl + t_pl__EP2) > 0.3)
                    fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.DATA, null, StringResources.cs(83465)));
            }
            else if (JointConfig == EJointConfig2.Normal)
            {
                // Same level difference, measured against the column depth plus both plates, with
                // a 0.2 limit. Example: 50 / (300 + 40) ≈ 0.147, no warning.
                if (fIsOtherSideMresist)
                {
                    if (Math.Abs(Pos_Z__Beam2RelativeToBeam1Top + h_b_proj__beam2 + (Is_LowerHaunch__2 ? h__LowerHaunch__2 : 0) - (h_b_proj + (Is_LowerHaunch__1 ? h__LowerHaunch__1 : 0))) / (h_c + t_pl + t_pl__EP2) > 0.2)
                        fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.DATA, null, StringResources.cs(83465)));
                }

                // For the supporting member the root radius r is used when it is given; when r is
                // NaN the weld leg a·√2 is used instead.
                if (SuppMember_Section_IH.t_w / 2 +
                    (!double.IsNaN(SuppMember_Section_IH.r) ? SuppMember_Section_IH.r : SuppMember_Section_IH.a * Math.Sqrt(2))
                    + BoltPattern.d_w / 2 + 2E-3 > BoltGauge / 2
                    )
                    fMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.DATA, null, StringResources.cs(103345)));
            }
        }

        /// <summary>
        /// Walks an ordered list of stiffener and bolt helper elements and warns about each bolt
        /// row that collides with an adjacent stiffener or has m ≤ 0. lK numbers the bolt elements
        /// from 1 for the message, skipping stiffeners. The distance tests expect z to fall along
        /// the list: the preceding stiffener's z should exceed the bolt's, and the following one's
        /// should be lower.
        /// </summary>
        internal static void CheckBoltRowSpacing(List<EN1993_App.CBoltRow.CHelperElement> joinedListOfStiffBolts,
            double t_w__Supp, double r_Supp,
            RALDATIA.Library.Messages.CMessages aMessages, string aBeam, bool aLonely)
        {
            // check respectively: position of bolts (max <= stiff + min)
            // check if is the first or last element of the list

            int lK = 0;

            for (int lI = 0; lI < joinedListOfStiffBolts.Count; lI++)
            {
                if (joinedListOfStiffBolts[lI] is EN1993_App.CBoltRow.CHelperElement_Bolts)
                {
                    lK++;

                    EN1993_App.CBoltRow.CHelperElement_Stiffener Stiff;
                    EN1993_App.CBoltRow.CHelperElement_Bolts Bolts;

                    Bolts = joinedListOfStiffBolts[lI] as EN1993_App.CBoltRow.CHelperElement_Bolts;

                    // The index guards keep lI−1 and lI+1 inside the list. Example: Stiff.z 0.300,
                    // Bolts.z 0.280, t_proj 0.012, a 0.004, t_w 0.010: 0.020 − 0.006 − 0.0057 −
                    // 0.005 ≈ 0.0033 ≥ 0, so there is no warning.
                    if (lI >= 1)
                        if ((Stiff = joinedListOfStiffBolts[lI - 1] as EN1993_App.CBoltRow.CHelperElement_Stiffener) != null)
                            if (Stiff.z - Bolts.z - Stiff.t_proj / 2 - Stiff.a * Math.Sqrt(2) - t_w__Supp / 2 < 0)
                                aMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.DATA, null,
                                    StringResources.cs(100533), aBeam, lK));

                    if (lI < joinedListOfStiffBolts.Count - 1)
                        if ((Stiff = joinedListOfStiffBolts[lI + 1] as EN1993_App.CBoltRow.CHelperElement_Stiffener) != null)
                            if (Bolts.z - Stiff.z - Stiff.t_proj / 2 - Stiff.a * Math.Sqrt(2) - t_w__Supp / 2 < 0)
                                aMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.DATA, null,
                                    StringResources.cs(100533), aBeam, lK));

                    if (Bolts.m <= 0)
                        aMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.DATA, null,
                            StringResources.cs(101538), aBeam, lK));
                }
            }

            // check if: bolted row ends by stiffener but not on both sides

            if (!aLonely)
            {
                // Warns when the first two or the last two elements are both bolts. Example:
                // [Stiff, Bolts, Bolts] warns, while [Stiff, Bolts, Stiff] and [Bolts, Stiff] do
                // not. Lists of fewer than two elements and lonely rows are skipped.
                if (joinedListOfStiffBolts.Count >= 2)
                    if ((joinedListOfStiffBolts[0] as EN1993_App.CBoltRow.CHelperElement_Bolts != null &&
                        joinedListOfStiffBolts[1] as EN1993_App.CBoltRow.CHelperElement_Bolts != null) ||
                        (joinedListOfStiffBolts[joinedListOfStiffBolts.Count() - 1] as EN1993_App.CBoltRow.CHelperElement_Bolts != null &&
                        joinedListOfStiffBolts[joinedListOfStiffBolts.Count() - 2] as EN1993_App.CBoltRow.CHelperElement_Bolts != null))
                        aMessages.AddMsg(new CMsg(EMsgType.Warning, EDataMsgOrigin.DATA, null,
                            StringResources.cs(102113)));
            }
        }


        /// <summary>
        /// Returns p1.Length + 1 lever arms, from the first row down. The first arm is measured
        /// from the flange centre; each later one subtracts the next spacing. Example: h_pl 500,
        /// u1n 70, e1 50, t_f 16 gives 372; with p1 {80, 90} the result is {372, 292, 202}. An
        /// empty p1 gives one value.
        /// </summary>
        protected static double[] Get_h_z(double h_pl, double u1n, double e1, double t_f, double[] p1)
        {
            List<double> h_z__EP1 = new List<double>();
            double h_z___EP1 = h_pl - u1n - e1 - t_f / 2;
            h_z__EP1.Add(h_z___EP1);

            for (int lI = 1; lI < p1.Length + 1; lI++)
            {
                h_z___EP1 = h_z__EP1[lI - 1] - p1[lI - 1];
                h_z__EP1.Add(h_z___EP1);
            }

            return h_z__EP1.ToArray();
        }

        /// <summary>
        /// Edge distance per row. Rows of 4 also remove the two outer spacings; any other count is
        /// treated as two bolts. Example: b 250, w 100, p2 60 gives 75 for a 2-bolt row and (250 −
        /// 100 − 120)/2 = 15 for a 4-bolt row. NaN p2 gives NaN for 4-bolt rows.
        /// </summary>
        protected static double[] Get_e_2(double b, double w, double p2, int[] n2s)
        {
            double[] e_2 = new double[n2s.Length];
            for (int i = 0; i < n2s.Length; i++)
            {
                e_2[i] = (b - w - (n2s[i] == 4 ? 2 * p2 : 0)) / 2;
            }
            return e_2;
        }

        /// <summary>
        /// Writes 8-column tables under one group id: a header row, then per load case the shown
        /// key + 1, the name, the flange throat given and required with a pass/fail mark, and the
        /// same for the web. A mark passes when given ≥ required. Haunch tables for either beam
        /// compare against a_f_req and a_w_req. The beam-2 table uses the __beam2 dictionaries and
        /// is written only for Sp.
        /// </summary>
        protected override void OutputWeldChecks(IDocumentOutput aOutput)
        {
            aOutput.SetGroupId(StringResources.cs(30796));

            ITable lTable = aOutput.AddTable(8, CLng.TranslateString(CLng.EDest.DOCUMENT, StringResources.cs(95903)));
            lTable.HeaderRowCount = 1;
            lTable.AddRow(CLng.TranslateString(CLng.EDest.DOCUMENT, StringResources.cs(92746)), CLng.TranslateString(CLng.EDest.DOCUMENT, StringResources.cs(104112)), StringResources.cs(87942), StringResources.cs(104147),
                CLng.TranslateString(CLng.EDest.DOCUMENT, StringResources.cs(104182)), StringResources.cs(88014), StringResources.cs(104221),
                CLng.TranslateString(CLng.EDest.DOCUMENT, StringResources.cs(104182)));
            foreach (var _key in LoadCaseSet.Keys)
            {
                // The first column shows the dictionary key plus one; both required-throat lookups
                // must find that key.
                lTable.AddRow(_key + 1, LoadCaseSet[_key].Name,
                    CUnts.GetFormattedValuePlusUnit(EUnit.mmm, a_f),
                    CUnts.GetFormattedValuePlusUnit(EUnit.mmm, a_f_req[_key]),
                    a_f >= a_f_req[_key] ? StringResources.cs(104280) + CheckMark + StringResources.cs(104295) :
                        StringResources.cs(104256) + BallotX + StringResources.cs(104267),
                    CUnts.GetFormattedValuePlusUnit(EUnit.mmm, a_w),
                    CUnts.GetFormattedValuePlusUnit(EUnit.mmm, a_w_req[_key]),
                    a_w >= a_w_req[_key] ? StringResources.cs(104280) + CheckMark + StringResources.cs(104295) :
                        StringResources.cs(104256) + BallotX + StringResources.cs(104267)
                    );
            }

            // Lower-haunch throats of beam 1 are checked against the same required values as the
            // main beam welds.
            if (Is_LowerHaunch__1)
            {
                lTable = aOutput.AddTable(8, CLng.TranslateString(CLng.EDest.DOCUMENT, StringResources.cs(96161)));
                lTable.HeaderRowCount = 1;
                lTable.AddRow(
                    CLng.TranslateString(CLng.EDest.DOCUMENT, StringResources.cs(92746)), 
                    CLng.TranslateString(CLng.EDest.DOCUMENT, StringResources.cs(104112)), 
                    StringResources.cs(104312), StringResources.cs(104147),
                    CLng.TranslateString(CLng.EDest.DOCUMENT, StringResources.cs(104182)), StringResources.cs(104353), StringResources.cs(104221),
                    CLng.TranslateString(CLng.EDest.DOCUMENT, StringResources.cs(104182)));

                foreach (var _key in LoadCaseSet.Keys)
                {
                    lTable.AddRow(_key + 1, LoadCaseSet[_key].Name,
                        CUnts.GetFormattedValuePlusUnit(EUnit.mmm, a_f_LowerHaunch__1),
                        CUnts.GetFormattedValuePlusUnit(EUnit.mmm, a_f_req[_key]),
                        a_f_LowerHaunch__1 >= a_f_req[_key] ? StringResources.cs(104280) + CheckMark + StringResources.cs(104295) :
                            StringResources.cs(104256) + BallotX + StringResources.cs(104267),
                        CUnts.GetFormattedValuePlusUnit(EUnit.mmm, a_w_LowerHaunch__1),
                        CUnts.GetFormattedValuePlusUnit(EUnit.mmm, a_w_req[_key]),
                        a_w_LowerHaunch__1 >= a_w_req[_key] ? StringResources.cs(104280) + CheckMark + StringResources.cs(104295) :
                            StringResources.cs(104256) + BallotX + StringResources.cs(104267)
                        );
                }
            }

            if (Is_UpperHaunch__1)
            {
                lTable = aOutput.AddTable(8, CLng.TranslateString(CLng.EDest.DOCUMENT, StringResources.cs(96059)));
                lTable.HeaderRowCount = 1;
                lTable.AddRow(
                    CLng.TranslateString(CLng.EDest.DOCUMENT, StringResources.cs(92746)), 
                    CLng.TranslateString(CLng.EDest.DOCUMENT, StringResources.cs(104112)), 
                    StringResources.cs(104312), StringResources.cs(104147),
                    CLng.TranslateString(CLng.EDest.DOCUMENT, StringResources.cs(104182)), StringResources.cs(104353), StringResources.cs(104221),
                    CLng.TranslateString(CLng.EDest.DOCUMENT, StringResources.cs(104182)));
                foreach (var _key in LoadCaseSet.Keys)
                {
                    lTable.AddRow(_key + 1, LoadCaseSet[_key].Name,
                        CUnts.GetFormattedValuePlusUnit(EUnit.mmm, a_f_UpperHaunch__1),
                        CUnts.GetFormattedValuePlusUnit(EUnit.mmm, a_f_req[_key]),
                        a_f_UpperHaunch__1 >= a_f_req[_key] ? StringResources.cs(104280) + CheckMark + StringResources.cs(104295) :
                            StringResources.cs(104256) + BallotX + StringResources.cs(104267),
                        CUnts.GetFormattedValuePlusUnit(EUnit.mmm, a_w_UpperHaunch__1),
                        CUnts.GetFormattedValuePlusUnit(EUnit.mmm, a_w_req[_key]),
                        a_w_UpperHaunch__1 >= a_w_req[_key] ? StringResources.cs(104280) + CheckMark + StringResources.cs(104295) :
                            StringResources.cs(104256) + BallotX + StringResources.cs(104267)
                        );
                }
            }

            // Only with the second plate: the beam-2 welds come first, then the optional haunch
            // tables of beam 2.
            if (JointConfig == EJointConfig2.Sp)
            {
                lTable = aOutput.AddTable(8, CLng.TranslateString(CLng.EDest.DOCUMENT, StringResources.cs(95981)));
                lTable.HeaderRowCount = 1;
                lTable.AddRow(
                    CLng.TranslateString(CLng.EDest.DOCUMENT, StringResources.cs(92746)), 
                    CLng.TranslateString(CLng.EDest.DOCUMENT, StringResources.cs(104112)), 
                    StringResources.cs(88080), StringResources.cs(104394),
                    CLng.TranslateString(CLng.EDest.DOCUMENT, StringResources.cs(104182)), StringResources.cs(88111), StringResources.cs(104433),
                    CLng.TranslateString(CLng.EDest.DOCUMENT, StringResources.cs(104182)));

                foreach (var _key in LoadCaseSet.Keys)
                {
                    lTable.AddRow(_key + 1, LoadCaseSet[_key].Name,
                        CUnts.GetFormattedValuePlusUnit(EUnit.mmm, a_f__beam2),
                        CUnts.GetFormattedValuePlusUnit(EUnit.mmm, a_f_req__beam2[_key]),
                        a_f__beam2 >= a_f_req__beam2[_key] ? StringResources.cs(104280) + CheckMark + StringResources.cs(104295) :
                            StringResources.cs(104256) + BallotX + StringResources.cs(104267),
                        CUnts.GetFormattedValuePlusUnit(EUnit.mmm, a_w__beam2),
                        CUnts.GetFormattedValuePlusUnit(EUnit.mmm, a_w_req__beam2[_key]),
                        a_w__beam2 >= a_w_req__beam2[_key] ? StringResources.cs(104280) + CheckMark + StringResources.cs(104295) :
                            StringResources.cs(104256) + BallotX + StringResources.cs(104267)
                        );
                }

                if (Is_LowerHaunch__2)
                {
                    lTable = aOutput.AddTable(8, CLng.TranslateString(CLng.EDest.DOCUMENT, StringResources.cs(96161)));
                    lTable.HeaderRowCount = 1;
                    lTable.AddRow(
                        CLng.TranslateString(CLng.EDest.DOCUMENT, StringResources.cs(92746)), 
                        CLng.TranslateString(CLng.EDest.DOCUMENT, StringResources.cs(104112)), 
                        StringResources.cs(104312), StringResources.cs(104147),
                        CLng.TranslateString(CLng.EDest.DOCUMENT, StringResources.cs(104182)), StringResources.cs(104353), StringResources.cs(104221),
                        CLng.TranslateString(CLng.EDest.DOCUMENT, StringResources.cs(104182)));

                    foreach (var _key in LoadCaseSet.Keys)
                    {
                        lTable.AddRow(_key + 1, LoadCaseSet[_key].Name,
                            CUnts.GetFormattedValuePlusUnit(EUnit.mmm, a_f_LowerHaunch__2),
                            CUnts.GetFormattedValuePlusUnit(EUnit.mmm, a_f_req[_key]),
                            a_f_LowerHaunch__2 >= a_f_req[_key] ? StringResources.cs(104280) + CheckMark + StringResources.cs(104295) :
                                StringResources.cs(104256) + BallotX + StringResources.cs(104267),
                            CUnts.GetFormattedValuePlusUnit(EUnit.mmm, a_w_LowerHaunch__2),
                            CUnts.GetFormattedValuePlusUnit(EUnit.mmm, a_w_req[_key]),
                            a_w_LowerHaunch__2 >= a_w_req[_key] ? StringResources.cs(104280) + CheckMark + StringResources.cs(104295) :
                                StringResources.cs(104256) + BallotX + StringResources.cs(104267)
                            );
                    }
                }

                if (Is_UpperHaunch__2)
                {
                    lTable = aOutput.AddTable(8, CLng.TranslateString(CLng.EDest.DOCUMENT, StringResources.cs(96059)));
                    lTable.HeaderRowCount = 1;
                    lTable.AddRow(
                        CLng.TranslateString(CLng.EDest.DOCUMENT, StringResources.cs(92746)), 
                        CLng.TranslateString(CLng.EDest.DOCUMENT, StringResources.cs(104112)), 
                        StringResources.cs(104312), StringResources.cs(104147),
                        CLng.TranslateString(CLng.EDest.DOCUMENT, StringResources.cs(104182)), StringResources.cs(104353), StringResources.cs(104221),
                        CLng.TranslateString(CLng.EDest.DOCUMENT, StringResources.cs(104182)));

                    foreach (var _key in LoadCaseSet.Keys)
                    {
                        lTable.AddRow(_key + 1, LoadCaseSet[_key].Name,
                            CUnts.GetFormattedValuePlusUnit(EUnit.mmm, a_f_UpperHaunch__2),
                            CUnts.GetFormattedValuePlusUnit(EUnit.mmm, a_f_req[_key]),
                            a_f_UpperHaunch__2 >= a_f_req[_key] ? StringResources.cs(104280) + CheckMark + StringResources.cs(104295) :
                                StringResources.cs(104256) + BallotX + StringResources.cs(104267),
                            CUnts.GetFormattedValuePlusUnit(EUnit.mmm, a_w_UpperHaunch__2),
                            CUnts.GetFormattedValuePlusUnit(EUnit.mmm, a_w_req[_key]),
                            a_w_UpperHaunch__2 >= a_w_req[_key] ? StringResources.cs(104280) + CheckMark + StringResources.cs(104295) :
                                StringResources.cs(104256) + BallotX + StringResources.cs(104267)
                            );
                    }
                }
            }
        }
    }
}
