/*
 * Checks a beam-to-column joint with a welded seat plate and a contact plate, and derives a moment
 * resistance and rotational stiffness for each loading. SetSeatPlate and SetContactPlate store the
 * plate data. DoPrepare builds the beam flange component, calculates it once, and sets up the
 * contact plate component. DoDataCheck tests the weld throat against a limit. DoCalculate runs the
 * seat checks, then fills dictionaries keyed by loading index with column web, slab and
 * compression results, and DoOutput prints them. DoCalculate reads components made in DoPrepare,
 * and DoOutput indexes entries DoCalculate added, so calls must follow that order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using FW.DocumentOutputLib;
using RALDATIA.Eurocode;
using RALDATIA.Eurocode.Components;
using static RALDATIA.Eurocode.EN1993_1_1;
using static RALDATIA.Eurocode.EN1993_1_1.NationalAnnexes;
using static RALDATIA.Eurocode.EN1993_App;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.DataObj;
using RALDATIA.Library.Helper;
using RALDATIA.Library.Language;
using RALDATIA.Library.Messages;
using RALDATIA.Library.Units;

namespace App.Joints
{
    /// <summary>
    /// Combines per-loading component calculations with joint-wide seat checks. Scalar fields hold
    /// values that do not depend on the loading and are overwritten on every DoCalculate call.
    /// Every dictionary is keyed by the loading index aLc and is only ever added to, so
    /// Dictionary.Add throws ArgumentException if the same index is calculated twice on one object.
    /// </summary>
    [LanguageClass]
    internal class BeamColumnJointCheck : EurocodeJointBase
    {
        /// <summary>
        /// Contact plate data, filled only by SetContactPlate: mPlateWidth takes the rectangle's b,
        /// mPlateThickness its h, mPlateEdge its f_y and mPlateLength the aHeight argument. All
        /// stay 0 if SetContactPlate is never called.
        /// </summary>
        private CRect_Section mPlateSection;
        private double mPlateOffset;
        private double mPlateLength;
        private double mPlateThickness;
        private double mPlateWidth;
        private double mPlateEdge;
        /// <summary>
        /// The rectangle passed to SetSeatPlate; DoCalculate reads its Steelgrade when the seat
        /// plate's f_u is the lower ultimate strength.
        /// </summary>
        private CRect_Section mContactPlateSection;
        /// <summary>
        /// Weld passed to SetSeatPlate; of it only a_w is read, into mWeldThroat.
        /// </summary>
        private CWeld mWeld;

        /// <summary>
        /// Seat plate data from SetSeatPlate: the rectangle's h and b, aLength as
        /// mContactThickness, and its f_y. These feed the weld, shear and bearing checks in
        /// DoCalculate and the DE throat limit in DoDataCheck.
        /// </summary>
        private double mContactHeight;
        private double mContactWidth;
        private double mContactThickness;
        private double mContactYieldStrength;
        /// <summary>
        /// Holds the seat plate rectangle's f_u; DoCalculate compares it with the column's f_u_f_c
        /// to choose both the weld strength and the steel grade for beta_w.
        /// </summary>
        private double mWeldUltimateStrength;

        /// <summary>
        /// Throat thickness of the fillet weld of the contact plate
        /// </summary>
        private double mWeldThroat;

        /// <summary>
        /// Column web shear component per loading index, created only when JointConfig is
        /// Uninterrupted, so it can hold fewer entries than there are loadings.
        /// </summary>
        private Dictionary<int, CColumnWebInShear_Cpnt> mColumnWebShear =
            new Dictionary<int, CColumnWebInShear_Cpnt>();

        /// <summary>
        /// Column web compression component per loading index, under the same Uninterrupted-only
        /// rule as mColumnWebShear.
        /// </summary>
        private Dictionary<int, CColumnWebInCompression_Cpnt> mColumnWebCompression =
            new Dictionary<int, CColumnWebInCompression_Cpnt>();

        /// <summary>
        /// Created and calculated once in DoPrepare; its DesignResistance is shared by every
        /// loading.
        /// </summary>
        private CBeamFlangeAndWebInCompression_Cpnt mBeamFlangeCompression;
        /// <summary>
        /// Slab reinforcement component per loading index; unlike the web components it is created
        /// for every calculated loading and configuration.
        /// </summary>
        private Dictionary<int, CSlabReinforcement_Cpnt> mSlabReinforcement = new Dictionary<int, CSlabReinforcement_Cpnt>();

        /// <summary>
        /// Created in DoPrepare from column, beam and contact plate data; DoCalculate reads its
        /// F_CPC_Rd for every loading.
        /// </summary>
        private CContactPlateInCompression_Cpnt mContactPlate;

        /// <summary>
        /// Result of the throat check; null until DoDataCheck runs, and DoOutput prints the weld
        /// throat block only when it is set.
        /// </summary>
        private CCheckRes mWeldThroatCheck;

        /// <summary>
        /// Intermediate values of the seat checks. None of their inputs depends on aLc, so each
        /// DoCalculate call writes the same values and DoOutput can print them once for all
        /// loadings.
        /// </summary>
        private double mLeverArm;
        private double mLeverArmSteel;
        private double mWeldLength;
        private double mMinYieldStrength;
        private double mMinUltimateStrength;
        private double mBetaW;
        private double mWeldShearStrength;
        private double mWeldResistance;
        private double mPlateShearResistance;
        private double mBearingYieldStrength;
        private double mBearingWidth;
        private double mBearingLength;
        private double mBearingResistance;
        private double mLoadLength;
        private double mLoadLengthAddition;
        private double mWebDepth;
        private double mBucklingCoefficient;
        private double mFlangeRatio1;
        private double mFlangeRatio2;
        private double mLengthLe;
        private double mLengthLy;
        private double mCriticalForce;
        private double mSlenderness;
        private double mReductionFactor;
        private double mEffectiveLength;
        private double mWebResistance;

        /// <summary>
        /// Per-loading results keyed by aLc. The web shear and web compression dictionaries only
        /// get entries for an Uninterrupted column, which is why DoOutput tests ContainsKey before
        /// printing those rows.
        /// </summary>
        private Dictionary<int, double> mContactResistance = new Dictionary<int, double>();
        private Dictionary<int, double> mWebShearResistance = new Dictionary<int, double>();
        private Dictionary<int, double> mWebShearStiffness = new Dictionary<int, double>();
        private Dictionary<int, double> mWebCompressionResistance = new Dictionary<int, double>();
        private Dictionary<int, double> mWebCompressionStiffness = new Dictionary<int, double>();

        /// <summary>
        /// Copied from mBeamFlangeCompression on each DoCalculate call; it is the same for every
        /// loading.
        /// </summary>
        private double mBeamFlangeResistance;

        private Dictionary<int, double> mSlabResistance = new Dictionary<int, double>();
        private Dictionary<int, double> mSlabStiffness = new Dictionary<int, double>();

        /// <summary>
        /// F_CPC_Rd of mContactPlate, read again on each DoCalculate call.
        /// </summary>
        private double mContactPlateResistance;

        /// <summary>
        /// Resistance chain per loading: mCompressionResistance is the least compression component,
        /// mGoverningResistance the lesser of that and the slab force, and mMomentResistance that
        /// force times mLeverArm. Both configuration branches of DoCalculate add an entry for aLc
        /// to all five dictionaries here.
        /// </summary>
        private Dictionary<int, double> mCompressionResistance = new Dictionary<int, double>();
        private Dictionary<int, double> mGoverningResistance = new Dictionary<int, double>();
        private Dictionary<int, double> mMomentResistance = new Dictionary<int, double>();
        private Dictionary<int, double> mInitialStiffness = new Dictionary<int, double>();
        /// <summary>
        /// Initial stiffness divided by 1.5, or 0 for a single-sided joint whose column is not
        /// Uninterrupted.
        /// </summary>
        private Dictionary<int, double> mStiffness = new Dictionary<int, double>();

        /// <summary>
        /// Registers three data sections by name, each with the Calculate action. The setters later
        /// pass the same strings to Set_DataSection, so a renamed section must be renamed in both
        /// places.
        /// </summary>
        internal BeamColumnJointCheck(string aName, string aIdent, CMessages aMessages) : base(aName, aIdent, aMessages)
        {
            this.Add_DataSection("Beams Attached to Column Flange", CCalculation.EAction.Calculate);
            this.Add_DataSection("Beams Attached to Column Web", CCalculation.EAction.Calculate);
            this.Add_DataSection("Contact Plate", CCalculation.EAction.Calculate);
        }

        /// <summary>
        /// The seat plate welded to the column: b is its thickness, h its height; aLength its
        /// projection from the column face; its weld all round the plate.
        /// </summary>
        internal void SetSeatPlate(CRect_Section aSeatPlate, double aLength, CWeld aWeld)
        {
            this.mContactPlateSection = aSeatPlate;
            // The rectangle's b and h are stored unchanged as width and height. aLength becomes
            // mContactThickness, which both the bearing length in DoCalculate and the DE throat
            // limit in DoDataCheck read.
            this.mContactWidth = aSeatPlate.b;
            this.mContactHeight = aSeatPlate.h;
            this.mContactYieldStrength = aSeatPlate.f_y;
            // The seat plate's f_u is stored as the weld-side ultimate strength; DoCalculate uses
            // the lesser of it and f_u_f_c.
            this.mWeldUltimateStrength = aSeatPlate.f_u;
            this.mContactThickness = aLength;
            this.mWeld = aWeld;
            this.mWeldThroat = aWeld.a_w;
            // Both beam-attachment sections are named here; the "Contact Plate" section is named
            // only by SetContactPlate.
            this.Set_DataSection("Beams Attached to Column Flange");
            this.Set_DataSection("Beams Attached to Column Web");
        }

        /// <summary>
        /// The contact plate on the seat: b is its thickness, h its width; aHeight its height.
        /// </summary>
        internal void SetContactPlate(CRect_Section aContactPlate, double aHeight)
        {
            // The rectangle's b goes to mPlateWidth, h to mPlateThickness and f_y to mPlateEdge.
            // DoPrepare passes them to SetData_ContactPlate as thickness, length, width, edge, so
            // this must be called before DoPrepare.
            this.mPlateSection = aContactPlate;
            this.mPlateWidth = aContactPlate.b;
            this.mPlateThickness = aContactPlate.h;
            this.mPlateEdge = aContactPlate.f_y;
            // aHeight becomes mPlateLength, which also caps the first argument of the column web
            // compression component in DoCalculate.
            this.mPlateLength = aHeight;
            this.Set_DataSection("Contact Plate");
        }

        /// <summary>
        /// Get a list of all the components
        /// </summary>
        /// <returns>An array containing all the components</returns>
        protected override CComponent[] GetAllComponents()
        {
            // Gathers components in a fixed order: all web shear entries, all web compression
            // entries, the beam flange, the contact plate, then all slab entries, each dictionary
            // in its enumeration order.
            var vComponents = new List<CComponent>();

            foreach (var vEntry in this.mColumnWebShear)
            {
                vComponents.Add(vEntry.Value);
            }

            foreach (var vEntry in this.mColumnWebCompression)
            {
                vComponents.Add(vEntry.Value);
            }

            // The two single components are added as they stand, so before DoPrepare assigns them
            // the array holds null in these two places.
            vComponents.Add(this.mBeamFlangeCompression);
            vComponents.Add(this.mContactPlate);

            foreach (var vEntry in this.mSlabReinforcement)
            {
                vComponents.Add(vEntry.Value);
            }

            return vComponents.ToArray();
        }

        /// <summary>
        /// Prepare the calculation: create all components
        /// </summary>
        protected override void DoPrepare()
        {
            base.DoPrepare();

            // Every component set up below needs both sections; a missing one ends preparation
            // with a CException before any component is created.
            if (this.BeamSection == null || this.ColumnSection == null)
            {
                throw new CException(ResourceLoader.arr(1618));
            }

            { // Beam
                // The beam flange component depends on no loading, so it is built and calculated
                // once here. DoCalculate only reads its DesignResistance, so DoPrepare must run
                // before any DoCalculate call.
                this.mBeamFlangeCompression = new CBeamFlangeAndWebInCompression_Cpnt("Beam", "", this.fLog);
                this.mBeamFlangeCompression.SetData_Beam_IH(this.BeamSection, 0d);
                this.mBeamFlangeCompression.SetData_SafetyFactors(this.fGamma_M0);
                this.mBeamFlangeCompression.Calculate();
            }

            { // Contact
                // The contact plate component receives the column, stiffener flags, b_st and joint
                // configuration, the beam, and the contact plate fields set by SetContactPlate;
                // DoCalculate later reads its F_CPC_Rd.
                this.mContactPlate = new CContactPlateInCompression_Cpnt("Contact", "", this.fLog);
                this.mContactPlate.SetData_SuppMember_IH(this.ColumnSection, this.IsEncased, this.IsBottomStiff,
                                                         this.b_st, this.JointConfig);
                this.mContactPlate.SetData_Beam_IH(this.BeamSection);
                this.mContactPlate.SetData_ContactPlate(this.mPlateThickness, this.mPlateLength, this.mPlateWidth, this.mPlateEdge);
                this.mContactPlate.SetData_SafetyFactors(this.fGamma_M0);
            }
        }

        /// <summary>
        /// Apply the data check on the defined component
        /// </summary>
        protected override void DoDataCheck()
        {
            base.DoDataCheck();

            // The throat limit starts at 0.003 and can only be raised by the DE branch, never
            // lowered.
            var vMinThroat = 0.003;

            // Only the DE National Annex adds a thickness-dependent limit. vEY is the seat plate's
            // mContactThickness, and vED is the column flange or web thickness, chosen by
            // ConnectionFace.
            if (this.fNA == ENationalAnnex.DE)
            {
                var vEY = this.mContactThickness;
                var vED = this.ConnectionFace == EConnFace.Flange ? this.t_f_c : this.t_w_c;
                // Takes the root of the larger thickness times 1000, subtracts 0.5, and divides by
                // 1000. Example: a larger thickness of 0.02 gives sqrt(20) = 4.472, minus 0.5 is
                // 3.972, so vEg = 0.003972.
                double vEg = (Math.Sqrt(Math.Max(vEY, vED) * 1000d) - 0.5) / 1000d;

                // When vEg exceeds the current limit, an error message reports both values and vEg
                // becomes the limit; in the example the limit rises from 0.003 to 0.003972.
                if (vMinThroat < vEg)
                {
                    var vMsg = fMessages.AddMsg(
                        new CDataMsg(EMsgType.Error, EDataMsgOrigin.UserDataCheck, null, null,
                                     CLng.TranslateString(CLng.EDest.Language1,
                                                          "|{0}| may be too small to meet the requirements of the National Annex (EN 1993-1-8:2005 + NA:2010) |{1}|"),
                                     CUnts.GetFormattedValuePlusUnit(EUnit.Length_mm, vMinThroat),
                                     CUnts.GetFormattedValuePlusUnit(EUnit.Length_mm, vEg),
                                     CLng.TranslateString(CLng.EDest.Default, ResourceLoader.arr(1898) + this.fNA)));

                    vMinThroat = vEg;
                }
            }

            { // Weld throat thickness
                // Passes only when the throat is strictly greater than the limit, so a throat
                // exactly equal to it fails. The stored result is printed later in the Results
                // output.
                this.mWeldThroatCheck = new CCheckRes("CHK_Thickness", "", ResourceLoader.arr(14434), this.mWeldThroat > vMinThroat,
                                                      CLng.TranslateString(CLng.EDest.Language1,
                                                                           ResourceLoader.arr(63004)), "", "");

                // A failed check adds a warning message here; DoOutput prints the same check in
                // red.
                if (!this.mWeldThroatCheck.Passed)
                {
                    fMessages.AddMsg(new CDataMsg(EMsgType.Warning, EDataMsgOrigin.ProgramDataCheck, null, null,
                                                  CLng.TranslateString(CLng.EDest.Language1,
                                                                       ResourceLoader.arr(63047))));
                }
            }
        }

        /// <summary>
        /// Do the calculation of one loading
        /// </summary>
        /// <param name="aLc">Loading index to use</param>
        /// <remarks>Implementation of all formulae and components of the calculation to do for one loading.</remarks>
        protected override void DoCalculate(int aLc)
        {
            // The modulus 2.1e11 fixes the unit system for the whole method: stresses in N/m² and
            // lengths in metres. The geometry and strength fields must use these units for the
            // stiffness and buckling terms to agree.
            double vEs = 2.1e11;

            // Weld of the contact plate
            this.mWeldLength = 2d * this.mContactHeight + this.mContactWidth;
            // The weld length above counts mContactHeight twice and mContactWidth once; for
            // example, h = 0.2 and b = 0.15 give 0.55. The yield and ultimate strengths each take
            // the weaker of the seat plate and the column flange.
            this.mMinYieldStrength = Math.Min(this.mContactYieldStrength, this.f_y_f_c);
            this.mMinUltimateStrength = Math.Min(this.mWeldUltimateStrength, this.f_u_f_c);

            // The grade passed to beta_w follows whichever material has the lower f_u. It is the
            // column's when f_u_f_c is smaller, and otherwise the seat plate's, which includes the
            // case of equal strengths.
            var vSteelgrade = this.mMinUltimateStrength != this.mWeldUltimateStrength
                                  ? this.ColumnSection.Steelgrade
                                  : this.mContactPlateSection.Steelgrade;
            this.mBetaW = EN1993_1_8.beta_w(vSteelgrade, this.fNA);

            // Weld strength is fu/√3/(βw·γM2), and resistance is length·throat·strength. Example:
            // fu = 360e6, βw = 0.8 and γM2 = 1.25 give 207.8e6; with L = 0.55 and a = 0.005 the
            // resistance is about 571,600.
            this.mWeldShearStrength = this.mMinUltimateStrength / Math.Sqrt(3d) / (this.mBetaW * this.fGamma_M2);
            this.mWeldResistance = this.mWeldLength * this.mWeldThroat * this.mWeldShearStrength;

            // Shear of the contact plate
            this.mPlateShearResistance = this.mContactHeight * this.mContactWidth * this.mContactYieldStrength /
                                         Math.Sqrt(3d) / this.fGamma_M0;

            // Bearing
            this.mBearingYieldStrength = Math.Min(this.mContactYieldStrength, this.f_y_f_b);
            // Bearing width is t_w_b + 2(r_b + t_f_b), capped at the seat width. Example: 0.0071 +
            // 2(0.015 + 0.0107) = 0.0585, which is less than a 0.15 seat, so 0.0585 is used.
            this.mBearingWidth = Math.Min(this.t_w_b + 2d * (this.r_b + this.t_f_b),
                                          this.mContactWidth);
            // Bearing length is mContactThickness less mPlateWidth, clamped at zero. A contact
            // plate at least as wide as that projection gives zero bearing resistance, which then
            // becomes the minimum below.
            this.mBearingLength = Math.Max(this.mContactThickness - this.mPlateWidth, 0d);
            this.mBearingResistance = this.mBearingWidth * this.mBearingLength * this.mBearingYieldStrength / this.fGamma_M0;

            // Web under transverse load
            this.mLoadLength = Math.Max(this.mContactThickness - this.mPlateWidth, 0d);
            // The load length reuses the bearing length, and no addition is applied, so every
            // "load length plus addition" sum below is just mLoadLength.
            this.mLoadLengthAddition = 0d;
            // The lines below divide by this depth, so a positive result needs h_b greater than
            // 2·t_f_b.
            this.mWebDepth = this.h_b - 2d * this.t_f_b;
            // Buckling coefficient 2 + 6·ss/hw, capped at 6. Example: ss = 0.05 and hw = 0.3 give
            // 2 + 1 = 3; the cap applies once ss reaches two thirds of hw.
            this.mBucklingCoefficient = Math.Min(2d + 6d * (this.mLoadLength + this.mLoadLengthAddition) / this.mWebDepth, 6d);
            // The f_y_f_b factors cancel, leaving b_b / t_w_b, for example 0.15 / 0.0071 ≈ 21.1.
            // The second ratio is fixed at zero, so it drops out of both ly candidates.
            this.mFlangeRatio1 = this.f_y_f_b * this.b_b / (this.f_y_f_b * this.t_w_b);
            this.mFlangeRatio2 = 0d;

            // le is the lesser of kF·E·tw²/(2·fy·hw) and the load length. With a zero load length,
            // le is zero and ly reduces to t_f_b·sqrt(ratio/2).
            this.mLengthLe = Math.Min(this.mBucklingCoefficient * vEs * this.t_w_b * this.t_w_b / 2d /
                                      this.f_y_f_b / this.mWebDepth,
                                      this.mLoadLength + this.mLoadLengthAddition);

            // Two candidate loaded lengths, of which the smaller is kept. vLy1 grows with le
            // through the (le/t_f_b)² term, while vLy2 adds le only linearly.
            var vLy1 = this.mLengthLe + this.t_f_b *
                       Math.Sqrt(this.mFlangeRatio1 / 2d +
                                 this.mLengthLe * this.mLengthLe / this.t_f_b / this.t_f_b +
                                 this.mFlangeRatio2);
            var vLy2 = this.mLengthLe + this.t_f_b * Math.Sqrt(this.mFlangeRatio1 + this.mFlangeRatio2);
            this.mLengthLy = Math.Min(vLy1, vLy2);

            // Critical force 0.9·kF·E·tw³/hw. Example: kF = 3, tw = 0.0071 and hw = 0.3 give
            // 0.9·3·2.1e11·3.579e-7/0.3 ≈ 676,400.
            this.mCriticalForce = 0.9 * this.mBucklingCoefficient * vEs * this.t_w_b * this.t_w_b *
                                  this.t_w_b / this.mWebDepth;
            // Continuing the example: ly = 0.1 and fy = 355e6 give ly·tw·fy = 252,050, and
            // sqrt(252,050/676,400) ≈ 0.61.
            this.mSlenderness = Math.Sqrt(this.mLengthLy * this.t_w_b * this.f_y_f_b / this.mCriticalForce);
            // The factor 0.5/λ is capped at 1, so for λ up to 0.5 the whole of ly is effective. λ
            // = 0.61 gives 0.82, and with ly = 0.1 the effective length is 0.082.
            this.mReductionFactor = Math.Min(0.5 / this.mSlenderness, 1d);
            this.mEffectiveLength = this.mReductionFactor * this.mLengthLy;
            // Uses γM1, not the γM0 of the shear and bearing checks. Example:
            // 0.6·355e6·0.082·0.0071 with γM1 = 1.0 is about 124,000.
            this.mWebResistance = 0.6 * this.f_y_f_b * this.mEffectiveLength * this.t_w_b /
                                  this.fGamma_M1;

            // The seat resistance is the least of the four checks. It is stored per loading, but
            // none of its inputs depends on aLc, so every entry holds the same value.
            this.mContactResistance.Add(aLc, CMathHelper.MinValue(this.mWeldResistance, this.mPlateShearResistance,
                                                                  this.mBearingResistance, this.mWebResistance));

            // Lever arms
            this.mLeverArm = this.h_b - 0.5 * this.t_f_b + this.SlabDepth + this.SlabHaunchHeight -
                             this.a_cs;
            // mLeverArm is h_b less half t_f_b, plus SlabDepth and SlabHaunchHeight, less a_cs;
            // mLeverArmSteel leaves out SlabDepth and a_cs. Both go to the web shear component,
            // but only mLeverArm scales the moment and stiffness.
            this.mLeverArmSteel = this.h_b - 0.5 * this.t_f_b + this.SlabHaunchHeight;

            // Only an Uninterrupted column gets web shear and web compression components; for any
            // other configuration these dictionaries get no entry for aLc.
            if (this.JointConfig == EJointConfig2.Uninterrupted)
            {
                // Each component is stored before it is configured and calculated. If Calculate
                // throws, the component dictionary already holds it while the resistance
                // dictionaries do not.
                var vCWS = new CColumnWebInShear_Cpnt("Column Web", "", this.fLog);
                this.mColumnWebShear.Add(aLc, vCWS);

                // Beta and N_j_c2_Ed are read for this loading, so unlike the seat checks these
                // results differ by aLc.
                vCWS.SetData_General(this.Beta(aLc), this.mLeverArm, this.mLeverArmSteel, this.N_j_c2_Ed(aLc), true, true, false, true);
                vCWS.SetData_Column_IH(this.ColumnSection, this.IsTopOfColumn, this.IsEncased, this.f_ck_c,
                                       this.E_cm_c, vEs);
                vCWS.SetData_Stiffener(this.IsBottomStiff, this.IsTopStiff, this.IsDiagStiff,
                                       this.t_st, this.b_st, this.e_st, this.f_y_st,
                                       this.d_st, this.a_w_st);
                vCWS.SetData_WebPlates(this.IsLeftWebPlate, this.IsRightWebPlate, this.t_wp,
                                       this.a_w_wp, this.WebPlateStyle);
                vCWS.SetData_SafetyFactors(this.fGamma_M0, this.fGamma_M2, this.fGamma_c);
                vCWS.Calculate();

                // Resistance and KFactor are kept per loading for the minimum and stiffness sum
                // below and for the output table.
                this.mWebShearResistance.Add(aLc, vCWS.F_CWS_Rd_final);
                this.mWebShearStiffness.Add(aLc, vCWS.KFactor);

                var vCWC = new CColumnWebInCompression_Cpnt("Column Web", "", this.fLog);
                this.mColumnWebCompression.Add(aLc, vCWC);

                // The first argument is t_f_b + mPlateWidth, capped at the contact plate height
                // mPlateLength.
                vCWC.SetData_General(Math.Min(this.t_f_b + this.mPlateWidth, this.mPlateLength), this.Beta(aLc),
                                     true, false, false);
                vCWC.SetData_Beam_IH(this.BeamSection);
                vCWC.SetData_Column_IH(this.ColumnSection, false, double.NaN, this.IsEncased, this.f_ck_c,
                                       this.E_cm_c);
                vCWC.SetData_Stiffener(this.IsBottomStiff, this.t_st, this.b_st, this.e_st,
                                       this.f_y_st, this.a_w_st, double.NaN, double.NaN);
                vCWC.SetData_WebPlates(this.IsLeftWebPlate, this.IsRightWebPlate, this.t_wp,
                                       this.a_w_wp, this.WebPlateStyle);
                vCWC.SetData_SafetyFactors(this.fGamma_M0, this.fGamma_M1, this.fGamma_c, double.NaN);
                // The compressive stresses of this loading are set just before Calculate.
                vCWC.SetLoading(this.sigma_com_a_Ed(aLc), this.sigma_com_c_Ed(aLc));
                vCWC.Calculate();

                this.mWebCompressionResistance.Add(aLc, vCWC.F_CWC_Rd_final);
                this.mWebCompressionStiffness.Add(aLc, vCWC.InitialStiffness);
            }

            // Reading this needs mBeamFlangeCompression from DoPrepare; the value is the same for
            // every loading.
            this.mBeamFlangeResistance = this.mBeamFlangeCompression.DesignResistance;

            // The slab component is built for every loading and configuration, so each loading
            // that reaches the end of this block has slab resistance and stiffness entries.
            var vSRT = new CSlabReinforcement_Cpnt("Slab", "", this.fLog);
            this.mSlabReinforcement.Add(aLc, vSRT);
            vSRT.SetData_General(this.Beta(aLc), this.IsDoubleSided, this.JointConfig, this.M_Ed(aLc), this.M_Ed_other(aLc), false);
            vSRT.SetData_SupportingMember(this.ColumnSection);
            vSRT.SetData_Beam(this.BeamSection);
            // Passes two depths, h_b/2 and h_b − t_f_b/2, each plus the slab section's h less
            // a_cs. Example: h_b = 0.3, t_f_b = 0.0107, h = 0.12 and a_cs = 0.03 give 0.24 and
            // 0.38465.
            vSRT.SetData_Slab(this.SlabSection, double.NaN,
                              this.h_b / 2d + this.SlabSection.h - this.a_cs,
                              this.h_b - this.t_f_b / 2d + this.SlabSection.h - this.a_cs);
            vSRT.SetData_SafetyFactors(this.fGamma_c, this.fGamma_s);
            vSRT.Calculate();

            this.mSlabResistance.Add(aLc, vSRT.F_SRT_Rd);
            this.mSlabStiffness.Add(aLc, vSRT.k_13);
            // Read on every loading, although the component and its data do not change between
            // loadings.
            this.mContactPlateResistance = this.mContactPlate.F_CPC_Rd;

            if (this.JointConfig == EJointConfig2.Uninterrupted)
            {
                // Web shear contributes only when HasWebPanelShear is true for this case. Otherwise positive
                // infinity removes it from the minimum, so it can never govern.
                this.mCompressionResistance.Add(aLc, CMathHelper.MinValue(
                    this.HasWebPanelShear(aLc) ? this.mWebShearResistance[aLc] : double.PositiveInfinity,
                    this.mWebCompressionResistance[aLc], this.mBeamFlangeResistance, this.mContactPlateResistance));

                // The smaller of the slab force and the compression force governs. Example: slab
                // 400,000 and compression 350,000 give 350,000, and with mLeverArm = 0.4 the
                // moment is 140,000.
                this.mGoverningResistance.Add(aLc, CMathHelper.MinValue(this.mSlabResistance[aLc], this.mCompressionResistance[aLc]));

                this.mMomentResistance.Add(aLc, this.mGoverningResistance[aLc] * this.mLeverArm);

                // The initial stiffness is E*z² divided by the sum of the component flexibilities
                // 1/k. The web-shear flexibility is counted only when HasWebPanelShear is true, which mirrors
                // the resistance. A zero stiffness from any component makes the result zero.
                this.mInitialStiffness.Add(aLc, vEs * this.mLeverArm * this.mLeverArm /
                                                ((this.HasWebPanelShear(aLc) ? 1d / this.mWebShearStiffness[aLc] : 0d) +
                                                 1d / this.mWebCompressionStiffness[aLc] + 1d / this.mSlabStiffness[aLc]));

                // Worked stiffness: E = 2.1e11, z = 0.4, and stiffnesses 0.005, 0.01 and 0.02 give
                // flexibilities 200 + 100 + 50 = 350, so S_j,ini = 2.1e11·0.16/350 = 9.6e7.
                // Dividing by 1.5 gives 6.4e7.
                var vEta = 1.5;
                this.mStiffness.Add(aLc, this.mInitialStiffness[aLc] / vEta);
            }
            else
            {
                // With no web components for this configuration, only the beam flange and the
                // contact plate bound the compression force.
                this.mCompressionResistance.Add(aLc, CMathHelper.MinValue(this.mBeamFlangeResistance, this.mContactPlateResistance));

                this.mGoverningResistance.Add(aLc, CMathHelper.MinValue(this.mSlabResistance[aLc], this.mCompressionResistance[aLc]));

                // Only a double-sided joint gets a moment capacity here, with the slab alone setting
                // its stiffness. Single-sided joints record zeros so that every per-case dictionary
                // still holds an entry for aLc.
                if (this.IsDoubleSided)
                {
                    this.mMomentResistance.Add(aLc, this.mGoverningResistance[aLc] * this.mLeverArm);

                    // With only the slab flexibility in the sum, E·z²/(1/k_13) equals E·z²·k_13.
                    // k_13 is read from the component itself, the same value already stored in
                    // mSlabStiffness.
                    this.mInitialStiffness.Add(aLc, vEs * this.mLeverArm * this.mLeverArm /
                                                    (1d / this.mSlabReinforcement[aLc].k_13));

                    var vEta = 1.5;
                    this.mStiffness.Add(aLc, this.mInitialStiffness[aLc] / vEta);
                }
                else
                {
                    this.mMomentResistance.Add(aLc, 0d);
                    this.mInitialStiffness.Add(aLc, 0d);
                    this.mStiffness.Add(aLc, 0d);
                }
            }

            // Hands this loading's initial stiffness to the base class with NaN as the second
            // value; both branches above ensure the entry exists.
            this.Set_S_j_ini(aLc, this.mInitialStiffness[aLc], double.NaN);

            // Collects this loading's main results; it is added to MainResults under aLc at the
            // end, so MainResults must not already hold that key.
            var vRas = new CCalcRess(fLog, fMessages);
            vRas.SetActGroup(ResourceLoader.arr(2115));

            // Moment and stiffness results are reported only for final-state loadings. Both
            // branches above add all three entries, so those ContainsKey tests hold; the stiffness
            // class is added only when stiffnessClassesByLoad holds aLc.
            if (this.Lcs[aLc].IsFinalState)
            {
                if (this.mMomentResistance.ContainsKey(aLc))
                {
                    vRas.AddResult(new CDoubleRes(ResourceLoader.arr(2124), ResourceLoader.arr(29938), this.mMomentResistance[aLc],
                                                  CUnts.GetUnit(EUnit.Moment_kNm), "", "", ""));
                }

                if (this.mStiffness.ContainsKey(aLc))
                {
                    vRas.AddResult(new CDoubleRes(ResourceLoader.arr(2206), ResourceLoader.arr(2235), this.mStiffness[aLc],
                                                  CUnts.GetUnit(EUnit.RotStiffness_kNm_rad), "", "", ""));
                }

                if (this.mInitialStiffness.ContainsKey(aLc))
                {
                    vRas.AddResult(new CDoubleRes(ResourceLoader.arr(2272), ResourceLoader.arr(2309), this.mInitialStiffness[aLc],
                                                  CUnts.GetUnit(EUnit.RotStiffness_kNm_rad), "", "", ""));
                }

                if (this.stiffnessClassesByLoad.ContainsKey(aLc))
                {
                    var vRes = new CEnumRes(ResourceLoader.arr(2354),
                                            CLng.TranslateString(CLng.EDest.Default, ResourceLoader.arr(60726)),
                                            this.stiffnessClassesByLoad[aLc], "", "", "");
                    vRas.AddResult(vRes);
                }
            }

            // The seat resistance is reported for every loading, final or not; its entry was added
            // earlier in this same call.
            if (this.mContactResistance.ContainsKey(aLc))
            {
                vRas.AddResult(new CDoubleRes(ResourceLoader.arr(14911), ResourceLoader.arr(2794), this.mContactResistance[aLc],
                                              CUnts.GetUnit(EUnit.Force_kN), "", "", ""));
            }

            this.MainResults.Add(aLc, vRas);
        }

        /// <summary>
        /// Create the full output
        /// </summary>
        /// <param name="aOutput">Output object to use</param>
        /// <param name="aOutputSection">Section of the output to create</param>
        protected override void DoOutput(IDocumentOutput aOutput, EOutputSection aOutputSection)
        {
            // Tab stops are set once, before the output section is chosen.
            aOutput.SetTabs(OutputHelper.Tabs_100_115_120);

            // Design prints the base design data, then the seat plate and weld inputs, then the
            // contact plate component's own design output, which needs mContactPlate from
            // DoPrepare.
            if (aOutputSection == EOutputSection.Design)
            {
                base.DoOutput(aOutput, aOutputSection);

                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Language1, ResourceLoader.arr(59491)));

                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(63082), this.mContactHeight,
                                                       CUnts.GetUnit(EUnit.Length_mm), ResourceLoader.arr(59544), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(63111), this.mContactWidth,
                                                       CUnts.GetUnit(EUnit.Length_mm), ResourceLoader.arr(59638), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(63140), this.mContactThickness,
                                                       CUnts.GetUnit(EUnit.Length_mm), ResourceLoader.arr(59728), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(63169), this.mContactYieldStrength,
                                                       CUnts.GetUnit(EUnit.Stress_N_mm2), ResourceLoader.arr(59834), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(63202), this.mWeldUltimateStrength,
                                                       CUnts.GetUnit(EUnit.Stress_N_mm2), ResourceLoader.arr(59960), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(63235), this.mWeldThroat,
                                                       CUnts.GetUnit(EUnit.Length_mm), ResourceLoader.arr(60098), ""));

                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Language1, ResourceLoader.arr(60222)));

                this.mContactPlate.Output(aOutput, EOutputSection.Design);
            }
            else if (aOutputSection == EOutputSection.Internal)
            {
                // Internal output is left entirely to the base class.
                base.DoOutput(aOutput, aOutputSection);
            }
            else if (aOutputSection == EOutputSection.Results)
            {
                // Weld throat thickness
                if (this.mWeldThroatCheck != null)
                {
                    // Printed only after DoDataCheck has created mWeldThroatCheck; the check line
                    // below is coloured by its Passed flag.
                    aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Language1, ResourceLoader.arr(16948)));

                    aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17498), this.mWeldThroat,
                                                           CUnts.GetUnit(EUnit.Length_mm), ResourceLoader.arr(33685), ""));
                    aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(63140), this.mContactThickness,
                                                           CUnts.GetUnit(EUnit.Length_mm), ResourceLoader.arr(59728), ""));
                    aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17532), this.mBetaW,
                                                           CUnts.GetUnit(EUnit.Ratio), ResourceLoader.arr(61094), ""));
                    aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(63169), this.mContactYieldStrength,
                                                           CUnts.GetUnit(EUnit.Stress_N_mm2), ResourceLoader.arr(59834), ""));
                    aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17610), this.f_u_f_b,
                                                           CUnts.GetUnit(EUnit.Stress_N_mm2), ResourceLoader.arr(63268), ""));

                    aOutput.AddText(this.mWeldThroatCheck.ToLongString(CLng.EDest.Language1))
                           .SetColor(this.mWeldThroatCheck.Passed ? Color.Green : Color.Red)
                           .SetDistanceAfter(4d);
                }

                // Per-loading component details appear only when a final loading is positive, and
                // then only for final-state loadings. IncHeadingLevel and DecHeadingLevel are
                // paired inside this block.
                if (this.AnyFinalLoadPositive)
                {
                    aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Language1, ResourceLoader.arr(3616)));

                    aOutput.IncHeadingLevel();

                    // Enumerates the stored components rather than Lcs, so a column that is not
                    // Uninterrupted prints no web sections. Headings show the index plus one
                    // beside the loading's name.
                    foreach (var vEntry in this.mColumnWebShear)
                    {
                        if (this.Lcs[vEntry.Key].IsFinalState)
                        {
                            aOutput.AddHeading(
                                CLng.TranslateString(CLng.EDest.Language1, ResourceLoader.arr(3319)) + ResourceLoader.arr(3220) +
                                (vEntry.Key + 1) + ResourceLoader.arr(3233) + this.Lcs[vEntry.Key].Name);
                            this.mColumnWebShear[vEntry.Key].Output(aOutput, EOutputSection.Results);
                        }
                    }

                    foreach (var vEntry in this.mColumnWebCompression)
                    {
                        if (this.Lcs[vEntry.Key].IsFinalState)
                        {
                            aOutput.AddHeading(
                                CLng.TranslateString(CLng.EDest.Language1, ResourceLoader.arr(3368)) + ResourceLoader.arr(3220) +
                                (vEntry.Key + 1) + ResourceLoader.arr(3233) + this.Lcs[vEntry.Key].Name);
                            this.mColumnWebCompression[vEntry.Key].Output(aOutput, EOutputSection.Results);
                        }
                    }

                    // The single beam flange component is printed once for all loadings.
                    aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Language1, ResourceLoader.arr(3094)));
                    this.mBeamFlangeCompression.Output(aOutput, EOutputSection.Results);

                    foreach (var vEntry in this.mSlabReinforcement)
                    {
                        if (this.Lcs[vEntry.Key].IsFinalState)
                        {
                            aOutput.AddHeading(
                                CLng.TranslateString(CLng.EDest.Language1, ResourceLoader.arr(3169)) + ResourceLoader.arr(3220) +
                                (vEntry.Key + 1) + ResourceLoader.arr(3233) + this.Lcs[vEntry.Key].Name);
                            this.mSlabReinforcement[vEntry.Key].Output(aOutput, EOutputSection.Results);
                        }
                    }

                    aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Language1, ResourceLoader.arr(43262)));
                    this.mContactPlate.Output(aOutput, EOutputSection.Results);

                    aOutput.DecHeadingLevel();
                }

                // Construction-stage loadings get only a fixed text; the tables below are built
                // for final-state loadings.
                if (this.HasPositiveLoad)
                {
                    aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Language1, ResourceLoader.arr(3238)));
                    aOutput.IncHeadingLevel();

                    if (this.AnyConstructionLoadPositive)
                    {
                        aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Language1, ResourceLoader.arr(3482)));
                        aOutput.AddText(CLng.TranslateString(CLng.EDest.Language1, ResourceLoader.arr(30034)));
                    }

                    if (this.AnyFinalLoadPositive)
                    {
                        // Iterates Lcs rather than the result dictionaries, so every final-state
                        // loading in Lcs must have been calculated, or the unguarded indexers
                        // below throw KeyNotFoundException.
                        foreach (var vLc in this.Lcs.Keys)
                        {
                            if (this.Lcs[vLc].IsFinalState)
                            {
                                aOutput.AddHeading(ResourceLoader.arr(3694) + (vLc + 1) + ResourceLoader.arr(3233) +
                                                   this.Lcs[vLc].Name);

                                // Each table lists the compression components, their minimum, the
                                // slab and governing force with the lever arm, then moment and
                                // stiffness pairs.
                                var vTa31 = aOutput.AddTable(6, CLng.TranslateString(CLng.EDest.Language1,
                                                                                     ResourceLoader.arr(3533)));
                                vTa31.SetWrapTypes(new[]
                                                   {
                                                       WrapType.AlwaysWrap, WrapType.AlwaysWrap, WrapType.AlwaysWrap,
                                                       WrapType.NoWrap, WrapType.AlwaysWrap
                                                   });

                                // The web rows are printed only for cases that have web entries,
                                // which exist only for a case calculated with an uninterrupted
                                // column.
                                if (this.mWebShearResistance.ContainsKey(vLc))
                                vTa31.AddRow(ResourceLoader.arr(3701),
                                             CLng.TranslateString(CLng.EDest.Language1, ResourceLoader.arr(3319)),
                                             ResourceLoader.arr(3724),
                                             CUnts.GetFormattedValuePlusUnit(EUnit.Force_kN, this.mWebShearResistance[vLc]),
                                             ResourceLoader.arr(3761),
                                             CUnts.GetFormattedValuePlusUnit(EUnit.Length_mm, this.mWebShearStiffness[vLc]));

                                if (this.mWebCompressionResistance.ContainsKey(vLc))
                                vTa31.AddRow("",
                                             CLng.TranslateString(CLng.EDest.Language1, ResourceLoader.arr(3368)),
                                             ResourceLoader.arr(3788),
                                             CUnts.GetFormattedValuePlusUnit(EUnit.Force_kN, this.mWebCompressionResistance[vLc]),
                                             ResourceLoader.arr(3825),
                                             CUnts.GetFormattedValuePlusUnit(EUnit.Length_mm, this.mWebCompressionStiffness[vLc]));

                                // When no web shear row exists, this row opens the group and
                                // carries the label the web shear row would otherwise hold.
                                vTa31.AddRow(this.mWebShearResistance.ContainsKey(vLc) ? "" : ResourceLoader.arr(3701),
                                             CLng.TranslateString(CLng.EDest.Language1, ResourceLoader.arr(3852)),
                                             ResourceLoader.arr(3915),
                                             CUnts.GetFormattedValuePlusUnit(EUnit.Force_kN, this.mBeamFlangeResistance),
                                             ResourceLoader.arr(3952),
                                             CUnts.GetFormattedValuePlusUnit(EUnit.Length_mm, this.mBeamFlangeCompression.StiffnessCoefficient));

                                // The contact plate is printed with infinite stiffness, matching
                                // its absence from the flexibility sum in DoCalculate.
                                vTa31.AddRow("",
                                             CLng.TranslateString(CLng.EDest.Language1, ResourceLoader.arr(43262)),
                                             ResourceLoader.arr(30087),
                                             CUnts.GetFormattedValuePlusUnit(EUnit.Force_kN, this.mContactPlateResistance),
                                             ResourceLoader.arr(43351),
                                             CUnts.GetFormattedValuePlusUnit(EUnit.Length_mm, double.PositiveInfinity));

                                // This minimum counts web shear only where HasWebPanelShear held
                                // for the loading in DoCalculate.
                                vTa31.AddRow("",
                                             CLng.TranslateString(CLng.EDest.Language1, ResourceLoader.arr(3979)),
                                             ResourceLoader.arr(4038),
                                             CUnts.GetFormattedValuePlusUnit(EUnit.Force_kN, this.mCompressionResistance[vLc]));

                                vTa31.AddRow();

                                vTa31.AddRow(ResourceLoader.arr(4294),
                                             CLng.TranslateString(CLng.EDest.Language1, ResourceLoader.arr(3169)),
                                             ResourceLoader.arr(4080),
                                             CUnts.GetFormattedValuePlusUnit(EUnit.Force_kN, this.mSlabResistance[vLc]),
                                             ResourceLoader.arr(4117),
                                             CUnts.GetFormattedValuePlusUnit(EUnit.Length_mm, this.mSlabStiffness[vLc]));

                                vTa31.AddRow("",
                                             CLng.TranslateString(CLng.EDest.Language1, ResourceLoader.arr(4146)),
                                             ResourceLoader.arr(4499),
                                             CUnts.GetFormattedValuePlusUnit(EUnit.Force_kN, this.mGoverningResistance[vLc]));

                                vTa31.AddRow("",
                                             CLng.TranslateString(CLng.EDest.Language1, ResourceLoader.arr(4234)),
                                             ResourceLoader.arr(4532),
                                             CUnts.GetFormattedValuePlusUnit(EUnit.Length_mm, this.mLeverArm));

                                vTa31.AddRow();

                                // Moment resistance is shown beside the initial stiffness, and the
                                // next row pairs two thirds of the moment with mStiffness.
                                // Example: 140,000 gives about 93,333, beside 6.4e7.
                                vTa31.AddRow("", "", ResourceLoader.arr(3665),
                                             CUnts.GetFormattedValuePlusUnit(EUnit.Moment_kNm, this.mMomentResistance[vLc]),
                                             ResourceLoader.arr(4535),
                                             CUnts.GetFormattedValuePlusUnit(EUnit.RotStiffness_kNm_rad, this.mInitialStiffness[vLc]));

                                vTa31.AddRow("", "", ResourceLoader.arr(4570),
                                             CUnts.GetFormattedValuePlusUnit(EUnit.Moment_kNm,
                                                                             (2d / 3d) * this.mMomentResistance[vLc]),
                                             ResourceLoader.arr(4603),
                                             CUnts.GetFormattedValuePlusUnit(EUnit.RotStiffness_kNm_rad, this.mStiffness[vLc]));
                            }
                        }
                    }

                    aOutput.DecHeadingLevel();
                }

                // Negative loadings get a heading and a fixed text only.
                if (this.HasNegativeLoad)
                {
                    aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Language1, ResourceLoader.arr(4630)));
                    aOutput.AddText(CLng.TranslateString(CLng.EDest.Language1, ResourceLoader.arr(30221)));
                }

                // The seat checks follow unconditionally from the scalar fields, which hold the
                // same values after any DoCalculate call and are all zero before one.
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Language1, ResourceLoader.arr(5586)));
                aOutput.IncHeadingLevel();

                // Weld
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Language1, ResourceLoader.arr(60285)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(48959), this.mWeldLength,
                                                       CUnts.GetUnit(EUnit.Length_mm), ResourceLoader.arr(60815), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(4920), this.mMinYieldStrength,
                                                       CUnts.GetUnit(EUnit.Stress_N_mm2), ResourceLoader.arr(60874), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(4990), this.mMinUltimateStrength,
                                                       CUnts.GetUnit(EUnit.Stress_N_mm2), ResourceLoader.arr(60978), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17532), this.mBetaW,
                                                       CUnts.GetUnit(EUnit.Ratio), ResourceLoader.arr(61094),
                                                       ResourceLoader.arr(63353)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(63370), this.mWeldShearStrength,
                                                       CUnts.GetUnit(EUnit.Stress_N_mm2), ResourceLoader.arr(61145),
                                                       ResourceLoader.arr(63401)));
                // Each check ends in a bold resistance line; the four resistances also feed the
                // summary table below.
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(63436), this.mWeldResistance,
                                                       CUnts.GetUnit(EUnit.Force_kN), ResourceLoader.arr(61271),
                                                       ResourceLoader.arr(63467))).SetBold(true);

                // Plate in shear
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Language1, ResourceLoader.arr(61330)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15019), this.mContactHeight,
                                                       CUnts.GetUnit(EUnit.Length_mm), ResourceLoader.arr(59544), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(15022), this.mContactWidth,
                                                       CUnts.GetUnit(EUnit.Length_mm), ResourceLoader.arr(59638), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(4920), this.mContactYieldStrength,
                                                       CUnts.GetUnit(EUnit.Stress_N_mm2), ResourceLoader.arr(61472), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(63502), this.mPlateShearResistance,
                                                       CUnts.GetUnit(EUnit.Force_kN), ResourceLoader.arr(61271),
                                                       ResourceLoader.arr(18977))).SetBold(true);

                // Bearing
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Language1, ResourceLoader.arr(61558)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(63111), this.mContactWidth,
                                                       CUnts.GetUnit(EUnit.Length_mm), ResourceLoader.arr(59638), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(63140), this.mContactThickness,
                                                       CUnts.GetUnit(EUnit.Length_mm), ResourceLoader.arr(59728), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(4920), this.mBearingYieldStrength,
                                                       CUnts.GetUnit(EUnit.Stress_N_mm2), ResourceLoader.arr(61472), ""));
                // Bearing width and length are printed as derived, after the cap and the zero
                // clamp applied in DoCalculate.
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30667), this.mBearingWidth,
                                                       CUnts.GetUnit(EUnit.Length_mm), ResourceLoader.arr(61672), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(63533), this.mBearingLength,
                                                       CUnts.GetUnit(EUnit.Length_mm), ResourceLoader.arr(61770), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(63564), this.mBearingResistance,
                                                       CUnts.GetUnit(EUnit.Force_kN), ResourceLoader.arr(61271), "")).SetBold(true);

                // Web under transverse load
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Language1, ResourceLoader.arr(61872)));
                // Prints every intermediate of the transverse-load check in calculation order,
                // including the zero addition and the zero second flange ratio.
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30741), this.mLoadLength,
                                                       CUnts.GetUnit(EUnit.Length_mm), ResourceLoader.arr(61978), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(63595), this.mLoadLengthAddition,
                                                       CUnts.GetUnit(EUnit.Length_mm), ResourceLoader.arr(62068),
                                                       ResourceLoader.arr(63598)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(44016), this.mWebDepth,
                                                       CUnts.GetUnit(EUnit.Length_mm), ResourceLoader.arr(62194),
                                                       ResourceLoader.arr(63598)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30809), this.mBucklingCoefficient,
                                                       CUnts.GetUnit(EUnit.Ratio), ResourceLoader.arr(62290),
                                                       ResourceLoader.arr(63598)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30875), this.mFlangeRatio1,
                                                       CUnts.GetUnit(EUnit.Length_mm), ResourceLoader.arr(62367),
                                                       ResourceLoader.arr(30902)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30953), this.mFlangeRatio2,
                                                       CUnts.GetUnit(EUnit.Length_mm), ResourceLoader.arr(62443),
                                                       ResourceLoader.arr(30902)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(31031), this.mLengthLe,
                                                       CUnts.GetUnit(EUnit.Length_mm), ResourceLoader.arr(62519),
                                                       ResourceLoader.arr(31058)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(31111), this.mLengthLy,
                                                       CUnts.GetUnit(EUnit.Length_mm), ResourceLoader.arr(62595),
                                                       ResourceLoader.arr(31138)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(31281), this.mSlenderness,
                                                       CUnts.GetUnit(EUnit.Ratio), ResourceLoader.arr(62671),
                                                       ResourceLoader.arr(31230)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(31377), this.mReductionFactor,
                                                       CUnts.GetUnit(EUnit.Ratio), ResourceLoader.arr(62767),
                                                       ResourceLoader.arr(31422)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(31473), this.mEffectiveLength,
                                                       CUnts.GetUnit(EUnit.Length_mm), ResourceLoader.arr(62851),
                                                       ResourceLoader.arr(31504)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(63639), this.mWebResistance,
                                                       CUnts.GetUnit(EUnit.Force_kN), ResourceLoader.arr(61271),
                                                       ResourceLoader.arr(63670))).SetBold(true);

                // Closes the heading level opened for the seat checks before the summary heading.
                aOutput.DecHeadingLevel();

                // Summary
                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Language1, ResourceLoader.arr(17997)));
                // Reads the entry for the first key of Lcs. Any calculated loading gives the same
                // value, because the seat resistance does not depend on aLc.
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(2794), this.mContactResistance[this.Lcs.Keys[0]],
                                                       CUnts.GetUnit(EUnit.Force_kN), ResourceLoader.arr(5705), "")).SetBold(true);

                // Three-column summary of the four seat checks, followed by their minimum.
                var vTa32 = aOutput.AddTable(3, CLng.TranslateString(CLng.EDest.Language1, ResourceLoader.arr(20264)));
                vTa32.AddRow(CLng.TranslateString(CLng.EDest.Language1, ResourceLoader.arr(60285)), ResourceLoader.arr(31733),
                             CUnts.GetFormattedValuePlusUnit(EUnit.Force_kN, this.mWeldResistance));
                vTa32.AddRow(CLng.TranslateString(CLng.EDest.Language1, ResourceLoader.arr(61330)), ResourceLoader.arr(31766),
                             CUnts.GetFormattedValuePlusUnit(EUnit.Force_kN, this.mPlateShearResistance));
                vTa32.AddRow(CLng.TranslateString(CLng.EDest.Language1, ResourceLoader.arr(60445)), ResourceLoader.arr(31799),
                             CUnts.GetFormattedValuePlusUnit(EUnit.Force_kN, this.mBearingResistance));
                vTa32.AddRow(CLng.TranslateString(CLng.EDest.Language1, ResourceLoader.arr(60631)), ResourceLoader.arr(31832),
                             CUnts.GetFormattedValuePlusUnit(EUnit.Force_kN, this.mWebResistance));
                vTa32.AddRow();
                // The minimum row takes loading 0 if it was calculated, or loading 1 otherwise; if
                // neither index is in mContactResistance, the indexer throws KeyNotFoundException.
                vTa32.AddRow(CLng.TranslateString(CLng.EDest.Language1, ResourceLoader.arr(5779)), ResourceLoader.arr(2794),
                             CUnts.GetFormattedValuePlusUnit(EUnit.Force_kN,
                                                             this.mContactResistance.ContainsKey(0)
                                                                 ? this.mContactResistance[0]
                                                                 : this.mContactResistance[1]));

                aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Language1, ResourceLoader.arr(18138)));
                aOutput.AddText(CLng.TranslateString(CLng.EDest.Language1, ResourceLoader.arr(30221)));

                // The base class's result output is appended after the joint-specific sections.
                base.DoOutput(aOutput, EOutputSection.Results);
            }
        }
    }
}
