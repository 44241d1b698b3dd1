/*
 * Searches fixed lists of bolt classes, bolt diameters and plate or cleat sizes for bolted
 * connection candidates, in two designers that each add their verified candidates to the results
 * list handed to DoDesign. The lattice designer lays out a plate for one or two braces meeting a
 * chord, with an optional vertical member. The other designer lays out cleats between a beam web
 * and a support flange, either flat cleats of listed thicknesses or angle sections supplied by the
 * caller. Both derive bolt spacings from multiples of get_d_0, size the plate or cleat from that
 * layout, build a candidate with BuildCandidate and keep it only if IsVerified accepts it.
 * Constructor inputs are stored in fields and only read by DoDesign.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALDATIA;
using RALDATIA.Eurocode;
using RALDATIA.Eurocode.JointCalc;
using RALDATIA.JointDesign;
using static RALDATIA.Eurocode.EN1993_App;
using static RALDATIA.Eurocode.EN1993_1_1.NationalAnnexes;

namespace CrhsJointDesign
{
    internal partial class DoubleBraceLatticeJointDesigner : JointDesigner<CCalc_LatticeGirder_FP_DoubleBrace>
	{
		/// <summary>
		/// Stores the inputs as given; secondBrace and verticalMember may be null, which DoDesign
		/// and VerticalMemberHeight treat as a single-brace joint and a zero-height vertical.
		/// </summary>
		public DoubleBraceLatticeJointDesigner(CL_Section firstBrace, CL_Section secondBrace, CRHS_Section verticalMember, CRHS_Section chord, double eccentricity, double firstBraceAngle, double secondBraceAngle, double firstBraceForce, double secondBraceForce, ENationalAnnex nationalAnnex) : base(nationalAnnex)
		{
			this.firstBrace = firstBrace;
			this.secondBrace = secondBrace;
			this.verticalMember = verticalMember;
			this.chord = chord;
			this.eccentricity = eccentricity;
			this.firstBraceAngle = firstBraceAngle;
			this.secondBraceAngle = secondBraceAngle;
			this.firstBraceForce = firstBraceForce;
			this.secondBraceForce = secondBraceForce;
		}
		/// <summary>
		/// Walks every bolt class, diameter and plate thickness in list order and adds at most one
		/// candidate per thickness: the first verified one, reached by raising the first brace's
		/// bolt rows from 1 to 5 and, inside each, the second brace's rows from 1 to 5. A thickness
		/// with no verified layout adds nothing.
		/// </summary>
		override protected void DoDesign(List<CCalc_LatticeGirder_FP_DoubleBrace> results)
		{
			// Plate strengths are taken from the chord section.
			double yieldStrength = chord.f_y;
			double ultimateStrength = chord.f_u;
			EN1993_1_8.EBoltClass[] boltClasses = new EN1993_1_8.EBoltClass[]
			{
					EN1993_1_8.EBoltClass._4_6,
					EN1993_1_8.EBoltClass._8_8,
					EN1993_1_8.EBoltClass._8_8_red,
					EN1993_1_8.EBoltClass._10_9_red
			};
			foreach (EN1993_1_8.EBoltClass boltClass in boltClasses)
			{
				EN1993_1_8.f_ub(boltClass, null);
				foreach (double boltDiameter in new double[]
				{
					0.012,
					0.016,
					0.02,
					0.022,
					0.024,
					0.027,
					0.03,
					0.036
				})
				{
					foreach (double plateThickness in new double[]
					{
						0.005,
						0.006,
						0.008,
						0.01,
						0.012,
						0.015,
						0.02,
						0.025,
						0.03,
						0.04
					})
					{
						double betaW = EN1993_1_8.beta_w(chord.Steelgrade, NationalAnnex);
						// The throat follows the plate thickness, fy·t·βw·γM2/(√2·fu), passed
						// through RoundUp to three places; the brace forces do not enter it.
						double weldThroat = RoundUp(yieldStrength * plateThickness * betaW * gamma_M2 / (Math.Sqrt(2.0) * ultimateStrength), 3);
						CWeld weld = new CWeld(EN1993_1_8.EWeldType.fillet_both, weldThroat);
						// Set once a verified candidate is added, so the first brace's row loop is
						// left as well.
						bool found = false;
						foreach (int boltRows1 in new int[]
						{
							1,
							2,
							3,
							4,
							5
						})
						{
							// One bolt line per brace, so gauges1 below is empty and its sum is
							// zero.
							int boltLines1 = 1;
							double endDistance1 = RoundUp(3.0 * JointDesigner<CCalc_LatticeGirder_FP_DoubleBrace>.get_d_0(boltDiameter), 3);
							// Edge distance is half the brace's h, putting the single bolt line on
							// the brace centre.
							double edgeDistance1 = RoundUp(firstBrace.h / 2.0, 3);
							double pitch1 = RoundUp(5.0 * JointDesigner<CCalc_LatticeGirder_FP_DoubleBrace>.get_d_0(boltDiameter), 3);
							double gauge1 = RoundUp(2.4 * JointDesigner<CCalc_LatticeGirder_FP_DoubleBrace>.get_d_0(boltDiameter), 3);
							// One pitch per gap between rows: with 3 rows pitches1 holds two
							// copies of pitch1 and sums to 2·pitch1; with 1 row it is empty and
							// sums to zero.
							double[] pitches1 = new double[boltRows1 - 1];
							for (int j = 0; j < boltRows1 - 1; j++)
							{
								pitches1[j] = pitch1;
							}
							double[] gauges1 = new double[boltLines1 - 1];
							for (int k = 0; k < boltLines1 - 1; k++)
							{
								gauges1[k] = gauge1;
							}
							// Twice the plate thickness plus the distance to the bolt group
							// centre, along the brace (end distance plus half the pitches) and
							// across it (edge distance plus half the gauges), projected with the
							// first brace angle onto the two plate directions; Math.Sin and
							// Math.Cos take the angle in radians.
							double offsetA1 = 2.0 * plateThickness + (endDistance1 + pitches1.Sum() / 2.0) * Math.Sin(this.firstBraceAngle) + (edgeDistance1 + gauges1.Sum() / 2.0) * Math.Cos(this.firstBraceAngle);
							double offsetB1 = 2.0 * plateThickness + (endDistance1 + pitches1.Sum() / 2.0) * Math.Cos(this.firstBraceAngle) + (edgeDistance1 + gauges1.Sum() / 2.0) * Math.Sin(this.firstBraceAngle);
							// Each offset takes the larger of the bolt-driven value and a
							// clearance term built from the vertical's half height, the chord's
							// half height and the eccentricity, tied together through the brace
							// angle's tangent.
							double plateOffsetA1 = RoundUp(Math.Max(offsetA1, (offsetB1 + this.VerticalMemberHeight / 2.0) * Math.Tan(this.firstBraceAngle) - chord.H / 2.0 - this.eccentricity), 3);
							double plateOffsetB1 = RoundUp(Math.Max(offsetB1, (offsetA1 + chord.H / 2.0 + this.eccentricity) / Math.Tan(this.firstBraceAngle) - this.VerticalMemberHeight / 2.0), 3);
							// Plate length on each side is the offset plus half the projected
							// pitch sum plus 3·d0 beyond the last bolt.
							double plateLengthA1 = RoundUp(plateOffsetA1 + pitches1.Sum() / 2.0 * Math.Sin(this.firstBraceAngle) + 3.0 * JointDesigner<CCalc_LatticeGirder_FP_DoubleBrace>.get_d_0(boltDiameter), 3);
							double plateLengthB1 = RoundUp(plateOffsetB1 + pitches1.Sum() / 2.0 * Math.Cos(this.firstBraceAngle) + 3.0 * JointDesigner<CCalc_LatticeGirder_FP_DoubleBrace>.get_d_0(boltDiameter), 3);
							// Without a second brace Take(1) leaves only boltRows2 = 1, so the
							// inner loop runs once and only the first brace's layout varies.
							int secondBraceVariants;
							if (this.secondBrace == null)
							{
								secondBraceVariants = 1;
							}
							else
							{
								secondBraceVariants = 5;
							}
							foreach (int boltRows2 in new int[]
							{
									1,
									2,
									3,
									4,
									5
							}.Take(secondBraceVariants))
							{
								int boltLines2 = 1;
								double endDistance2 = RoundUp(3.0 * JointDesigner<CCalc_LatticeGirder_FP_DoubleBrace>.get_d_0(boltDiameter), 3);
								double edgeDistance2;
								if (this.secondBrace == null)
								{
									// With no second brace this NaN carries through the second
									// brace's offsets and lengths; plateLength below then uses
									// plateLengthA1 alone.
									edgeDistance2 = double.NaN;
								}
								else
								{
									edgeDistance2 = RoundUp(this.secondBrace.h / 2.0, 3);
								}
								double pitch2 = RoundUp(5.0 * JointDesigner<CCalc_LatticeGirder_FP_DoubleBrace>.get_d_0(boltDiameter), 3);
								double gauge2 = RoundUp(2.4 * JointDesigner<CCalc_LatticeGirder_FP_DoubleBrace>.get_d_0(boltDiameter), 3);
								double[] pitches2 = new double[boltRows2 - 1];
								for (int n = 0; n < boltRows2 - 1; n++)
								{
									pitches2[n] = pitch2;
								}
								double[] gauges2 = new double[boltLines2 - 1];
								for (int m = 0; m < boltLines2 - 1; m++)
								{
									gauges2[m] = gauge2;
								}
								double offsetA2 = 2.0 * plateThickness + (endDistance2 + pitches2.Sum() / 2.0) * Math.Sin(this.secondBraceAngle) + (edgeDistance2 + gauges2.Sum() / 2.0) * Math.Cos(this.secondBraceAngle);
								double offsetB2 = 2.0 * plateThickness + (endDistance2 + pitches2.Sum() / 2.0) * Math.Cos(this.secondBraceAngle) + (edgeDistance2 + gauges2.Sum() / 2.0) * Math.Sin(this.secondBraceAngle);
								double plateOffsetA2 = RoundUp(Math.Max(offsetA2, (offsetB2 + this.VerticalMemberHeight / 2.0) * Math.Tan(this.secondBraceAngle) - chord.H / 2.0 - this.eccentricity), 3);
								double plateOffsetB2 = RoundUp(Math.Max(offsetB2, (offsetA2 + chord.H / 2.0 + this.eccentricity) / Math.Tan(this.secondBraceAngle) - this.VerticalMemberHeight / 2.0), 3);
								double plateLengthA2 = RoundUp(plateOffsetA2 + pitches2.Sum() / 2.0 * Math.Sin(this.secondBraceAngle) + 3.0 * JointDesigner<CCalc_LatticeGirder_FP_DoubleBrace>.get_d_0(boltDiameter), 3);
								double plateLengthB2 = RoundUp(plateOffsetB2 + pitches2.Sum() / 2.0 * Math.Cos(this.secondBraceAngle) + 3.0 * JointDesigner<CCalc_LatticeGirder_FP_DoubleBrace>.get_d_0(boltDiameter), 3);
								// With two braces the plate length is governed by the longer of
								// their A-side lengths.
								double plateLength = (this.secondBrace == null) ? plateLengthA1 : Math.Max(plateLengthA1, plateLengthA2);
								CCalc_LatticeGirder_FP_DoubleBrace item = this.BuildCandidate(weld, boltClass, boltDiameter, plateThickness, plateLength, yieldStrength, ultimateStrength, plateLengthB1, endDistance1, pitches1, edgeDistance1, gauges1, plateOffsetA1, plateOffsetB1, plateLengthB2, endDistance2, pitches2, edgeDistance2, gauges2, plateOffsetA2, plateOffsetB2);
								// The first verified layout ends the second-brace loop, and found
								// then ends the first-brace loop too.
								if (JointDesigner<CCalc_LatticeGirder_FP_DoubleBrace>.IsVerified(item))
								{
									results.Add(item);
									found = true;
									break;
								}
							}
							if (found)
							{
								break;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Height of the vertical member, or 0 when there is none, so the vertical adds nothing to
		/// the clearance terms in the plate offsets.
		/// </summary>
		private double VerticalMemberHeight
		{
			get
			{
				double result;
				if (this.verticalMember == null)
				{
					result = 0.0;
				}
				else
				{
					result = this.verticalMember.H;
				}
				return result;
			}
		}
		private CL_Section firstBrace;
		private CL_Section secondBrace;
		private CRHS_Section chord;
		private CRHS_Section verticalMember;
		private double eccentricity;
		private double firstBraceAngle;
		private double secondBraceAngle;
		private double firstBraceForce;
		private double secondBraceForce;
	}
    internal partial class DwcJointDesigner : JointDesigner<CCalc_DWC>
	{
		/// <summary>
		/// Stores the inputs as given; angleSections is read only when useAngles is true.
		/// </summary>
		public DwcJointDesigner(CIH_Section beam, CIH_Section support, double axialForce, double shearForce, double gap, double tolerance, bool useAngles, IList<CL_Section> angleSections, ENationalAnnex nationalAnnex) : base(nationalAnnex)
		{
			this.beam = beam;
			this.support = support;
			this.axialForce = axialForce;
			this.shearForce = shearForce;
			this.gap = gap;
			this.tolerance = tolerance;
			this.useAngles = useAngles;
			this.angleSections = angleSections;
		}
		override protected void DoDesign(List<CCalc_DWC> results)
		{
			// The governing strengths are the weaker of the beam web and the support flange.
			double yieldStrength = Math.Min(this.beam.f_y_w, this.support.f_y_f);
			double ultimateStrength = Math.Min(this.beam.f_u_w, this.support.f_u_f);
			EN1993_1_8.EBoltClass[] boltClasses = new EN1993_1_8.EBoltClass[]
			{
					EN1993_1_8.EBoltClass._4_6,
					EN1993_1_8.EBoltClass._8_8,
					EN1993_1_8.EBoltClass._8_8_red,
					EN1993_1_8.EBoltClass._10_9_red
			};
			foreach (EN1993_1_8.EBoltClass boltClass in boltClasses)
			{
				// fub depends only on the bolt class, so it is read once per class and passed to
				// every get_F_v_Rd check.
				double fub = EN1993_1_8.f_ub(boltClass, null);
				foreach (double boltDiameter in new double[]
				{
					0.012,
					0.016,
					0.02,
					0.022,
					0.024,
					0.027,
					0.03,
					0.036
				})
				{
					// Web bolts take the same diameter as the support bolts but keep their own
					// variable through all sizing calls.
					double webBoltDiameter = boltDiameter;
					if (!this.useAngles)
					{
						foreach (double cleatThickness in new double[]
						{
							0.005,
							0.006,
							0.008,
							0.01,
							0.012,
							0.015,
							0.02,
							0.025,
							0.03,
							0.04
						})
						{
							// Beam web thickness plus, on each side, d0 and twice the cleat
							// thickness; for instance t_w = 0.01, d0 = 0.022 and t = 0.01 give
							// 0.01 + 2·(0.022 + 0.02) = 0.094.
							double minWidth = this.beam.t_w + 2.0 * (JointDesigner<CCalc_DWC>.get_d_0(webBoltDiameter) + 2.0 * cleatThickness);
							bool found = false;
							foreach (int webBoltRows in new int[]
							{
									2,
									3,
									4,
									5
							})
							{
								foreach (int webBoltLines in new int[]
								{
										1,
										2
								})
								{
									// Bolt count times single-bolt resistance must reach the
									// shear: 3 rows by 2 lines pass when 6·get_F_v_Rd(d, fub) ≥
									// shearForce.
									if (webBoltRows * webBoltLines * this.get_F_v_Rd(webBoltDiameter, fub) >= this.shearForce)
									{
										foreach (int supportBoltRows in new int[]
										{
												1,
												2,
												3,
												4,
												5
										})
										{
											foreach (int supportBoltLines in new int[]
											{
													1,
													2
											})
											{
												if (supportBoltRows * supportBoltLines * this.get_F_v_Rd(boltDiameter, fub) >= this.shearForce)
												{
													// Support bolts use end 1.3·d0 and pitch 3·d0, web
													// bolts end 1.2·d0 and pitch 2.2·d0; both use edge
													// 1.2·d0 and gauge 2.4·d0.
													double supportEndDistance = RoundUp(1.3 * JointDesigner<CCalc_DWC>.get_d_0(boltDiameter), 3);
													double supportEdgeDistance = RoundUp(1.2 * JointDesigner<CCalc_DWC>.get_d_0(boltDiameter), 3);
													double supportPitch = RoundUp(3.0 * JointDesigner<CCalc_DWC>.get_d_0(boltDiameter), 3);
													double supportGauge = RoundUp(2.4 * JointDesigner<CCalc_DWC>.get_d_0(boltDiameter), 3);
													double webEndDistance = RoundUp(1.2 * JointDesigner<CCalc_DWC>.get_d_0(webBoltDiameter), 3);
													double webEdgeDistance = RoundUp(1.2 * JointDesigner<CCalc_DWC>.get_d_0(webBoltDiameter), 3);
													double webPitch = RoundUp(2.2 * JointDesigner<CCalc_DWC>.get_d_0(webBoltDiameter), 3);
													double webGauge = RoundUp(2.4 * JointDesigner<CCalc_DWC>.get_d_0(webBoltDiameter), 3);
													double[] supportPitches = new double[supportBoltRows - 1];
													for (int i = 0; i < supportBoltRows - 1; i++)
													{
														supportPitches[i] = supportPitch;
													}
													double[] supportGauges = new double[supportBoltLines - 1];
													for (int i = 0; i < supportBoltLines - 1; i++)
													{
														supportGauges[i] = supportGauge;
													}
													double[] webPitches = new double[webBoltRows - 1];
													for (int i = 0; i < webBoltRows - 1; i++)
													{
														webPitches[i] = webPitch;
													}
													double[] webGauges = new double[webBoltLines - 1];
													for (int i = 0; i < webBoltLines - 1; i++)
													{
														webGauges[i] = webGauge;
													}
													// The larger of the gap and the cleat thickness,
													// plus the support edge distance and half the
													// support gauge sum.
													double gaugeOffset = Math.Max(this.gap, cleatThickness) + supportEdgeDistance + supportGauges.Sum() / 2.0;
													// The required length comes from RequiredCleatLength
													// for the full layout; a cleat longer than the beam
													// depth d is not tried further.
													double cleatLength = RoundUp(this.RequiredCleatLength(cleatThickness, yieldStrength, ultimateStrength, boltDiameter, supportBoltRows, supportBoltLines, supportEndDistance, supportPitch, supportGauge, supportEdgeDistance, webBoltDiameter, webBoltRows, webBoltLines, webEndDistance, webPitch, webGauge, webEdgeDistance, minWidth, gaugeOffset), 3);
													double beamDepth = this.beam.d;
													if (cleatLength <= beamDepth)
													{
														// End distances are reset to centre each bolt group
														// in the final length; a length of 0.2 with two
														// support pitches of 0.066 gives (0.2 − 0.132)/2 =
														// 0.034.
														supportEndDistance = (cleatLength - supportPitches.Sum()) / 2.0;
														webEndDistance = (cleatLength - webPitches.Sum()) / 2.0;
														// (minWidth − t_w)/2 equals d0 + 2t, so with the
														// earlier 0.094 example and one web line the leg is
														// 0.042 plus the web edge distance; it must fit in
														// the half support width beside the web.
														double webLegWidth = RoundUp((minWidth - this.beam.t_w) / 2.0 + webGauges.Sum() + webEdgeDistance, 3);
														if (webLegWidth <= (this.support.b - this.beam.t_w) / 2.0)
														{
															double supportLegWidth = RoundUp(gaugeOffset + supportGauges.Sum() / 2.0 + supportEdgeDistance, 3);
															// The same bolt class and cleat thickness are passed
															// for both the support and web sides.
															CCalc_DWC item = this.BuildCandidate(boltDiameter, boltClass, cleatThickness, supportLegWidth, supportEndDistance, supportPitches, supportEdgeDistance, supportGauges, webBoltDiameter, boltClass, cleatThickness, webLegWidth, webEndDistance, webPitches, webEdgeDistance, webGauges, cleatLength, 1.5 * cleatThickness, yieldStrength, ultimateStrength, this.gap);
															if (JointDesigner<CCalc_DWC>.IsVerified(item))
															{
																results.Add(item);
																found = true;
																// This break leaves only the support-line loop;
																// found is checked again after each enclosing loop
																// to end the search for this cleat thickness.
																break;
															}
														}
													}
												}
											}
											if (found)
											{
												break;
											}
										}
									}
									if (found)
									{
										break;
									}
								}
								if (found)
								{
									break;
								}
							}
						}
						// The flat-cleat search for this diameter is complete, so the angle branch
						// below is skipped.
						continue;
					}
					// Each angle section supplies the cleat thickness from angle.t and a fixed leg
					// width angle.b.
					using (IEnumerator<CL_Section> enumerator = this.angleSections.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							CL_Section angle = enumerator.Current;
							double cleatThickness = angle.t;
							double minWidth = this.beam.t_w + 2.0 * (JointDesigner<CCalc_DWC>.get_d_0(webBoltDiameter) + 2.0 * cleatThickness);
							// Plays the role of found for one angle section, ending its search
							// after the first verified candidate.
							bool angleDone = false;
							foreach (int webBoltRows in new int[]
							{
									2,
									3,
									4,
									5
							})
							{
								foreach (int webBoltLines in new int[]
								{
										1,
										2
								})
								{
									if (webBoltRows * webBoltLines * this.get_F_v_Rd(webBoltDiameter, fub) >= this.shearForce)
									{
										foreach (int supportBoltRows in new int[]
										{
												1,
												2,
												3,
												4,
												5
										})
										{
											foreach (int supportBoltLines in new int[]
											{
													1,
													2
											})
											{
												if (supportBoltRows * supportBoltLines * this.get_F_v_Rd(boltDiameter, fub) >= this.shearForce)
												{
													double supportEndDistance = RoundUp(1.3 * JointDesigner<CCalc_DWC>.get_d_0(boltDiameter), 3);
													double supportEdgeDistance = RoundUp(1.2 * JointDesigner<CCalc_DWC>.get_d_0(boltDiameter), 3);
													double supportPitch = RoundUp(3.0 * JointDesigner<CCalc_DWC>.get_d_0(boltDiameter), 3);
													double supportGauge = RoundUp(2.4 * JointDesigner<CCalc_DWC>.get_d_0(boltDiameter), 3);
													double webEndDistance = RoundUp(1.2 * JointDesigner<CCalc_DWC>.get_d_0(webBoltDiameter), 3);
													double webEdgeDistance = RoundUp(1.2 * JointDesigner<CCalc_DWC>.get_d_0(webBoltDiameter), 3);
													double webPitch = RoundUp(2.2 * JointDesigner<CCalc_DWC>.get_d_0(webBoltDiameter), 3);
													double webGauge = RoundUp(2.4 * JointDesigner<CCalc_DWC>.get_d_0(webBoltDiameter), 3);
													double[] supportPitches = new double[supportBoltRows - 1];
													for (int i = 0; i < supportBoltRows - 1; i++)
													{
														supportPitches[i] = supportPitch;
													}
													double[] supportGauges = new double[supportBoltLines - 1];
													for (int i = 0; i < supportBoltLines - 1; i++)
													{
														supportGauges[i] = supportGauge;
													}
													double[] webPitches = new double[webBoltRows - 1];
													for (int i = 0; i < webBoltRows - 1; i++)
													{
														webPitches[i] = webPitch;
													}
													double[] webGauges = new double[webBoltLines - 1];
													for (int i = 0; i < webBoltLines - 1; i++)
													{
														webGauges[i] = webGauge;
													}
													double gaugeOffset = Math.Max(this.gap, cleatThickness) + supportEdgeDistance + supportGauges.Sum() / 2.0;
													double cleatLength = RoundUp(this.RequiredCleatLength(cleatThickness, yieldStrength, ultimateStrength, boltDiameter, supportBoltRows, supportBoltLines, supportEndDistance, supportPitch, supportGauge, supportEdgeDistance, webBoltDiameter, webBoltRows, webBoltLines, webEndDistance, webPitch, webGauge, webEdgeDistance, minWidth, gaugeOffset), 3);
													double beamDepth = this.beam.d;
													if (cleatLength <= beamDepth)
													{
														supportEndDistance = (cleatLength - supportPitches.Sum()) / 2.0;
														webEndDistance = (cleatLength - webPitches.Sum()) / 2.0;
														double webLegWidth = RoundUp((minWidth - this.beam.t_w) / 2.0 + webGauges.Sum() + webEdgeDistance, 3);
														if (webLegWidth <= (this.support.b - this.beam.t_w) / 2.0)
														{
															double supportLegWidth = RoundUp(gaugeOffset + supportGauges.Sum() / 2.0 + supportEdgeDistance, 3);
															// An angle whose legs are too short for the bolts,
															// or too wide for the support, skips this bolt
															// layout. Other bolt counts are still tried for it.
															if (angle.b < Math.Max(webLegWidth, supportLegWidth) || 2.0 * angle.b + this.beam.t_w > this.support.b)
															{
																continue;
															}
															// The spare leg length is added to each edge
															// distance so both legs equal angle.b; angle.b =
															// 0.09 with a 0.07 web leg raises webEdgeDistance by
															// 0.02.
															webEdgeDistance += angle.b - webLegWidth;
															supportEdgeDistance += angle.b - supportLegWidth;
															webLegWidth = angle.b;
															supportLegWidth = angle.b;
															CCalc_DWC item2 = this.BuildCandidate(boltDiameter, boltClass, cleatThickness, supportLegWidth, supportEndDistance, supportPitches, supportEdgeDistance, supportGauges, webBoltDiameter, boltClass, cleatThickness, webLegWidth, webEndDistance, webPitches, webEdgeDistance, webGauges, cleatLength, 1.5 * cleatThickness, yieldStrength, ultimateStrength, this.gap);
															if (JointDesigner<CCalc_DWC>.IsVerified(item2))
															{
																results.Add(item2);
																angleDone = true;
																break;
															}
														}
													}
												}
											}
											if (angleDone)
											{
												break;
											}
										}
									}
									if (angleDone)
									{
										break;
									}
								}
								if (angleDone)
								{
									break;
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Fixed to FillerPlate when the designer is created.
		/// </summary>
		private EN1993_1_8.EJointDesignMethod designMethod = EN1993_1_8.EJointDesignMethod.FillerPlate;
		private EN1993_1_8.EGlobalAnalysis globalAnalysis;
		private CIH_Section beam;
		private CIH_Section support;
		private double shearForce;
		private double axialForce;
		private double gap;
		private double tolerance;
		private bool useAngles;
		private IList<CL_Section> angleSections;
    }
}
