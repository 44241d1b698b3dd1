/*
 * Computes the design vertical shear resistance of a bolted plate joint for each load case. The
 * result is the smallest of four checks: bolt shear, bolt bearing on the plate, block tearing of
 * the plate and shear of the beam web. Callers first fill the plate, bolt and weld inputs through
 * SetSectionData, SetBoltData and SetWeldData, and each of these also marks one or two of the data
 * sections registered by the constructor. DoCalculate reads those fields together with inherited
 * values such as Beam_Section, f_y_w_b, gamma_M0 and gamma_M2, stores the governing value per load
 * case in F_min_Rd and fills MainResults. DoOutput then prints the inputs, the intermediate values
 * left in the fields by the latest DoCalculate call, and a summary table.
 */
using System;
using System.Collections.Generic;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Helper;
using RALDATIA.Library.Language;
using RALDATIA.Library.Messages;
using RALDATIA.Library.Units;
using RALDATIA.Eurocode;
using RALDATIA.Eurocode.Components;
using static RALDATIA.Eurocode.EN1993_App;
using RALDATIA.Eurocode.JointCalc;
using FW.DocumentOutputLib;

namespace App.Joints
{
	/// <summary>
	/// class for COP Calculation
	/// </summary>
	[LanguageClass()]
	class FrameBoltedJoint : CCalc_FrameJoint
	{
		#region Fields - Gedit
		/// <summary>
		/// Inputs copied in by the three Set…Data methods; DoCalculate and DoOutput read these
		/// fields directly, so the setters have to run before either of them.
		/// </summary>
		double b_p;
		double h_p;
		double t_p;
		double f_y;
		double f_u;
		CBoltPattern Bolt_Pattern;
		double e1;
		double e2;
		/// <summary>
		/// n_ColBolts takes CBoltPattern.n1 and n_ColBoltRows takes n2; their product is the bolt
		/// count that scales the per-bolt shear and bearing values.
		/// </summary>
		int n_ColBolts;
		int n_ColBoltRows;
		double p1;
		double p2;
		double d_0;
		double t_f;
		double f_ub;
		double A_s;
		double A_b;
		CWeld Weld;
		double e1_st;
		double e2_st;
		bool bIncorporatedPlate;
		CCalc_Joint.EMemberConfig MemberConfig;
		#endregion
		#region Fields - Calculated

		/// <summary>
		/// Governing resistance per load case, keyed by the aLc passed to DoCalculate; every other
		/// calculated field holds only the values of the most recent DoCalculate call.
		/// </summary>
		Dictionary<int, double> F_min_Rd = new Dictionary<int, double>();
		/// <summary>
		/// One-based position of the governing check in the order bolt shear, bearing, shear block,
		/// web shear; DoOutput's switch maps it to a label.
		/// </summary>
		int SelectedResistance_i;
		/// <summary>
		/// F_v_Rd and F_b_Rd are per-bolt values, while F__v_Rds_Rd and F__v_Rdb_Rd are those
		/// values multiplied by the bolt count.
		/// </summary>
		double F__v_Rds_Rd;
		double F_v_Rd;
		CCalcRess F_v_Rd_Calcress;
		double F__v_Rdb_Rd;
		double F_b_Rd;
		CCalcRess F_b_Rd_Calcress;
		/// <summary>
		/// V_eff_Rd1 is the one-sided block and V_eff_Rd2 the symmetric two-column block; V_eff_Rd2
		/// stays positive infinity with one column, so V_eff_Rd then equals V_eff_Rd1.
		/// </summary>
		double V_eff_Rd1;
		double V_eff_Rd2;
		double V_eff_Rd;
		/// <summary>
		/// Net tension and net shear areas of the one-sided block, printed in mm², with _sym
		/// counterparts for the symmetric block.
		/// </summary>
		double A_nt;
		double A_nv;
		double A_nt_sym;
		double A_nv_sym;
		double F_vwp_Rd;
		double A_v;

		#endregion

