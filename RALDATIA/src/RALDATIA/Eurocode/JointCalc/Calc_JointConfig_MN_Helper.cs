namespace RALDATIA.Eurocode.JointCalc
{
    using RALDATIA.Eurocode.Components;
    using RALDATIA.Library.Calculation;
    using RALDATIA.Library.Helper;
    using RALDATIA.Library.Language;
    using RALDATIA.Library.Messages;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
	/// Class to calculate the utilization of the beam and column web panels.
	/// </summary>
    public class Calc_JointConfig_MN_Helper : CCalculation
    {
		/// <summary>
		/// Initializes a new instance of the <see cref="Calc_JointConfig_MN_Helper"/> class.
		/// </summary>
		/// <param name="joints">The N joints.</param>
		/// <param name="aName">The calculation name.</param>
		/// <param name="aDescr">The calculation description.</param>
		/// <param name="aMsg">An instance of CMessages for notifications and warnings.</param>
		internal Calc_JointConfig_MN_Helper(List<CCalc_Joint> joints, string aName, string aDescr, CMessages aMsg)
			: base(aName, aDescr, aMsg)
		{
			lambda_jointcfg = new Dictionary<int, double>();
			lambda_con_R = new Dictionary<int, double>();
			lambda_con_L = new Dictionary<int, double>();
			lambda_wp = new Dictionary<int, double>();
			_joints = joints;
			// The constructor assumes one or two joints, and that every entry is a
			// CCalc_FrameJoint. An empty list makes First throw, and a list of three or more
			// leaves FrameJoint_2 null, so the configuration is handled as single-sided.
			FrameJoint_1 = (CCalc_FrameJoint)_joints.First();
			FrameJoint_2 = _joints.Count == 2 ? (CCalc_FrameJoint)_joints.Last() : null;
		}
		#region localizable texts
		/// <summary>
		/// Initializes the <see cref="Calc_JointConfig_MN_Helper"/> localization table.
		/// </summary>
		/// <param name="aLanguage">A CLanguage instance for internationalizations.</param>
		[LanguageInitMethod]
		private static void AddLanguageTranslations(CLanguage aLanguage)
		{
			// "Interaction calculations can be performed only with joint configurations consisting of one or two 'Frame Joints'"
			aLanguage.AddTransStr("LSID_Jnt_MN1", "Interaction calculations can be performed only with joint configurations consisting of one or two 'Frame Joints'");
		}
		#endregion

        #region properties

        /// <summary>
        /// Gets the number of load cases of the first frame joint.
        /// </summary>
        private int LcCount
        {
            get
            {
                // Load cases are read from the first joint only. The second joint has to accept
                // the same load case ids.
                return FrameJoint_1.nLCs;
            }
        }

        private List<int> _lc_ids
        {
            get
            {
                return FrameJoint_1.Lcs.Keys.ToList();
            }
        }
		

		/// <summary>
		/// Gets whether the joint configuration has a doubled-sided connection.
		/// </summary>
		/// <value>
		/// The is double-sided.
		/// </value>
		public bool IsDoubleSided { get { return FrameJoint_2 != null; } }

		/// <summary>
		/// Gets whether a web panel is present in the joint configuration.
		/// </summary>
		/// <value>
		/// The is web panel.
		/// </value>
	    public bool IsWebPanel { get { return FrameJoint_1.JointConfig == EJointConfig2.BeCo; } }

		/// <summary>
		/// Gets or sets the utilizations of the joint
		/// </summary>
		/// <value>
		/// The lambda jointcfg.
		/// </value>
		public Dictionary<int, double> lambda_jointcfg { get; private set; }

		/// <summary>
		/// Gets or sets the utilizations of the right connection.
		/// </summary>
		/// <value>
		/// The lambda_con_r.
		/// </value>
		public Dictionary<int, double> lambda_con_R { get; private set; }

		/// <summary>
		/// Gets or sets the utilizations of the left connection
		/// </summary>
		/// <value>
		/// The lambda_con_l.
		/// </value>
		public Dictionary<int, double> lambda_con_L { get; private set; }

		/// <summary>
		/// Gets or sets the utilizations of the column web panel.
		/// </summary>
		/// <value>
		/// The lambda_wp.
		/// </value>
		public Dictionary<int, double> lambda_wp { get; private set; }
        #endregion

		#region fields
		/// <summary>
		/// The first frame joint
		/// </summary>
		private CCalc_FrameJoint FrameJoint_1;

		/// <summary>
		/// The second frame joint
		/// </summary>
		private CCalc_FrameJoint FrameJoint_2;

		/// <summary>
		/// The joints
		/// </summary>
		private List<CCalc_Joint> _joints;
		#endregion

		#region method definitions

        /// <summary>
        /// Gets the normal force of the column at the joint.
        /// </summary>
        /// <param name="aLc">The load case.</param>
        /// <returns></returns>
        public double N_c1_Ed(int aLc)
        {
            return
                FrameJoint_1.Get_X_c_Ed(aLc)[4];
        }

        /// <summary>
        /// Gets the normal force of the left beam at the joint.
        /// </summary>
        /// <param name="aLc">The load case.</param>
        /// <returns></returns>
        public double N_bL_Ed(int aLc)
        {
            // The beam's local axial force is the projection of global components 8 and 1 onto the
            // beam's inclination. For example, an inclination of 0 gives component 8 unchanged.
            return
                FrameJoint_1.Get_X_c_Ed(aLc)[8] * Math.Cos(FrameJoint_1.Beam_Inclination__beam2) -
                FrameJoint_1.Get_X_c_Ed(aLc)[1] * Math.Sin(FrameJoint_1.Beam_Inclination__beam2);
        }

        /// <summary>
		/// Calculates this instance.
		/// </summary>
		public void Calculate()
		{
            foreach (int iLc in _lc_ids)
            {
                // Every map starts at infinity, read as no limit. On a single-sided joint
                // lambda_con_L keeps this value, so the Min below reduces to the right connection,
                // and 1/infinity gives a utilization of 0 for the absent side.
                lambda_con_R[iLc]       = lambda_con_L[iLc]     = lambda_wp[iLc] = double.PositiveInfinity;
                double lambda_con       = double.PositiveInfinity;
                CCalcHelper_ShearPanel WebPanel;
                List<Tuple<double, double, double>> lfact_new = new List<Tuple<double, double, double>>();
                List<Tuple<double, double, double>> lfact_old = new List<Tuple<double, double, double>>();

                // Evaluate interactions iteratively, as multi-beam interactions require a fixed point algorithm for these calculations
                bool converged = false;
                while (!converged)
                {
                    // Iterate joints to determine factor lambda
                    _joints.ForEach(p => p.Iterate_MN_Resistance(iLc));

                    lambda_con_R[iLc] = FrameJoint_1.lambda_MN_con[iLc];
                    if (FrameJoint_2 != null)
                    {
                        lambda_con_L[iLc] = FrameJoint_2.lambda_MN_con[iLc];
                    }
                    // The governing factor is the smaller of the two sides. For example, 1.25 on
                    // the right and 0.8 on the left gives 0.8.
                    lambda_con = Math.Min(lambda_con_R[iLc], lambda_con_L[iLc]);
                    if (FrameJoint_1.IsBeCo)
                    {
                        // Evaluate interface column web panel
                        // Get factors for interface column web panel
                        WebPanel = new CCalcHelper_ShearPanel(
                            FrameJoint_1.M_N_Result_con[iLc].F_ActiveRows,
                            FrameJoint_2 == null ? null : FrameJoint_2.M_N_Result_con[iLc].F_ActiveRows,
                            FrameJoint_1.Pos_Z__Beam2AxisRelativeToBeam1Axis,
                            lambda_con_R[iLc], lambda_con_L[iLc], lambda_con,
                            FrameJoint_1.V_c1_Ed(iLc), FrameJoint_1.V_c2_Ed(iLc));

                        // Both joints get the same maximum web panel shear, worked out with the
                        // governing factor, because they share one column web panel.
                        FrameJoint_1.Set_V_wp_Ed(iLc, WebPanel.Get_V_wp_Ed_max(lambda_con));
                        if (FrameJoint_2 != null)
                        {
                            FrameJoint_2.Set_V_wp_Ed(iLc, WebPanel.Get_V_wp_Ed_max(lambda_con));
                        }
                        // Keep the factors from the previous pass before overwriting them, so the
                        // convergence test compares this pass with the last one.
                        lfact_old = lfact_new;
                        // Evaluate factors for multi interactions on connection 1
                        lfact_new = WebPanel.Get_load_factors(FrameJoint_1.ComponentRows_Lcs[iLc], 0);
                        // The first pass has no earlier factors to compare against, so a second
                        // pass always runs when a web panel exists. From then on the loop stops
                        // only when loadfactors_converged accepts two passes in a row. There is no
                        // cap on the number of passes.
                        converged = lfact_old.Count() > 0 ? CCalcHelper_ShearPanel.loadfactors_converged(lfact_old, lfact_new) : false;
                        FrameJoint_1.Set_lambda_MN_con(iLc, lfact_new);
                        if (FrameJoint_2 != null)
                        {
                            // Evaluate factors for multi interactions on connection 2
                            FrameJoint_2.Set_lambda_MN_con(iLc, WebPanel.Get_load_factors(FrameJoint_2.ComponentRows_Lcs[iLc], FrameJoint_1.Pos_Z__Beam2AxisRelativeToBeam1Axis));
                        }
                    }
                    else
                    {
                        // Without a web panel the beams do not interact through the column, so one
                        // pass is enough.
                        converged = true;
                    }
                }

                // Joint utilization is the smaller of the connection factor and the first joint's
                // web panel factor.
                lambda_jointcfg[iLc] = RALDATIA.Library.Helper.CMathHelper.MinValue(lambda_con, FrameJoint_1.lambda_wp[iLc]);
                // From here on this slot holds the reciprocal of the factor. For example,
                // lambda_con = 1.25 is stored as 0.8.
                FrameJoint_1.Set_lambda_MN_con(iLc, 1 / lambda_con);

                if (FrameJoint_1.IsBeCo)
                {
                    // Calculate stiffnesses
                    WebPanel = new CCalcHelper_ShearPanel(
                        FrameJoint_1.Stiffness_Result[iLc].F_ActiveRows,
                        FrameJoint_2 == null ? null : FrameJoint_2.Stiffness_Result[iLc].F_ActiveRows,
                        FrameJoint_1.Pos_Z__Beam2AxisRelativeToBeam1Axis,
                        1, 1, 1, FrameJoint_1.V_c1_Ed(iLc), FrameJoint_1.V_c2_Ed(iLc));
                    // The final argument tells Get_S_sp_ini which side is being evaluated: true
                    // for the first joint and false for the second.
                    FrameJoint_1.Set_S_sp_act(iLc, WebPanel.Get_S_sp_ini(FrameJoint_1.K_sp, FrameJoint_1.Stiffness_Result[iLc].M_el, true));
                    if (FrameJoint_2 != null)
                    {
                        FrameJoint_2.Set_S_sp_act(iLc, WebPanel.Get_S_sp_ini(FrameJoint_2.K_sp, FrameJoint_2.Stiffness_Result[iLc].M_el, false));
                    }
                }

                // Runs after the factors and stiffnesses for this load case are set, because the
                // utilization is derived from them.
                Array.ForEach<CCalc_Joint>(_joints.ToArray(), p => p.Post_CalcUtilization(iLc));
            }

            // Called once, after every load case has been processed.
            _joints.ForEach(p => p.FinalizeCalculation());
        }

		/// <summary>
		/// Gets the m_ con1_ rd.
		/// </summary>
		/// <param name="iLc">The i lc.</param>
		/// <returns></returns>
		public double Get_M_con1_Rd(int iLc)
		{
			return FrameJoint_1.Get_CustVal("M_con_Rd", iLc);
		}

		/// <summary>
		/// Gets the n_ con1_ rd.
		/// </summary>
		/// <param name="iLc">The i lc.</param>
		/// <returns></returns>
		public double Get_N_con1_Rd(int iLc)
		{
			return FrameJoint_1.Get_CustVal("N_con_Rd", iLc);
		}

		/// <summary>
		/// Gets the m_ con1_ ed.
		/// </summary>
		/// <param name="iLc">The i lc.</param>
		/// <returns></returns>
		public double Get_M_con1_Ed(int iLc)
		{
			return FrameJoint_1.M_b_Ed(iLc);
		}

		/// <summary>
		/// Gets the n_ con1_ ed.
		/// </summary>
		/// <param name="iLc">The i lc.</param>
		/// <returns></returns>
		public double Get_N_con1_Ed(int iLc)
		{
			return FrameJoint_1.N_b_Ed(iLc);
		}

		/// <summary>
		/// Gets the v_ con1_ ed.
		/// </summary>
		/// <param name="iLc">The i lc.</param>
		/// <returns></returns>
		public double Get_V_con1_Ed(int iLc)
		{
			return FrameJoint_1.V_b_Ed(iLc);
		}

		/// <summary>
		/// Gets the v_ con1_ rd.
		/// </summary>
		/// <param name="iLc">The i lc.</param>
		/// <returns></returns>
		public double Get_V_con1_Rd(int iLc)
		{
			return FrameJoint_1.Get_CustVal("V_con_Rd", iLc);
		}

		/// <summary>
		/// Gets the m_ con2_ rd.
		/// </summary>
		/// <param name="iLc">The i lc.</param>
		/// <returns></returns>
		public double Get_M_con2_Rd(int iLc)
		{
			// Valid only when IsDoubleSided is true. The same applies to every con2 getter.
			return FrameJoint_2.Get_CustVal("M_con_Rd", iLc);
		}

		/// <summary>
		/// Gets the n_ con2_ rd.
		/// </summary>
		/// <param name="iLc">The i lc.</param>
		/// <returns></returns>
		public double Get_N_con2_Rd(int iLc)
		{
			return FrameJoint_2.Get_CustVal("N_con_Rd", iLc);
		}

		/// <summary>
		/// Gets the n_ con2_ ed.
		/// </summary>
		/// <param name="iLc">The i lc.</param>
		/// <returns></returns>
		public double Get_N_con2_Ed(int iLc)
		{
			return FrameJoint_2.N_b_Ed(iLc);
		}

		/// <summary>
		/// Gets the m_ con2_ ed.
		/// </summary>
		/// <param name="iLc">The i lc.</param>
		/// <returns></returns>
		public double Get_M_con2_Ed(int iLc)
		{
			return FrameJoint_2.M_b_Ed(iLc);
		}

		/// <summary>
		/// Gets the v_ con2_ ed.
		/// </summary>
		/// <param name="iLc">The i lc.</param>
		/// <returns></returns>
		public double Get_V_con2_Ed(int iLc)
		{
			return FrameJoint_2.V_b_Ed(iLc);
		}

		/// <summary>
		/// Gets the v_ con2_ rd.
		/// </summary>
		/// <param name="iLc">The i lc.</param>
		/// <returns></returns>
		public double Get_V_con2_Rd(int iLc)
		{
			return FrameJoint_2.Get_CustVal("V_con_Rd", iLc);
		}

		/// <summary>
		/// Gets the v_ wp_ ed.
		/// </summary>
		/// <param name="iLc">The i lc.</param>
		/// <returns></returns>
		public double Get_V_wp_Ed(int iLc)
		{
			return FrameJoint_1.Get_V_wp_Ed(iLc, double.NaN);
		}

		/// <summary>
		/// Gets the v_ wp_ rd.
		/// </summary>
		/// <param name="iLc">The i lc.</param>
		/// <returns></returns>
		public double Get_V_wp_Rd(int iLc)
		{
			return FrameJoint_1.V_wp_Rd[iLc];
		}

		/// <summary>
		/// Gets the util_ M n_ con1.
		/// </summary>
		/// <param name="iLc">The i lc.</param>
		/// <returns></returns>
		public double Get_util_MN_con1(int iLc)
		{
			// Returns 0 for a load case that has not been calculated yet. After calculation, a
			// value still at infinity also gives 0.
			if (lambda_con_R == null || !lambda_con_R.ContainsKey(iLc)) return 0;
			return 1.0 / lambda_con_R[iLc];
		}

		/// <summary>
		/// Gets the util_ M n_ con2.
		/// </summary>
		/// <param name="iLc">The i lc.</param>
		/// <returns></returns>
		public double Get_util_MN_con2(int iLc)
		{
			if (lambda_con_L == null || !lambda_con_L.ContainsKey(iLc)) return 0;
			return 1.0 / lambda_con_L[iLc];
		}

		/// <summary>
		/// Gets the util_ v_ wp.
		/// </summary>
		/// <param name="iLc">The i lc.</param>
		/// <returns></returns>
		public double Get_util_V_wp(int iLc)
		{
			// Get_V_wp_Ed is passed NaN as its second argument, so NaN can reach this ratio.
			// MaxValue then receives that NaN in Get_util_JointConfig.
			return FrameJoint_1.Get_V_wp_Ed(iLc, double.NaN) / FrameJoint_1.V_wp_Rd[iLc];
		}

		/// <summary>
		/// Gets the util_ v_ con1.
		/// </summary>
		/// <param name="iLc">The i lc.</param>
		/// <returns></returns>
		public double Get_util_V_con1(int iLc)
		{
			return FrameJoint_1.V_b_Ed(iLc) / FrameJoint_1.Get_CustVal("V_con_Rd", iLc);
		}

		/// <summary>
		/// Gets the util_ v_ con2.
		/// </summary>
		/// <param name="iLc">The i lc.</param>
		/// <returns></returns>
		public double Get_util_V_con2(int iLc)
		{
			return FrameJoint_2.V_b_Ed(iLc) / FrameJoint_2.Get_CustVal("V_con_Rd", iLc);
		}

		/// <summary>
		/// Gets the util_ joint configuration.
		/// </summary>
		/// <param name="iLc">The i lc.</param>
		/// <returns></returns>
		public double Get_util_JointConfig(int iLc)
		{
			// Second-connection terms are only included for double-sided configurations, because
			// the con2 getters dereference FrameJoint_2, which is null otherwise.
			if (IsDoubleSided)
				return CMathHelper.MaxValue(Get_util_MN_con1(iLc), Get_util_MN_con2(iLc), Get_util_V_wp(iLc), Get_util_V_con1(iLc), Get_util_V_con2(iLc));
			else
				return CMathHelper.MaxValue(Get_util_MN_con1(iLc), Get_util_V_wp(iLc), Get_util_V_con1(iLc));
		}
		#endregion
	 }
}