		#region Constructor(s)

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="aSectionHeader">Section Header</param>
		/// <param name="aNodeKey">Node Key</param>
		/// <param name="aMessages">Messages</param>
		internal FrameBoltedJoint(string aSectionHeader, string aNodeKey, CMessages aMessages) : base(aSectionHeader, aNodeKey, aMessages)
		{
			// additional data sections
			this.Add_DataSection(ResourceLoader.arr(63749), EAction.ENone);
			// Together with the section added just above, four data sections are registered;
			// SetSectionData marks the first, SetBoltData the second and SetWeldData the last two,
			// each passing the same key.
			this.Add_DataSection(ResourceLoader.arr(13943), EAction.ENone);
			this.Add_DataSection(ResourceLoader.arr(49519), EAction.ENone);
			this.Add_DataSection(ResourceLoader.arr(63768), EAction.ENone);
		}

		#endregion

		/// <summary>
		/// The bolted plate (as CCalc_FP.SetSectionData: b is its thickness t_p, h its height
		/// h_p) and its width b_p; the flange thickness t_f; a plate incorporated into a stiffener
		/// with its edge distances; the side of the member it sits on (Left or Right).
		/// </summary>
		internal void SetSectionData(CRect_Section aPlate, double b_p, double t_f, bool aIncorporatedPlate, double e1_st, double e2_st,
			CCalc_Joint.EMemberConfig aMemberConfig)
		{
			// The plate section's b dimension is stored as the thickness t_p and h as the height
			// h_p; the width b_p arrives as a separate argument.
			t_p = aPlate.b;
			h_p = aPlate.h;
			f_y = aPlate.f_y;
			f_u = aPlate.f_u;
			this.b_p = b_p;
			this.t_f = t_f;
			bIncorporatedPlate = aIncorporatedPlate;
			this.e1_st = e1_st;
			this.e2_st = e2_st;
			MemberConfig = aMemberConfig;
			// Marks the plate data section registered in the constructor under this key.
			Set_DataSection(ResourceLoader.arr(63749));
		}

		/// <summary>
		/// The bolts (as CCalc_FP.SetBoltData): n1 bolts in each of n2 (1 or 2) columns, pitches p1
		/// and p2, edge distances e2 (horizontal) and e1 (vertical).
		/// </summary>
		internal void SetBoltData(CBoltPattern aBolts, double aE2, double aE1)
		{
			Bolt_Pattern = aBolts;
			e1 = aE1;
			e2 = aE2;
			// The pattern has n1 bolts in each of n2 columns, so e.g. n1 = 4 and n2 = 2 gives
			// eight bolts in the shear and bearing totals.
			n_ColBolts = aBolts.n1;
			n_ColBoltRows = aBolts.n2;
			// Only the first entry of each pitch array is used; an empty array gives NaN, which is
			// then passed on to the bearing check and printed as is.
			p1 = aBolts.p1.Length != 0 ? aBolts.p1[0] : double.NaN;
			p2 = aBolts.p2.Length != 0 ? aBolts.p2[0] : double.NaN;
			d_0 = aBolts.d_0;
			// The ultimate bolt strength is looked up from the bolt class; in this class it is
			// only printed, since the shear and bearing calls take the bolt class themselves.
			f_ub = EN1993_1_8.GetBoltUltimateStrength(aBolts.BoltClass, null);
			A_s = aBolts.A_s;
			A_b = aBolts.A;
			Set_DataSection(ResourceLoader.arr(13943));
		}

		/// <summary>
		/// Stores the weld, which is read only by the intro output, and marks the last two data
		/// sections registered in the constructor.
		/// </summary>
		internal void SetWeldData(CWeld aWeld)
		{
			Weld = aWeld;
			Set_DataSection(ResourceLoader.arr(49519));
			Set_DataSection(ResourceLoader.arr(63768));
		}

		#region Methods

		/// <summary>
		/// does all necessary preparations before starting the calculation,
		/// for example generating inner data
		/// </summary>
		protected override void DoPrepare()
		{
			// Adds no preparation of its own; everything here is done by the base class.
			base.DoPrepare();
		} //DoPrepare

		/// <summary>
		/// does data checks
		/// this is always executed directly before the calculation
		/// </summary>
		protected override void DoDataCheck()
		{			
			base.DoDataCheck();	
		} //DoDataCheck           
				
        /// <summary>
        /// Calculates the vertical shear resistances of the joint
        /// </summary>
        /// <param name="aLc">load case</param>
        protected override void DoCalculate(int aLc)
        {
            #region COP Vertical shear
            // Shear Resistance
            // Shear Resistance only handled for EMemberConfig.Right and EMemberConfig.Left
            if (MemberConfig == CCalc_Joint.EMemberConfig.Right ||
                MemberConfig == CCalc_Joint.EMemberConfig.Left)
            {
                // A fresh CCalcRess collects the intermediate steps of the bolt shear check for
                // each call, so DoOutput can print them later; the returned value is the
                // resistance of one bolt.
                F_v_Rd_Calcress = new CCalcRess(fLog, fMessages);
                F_v_Rd = EN1993_1_8.F_v_Rd(Bolt_Pattern.BoltClass, 
                                            A_b, A_s,
                                            Bolt_Pattern.IsShearPlaneInThread,
                                            F_v_Rd_Calcress);
                // For example, 4 bolts × 2 columns × 90 kN per bolt gives 720 kN.
                F__v_Rds_Rd = n_ColBolts*n_ColBoltRows*F_v_Rd;
            }
            // Bearing Resistance
            if (MemberConfig == CCalc_Joint.EMemberConfig.Right ||
                MemberConfig == CCalc_Joint.EMemberConfig.Left)
            {
                F_b_Rd_Calcress = new CCalcRess(fLog, fMessages);
                // Bearing is checked on the plate, using its thickness t_p and ultimate strength
                // f_u, with both edge distances and the first pitch in each direction.
                F_b_Rd = EN1993_1_8.F_b_Rd(t_p, f_u, Bolt_Pattern.BoltClass,
                                        Bolt_Pattern.d, Bolt_Pattern.d_0,
                                        e1, p1,
                                        e2, p2, gamma_M2, F_b_Rd_Calcress);
                F__v_Rdb_Rd = n_ColBolts*n_ColBoltRows*F_b_Rd;
            }
            // Shear Block
            if (MemberConfig == CCalc_Joint.EMemberConfig.Right ||
                MemberConfig == CCalc_Joint.EMemberConfig.Left)
            {
            	// calculate A_nt
                if (n_ColBoltRows == 1 )
                {
                    // With one column, the tension section runs from the bolts to the plate edge
                    // less half a hole, e.g. (40 − 22/2) × 10 = 290 mm² for e2 = 40, d_0 = 22, t_p
                    // = 10.
                    A_nt = (e2 - d_0/2)*t_p;
                }
                else if (n_ColBoltRows == 2 )
                {
                	// With two columns, the section also spans the pitch between them less one and
                	// a half holes, e.g. (80 + 40 − 33) × 10 = 870 mm² for p2 = 80. Any other
                	// column count leaves A_nt unchanged.
                	A_nt = (p2 + e2 - 3*d_0/2)*t_p;
                }
                	
                // Shear length 
                A_nv = (h_p - e1 - (n_ColBolts-0.5)*d_0 )*t_p;
                // A_nv above is the plate height less e1 and n − 0.5 holes, e.g. (300 − 50 − 3.5 ×
                // 22) × 10 = 1730 mm² for h_p = 300, e1 = 50 and four bolts per column. The false
                // flag selects the one-sided block, in contrast to the true passed for the
                // symmetric case.
                V_eff_Rd1 = EN1993_1_8.Get_V_eff_Rd_ShearBlock(f_u, f_y, 
                                                 A_nt, A_nv, false, 
                                                 gamma_M0, gamma_M2);
                // case symmetric with two bolt rows 
                V_eff_Rd2 = Double.PositiveInfinity;
                // With two columns, a symmetric block is checked as well: tension across the gap
                // between the columns and shear on two lines.
                if ( n_ColBoltRows == 2 )
                {
                    // With the numbers above this gives (80 − 22) × 10 = 580 mm² of net tension
                    // and 2 × 1730 = 3460 mm² of net shear.
                    A_nt_sym = (p2 - d_0)*t_p;
                    A_nv_sym = 2*(h_p - e1 - (n_ColBolts-0.5)*d_0 )*t_p;    
                    V_eff_Rd2 = EN1993_1_8.Get_V_eff_Rd_ShearBlock(f_u, f_y, 
                                                 A_nt_sym, A_nv_sym, true, 
                                                 gamma_M0, gamma_M2);
                }    
                // minimum tension resistance
                V_eff_Rd = Math.Min(V_eff_Rd1, V_eff_Rd2);
            }
            
            // Unstiffened COP Web in Shear    
            A_v = Beam_Section.A_v;
            // Web shear is computed for every MemberConfig from the beam's shear area, e.g. 2000
            // mm² × 235 N/mm² / √3 / 1.0 ≈ 271,000 N.
            F_vwp_Rd = A_v*f_y_w_b/Math.Sqrt(3)/gamma_M0;
           
            // governing resistance - min(shear resistance, bearing resistance, shear block, web shear)
            double[] maxResistance = new double[]{F__v_Rds_Rd ,  F__v_Rdb_Rd , V_eff_Rd, F_vwp_Rd};
            // Dictionary.Add throws if the same load case is calculated twice on this instance.
            // The minimum covers bolt shear, bearing, shear block and web shear.
            F_min_Rd.Add(aLc, CMathHelper.MinValue(maxResistance));
            
            // positioning of the resistance in array shear resistance, bearing resistance, shear block or web shear
            SelectedResistance_i = Array.IndexOf(maxResistance,  F_min_Rd[aLc]) +1 ;
            #endregion

            //  Output MainResults
            CCalcRess vCalcRess = new CCalcRess(fLog, fMessages);
            // Results for this load case are gathered in a new CCalcRess, which is stored in
            // MainResults under aLc at the end of the method.
            vCalcRess.SetActGroup(ResourceLoader.arr(2115));

			#region Create Output MainResults
			// Always true at this point, since the Add above has just inserted aLc.
			if (F_min_Rd.ContainsKey(aLc))
			{
                // The governing resistance comes first in the named group; the group is then
                // cleared, and bolt shear, bearing and web shear are added after it.
                CCalcRes vRes = vCalcRess.AddResult(new CDoubleRes(ResourceLoader.arr(2785),
                                                                ResourceLoader.arr(2794),
                                                                F_min_Rd[aLc],
                                                                CUnts.GetUnit(EUnit.kN),
													            "",
													            "",
													            ""));
                vCalcRess.SetActGroup("");
                vCalcRess.AddResult(new CDoubleRes(ResourceLoader.arr(63781),
                                                   ResourceLoader.arr(20343),
                                                   F__v_Rds_Rd,
                                                   CUnts.GetUnit(EUnit.kN),
												   "",
												   "",
												   ""));
												   
                vCalcRess.AddResult(new CDoubleRes(ResourceLoader.arr(63796),
                                                   ResourceLoader.arr(63813),
                                                   F__v_Rdb_Rd,
                                                   CUnts.GetUnit(EUnit.kN),
												   "",
												   "",
												   ""));
            	CCalcRes vHermi = vCalcRess.AddResult(new CDoubleRes(ResourceLoader.arr(63850),
                                                        ResourceLoader.arr(63871),
                                                        F_vwp_Rd,
                                                        CUnts.GetUnit(EUnit.kN),
												        "",
												        "",
												        ""));
			}
			#endregion

			// MainResults is keyed by load case, in the same way as F_min_Rd.
			this.MainResults.Add(aLc, vCalcRess);
        }//DoCalculate


		/// <summary>
		/// performs the generation of the calculation output
		/// </summary>
		protected override void DoOutput(IDocumentOutput aOutput, EOutputSection aOutputSection)
		{
			// Tab stops are set once and apply to every output section handled below.
			aOutput.SetTabs(OutputHelper.Tabs_100_115_120);

			// The intro prints the inputs: supporting member and beam sections with their bitmaps,
			// plate dimensions, bolt pattern, stiffener values when the plate is incorporated, and
			// the weld.
			if (aOutputSection == EOutputSection.Intro)
			{
				#region Insert Input Data


				IHeading vHeader = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Doc, ResourceLoader.arr(38236)));


				SuppMember_Section.Output(aOutput);
                IGraphic vGraphicsS = aOutput.AddGraphic(this.SuppMember_Bitmap, "");


				IHeading vHeader2 = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Doc, ResourceLoader.arr(39362)));
				

				Beam_Section.Output(aOutput);
                IGraphic vGraphics = aOutput.AddGraphic(this.Beam_Bitmap, "");


				IHeading vHeader3 = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Doc, ResourceLoader.arr(63912)));

				aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17043), t_p, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(63953), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(43235), b_p, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(64008), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(16989), h_p, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(64055), ""));

				IHeading vHeader4 = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Doc, ResourceLoader.arr(49759)));
				Bolt_Pattern.Output(aOutput);

				// t_st and b_st are not fields of this class; of the two stiffener edge distances
				// stored by SetSectionData, only e2_st is printed.
				if (bIncorporatedPlate)
				{
					aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(38778), t_st, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(64104), ""));
					aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(38894), b_st, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(64195), ""));
					aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(64278), e2_st, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(64305), ""));
				}

				IHeading vHeader5 = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Doc, ResourceLoader.arr(730)));
				// Weld is only assigned by SetWeldData, so that method has to run before intro
				// output.
				Weld.Output(aOutput);
				#endregion
			}
			else if (aOutputSection == EOutputSection.ExtraSections)
			{
				// add extra calculation steps of derived modules here
				base.DoOutput(aOutput, aOutputSection);
			}
			else if (aOutputSection == EOutputSection.Calc)
			{
				#region Calculation Output
				// The calculation section prints each check's inputs and intermediate values from
				// the fields of the latest DoCalculate call, then a summary and a table.
				IHeading vHeader1 = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Doc, ResourceLoader.arr(5586)));
				aOutput.IncHeadingLevel();

				IHeading vHeader2 = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Doc, ResourceLoader.arr(50077)));
				// These two IncHeadingLevel calls are matched by the DecHeadingLevel after the
				// bolt layout and the one after web shear, so the summary sits back at the
				// starting level.
				int vLevel = aOutput.IncHeadingLevel();
			
				aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Doc, ResourceLoader.arr(64362)));
				aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(50171), n_ColBolts, ResourceLoader.arr(50198), ""));
				aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(50229), n_ColBoltRows, ResourceLoader.arr(50256), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(50287), p1, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(50314), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(50371), p2, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(50398), ""));
				aOutput.DecHeadingLevel();


				aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Doc, ResourceLoader.arr(64407)));
				aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(50171), n_ColBolts, ResourceLoader.arr(50198), ""));
				aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(50229), n_ColBoltRows, ResourceLoader.arr(50256), ""));
   			
                // The per-bolt value is printed here; the total for all bolts follows after the
                // bolt areas and strength.
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(51372), F_v_Rd, CUnts.GetUnit(EUnit.kN), ResourceLoader.arr(64454), ResourceLoader.arr(51470)));
                // F_v_Rd_Calcress and F_b_Rd_Calcress stay null unless DoCalculate ran with a
                // Right or Left configuration, so their steps are printed only when present.
                if (F_v_Rd_Calcress != null)
                    aOutput.AddText(F_v_Rd_Calcress.GetResult("", ResourceLoader.arr(17643)).ToLongString(CLng.EDest.Doc));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30313), A_s, CUnts.GetUnit(EUnit.mm_2), ResourceLoader.arr(64519), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30316), A_b, CUnts.GetUnit(EUnit.mm_2), ResourceLoader.arr(64558), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30343), f_ub, CUnts.GetUnit(EUnit.N_mm2), ResourceLoader.arr(64607), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(2794), F__v_Rds_Rd, CUnts.GetUnit(EUnit.kN), ResourceLoader.arr(30372), ""));
                
               
                
				aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Doc, ResourceLoader.arr(64670)));
				aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(50171), n_ColBolts, ResourceLoader.arr(50198), ""));
				aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(50229), n_ColBoltRows, ResourceLoader.arr(50256), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17400), t_f, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(64729), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(17043), t_p, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(64776), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(30343), f_ub, CUnts.GetUnit(EUnit.N_mm2), ResourceLoader.arr(64607), ""));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(50758), f_u, CUnts.GetUnit(EUnit.N_mm2), ResourceLoader.arr(64835), ""));
                if (F_b_Rd_Calcress != null)
                {
                    aOutput.AddText(F_b_Rd_Calcress.GetResult("", ResourceLoader.arr(18060)).ToLongString(CLng.EDest.Doc));
                    aOutput.AddText(F_b_Rd_Calcress.GetResult("", ResourceLoader.arr(18075)).ToLongString(CLng.EDest.Doc));
                }
                // Per-bolt bearing value followed by the bearing total for all bolts.
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(51866), F_b_Rd, CUnts.GetUnit(EUnit.kN), ResourceLoader.arr(64908), ResourceLoader.arr(51470)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(2794), F__v_Rdb_Rd, CUnts.GetUnit(EUnit.kN), ResourceLoader.arr(52165), ResourceLoader.arr(51470)));
                
				aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Doc, ResourceLoader.arr(64993)));
				aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(50171), n_ColBolts, ResourceLoader.arr(50198), ""));
				aOutput.AddText(CIntRes.ToOutputStr(ResourceLoader.arr(50229), n_ColBoltRows, ResourceLoader.arr(50198), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(16989), h_p, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(65062), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(52466), e1, CUnts.GetUnit(EUnit.mm), ResourceLoader.arr(65115), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(50664), f_y, CUnts.GetUnit(EUnit.N_mm2), ResourceLoader.arr(65142), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(50758), f_u, CUnts.GetUnit(EUnit.N_mm2), ResourceLoader.arr(64835), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(18308), A_nt, CUnts.GetUnit(EUnit.mm_2), ResourceLoader.arr(18341), ResourceLoader.arr(18390)));
				aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(18403), A_nv, CUnts.GetUnit(EUnit.mm_2), ResourceLoader.arr(18436), ResourceLoader.arr(18390)));
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(52520), V_eff_Rd1, CUnts.GetUnit(EUnit.kN), ResourceLoader.arr(18522), ""));
            
				// Symmetric Shear Block
				// only defined for two Bolt Rows
				if (n_ColBoltRows == 2  )
				{
					// DoCalculate fills the _sym areas and V_eff_Rd2 only for two columns, so this
					// block mirrors that condition.
					aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(19903), A_nt_sym, CUnts.GetUnit(EUnit.mm_2), ResourceLoader.arr(18341), ResourceLoader.arr(18390)));
					aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(19936), A_nv_sym, CUnts.GetUnit(EUnit.mm_2), ResourceLoader.arr(18436), ResourceLoader.arr(18390)));
					aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(52563), V_eff_Rd2, CUnts.GetUnit(EUnit.kN), ResourceLoader.arr(20010), ""));
				}
				// Governing shear block resistance
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(14930), V_eff_Rd, CUnts.GetUnit(EUnit.kN), ResourceLoader.arr(5705), ""));


				IHeading vHeader8 = aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Doc, ResourceLoader.arr(65209)));
				aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(53418), A_v, CUnts.GetUnit(EUnit.mm_2), ResourceLoader.arr(65286), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(53480), f_y_w_b, CUnts.GetUnit(EUnit.N_mm2), ResourceLoader.arr(65317), ""));
				aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(2794), F_vwp_Rd, CUnts.GetUnit(EUnit.kN), ResourceLoader.arr(30372), ""));

				int vOldLevel = aOutput.DecHeadingLevel();
				#endregion

				#region Create Spreadsheet-Output
				// Resistance
				aOutput.AddHeading(CLng.TranslateString(CLng.EDest.Doc, ResourceLoader.arr(36717)));
                // Reports the load case whose key comes first in Lcs; if that case was never
                // calculated, the dictionary lookup throws KeyNotFoundException.
                aOutput.AddText(CDoubleRes.ToOutputStr(ResourceLoader.arr(31606), F_min_Rd[Lcs.Keys[0]], CUnts.GetUnit(EUnit.kN), ResourceLoader.arr(30372), ""));
				// Result Output in the block
				string vSheetResult = "";
				// Case numbers follow the order of the resistance array in DoCalculate, and each
				// label reuses that check's heading key. If the minimum matched no array entry,
				// IndexOf returns −1, the index becomes 0, and the default case is used.
				switch (SelectedResistance_i)
				{
				    case 1:
				        {
							vSheetResult = CLng.TranslateString(CLng.EDest.Gui, ResourceLoader.arr(64407));
				            break;
				        }
				    case 2:
				        {
							vSheetResult = CLng.TranslateString(CLng.EDest.Gui, ResourceLoader.arr(64670));
				            break;
				        }
				    case 3:
				        {
							vSheetResult = CLng.TranslateString(CLng.EDest.Gui, ResourceLoader.arr(64993));
				            break;
				        }
				    case 4:
				        {
							vSheetResult = CLng.TranslateString(CLng.EDest.Gui, ResourceLoader.arr(65209));
				            break;
				        }
				    default:
				        vSheetResult = ResourceLoader.arr(31639);
				        break;
				}
			aOutput.AddText(CTextRes.ToOutputStr("", vSheetResult, ResourceLoader.arr(31670), ""));
				// The table has three columns (name, symbol, value with unit): four rows for the
				// checks, an empty separator row, then the governing row with the same
				// first-load-case value printed above.
				ITable vFinalTable = aOutput.AddTable(3, CLng.TranslateString(CLng.EDest.Doc, ResourceLoader.arr(65380)));
				vFinalTable.AddRow(CLng.TranslateString(CLng.EDest.Doc, ResourceLoader.arr(64407)), ResourceLoader.arr(2794),
				                   CUnts.GetFormattedValuePlusUnit(EUnit.kN, F__v_Rds_Rd));
				vFinalTable.AddRow(CLng.TranslateString(CLng.EDest.Doc, ResourceLoader.arr(64670)), ResourceLoader.arr(2794),
				                   CUnts.GetFormattedValuePlusUnit(EUnit.kN, F__v_Rdb_Rd));
				vFinalTable.AddRow(CLng.TranslateString(CLng.EDest.Doc, ResourceLoader.arr(64993)), ResourceLoader.arr(2794),
				                   CUnts.GetFormattedValuePlusUnit(EUnit.kN, V_eff_Rd));
				vFinalTable.AddRow(CLng.TranslateString(CLng.EDest.Doc, ResourceLoader.arr(65209)), ResourceLoader.arr(2794),
				                   CUnts.GetFormattedValuePlusUnit(EUnit.kN, F_vwp_Rd));
				vFinalTable.AddRow(new object[0]);
				vFinalTable.AddRow(CLng.TranslateString(CLng.EDest.Doc, ResourceLoader.arr(5779)), ResourceLoader.arr(2794),
				                   CUnts.GetFormattedValuePlusUnit(EUnit.kN, F_min_Rd[Lcs.Keys[0]]));

				#endregion




				// Call base class and let it create output as well
				base.DoOutput(aOutput, EOutputSection.Calc);
			}
		} // DoOutput
		
        #endregion
	}
}
