/*
 * Writes the report for this joint calculation into an IDocumentOutput, choosing what to write
 * from the requested EOutputSection. The Data section adds plate and beam dimensions, steel grade,
 * geometry image and weld options after the base class output, and the Loading section is passed
 * entirely to the base class. The Results section prints results that the calculation has already
 * stored in row arrays, group lists, weld result grids and scalar resistances, then appends the
 * base class results. Apart from small display-time scalings and combinations, nothing is
 * calculated here, so every array must be filled and sized to n1_tens or row_count before DoOutput
 * runs. Heading depth is driven by IncHeadingLevel/DecHeadingLevel pairs that have to stay
 * balanced through the Results section.
 */
using System;
using App.JointChecks;
using FW.DocumentOutputLib;
using RALDATIA.Eurocode.Components;
using RALDATIA.Library.Language;
using RALDATIA.Library.Calculation;
using RALDATIA.Library.Units;

namespace RALDATIA.Eurocode.JointCalc {
	public partial class CCalc_EP_RHS : CCalc_FrameJoint {

		#region Output

		/// <summary>
		/// Entry point for every report section. The tab stops are set before branching, so they
		/// apply to all three sections, and each branch handles exactly one EOutputSection value.
		/// Any other value adds nothing beyond the tab setup.
		/// </summary>
		protected override void DoOutput( IDocumentOutput aOutput, EOutputSection aOutputSection ) {
			// The shared tab layout aligns the "name = value unit" text that
			// CDoubleRes.ToOutputStr produces throughout the method.
			aOutput.SetTabs( Library.Calculation.OutputHelper.Tabs_100_115_120 );
			#region Data Section
			if ( aOutputSection == EOutputSection.Data ) {
				// The base class writes its part of the data section first, so the joint-specific
				// dimensions appear after it.
				base.DoOutput( aOutput, aOutputSection );

				// Column
				IHeading iCol = aOutput.AddHeading( CLng.LNG( "Hauptstützenprofil" ) + ": " );
				// Each dimension goes through CDoubleRes.ToOutputStr with its unit looked up at
				// output time, so changing the unit setting changes only the display. h, b and t
				// use the Length unit.
				IText iColHeight = aOutput.AddText( CDoubleRes.ToOutputStr( "h = ", h_pl, CUnts.GetUnit( EUnit.Length ), ", " ) );
				IText iColWidth = aOutput.AddText( CDoubleRes.ToOutputStr( "b = ", b_pl, CUnts.GetUnit( EUnit.Length ), ", " ) );
				IText iColThick = aOutput.AddText( CDoubleRes.ToOutputStr( "t = ", t_pl, CUnts.GetUnit( EUnit.Length ), ", " ) );
				// tp uses the Thickness unit rather than Length, so plate thicknesses can be shown
				// in a different unit from the overall dimensions.
				IText iColPlateThick = aOutput.AddText( CDoubleRes.ToOutputStr( "tp = ", tp_pl, CUnts.GetUnit( EUnit.Thickness ), ", " ) );

				// This second block prints the *_beam fields under the same heading text that the
				// *_pl block uses.
				aOutput.AddHeading( CLng.LNG( "Hauptstützenprofil" ) + ": " );
				aOutput.AddText( CDoubleRes.ToOutputStr( "h = ", h_beam, CUnts.GetUnit( EUnit.Length ), ", " ) );
				aOutput.AddText( CDoubleRes.ToOutputStr( "b = ", b_beam, CUnts.GetUnit( EUnit.Length ), ", " ) );
				// As in the first block, t uses Length and tp uses Thickness.
				IText iColPlateThick_2 = aOutput.AddText( CDoubleRes.ToOutputStr( "t = ", t_beam, CUnts.GetUnit( EUnit.Length ), ", " ) );
				IText iColPlateWidth_2 = aOutput.AddText( CDoubleRes.ToOutputStr( "tp = ", tp_beam, CUnts.GetUnit( EUnit.Thickness ), ", " ) );

				// Steel Grade
				aOutput.AddHeading( CLng.LNG( "Stahlsorte" ) );
				// The steel grade object writes its own block. The true flag is passed through to
				// SteelGrade.Output unchanged.
				SteelGrade.Output( aOutput, true );

				// Graphic
				aOutput.AddGraphic( GeometryImage, CLng.LNG( "Hauptstützenprofil" ) + ": " );

				// Weld
				aOutput.AddHeading( CLng.LNG( "Schweißnaht" ) );
				// a1 is printed from BeamWidth, while a2 on the next line comes from a__beam2. The
				// same two fields are used again as a1 and a2 in the weld throat and compression
				// blocks of the Results section.
				IText iWeldAside1 = aOutput.AddText( CDoubleRes.ToOutputStr( "a1 = ", BeamWidth, CUnts.GetUnit( EUnit.Length ), string.Format( CLng.LNG( "Schweißnaht auf Profilseiten" ) ), "" ) );
				IText iWeldAside2 = aOutput.AddText( CDoubleRes.ToOutputStr( "a2 = ", a__beam2, CUnts.GetUnit( EUnit.Length ), string.Format( CLng.LNG( "Schweißnaht in" ) ), "" ) );
				IHeading iWeldTypeHeading = aOutput.AddHeading( CLng.LNG( "Schweißnahttyp wurde gewählt" ) );
				// The two boolean flags are shown as yes/no style results through CBoolRes. The
				// same flags later decide which result layout the Results section uses:
				// isFourSided splits edge rows out everywhere below.
				IText iBoolRes = aOutput.AddText( CBoolRes.ToOutputStr( "", useMainProfileWeld, "Hauptprofil (günstigenfalls durch Ersatzschweißnähte)" ) );
				IText iBulRes = aOutput.AddText( CBoolRes.ToOutputStr( "", isFourSided, "Anschweißringplatte (gegenenfalls aufgeteilt oder einseitig)" ) );
			}
			#endregion
			#region Loading Section
			else if ( aOutputSection == EOutputSection.Loading ) {
				// The loading section has no joint-specific content, so it is left entirely to the
				// base class.
				base.DoOutput( aOutput, aOutputSection );
			}
			#endregion
			#region Results Section
			else if ( aOutputSection == EOutputSection.Results ) {
				// Result keys are looked up once and reused as names for GetResult on every row
				// and group below. The same key set is used for tension, side, edge and inner
				// rows, so each row result container must hold entries under these names.
				string resK4 = StringResources.cs( 17142 );
				string resTn = StringResources.cs( 17518 );
				string resCm = StringResources.cs( 17568 );
				string resWm = StringResources.cs( 18116 );
				string resFPlB = StringResources.cs( 17915 );
				string resFPlBLim = StringResources.cs( 18008 );
				string resFPlBLimNew = StringResources.cs( 18062 );
				// The four weld result keys read each cell of WeldResults and WeldResultsReverse
				// in the same order.
				string weldRes1 = StringResources.cs( 16028 );
				string weldRes2 = StringResources.cs( 16088 );
				string weldRes3 = StringResources.cs( 16148 );
				string weldRes4 = StringResources.cs( 16182 );
				// secondSuffix ends the heading for the second of each pair (front/side,
				// tension/compression, forward/reverse). The first item of a pair always ends with
				// ": " instead.
				string secondSuffix = StringResources.cs( 88769 );
				// valueNote is the shared description text passed with most bold resistance lines.
				string valueNote = StringResources.cs( 52236 );

				#region Verification of plate bending
				// Main Section
				IHeading iPlateBendingHeading = aOutput.AddHeading( CLng.LNG( "Verifizierung der lokalen Plattenbiegung" ) );
				// Two heading levels are opened here. Only one of them is closed when the
				// plate-bending part ends, so the next parts run one level deeper.
				aOutput.IncHeadingLevel();
				aOutput.AddHeading( CLng.LNG( StringResources.cs( 106614 ) ) );
				aOutput.IncHeadingLevel();

				// Cube walls and flange plate
				aOutput.AddHeading( CLng.LNG( StringResources.cs( 88694 ) ) + ": " );
				// The front wall, side wall and flange plate components print their own result
				// blocks. This relies on their results already being computed.
				FrontWall.Output( aOutput, EOutputSection.Results );
				aOutput.AddHeading( CLng.LNG( StringResources.cs( 88694 ) ) + secondSuffix );
				SideWall.Output( aOutput, EOutputSection.Results );
				aOutput.AddHeading( CLng.LNG( StringResources.cs( 88783 ) ) );
				FlangePlate.Output( aOutput, EOutputSection.Results );

				// Reused as scratch for each optional k4 lookup, which is the only result here
				// that is checked for null.
				CCalcRes iTempResult;
				// One block per tension weld row, for n1 from 0 to n1_tens − 1. TensionRows,
				// SideRows, the group lists and the compression arrays are all indexed by n1, so
				// each must hold at least n1_tens entries.
				for ( int n1 = 0; n1 < n1_tens; n1++ ) {
					// Row headings are numbered from 1. The underline and the extra space before
					// the heading separate one row's block from the previous one.
					IContentElement PlateRowStart = aOutput.AddHeading( CLng.LNG( "Schweißnaht" ) + " " + ( n1 + 1 ) + ":" ).SetUnderline( true );
					PlateRowStart.SetDistanceBefore( 6 );
					aOutput.IncHeadingLevel();

					// Tension row
					aOutput.AddHeading( CLng.LNG( "Zugfestigkeit der Schweißnaht" ) + ": " );
					// The k4 entry is optional: when GetResult returns null nothing is printed.
					// The later entries are dereferenced without a check, so they must exist in
					// every row's Res_PlateBending.
					iTempResult = TensionRows[n1].Res_PlateBending.GetResult( "", resK4 );
					if ( iTempResult != null )
						aOutput.AddText( iTempResult.ToLongString() );
					aOutput.AddText( TensionRows[n1].Res_PlateBending.GetResult( "", resTn ).ToLongString() );
					aOutput.AddText( TensionRows[n1].Res_PlateBending.GetResult( "", resCm ).ToLongString() );
					aOutput.AddText( TensionRows[n1].Res_PlateBending.GetResult( "", resWm ).ToLongString() );
					aOutput.AddText( TensionRows[n1].Res_PlateBending.GetResult( "", resFPlB ).ToLongString() );
					aOutput.AddText( TensionRows[n1].Res_PlateBending.GetResult( "", resFPlBLim ).ToLongString() );
					aOutput.AddText( TensionRows[n1].Res_PlateBending.GetResult( "", resFPlBLimNew ).ToLongString() );
					// The governing plate-bending resistance F_PlB_Rd is printed bold as the
					// summary of the lines above.
					aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 30948 ), TensionRows[n1].F_PlB_Rd, CUnts.GetUnit( EUnit.Force ), valueNote, StringResources.cs( 88939 ) ) ).SetBold( true );
					// For four-sided joints the first row's coefficient is scaled by n_h / 2 for
					// display. For example, k_4_or_5 = 3 and n_h = 4 give 6. Every other row, or
					// any row when not four-sided, shows k_4_or_5 unchanged.
					double k4EffTension = isFourSided && n1 == 0 ? TensionRows[n1].k_4_or_5 * n_h / 2.0 : TensionRows[n1].k_4_or_5;
					// The effective coefficient is shown with the LengthSquared unit.
					aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 58916 ), k4EffTension, CUnts.GetUnit( EUnit.LengthSquared ), StringResources.cs( 45609 ), StringResources.cs( 52300 ) ) ).SetBold( true );

					// Tension row groups
					for ( int n2 = 0; n2 < TensionRowGroups[n1].Count; n2++ ) {
						// The format receives n1 − n2 and n1 + 1, since n1 − (n2 + 1) + 1
						// simplifies to n1 − n2. For n1 = 2, group 0 passes (2, 3) and group 1
						// passes (1, 3), so the first number falls as the group grows.
						aOutput.AddHeading( CLng.LNG( "Zugfestigkeit der Schweißnaht" ) + StringResources.cs( 106663 ) + string.Format( CLng.LNG( StringResources.cs( 89002 ) ), n1 - ( n2 + 1 ) + 1, n1 + 1 ) );
						aOutput.AddText( TensionRowGroups[n1][n2].Res_PlateBending.GetResult( "", resTn ).ToLongString() );
						aOutput.AddText( TensionRowGroups[n1][n2].Res_PlateBending.GetResult( "", resCm ).ToLongString() );
						aOutput.AddText( TensionRowGroups[n1][n2].Res_PlateBending.GetResult( "", resWm ).ToLongString() );
						aOutput.AddText( TensionRowGroups[n1][n2].Res_PlateBending.GetResult( "", resFPlB ).ToLongString() );
						aOutput.AddText( TensionRowGroups[n1][n2].Res_PlateBending.GetResult( "", resFPlBLim ).ToLongString() );
						aOutput.AddText( TensionRowGroups[n1][n2].Res_PlateBending.GetResult( "", resFPlBLimNew ).ToLongString() );
						// After the listed plate-bending entries, each group writes its own
						// results block.
						TensionRowGroups[n1][n2].Output( aOutput, EOutputSection.Results );
					}

					// Compression of the tension row
					if ( !double.IsNaN( TensionRowCompression[n1] ) ) {
						aOutput.AddHeading( CLng.LNG( StringResources.cs( 89166 ) ) + ": " );
						// The compression value is printed bold with the same Force unit and
						// valueNote as the tension resistance.
						aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 30948 ), TensionRowCompression[n1], CUnts.GetUnit( EUnit.Force ), valueNote, StringResources.cs( 89221 ) ) ).SetBold( true );
						// Compression groups use the same (n1 − n2, n1 + 1) numbering as the
						// tension groups. TensionRowCompressionGroups[n1] must exist whenever the
						// row's compression value is not NaN.
						for ( int n2 = 0; n2 < TensionRowCompressionGroups[n1].Count; n2++ ) {
							aOutput.AddHeading( CLng.LNG( StringResources.cs( 89166 ) ) + StringResources.cs( 106663 ) + string.Format( CLng.LNG( StringResources.cs( 89002 ) ), n1 - ( n2 + 1 ) + 1, n1 + 1 ) );
							aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 30948 ), TensionRowCompressionGroups[n1][n2], CUnts.GetUnit( EUnit.Force ), valueNote, StringResources.cs( 89221 ) ) ).SetBold( true );
						}
					}

					// Side row
					aOutput.AddHeading( CLng.LNG( "Zugfestigkeit der Schweißnaht" ) + secondSuffix );
					// The side row repeats the tension row layout for SideRows[n1], again with an
					// optional k4 entry.
					iTempResult = SideRows[n1].Res_PlateBending.GetResult( "", resK4 );
					if ( iTempResult != null )
						aOutput.AddText( iTempResult.ToLongString() );
					aOutput.AddText( SideRows[n1].Res_PlateBending.GetResult( "", resTn ).ToLongString() );
					aOutput.AddText( SideRows[n1].Res_PlateBending.GetResult( "", resCm ).ToLongString() );
					aOutput.AddText( SideRows[n1].Res_PlateBending.GetResult( "", resWm ).ToLongString() );
					aOutput.AddText( SideRows[n1].Res_PlateBending.GetResult( "", resFPlB ).ToLongString() );
					aOutput.AddText( SideRows[n1].Res_PlateBending.GetResult( "", resFPlBLim ).ToLongString() );
					aOutput.AddText( SideRows[n1].Res_PlateBending.GetResult( "", resFPlBLimNew ).ToLongString() );
					aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 30948 ), SideRows[n1].F_PlB_Rd, CUnts.GetUnit( EUnit.Force ), valueNote, StringResources.cs( 88939 ) ) ).SetBold( true );
					// Same display scaling as for the tension row: only the first row of a
					// four-sided joint is multiplied by n_h / 2.
					double k4EffSide = isFourSided && n1 == 0 ? SideRows[n1].k_4_or_5 * n_h / 2.0 : SideRows[n1].k_4_or_5;
					aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 58916 ), k4EffSide, CUnts.GetUnit( EUnit.LengthSquared ), StringResources.cs( 45609 ), StringResources.cs( 52300 ) ) ).SetBold( true );

					// Side row groups
					for ( int n2 = 0; n2 < SideRowGroups[n1].Count; n2++ ) {
						// Side groups use a different separator resource from tension groups but
						// the same numbering.
						aOutput.AddHeading( CLng.LNG( "Zugfestigkeit der Schweißnaht" ) + StringResources.cs( 89236 ) + string.Format( CLng.LNG( StringResources.cs( 89002 ) ), n1 - ( n2 + 1 ) + 1, n1 + 1 ) );
						aOutput.AddText( SideRowGroups[n1][n2].Res_PlateBending.GetResult( "", resTn ).ToLongString() );
						aOutput.AddText( SideRowGroups[n1][n2].Res_PlateBending.GetResult( "", resCm ).ToLongString() );
						aOutput.AddText( SideRowGroups[n1][n2].Res_PlateBending.GetResult( "", resWm ).ToLongString() );
						aOutput.AddText( SideRowGroups[n1][n2].Res_PlateBending.GetResult( "", resFPlB ).ToLongString() );
						aOutput.AddText( SideRowGroups[n1][n2].Res_PlateBending.GetResult( "", resFPlBLim ).ToLongString() );
						aOutput.AddText( SideRowGroups[n1][n2].Res_PlateBending.GetResult( "", resFPlBLimNew ).ToLongString() );
						SideRowGroups[n1][n2].Output( aOutput, EOutputSection.Results );
					}

					// Compression of the side row
					if ( !double.IsNaN( SideRowCompression[n1] ) ) {
						aOutput.AddHeading( CLng.LNG( StringResources.cs( 89166 ) ) + secondSuffix );
						aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 30948 ), SideRowCompression[n1], CUnts.GetUnit( EUnit.Force ), valueNote, StringResources.cs( 89221 ) ) ).SetBold( true );
						for ( int n2 = 0; n2 < SideRowCompressionGroups[n1].Count; n2++ ) {
							aOutput.AddHeading( CLng.LNG( StringResources.cs( 89166 ) ) + StringResources.cs( 89236 ) + string.Format( CLng.LNG( StringResources.cs( 89002 ) ), n1 - ( n2 + 1 ) + 1, n1 + 1 ) );
							aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 30948 ), SideRowCompressionGroups[n1][n2], CUnts.GetUnit( EUnit.Force ), valueNote, StringResources.cs( 89221 ) ) ).SetBold( true );
						}
					}
					// Closes the per-row level opened for this weld row, so each iteration leaves
					// the depth unchanged.
					aOutput.DecHeadingLevel();
				}
				// After this call the depth is still one level above the section start. The
				// row-force block below adds another, and both are closed at the end of the
				// weld-result part.
				aOutput.DecHeadingLevel();
				#endregion

				#region Shear and resistances
				aOutput.AddHeading( CLng.LNG( StringResources.cs( 86443 ) ) );
				// The table title depends on isReverse. Rows are added as object arrays; some rows
				// fill fewer than six cells and leave the rest empty.
				ITable iSh_gen = aOutput.AddTable( 6, CLng.LNG( isReverse ? StringResources.cs( 89434 ) : StringResources.cs( 89351 ) ) );
				iSh_gen.SetWrapTypes( new WrapType[] {
					WrapType.NoWrap,   WrapType.NoWrap,    WrapType.NoWrap,    WrapType.Undefined,     WrapType.NoWrap } );
				iSh_gen.AddRow( new object[] {
					CLng.LNG( StringResources.cs( 106678 ) ),
					string.Format( CLng.LNG( StringResources.cs( 88694 ) ) + ": " ),
					StringResources.cs( 106717 ),
					CUnts.GetFormattedValuePlusUnit( EUnit.Force, FrontWall.DesignResistance ),
					StringResources.cs( 31006 ),
					CUnts.GetFormattedValuePlusUnit( EUnit.Length, FrontWall.StiffnessCoefficient ) }
				);
				// The side wall row leaves the first cell empty so that it groups visually under
				// the front wall entry.
				iSh_gen.AddRow( new object[] {
					"",
					string.Format( CLng.LNG( StringResources.cs( 88694 ) ) + secondSuffix ),
					StringResources.cs( 106756 ),
					CUnts.GetFormattedValuePlusUnit( EUnit.Force, SideWall.DesignResistance ),
					StringResources.cs( 31006 ),
					CUnts.GetFormattedValuePlusUnit( EUnit.Length, SideWall.StiffnessCoefficient ) }
				);
				// The flange plate row only has a resistance and no stiffness or length column.
				iSh_gen.AddRow( new object[] {
					"",
					CLng.LNG( StringResources.cs( 86190 ) ),
					StringResources.cs( 86157 ),
					CUnts.GetFormattedValuePlusUnit( EUnit.Force, FlangePlateResistance ) }
				);
				// An empty row is used as a spacer between groups of entries.
				iSh_gen.AddRow();
				iSh_gen.AddRow( new object[] {
					CLng.LNG( StringResources.cs( 89848 ) ),
					CLng.LNG( StringResources.cs( 88783 ) ),
					StringResources.cs( 16275 ),
					CUnts.GetFormattedValuePlusUnit( EUnit.Force, ConnectionResistance ),
					StringResources.cs( 31397 ),
					CUnts.GetFormattedValuePlusUnit( EUnit.Length, ConnectionLength ) }
				);
				// Four-sided joints get an extra row with the connection length for that layout,
				// placed in the last two cells only.
				if ( isFourSided ) {
					iSh_gen.AddRow( new object[] {
						"",
						"",
						"",
						"",
						StringResources.cs( 89947 ),
						CUnts.GetFormattedValuePlusUnit( EUnit.Length, ConnectionLengthFourSided ) }
					);
				}
				// One block of table rows per tension row, repeating the row order of the
				// plate-bending part. TensionRowLengths and SideRowLengths are indexed the same
				// way as the row arrays.
				for ( int i1 = 0; i1 < n1_tens; i1++ ) {
					iSh_gen.AddRow();
					iSh_gen.AddRow( new object[] {
						CLng.LNG( "Schweißnaht" ) + " " + (i1 + 1),
						CLng.LNG( "Zugfestigkeit der Schweißnaht" ) + ": ",
						string.Format( StringResources.cs( 106795 ), (i1 + 1) ),
						CUnts.GetFormattedValuePlusUnit( EUnit.Force, TensionRows[i1].F_PlB_Rd ),
						StringResources.cs( 58916 ),
						CUnts.GetFormattedValuePlusUnit( EUnit.Length, TensionRowLengths[i1] )
					} );
					// Compression rows are added only for non-NaN values, matching the
					// plate-bending part above.
					if ( !double.IsNaN( TensionRowCompression[i1] ) ) {
						iSh_gen.AddRow( new object[] {
							"",
							CLng.LNG( StringResources.cs( 89166 ) ) + ": ",
							string.Format( StringResources.cs( 106842 ), (i1 + 1) ),
							CUnts.GetFormattedValuePlusUnit( EUnit.Force, TensionRowCompression[i1] ),
							StringResources.cs( 90074 ),
							CUnts.GetFormattedValuePlusUnit( EUnit.Length, double.PositiveInfinity )
						} );
					}
					iSh_gen.AddRow( new object[] {
						"",
						CLng.LNG( "Zugfestigkeit der Schweißnaht" ) + secondSuffix,
						string.Format( StringResources.cs( 106889 ), (i1 + 1) ),
						CUnts.GetFormattedValuePlusUnit( EUnit.Force, SideRows[i1].F_PlB_Rd ),
						StringResources.cs( 58916 ),
						CUnts.GetFormattedValuePlusUnit( EUnit.Length, SideRowLengths[i1] )
					} );
					if ( !double.IsNaN( SideRowCompression[i1] ) ) {
						iSh_gen.AddRow( new object[] {
							"",
							CLng.LNG( StringResources.cs( 89166 ) ) + secondSuffix,
							string.Format( StringResources.cs( 106936 ), (i1 + 1) ),
							CUnts.GetFormattedValuePlusUnit( EUnit.Force, SideRowCompression[i1] ),
							StringResources.cs( 90074 ),
							CUnts.GetFormattedValuePlusUnit( EUnit.Length, double.PositiveInfinity )
						} );
					}
					// Each tension row also lists its lamination resistance and, in the next row,
					// its buckling length from the per-row arrays.
					iSh_gen.AddRow( new object[] {
						"",
						CLng.LNG( StringResources.cs( 105072 ) ),
						string.Format( StringResources.cs( 106983 ), (i1 + 1) ),
						CUnts.GetFormattedValuePlusUnit( EUnit.Force, LaminationResistances[i1] )
					} );
					iSh_gen.AddRow( new object[] {
						"",
						CLng.LNG( StringResources.cs( 85965 ) ),
						string.Format( StringResources.cs( 105138 ), (i1 + 1) ),
						CUnts.GetFormattedValuePlusUnit( EUnit.Length, BucklingLengths[i1] )
					} );
				}
				// The four bold summary lines give both moment resistances and both rotational
				// stiffnesses. These are single values and do not depend on any load case.
				aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 86507 ), MomentResistance, CUnts.GetUnit( EUnit.Moment ), StringResources.cs( 86542 ), "" ) ).SetBold( true );
				aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 86618 ), MomentResistanceReverse, CUnts.GetUnit( EUnit.Moment ), StringResources.cs( 86653 ), "" ) ).SetBold( true );
				aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 86731 ), RotationalStiffness, CUnts.GetUnit( EUnit.RotationalStiffness ), StringResources.cs( 45728 ), "" ) ).SetBold( true );
				aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 86785 ), RotationalStiffnessReverse, CUnts.GetUnit( EUnit.RotationalStiffness ), StringResources.cs( 45609 ), "" ) ).SetBold( true );
				#endregion

				#region Row forces per load case
				// Opens a level for the per-load-case row force listing. It is closed when the
				// weld throat block ends.
				aOutput.AddHeading( CLng.LNG( StringResources.cs( 80249 ) ) );
				aOutput.IncHeadingLevel();
				// The load case key only picks between the governing and the plain arrays through
				// TensionGoverned[n1]. The arrays themselves are indexed by row, so every load
				// case marked the same way prints the same forces.
				foreach ( int n1 in LoadCaseSet.Keys ) {
					aOutput.AddHeading( CLng.LNG( StringResources.cs( 90342 ) ) + StringResources.cs( 88778 ) + BuildRowTitle( n1 ) + StringResources.cs( 86985 ) );
					// The two LoadResults entries are read by fixed keys and do not depend on the
					// load case.
					aOutput.AddText( LoadResults.GetResult( "", StringResources.cs( 15893 ) ).ToLongString() );
					aOutput.AddText( LoadResults.GetResult( "", StringResources.cs( 15982 ) ).ToLongString() );
					for ( int i1 = 0; i1 < row_count; i1++ ) {
						// TensionGoverned[n1] must have an entry for every key in LoadCaseSet, and
						// both force arrays need row_count entries.
						aOutput.AddText( CDoubleRes.ToOutputStr( string.Format( StringResources.cs( 90389 ), i1 + 1 ), TensionGoverned[n1] ? GoverningRowForces[i1] : RowForces[i1], CUnts.GetUnit( EUnit.Force ), string.Format( CLng.LNG( StringResources.cs( 90430 ) ), i1 + 1 ), "" ) );
					}
				}
				#endregion

				#region Weld results
				// Weld result cells are stored as [row, side], where side 0 is the outer or only
				// weld and side 1 is the inner weld. WeldResultsReverse uses the same layout for
				// the opposite direction.
				for ( int n1 = 0; n1 < row_count; n1++ ) {
					// For four-sided joints only the first and last rows can have an inner weld.
					// Middle rows fall through to the single-weld layout below.
					if ( isFourSided ) {
						if ( n1 == 0 || n1 == row_count - 1 ) {
							// The outer label is added only when InnerWeldFactor > 0, because only
							// then is a second, inner weld printed for the same row.
							aOutput.AddHeading( CLng.LNG( "Schweißnaht" ) + " " + (n1 + 1) + (InnerWeldFactor > 0 ? " " + CLng.LNG( "außen" ) : "") + ":" ).SetUnderline( true );
							aOutput.IncHeadingLevel();
							aOutput.AddHeading( CLng.LNG( "Tragfähigkeit der Anschweißringplatte" ) + ": " );
							aOutput.AddText( WeldResults[n1, 0].GetResult( "", weldRes1 ).ToLongString() );
							aOutput.AddText( WeldResults[n1, 0].GetResult( "", weldRes2 ).ToLongString() );
							aOutput.AddText( WeldResults[n1, 0].GetResult( "", weldRes3 ).ToLongString() );
							aOutput.AddText( WeldResults[n1, 0].GetResult( "", weldRes4 ).ToLongString() );

							aOutput.AddHeading( CLng.LNG( "Tragfähigkeit der Anschweißringplatte" ) + secondSuffix );
							aOutput.AddText( WeldResultsReverse[n1, 0].GetResult( "", weldRes1 ).ToLongString() );
							aOutput.AddText( WeldResultsReverse[n1, 0].GetResult( "", weldRes2 ).ToLongString() );
							aOutput.AddText( WeldResultsReverse[n1, 0].GetResult( "", weldRes3 ).ToLongString() );
							aOutput.AddText( WeldResultsReverse[n1, 0].GetResult( "", weldRes4 ).ToLongString() );

							aOutput.DecHeadingLevel();
							// The inner weld block reads column 1 of both grids. That column is
							// read only when InnerWeldFactor is positive.
							if ( InnerWeldFactor > 0 ) {
								aOutput.AddHeading( CLng.LNG( "Schweißnaht" ) + " " + (n1 + 1) + " " + CLng.LNG( "innen" ) + ":" ).SetUnderline( true );
								aOutput.IncHeadingLevel();
								aOutput.AddHeading( CLng.LNG( "Tragfähigkeit der Anschweißringplatte" ) + ": " );
								aOutput.AddText( WeldResults[n1, 1].GetResult( "", weldRes1 ).ToLongString() );
								aOutput.AddText( WeldResults[n1, 1].GetResult( "", weldRes2 ).ToLongString() );
								aOutput.AddText( WeldResults[n1, 1].GetResult( "", weldRes3 ).ToLongString() );
								aOutput.AddText( WeldResults[n1, 1].GetResult( "", weldRes4 ).ToLongString() );

								aOutput.AddHeading( CLng.LNG( "Tragfähigkeit der Anschweißringplatte" ) + secondSuffix );
								aOutput.AddText( WeldResultsReverse[n1, 1].GetResult( "", weldRes1 ).ToLongString() );
								aOutput.AddText( WeldResultsReverse[n1, 1].GetResult( "", weldRes2 ).ToLongString() );
								aOutput.AddText( WeldResultsReverse[n1, 1].GetResult( "", weldRes3 ).ToLongString() );
								aOutput.AddText( WeldResultsReverse[n1, 1].GetResult( "", weldRes4 ).ToLongString() );
								aOutput.DecHeadingLevel();
							}
							// Skips the single-weld layout so that edge rows of four-sided joints
							// are not printed twice.
							continue;
						}
					}
					// Every other row prints only column 0 of the forward and reverse grids.
					aOutput.AddHeading( string.Format( CLng.LNG( "Schweißnaht" ) + " " + (n1 + 1) + ":" ) ).SetUnderline( true );
					aOutput.IncHeadingLevel();
					aOutput.AddHeading( CLng.LNG( "Tragfähigkeit der Anschweißringplatte" ) + ": " );
					aOutput.AddText( WeldResults[n1, 0].GetResult( "", weldRes1 ).ToLongString() );
					aOutput.AddText( WeldResults[n1, 0].GetResult( "", weldRes2 ).ToLongString() );
					aOutput.AddText( WeldResults[n1, 0].GetResult( "", weldRes3 ).ToLongString() );
					aOutput.AddText( WeldResults[n1, 0].GetResult( "", weldRes4 ).ToLongString() );

					aOutput.AddHeading( CLng.LNG( "Tragfähigkeit der Anschweißringplatte" ) + secondSuffix );
					aOutput.AddText( WeldResultsReverse[n1, 0].GetResult( "", weldRes1 ).ToLongString() );
					aOutput.AddText( WeldResultsReverse[n1, 0].GetResult( "", weldRes2 ).ToLongString() );
					aOutput.AddText( WeldResultsReverse[n1, 0].GetResult( "", weldRes3 ).ToLongString() );
					aOutput.AddText( WeldResultsReverse[n1, 0].GetResult( "", weldRes4 ).ToLongString() );

					aOutput.DecHeadingLevel();
				}

				// The front and side blocks list weld area and weld resistance, then the throat
				// width (BeamWidth or a__beam2), the required throat and the throat resistance.
				aOutput.AddHeading( CLng.LNG( StringResources.cs( 91527 ) ) + ": " );
				aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 80428 ), WeldAreaFront, CUnts.GetUnit( EUnit.Area ), StringResources.cs( 91578 ), "" ) );
				aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 107129 ), WeldResistanceFront, CUnts.GetUnit( EUnit.Force ), valueNote, StringResources.cs( 91607 ) ) );
				aOutput.AddHeading( CLng.LNG( StringResources.cs( 91527 ) ) + secondSuffix );
				aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 80428 ), WeldAreaSide, CUnts.GetUnit( EUnit.Area ), StringResources.cs( 91578 ), "" ) );
				aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 105600 ), WeldResistanceSide, CUnts.GetUnit( EUnit.Force ), valueNote, StringResources.cs( 91607 ) ) );
				aOutput.AddHeading( CLng.LNG( StringResources.cs( 91721 ) ) + ": " );
				aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 88014 ), BeamWidth, CUnts.GetUnit( EUnit.Length ), StringResources.cs( 91766 ), "" ) );
				aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 91995 ), RequiredThroatFront, CUnts.GetUnit( EUnit.Length ), StringResources.cs( 92022 ), "" ) );
				aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 92059 ), ThroatResistanceFront, CUnts.GetUnit( EUnit.Force ), valueNote, StringResources.cs( 92098 ) ) );
				aOutput.AddHeading( CLng.LNG( StringResources.cs( 91721 ) ) + secondSuffix );
				aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 88014 ), a__beam2, CUnts.GetUnit( EUnit.Length ), StringResources.cs( 91766 ), "" ) );
				aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 92352 ), RequiredThroatSide, CUnts.GetUnit( EUnit.Length ), StringResources.cs( 92022 ), "" ) );
				aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 92422 ), ThroatResistanceSide, CUnts.GetUnit( EUnit.Force ), valueNote, StringResources.cs( 92098 ) ) );
				// Closes the level opened for the row force listing. The one left open by the
				// plate-bending part is closed after the per-load-case check tables.
				aOutput.DecHeadingLevel();

				aOutput.AddHeading( CLng.LNG( StringResources.cs( 105836 ) ) );
				// One three-column check table per load case, titled through BuildCheckTitle. Each
				// row shows the shear taken from the governing or plain array, chosen by
				// TensionGoverned for that case.
				foreach ( int n1 in LoadCaseSet.Keys ) {
					ITable iTensionWeldTable = aOutput.AddTable( 3, CLng.LNG( StringResources.cs( 107170 ) ) + " " + BuildCheckTitle( n1 ) );
					for ( int i1 = 0; i1 < row_count; i1++ ) {
						iTensionWeldTable.AddRow( new object[] {
							CLng.LNG( "Schweißnaht" ) + " " + (i1 + 1),
							string.Format( StringResources.cs( 85892 ), i1 + 1 ),
							CUnts.GetFormattedValuePlusUnit( EUnit.Force, TensionGoverned[n1] ? GoverningRowShear[i1] : RowShear[i1] ) } );
					}
					iTensionWeldTable.AddRow();
					// The minimum-shear row passes 1 and row_count to its format string, covering
					// the full row range, and takes GoverningMinShear or MinShear by the same
					// flag.
					iTensionWeldTable.AddRow( new object[] {
						CLng.LNG( StringResources.cs( 39029 ) ),
						string.Format( StringResources.cs( 92581 ), 1, row_count ),
						CUnts.GetFormattedValuePlusUnit( EUnit.Force, TensionGoverned[n1] ? GoverningMinShear : MinShear ) }
					);
					iTensionWeldTable.AddRow();
					// The weld and throat resistances are repeated in every load case table
					// because they do not vary with the load case.
					iTensionWeldTable.AddRow( new object[] {
						CLng.LNG( StringResources.cs( 91527 ) ) + ": ",
						StringResources.cs( 105540 ),
						CUnts.GetFormattedValuePlusUnit( EUnit.Force, WeldResistanceFront ) } );
					iTensionWeldTable.AddRow( new object[] {
						CLng.LNG( StringResources.cs( 91527 ) ) + secondSuffix,
						StringResources.cs( 105600 ),
						CUnts.GetFormattedValuePlusUnit( EUnit.Force, WeldResistanceSide ) } );
					iTensionWeldTable.AddRow();
					iTensionWeldTable.AddRow( new object[] {
						CLng.LNG( StringResources.cs( 91721 ) ) + ": ",
						StringResources.cs( 92059 ),
						CUnts.GetFormattedValuePlusUnit( EUnit.Force, ThroatResistanceFront ) } );
					iTensionWeldTable.AddRow( new object[] {
						CLng.LNG( StringResources.cs( 91721 ) ) + secondSuffix,
						StringResources.cs( 105720 ),
						CUnts.GetFormattedValuePlusUnit( EUnit.Force, ThroatResistanceSide ) } );
					// The bold total per load case follows the same governing switch as the row
					// values above it.
					aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 3202 ), TensionGoverned[n1] ? GoverningTotalShear : TotalShear, CUnts.GetUnit( EUnit.Force ), StringResources.cs( 105836 ), "" ) ).SetBold( true );
				}
				// Brings the heading depth back to where the Results section started.
				aOutput.DecHeadingLevel();
				#endregion

				#region Wall plates
				// Opens two levels for the wall plate results. The inner one is closed after the
				// per-row loop and the outer one after the lamination table.
				aOutput.AddHeading( CLng.LNG( StringResources.cs( 107245 ) ) );
				aOutput.IncHeadingLevel();
				aOutput.AddHeading( CLng.LNG( StringResources.cs( 107284 ) ) );
				aOutput.IncHeadingLevel();
				aOutput.AddHeading( CLng.LNG( StringResources.cs( 88783 ) ) );
				// The flange block shows area, beta factor and connection resistance, with the
				// resistance in bold.
				aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 31370 ), FlangeArea, CUnts.GetUnit( EUnit.Area ), StringResources.cs( 31090 ), "" ) );
				aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 16235 ), BetaFactor, CUnts.GetUnit( EUnit.None ), StringResources.cs( 9849 ), StringResources.cs( 15953 ) ) );
				aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 16275 ), ConnectionResistance, CUnts.GetUnit( EUnit.Force ), StringResources.cs( 10087 ), StringResources.cs( 15953 ) ) ).SetBold( true );

				// The rows are split again: for four-sided joints the first and last rows use the
				// edge arrays, and all other rows use the inner arrays, shifted by one.
				for ( int n1 = 0; n1 < row_count; n1++ ) {
					if ( isFourSided && ( n1 == 0 || n1 == row_count - 1 ) ) {
						// Runs twice, outer then inner, when InnerWeldFactor > 0, and once
						// otherwise. The Edge* arrays are indexed by this side counter, not by the
						// row, so the first and last rows both read the same EdgeTensionRows[n2]
						// and EdgeCompressionRows[n2].
						for ( int n2 = 0; n2 < ( InnerWeldFactor > 0 ? 2 : 1 ); n2++ ) {
							aOutput.AddHeading( CLng.LNG( "Schweißnaht" ) + " " + (n1 + 1) + (InnerWeldFactor > 0 ? " " + (n2 == 0 ? CLng.LNG( "außen" ) : CLng.LNG( "innen" )) : "") + ":" ).SetUnderline( true );
							aOutput.IncHeadingLevel();

							aOutput.AddHeading( CLng.LNG( "Zugfestigkeit der Schweißnaht" ) + ": " );
							// As elsewhere, the k4 entry is optional and skipped when null; the
							// remaining keys must exist.
							iTempResult = EdgeTensionRows[n2].Res_PlateBending.GetResult( "", resK4 );
							if ( iTempResult != null )
								aOutput.AddText( iTempResult.ToLongString() );
							aOutput.AddText( EdgeTensionRows[n2].Res_PlateBending.GetResult( "", resTn ).ToLongString() );
							aOutput.AddText( EdgeTensionRows[n2].Res_PlateBending.GetResult( "", resCm ).ToLongString() );
							aOutput.AddText( EdgeTensionRows[n2].Res_PlateBending.GetResult( "", resWm ).ToLongString() );
							aOutput.AddText( EdgeTensionRows[n2].Res_PlateBending.GetResult( "", resFPlB ).ToLongString() );
							aOutput.AddText( EdgeTensionRows[n2].Res_PlateBending.GetResult( "", resFPlBLim ).ToLongString() );
							aOutput.AddText( EdgeTensionRows[n2].Res_PlateBending.GetResult( "", resFPlBLimNew ).ToLongString() );
							aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 30948 ), EdgeTensionRows[n2].F_PlB_Rd, CUnts.GetUnit( EUnit.Force ), valueNote, StringResources.cs( 88939 ) ) ).SetBold( true );

							aOutput.AddHeading( CLng.LNG( "Zugfestigkeit der Schweißnaht" ) + secondSuffix );
							iTempResult = EdgeCompressionRows[n2].Res_PlateBending.GetResult( "", resK4 );
							if ( iTempResult != null )
								aOutput.AddText( iTempResult.ToLongString() );
							aOutput.AddText( EdgeCompressionRows[n2].Res_PlateBending.GetResult( "", resTn ).ToLongString() );
							aOutput.AddText( EdgeCompressionRows[n2].Res_PlateBending.GetResult( "", resCm ).ToLongString() );
							aOutput.AddText( EdgeCompressionRows[n2].Res_PlateBending.GetResult( "", resWm ).ToLongString() );
							aOutput.AddText( EdgeCompressionRows[n2].Res_PlateBending.GetResult( "", resFPlB ).ToLongString() );
							aOutput.AddText( EdgeCompressionRows[n2].Res_PlateBending.GetResult( "", resFPlBLim ).ToLongString() );
							aOutput.AddText( EdgeCompressionRows[n2].Res_PlateBending.GetResult( "", resFPlBLimNew ).ToLongString() );
							aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 30948 ), EdgeCompressionRows[n2].F_PlB_Rd, CUnts.GetUnit( EUnit.Force ), valueNote, StringResources.cs( 88939 ) ) ).SetBold( true );

							// The group results of edge rows exist only when n_h > 1, and only the
							// first group, [n2][0], is printed.
							if ( n_h > 1 ) {
								aOutput.AddHeading( CLng.LNG( "Zugfestigkeit der Schweißnaht" ) + StringResources.cs( 106663 ) + CLng.LNG( StringResources.cs( 107349 ) ) );
								aOutput.AddText( EdgeInnerTensionRows[n2][0].Res_PlateBending.GetResult( "", resTn ).ToLongString() );
								aOutput.AddText( EdgeInnerTensionRows[n2][0].Res_PlateBending.GetResult( "", resCm ).ToLongString() );
								aOutput.AddText( EdgeInnerTensionRows[n2][0].Res_PlateBending.GetResult( "", resWm ).ToLongString() );
								aOutput.AddText( EdgeInnerTensionRows[n2][0].Res_PlateBending.GetResult( "", resFPlB ).ToLongString() );
								aOutput.AddText( EdgeInnerTensionRows[n2][0].Res_PlateBending.GetResult( "", resFPlBLim ).ToLongString() );
								aOutput.AddText( EdgeInnerTensionRows[n2][0].Res_PlateBending.GetResult( "", resFPlBLimNew ).ToLongString() );
								EdgeInnerTensionRows[n2][0].Output( aOutput, EOutputSection.Results );

								aOutput.AddHeading( CLng.LNG( "Zugfestigkeit der Schweißnaht" ) + StringResources.cs( 89236 ) + CLng.LNG( StringResources.cs( 107349 ) ) );
								aOutput.AddText( EdgeInnerCompressionRows[n2][0].Res_PlateBending.GetResult( "", resTn ).ToLongString() );
								aOutput.AddText( EdgeInnerCompressionRows[n2][0].Res_PlateBending.GetResult( "", resCm ).ToLongString() );
								aOutput.AddText( EdgeInnerCompressionRows[n2][0].Res_PlateBending.GetResult( "", resWm ).ToLongString() );
								aOutput.AddText( EdgeInnerCompressionRows[n2][0].Res_PlateBending.GetResult( "", resFPlB ).ToLongString() );
								aOutput.AddText( EdgeInnerCompressionRows[n2][0].Res_PlateBending.GetResult( "", resFPlBLim ).ToLongString() );
								aOutput.AddText( EdgeInnerCompressionRows[n2][0].Res_PlateBending.GetResult( "", resFPlBLimNew ).ToLongString() );
								EdgeInnerCompressionRows[n2][0].Output( aOutput, EOutputSection.Results );
							}
							aOutput.DecHeadingLevel();
						}
						// Skips the inner-row layout for the edge rows just printed.
						continue;
					}

					// Inner arrays hold no entries for the edge rows of four-sided joints, so the
					// index shifts by one. With row_count = 4, rows n1 = 1 and 2 read index 0 and
					// 1. Without four-sided edges the index equals n1.
					int rowIndex = isFourSided ? n1 - 1 : n1;
					aOutput.AddHeading( CLng.LNG( "Schweißnaht" ) + " " + (n1 + 1) + ":" ).SetUnderline( true );
					aOutput.IncHeadingLevel();

					aOutput.AddHeading( CLng.LNG( "Zugfestigkeit der Schweißnaht" ) + ": " );
					aOutput.AddText( InnerTensionRows[rowIndex].Res_PlateBending.GetResult( "", resTn ).ToLongString() );
					aOutput.AddText( InnerTensionRows[rowIndex].Res_PlateBending.GetResult( "", resCm ).ToLongString() );
					aOutput.AddText( InnerTensionRows[rowIndex].Res_PlateBending.GetResult( "", resWm ).ToLongString() );
					aOutput.AddText( InnerTensionRows[rowIndex].Res_PlateBending.GetResult( "", resFPlB ).ToLongString() );
					aOutput.AddText( InnerTensionRows[rowIndex].Res_PlateBending.GetResult( "", resFPlBLim ).ToLongString() );
					aOutput.AddText( InnerTensionRows[rowIndex].Res_PlateBending.GetResult( "", resFPlBLimNew ).ToLongString() );
					aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 30948 ), InnerTensionRows[rowIndex].F_PlB_Rd, CUnts.GetUnit( EUnit.Force ), valueNote, StringResources.cs( 88939 ) ) ).SetBold( true );

					aOutput.AddHeading( CLng.LNG( "Zugfestigkeit der Schweißnaht" ) + secondSuffix );
					aOutput.AddText( InnerCompressionRows[rowIndex].Res_PlateBending.GetResult( "", resTn ).ToLongString() );
					aOutput.AddText( InnerCompressionRows[rowIndex].Res_PlateBending.GetResult( "", resCm ).ToLongString() );
					aOutput.AddText( InnerCompressionRows[rowIndex].Res_PlateBending.GetResult( "", resWm ).ToLongString() );
					aOutput.AddText( InnerCompressionRows[rowIndex].Res_PlateBending.GetResult( "", resFPlB ).ToLongString() );
					aOutput.AddText( InnerCompressionRows[rowIndex].Res_PlateBending.GetResult( "", resFPlBLim ).ToLongString() );
					aOutput.AddText( InnerCompressionRows[rowIndex].Res_PlateBending.GetResult( "", resFPlBLimNew ).ToLongString() );
					aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 30948 ), InnerCompressionRows[rowIndex].F_PlB_Rd, CUnts.GetUnit( EUnit.Force ), valueNote, StringResources.cs( 88939 ) ) ).SetBold( true );

					// As for edge rows, the combined group blocks are printed only when n_v > 1,
					// using the first group of the row.
					if ( n_v > 1 ) {
						aOutput.AddHeading( CLng.LNG( "Zugfestigkeit der Schweißnaht" ) + StringResources.cs( 106663 ) + CLng.LNG( StringResources.cs( 107349 ) ) );
						aOutput.AddText( InnerOuterTensionRows[rowIndex][0].Res_PlateBending.GetResult( "", resTn ).ToLongString() );
						aOutput.AddText( InnerOuterTensionRows[rowIndex][0].Res_PlateBending.GetResult( "", resCm ).ToLongString() );
						aOutput.AddText( InnerOuterTensionRows[rowIndex][0].Res_PlateBending.GetResult( "", resWm ).ToLongString() );
						aOutput.AddText( InnerOuterTensionRows[rowIndex][0].Res_PlateBending.GetResult( "", resFPlB ).ToLongString() );
						aOutput.AddText( InnerOuterTensionRows[rowIndex][0].Res_PlateBending.GetResult( "", resFPlBLim ).ToLongString() );
						aOutput.AddText( InnerOuterTensionRows[rowIndex][0].Res_PlateBending.GetResult( "", resFPlBLimNew ).ToLongString() );
						InnerOuterTensionRows[rowIndex][0].Output( aOutput, EOutputSection.Results );

						aOutput.AddHeading( CLng.LNG( "Zugfestigkeit der Schweißnaht" ) + StringResources.cs( 89236 ) + CLng.LNG( StringResources.cs( 107349 ) ) );
						aOutput.AddText( InnerOuterCompressionRows[rowIndex][0].Res_PlateBending.GetResult( "", resTn ).ToLongString() );
						aOutput.AddText( InnerOuterCompressionRows[rowIndex][0].Res_PlateBending.GetResult( "", resCm ).ToLongString() );
						aOutput.AddText( InnerOuterCompressionRows[rowIndex][0].Res_PlateBending.GetResult( "", resWm ).ToLongString() );
						aOutput.AddText( InnerOuterCompressionRows[rowIndex][0].Res_PlateBending.GetResult( "", resFPlB ).ToLongString() );
						aOutput.AddText( InnerOuterCompressionRows[rowIndex][0].Res_PlateBending.GetResult( "", resFPlBLim ).ToLongString() );
						aOutput.AddText( InnerOuterCompressionRows[rowIndex][0].Res_PlateBending.GetResult( "", resFPlBLimNew ).ToLongString() );
						InnerOuterCompressionRows[rowIndex][0].Output( aOutput, EOutputSection.Results );
					}
					aOutput.DecHeadingLevel();
				}
				// Closes the inner level of the wall plate part; the outer level stays open for
				// the lamination table.
				aOutput.DecHeadingLevel();

				aOutput.AddHeading( CLng.LNG( StringResources.cs( 105072 ) ) );
				aOutput.IncHeadingLevel();
				// Four-column lamination table, starting with the connection resistance row.
				ITable iAx_tens = aOutput.AddTable( 4, CLng.LNG( StringResources.cs( 107390 ) ) );
				iAx_tens.SetWrapTypes( new WrapType[] {
					WrapType.NoWrap,   WrapType.NoWrap,    WrapType.NoWrap,    WrapType.Undefined,     WrapType.NoWrap
				} );
				iAx_tens.AddRow( new object[] {
					CLng.LNG( StringResources.cs( 89848 ) ),
					CLng.LNG( StringResources.cs( 88783 ) ),
					StringResources.cs( 16275 ),
					CUnts.GetFormattedValuePlusUnit( EUnit.Force, ConnectionResistance ) }
				);
				// A blank spacer row is added before each row's entries. The edge, first/last and
				// middle branches below decide which array supplies the values.
				for ( int n1 = 0; n1 < row_count; n1++ ) {
					iAx_tens.AddRow();
					if ( isFourSided && ( n1 == 0 || n1 == row_count - 1 ) ) {
						// With an inner weld, the outer and inner sides each get a tension,
						// compression and lamination row, taken from index 0 and index 1 of the
						// edge arrays.
						if ( InnerWeldFactor > 0 ) {
							iAx_tens.AddRow( new object[] {
								CLng.LNG( "Schweißnaht" ) + " " + (n1 + 1) + " " + CLng.LNG( "außen" ),
								CLng.LNG( "Zugfestigkeit der Schweißnaht" ) + ": ",
								string.Format( StringResources.cs( 107475 ), (n1 + 1) ),
								CUnts.GetFormattedValuePlusUnit( EUnit.Force, EdgeTensionRows[0].F_PlB_Rd ) } );
							iAx_tens.AddRow( new object[] {
								"",
								CLng.LNG( "Zugfestigkeit der Schweißnaht" ) + secondSuffix,
								string.Format( StringResources.cs( 107526 ), (n1 + 1) ),
								CUnts.GetFormattedValuePlusUnit( EUnit.Force, EdgeCompressionRows[0].F_PlB_Rd ) } );
							iAx_tens.AddRow( new object[] {
								"",
								CLng.LNG( StringResources.cs( 105072 ) ),
								string.Format( StringResources.cs( 107577 ), (n1 + 1) ),
								CUnts.GetFormattedValuePlusUnit( EUnit.Force, EdgeLaminationResistances[0] ) } );
							iAx_tens.AddRow();
							iAx_tens.AddRow( new object[] {
								CLng.LNG( "Schweißnaht" ) + " " + (n1 + 1) + " " + CLng.LNG( "innen" ),
								CLng.LNG( "Zugfestigkeit der Schweißnaht" ) + ": ",
								string.Format( StringResources.cs( 107622 ), (n1 + 1) ),
								CUnts.GetFormattedValuePlusUnit( EUnit.Force, EdgeTensionRows[1].F_PlB_Rd ) } );
							iAx_tens.AddRow( new object[] {
								"",
								CLng.LNG( "Zugfestigkeit der Schweißnaht" ) + secondSuffix,
								string.Format( StringResources.cs( 107526 ), (n1 + 1) ),
								CUnts.GetFormattedValuePlusUnit( EUnit.Force, EdgeCompressionRows[1].F_PlB_Rd ) } );
							iAx_tens.AddRow( new object[] {
								"",
								CLng.LNG( StringResources.cs( 105072 ) ),
								string.Format( StringResources.cs( 107673 ), (n1 + 1) ),
								CUnts.GetFormattedValuePlusUnit( EUnit.Force, EdgeLaminationResistances[1] ) } );
						}
						else {
							// Without an inner weld, only index 0 of the edge arrays is used,
							// under the plain row label.
							iAx_tens.AddRow( new object[] {
								CLng.LNG( "Schweißnaht" ) + " " + (n1 + 1),
								CLng.LNG( "Zugfestigkeit der Schweißnaht" ) + ": ",
								string.Format( StringResources.cs( 106795 ), (n1 + 1) ),
								CUnts.GetFormattedValuePlusUnit( EUnit.Force, EdgeTensionRows[0].F_PlB_Rd ) } );
							iAx_tens.AddRow( new object[] {
								"",
								CLng.LNG( "Zugfestigkeit der Schweißnaht" ) + secondSuffix,
								string.Format( StringResources.cs( 106889 ), (n1 + 1) ),
								CUnts.GetFormattedValuePlusUnit( EUnit.Force, EdgeCompressionRows[0].F_PlB_Rd ) } );
							iAx_tens.AddRow( new object[] {
								"",
								CLng.LNG( StringResources.cs( 105072 ) ),
								string.Format( StringResources.cs( 106983 ), (n1 + 1) ),
								CUnts.GetFormattedValuePlusUnit( EUnit.Force, EdgeLaminationResistances[0] ) } );
						}
					}
					else if ( n1 == 0 || n1 == row_count - 1 ) {
						int firstIndex = isFourSided ? n1 - 1 : n1;
						iAx_tens.AddRow( new object[] {
							CLng.LNG( "Schweißnaht" ) + " " + (n1 + 1),
							CLng.LNG( "Zugfestigkeit der Schweißnaht" ) + ": ",
							string.Format( StringResources.cs( 106795 ), (n1 + 1) ),
							CUnts.GetFormattedValuePlusUnit( EUnit.Force, InnerTensionRows[firstIndex].F_PlB_Rd ) } );
						iAx_tens.AddRow( new object[] {
							"",
							CLng.LNG( "Zugfestigkeit der Schweißnaht" ) + secondSuffix,
							string.Format( StringResources.cs( 106889 ), (n1 + 1) ),
							CUnts.GetFormattedValuePlusUnit( EUnit.Force, InnerCompressionRows[firstIndex].F_PlB_Rd ) } );
						iAx_tens.AddRow( new object[] {
							"",
							CLng.LNG( StringResources.cs( 105072 ) ),
							string.Format( StringResources.cs( 106983 ), (n1 + 1) ),
							CUnts.GetFormattedValuePlusUnit( EUnit.Force, InnerLaminationResistances[firstIndex] ) } );
					}
					// Middle rows exclude both the first and the last row. A non-four-sided last
					// row gets its entry in the block above.
					if ( n1 > 0 && n1 != row_count - 1 ) {
						// The same one-step shift as in the wall plate part maps middle rows of
						// four-sided joints onto the inner arrays.
						int rowIndex = isFourSided ? n1 - 1 : n1;
						iAx_tens.AddRow( new object[] {
							CLng.LNG( "Schweißnaht" ) + " " + (n1 + 1),
							CLng.LNG( "Zugfestigkeit der Schweißnaht" ) + ": ",
							string.Format( StringResources.cs( 106795 ), (n1 + 1) ),
							CUnts.GetFormattedValuePlusUnit( EUnit.Force, InnerTensionRows[rowIndex].F_PlB_Rd ) } );
						iAx_tens.AddRow( new object[] {
							"",
							CLng.LNG( "Zugfestigkeit der Schweißnaht" ) + secondSuffix,
							string.Format( StringResources.cs( 106889 ), (n1 + 1) ),
							CUnts.GetFormattedValuePlusUnit( EUnit.Force, InnerCompressionRows[rowIndex].F_PlB_Rd ) } );
						iAx_tens.AddRow( new object[] {
							"",
							CLng.LNG( StringResources.cs( 105072 ) ),
							string.Format( StringResources.cs( 106983 ), (n1 + 1) ),
							CUnts.GetFormattedValuePlusUnit( EUnit.Force, InnerLaminationResistances[rowIndex] ) } );
					}
				}
				// Only the value for the first key of LoadCaseSet is printed, so the set must
				// contain at least one load case and N_t_Rd must hold that key.
				aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 105790 ), N_t_Rd[LoadCaseSet.Keys[0]], CUnts.GetUnit( EUnit.Force ), StringResources.cs( 105072 ), "" ) ).SetBold( true );
				aOutput.DecHeadingLevel();
				#endregion

				#region Compression checks
				aOutput.AddHeading( CLng.LNG( StringResources.cs( 107718 ) ) );
				aOutput.IncHeadingLevel();
				// The front and side blocks each show the throat width, the maximum width or
				// depth, the check length and the check resistance.
				aOutput.AddHeading( string.Format( CLng.LNG( StringResources.cs( 105382 ) ) + ": " ) );
				aOutput.AddText( CDoubleRes.ToOutputStr( "a1 = ", BeamWidth, CUnts.GetUnit( EUnit.Length ), string.Format( CLng.LNG( StringResources.cs( 107791 ) ), StringResources.cs( 107850 ) ), "" ) );
				// MaxWidth is rounded to five decimals before formatting. MaxDepth is treated the
				// same way for the side block.
				aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 107855 ), Math.Round( MaxWidth, 5 ), CUnts.GetUnit( EUnit.Length ), string.Format( CLng.LNG( StringResources.cs( 107892 ) ), StringResources.cs( 107850 ) ), "" ) );
				aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 107959 ), FrontCheckLength, CUnts.GetUnit( EUnit.Length ), string.Format( CLng.LNG( StringResources.cs( 107990 ) ), StringResources.cs( 107850 ) ), "" ) );
				aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 105337 ), FrontCheckResistance, CUnts.GetUnit( EUnit.Force ), valueNote, StringResources.cs( 92098 ) ) );
				aOutput.AddHeading( string.Format( CLng.LNG( StringResources.cs( 105382 ) ) + secondSuffix ) );
				aOutput.AddText( CDoubleRes.ToOutputStr( "a2 = ", a__beam2, CUnts.GetUnit( EUnit.Length ), string.Format( CLng.LNG( StringResources.cs( 107791 ) ), StringResources.cs( 108053 ) ), "" ) );
				aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 108058 ), Math.Round( MaxDepth, 5 ), CUnts.GetUnit( EUnit.Length ), string.Format( CLng.LNG( StringResources.cs( 107892 ) ), StringResources.cs( 108053 ) ), "" ) );
				aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 92352 ), SideCheckLength, CUnts.GetUnit( EUnit.Length ), string.Format( CLng.LNG( StringResources.cs( 107990 ) ), StringResources.cs( 108053 ) ), "" ) );
				aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 105476 ), SideCheckResistance, CUnts.GetUnit( EUnit.Force ), valueNote, StringResources.cs( 92098 ) ) );
				aOutput.DecHeadingLevel();

				aOutput.AddHeading( CLng.LNG( StringResources.cs( 86190 ) ) );
				// The compression table repeats the two check resistances. The bold limit under it
				// is read for the first load case key only, like the tension limit above.
				ITable iAx_c = aOutput.AddTable( 3, CLng.LNG( StringResources.cs( 108095 ) ) );
				iAx_c.SetWrapTypes( new WrapType[] {
					WrapType.NoWrap,   WrapType.NoWrap,    WrapType.NoWrap,    WrapType.Undefined,     WrapType.NoWrap
				} );
				iAx_c.AddRow( new object[] {
					string.Format( CLng.LNG( StringResources.cs( 105382 ) ) + ": " ),
					StringResources.cs( 105337 ),
					CUnts.GetFormattedValuePlusUnit( EUnit.Force, FrontCheckResistance ) } );
				iAx_c.AddRow( new object[] {
					string.Format( CLng.LNG( StringResources.cs( 105382 ) ) + secondSuffix ),
					StringResources.cs( 105476 ),
					CUnts.GetFormattedValuePlusUnit( EUnit.Force, SideCheckResistance ) } );
				aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 6032 ), CompressionLimits[LoadCaseSet.Keys[0]], CUnts.GetUnit( EUnit.Force ), StringResources.cs( 86190 ), "" ) ).SetBold( true );
				#endregion

				#region Row forces per load case (edge rows)
				aOutput.AddHeading( CLng.LNG( StringResources.cs( 80249 ) ) );
				// Opens a level that stays open through the weld result repeat and the weld block
				// after it.
				aOutput.IncHeadingLevel();
				// This listing splits edge rows like the wall plate part, so its values come from
				// the edge and inner arrays unless the load case is tension governed.
				foreach ( int n1 in LoadCaseSet.Keys ) {
					aOutput.AddHeading( CLng.LNG( StringResources.cs( 90342 ) ) + StringResources.cs( 88778 ) + BuildRowTitle( n1 ) + StringResources.cs( 108182 ) );
					aOutput.AddText( LoadResults.GetResult( "", StringResources.cs( 15893 ) ).ToLongString() );
					aOutput.AddText( LoadResults.GetResult( "", StringResources.cs( 15982 ) ).ToLongString() );
					for ( int i1 = 0; i1 < row_count; i1++ ) {
						// Four-sided edge rows with an inner weld print one line per side. A
						// governed force is split evenly over n_h: with GoverningRowForces[0] =
						// 120 and n_h = 4, each side shows 30. Otherwise EdgeRowForces[n2] is
						// shown.
						if ( isFourSided && ( i1 == 0 || i1 == row_count - 1 ) ) {
							if ( InnerWeldFactor > 0 ) {
								for ( int n2 = 0; n2 < 2; n2++ ) {
									aOutput.AddText( CDoubleRes.ToOutputStr( string.Format( StringResources.cs( 108187 ), i1 + 1, n2 == 0 ? StringResources.cs( 108239 ) : StringResources.cs( 108236 ) ), TensionGoverned[n1] ? GoverningRowForces[i1] / n_h : EdgeRowForces[n2], CUnts.GetUnit( EUnit.Force ), string.Format( CLng.LNG( StringResources.cs( 90430 ) ), i1 + 1 ) + " " + (n2 == 0 ? CLng.LNG( "außen" ) : CLng.LNG( "innen" )), "" ) );
								}
								continue;
							}
							// Without an inner weld, a governed edge row force is halved: 120 is
							// shown as 60. Otherwise EdgeRowForces[0] is used.
							aOutput.AddText( CDoubleRes.ToOutputStr( string.Format( StringResources.cs( 90389 ), i1 + 1 ), TensionGoverned[n1] ? GoverningRowForces[i1] / 2.0 : EdgeRowForces[0], CUnts.GetUnit( EUnit.Force ), string.Format( CLng.LNG( StringResources.cs( 90430 ) ), i1 + 1 ), "" ) );
							continue;
						}
						// Reached only for joints that are not four-sided, because four-sided edge
						// rows always continue above. First and last rows read InnerRowForces[i1]
						// directly.
						if ( i1 == 0 || i1 == row_count - 1 ) {
							aOutput.AddText( CDoubleRes.ToOutputStr( string.Format( StringResources.cs( 90389 ), i1 + 1 ), TensionGoverned[n1] ? GoverningRowForces[i1] : InnerRowForces[i1], CUnts.GetUnit( EUnit.Force ), string.Format( CLng.LNG( StringResources.cs( 90430 ) ), i1 + 1 ), "" ) );
						}
						else {
							int rowNumber = isFourSided ? i1 + 2 : i1 + 1;
							int rowIndex = isFourSided ? i1 - 1 : i1;
							aOutput.AddText( CDoubleRes.ToOutputStr( string.Format( StringResources.cs( 90389 ), rowNumber ), TensionGoverned[n1] ? GoverningRowForces[rowIndex] : InnerRowForces[rowIndex], CUnts.GetUnit( EUnit.Force ), string.Format( CLng.LNG( StringResources.cs( 90430 ) ), rowNumber ), "" ) );
						}
					}
				}

				// Repeats the weld result listing with the same [row, side] layout and the same
				// edge-row handling as earlier in the section.
				for ( int n1 = 0; n1 < row_count; n1++ ) {
					if ( isFourSided ) {
						if ( n1 == 0 || n1 == row_count - 1 ) {
							aOutput.AddHeading( CLng.LNG( "Schweißnaht" ) + " " + (n1 + 1) + (InnerWeldFactor > 0 ? " " + CLng.LNG( "außen" ) : "") + ":" ).SetUnderline( true );
							aOutput.IncHeadingLevel();
							aOutput.AddHeading( CLng.LNG( "Tragfähigkeit der Anschweißringplatte" ) + ": " );
							aOutput.AddText( WeldResults[n1, 0].GetResult( "", weldRes1 ).ToLongString() );
							aOutput.AddText( WeldResults[n1, 0].GetResult( "", weldRes2 ).ToLongString() );
							aOutput.AddText( WeldResults[n1, 0].GetResult( "", weldRes3 ).ToLongString() );
							aOutput.AddText( WeldResults[n1, 0].GetResult( "", weldRes4 ).ToLongString() );

							aOutput.AddHeading( CLng.LNG( "Tragfähigkeit der Anschweißringplatte" ) + secondSuffix );
							aOutput.AddText( WeldResultsReverse[n1, 0].GetResult( "", weldRes1 ).ToLongString() );
							aOutput.AddText( WeldResultsReverse[n1, 0].GetResult( "", weldRes2 ).ToLongString() );
							aOutput.AddText( WeldResultsReverse[n1, 0].GetResult( "", weldRes3 ).ToLongString() );
							aOutput.AddText( WeldResultsReverse[n1, 0].GetResult( "", weldRes4 ).ToLongString() );

							aOutput.DecHeadingLevel();
							if ( InnerWeldFactor > 0 ) {
								aOutput.AddHeading( CLng.LNG( "Schweißnaht" ) + " " + (n1 + 1) + " " + CLng.LNG( "innen" ) + ":" ).SetUnderline( true );
								aOutput.IncHeadingLevel();
								aOutput.AddHeading( CLng.LNG( "Tragfähigkeit der Anschweißringplatte" ) + ": " );
								aOutput.AddText( WeldResults[n1, 1].GetResult( "", weldRes1 ).ToLongString() );
								aOutput.AddText( WeldResults[n1, 1].GetResult( "", weldRes2 ).ToLongString() );
								aOutput.AddText( WeldResults[n1, 1].GetResult( "", weldRes3 ).ToLongString() );
								aOutput.AddText( WeldResults[n1, 1].GetResult( "", weldRes4 ).ToLongString() );

								aOutput.AddHeading( CLng.LNG( "Tragfähigkeit der Anschweißringplatte" ) + secondSuffix );
								aOutput.AddText( WeldResultsReverse[n1, 1].GetResult( "", weldRes1 ).ToLongString() );
								aOutput.AddText( WeldResultsReverse[n1, 1].GetResult( "", weldRes2 ).ToLongString() );
								aOutput.AddText( WeldResultsReverse[n1, 1].GetResult( "", weldRes3 ).ToLongString() );
								aOutput.AddText( WeldResultsReverse[n1, 1].GetResult( "", weldRes4 ).ToLongString() );
								aOutput.DecHeadingLevel();
							}
							continue;
						}
					}
					aOutput.AddHeading( string.Format( CLng.LNG( "Schweißnaht" ) + " " + (n1 + 1) + ":" ) ).SetUnderline( true );
					aOutput.IncHeadingLevel();
					aOutput.AddHeading( CLng.LNG( "Tragfähigkeit der Anschweißringplatte" ) + ": " );
					aOutput.AddText( WeldResults[n1, 0].GetResult( "", weldRes1 ).ToLongString() );
					aOutput.AddText( WeldResults[n1, 0].GetResult( "", weldRes2 ).ToLongString() );
					aOutput.AddText( WeldResults[n1, 0].GetResult( "", weldRes3 ).ToLongString() );
					aOutput.AddText( WeldResults[n1, 0].GetResult( "", weldRes4 ).ToLongString() );

					aOutput.AddHeading( CLng.LNG( "Tragfähigkeit der Anschweißringplatte" ) + secondSuffix );
					aOutput.AddText( WeldResultsReverse[n1, 0].GetResult( "", weldRes1 ).ToLongString() );
					aOutput.AddText( WeldResultsReverse[n1, 0].GetResult( "", weldRes2 ).ToLongString() );
					aOutput.AddText( WeldResultsReverse[n1, 0].GetResult( "", weldRes3 ).ToLongString() );
					aOutput.AddText( WeldResultsReverse[n1, 0].GetResult( "", weldRes4 ).ToLongString() );
					aOutput.DecHeadingLevel();
				}

				// Repeats the weld area, weld resistance and throat blocks inside the level opened
				// for this listing.
				aOutput.AddHeading( CLng.LNG( StringResources.cs( 91527 ) ) + ": " );
				aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 80428 ), WeldAreaFront, CUnts.GetUnit( EUnit.Area ), StringResources.cs( 91578 ), "" ) );
				aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 105540 ), WeldResistanceFront, CUnts.GetUnit( EUnit.Force ), valueNote, StringResources.cs( 91607 ) ) );
				aOutput.AddHeading( CLng.LNG( StringResources.cs( 91527 ) ) + secondSuffix );
				aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 80428 ), WeldAreaSide, CUnts.GetUnit( EUnit.Area ), StringResources.cs( 91578 ), "" ) );
				aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 105600 ), WeldResistanceSide, CUnts.GetUnit( EUnit.Force ), valueNote, StringResources.cs( 91607 ) ) );
				aOutput.AddHeading( CLng.LNG( StringResources.cs( 91721 ) ) + ": " );
				aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 88014 ), BeamWidth, CUnts.GetUnit( EUnit.Length ), StringResources.cs( 91766 ), "" ) );
				aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 91995 ), RequiredThroatFront, CUnts.GetUnit( EUnit.Length ), StringResources.cs( 92022 ), "" ) );
				aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 92059 ), ThroatResistanceFront, CUnts.GetUnit( EUnit.Force ), valueNote, StringResources.cs( 92098 ) ) );
				aOutput.AddHeading( CLng.LNG( StringResources.cs( 91721 ) ) + secondSuffix );
				aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 88014 ), a__beam2, CUnts.GetUnit( EUnit.Length ), StringResources.cs( 91766 ), "" ) );
				aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 91995 ), RequiredThroatSide, CUnts.GetUnit( EUnit.Length ), StringResources.cs( 92022 ), "" ) );
				aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 105720 ), ThroatResistanceSide, CUnts.GetUnit( EUnit.Force ), valueNote, StringResources.cs( 92098 ) ) );
				// Closes the level of the edge-row force listing.
				aOutput.DecHeadingLevel();
				#endregion

				#region Checkings
				// Check tables are written per load case again, now with shear resistances per row
				// rather than row shears.
				IHeading iSh_t3 = aOutput.AddHeading( CLng.LNG( StringResources.cs( 105836 ) ) );
				foreach ( int n1 in LoadCaseSet.Keys ) {
					// iSh_gen is reassigned here, so the variable refers to a new table for each
					// load case.
					iSh_gen = aOutput.AddTable( 3, CLng.LNG( StringResources.cs( 107170 ) ) + " " + BuildCheckTitle( n1 ) );
					for ( int i1 = 0; i1 < row_count; i1++ ) {
						// Tension-governed load cases show GoverningRowShear for every row and
						// skip the four-sided split.
						if ( TensionGoverned[n1] ) {
							iSh_gen.AddRow( new object[] {
								string.Format( CLng.LNG( "Schweißnaht" ) + " " + (i1 + 1) ),
								string.Format( StringResources.cs( 85892 ), i1 + 1 ),
								CUnts.GetFormattedValuePlusUnit( EUnit.Force, GoverningRowShear[i1] ) } );
						}
						else if ( isFourSided ) {
							// Edge rows of four-sided joints combine both sides by weight:
							// InnerWeldFactor × inner + OuterWeldFactor × outer. With factors 0.4
							// and 0.6 and resistances 50 and 100, the cell shows 20 + 60 = 80.
							if ( i1 == 0 || i1 == row_count - 1 ) {
								iSh_gen.AddRow( new object[] {
									string.Format( CLng.LNG( "Schweißnaht" ) + " " + (i1 + 1) ),
									string.Format( StringResources.cs( 85892 ), i1 + 1 ),
									CUnts.GetFormattedValuePlusUnit( EUnit.Force, InnerWeldFactor * RowShearResistances[i1, 1] + OuterWeldFactor * RowShearResistances[i1, 0] ) } );
							}
							else {
								iSh_gen.AddRow( new object[] {
									string.Format( CLng.LNG( "Schweißnaht" ) + " " + (i1 + 1) ),
									string.Format( StringResources.cs( 85892 ), i1 ),
									CUnts.GetFormattedValuePlusUnit( EUnit.Force, RowShearResistances[i1, 0] ) } );
							}
						}
						else {
							iSh_gen.AddRow( new object[] {
								string.Format( CLng.LNG( "Schweißnaht" ) + " " + (i1 + 1) ),
								string.Format( StringResources.cs( 85892 ), i1 + 1 ),
								CUnts.GetFormattedValuePlusUnit( EUnit.Force, RowShearResistances[i1, 0] ) } );
						}
					}
					iSh_gen.AddRow();
					// The minimum row formats row_count into its label and shows
					// MinRowShearResistance for every load case.
					iSh_gen.AddRow( new object[] {
						CLng.LNG( StringResources.cs( 95667 ) ),
						string.Format( StringResources.cs( 108242 ), row_count ),
						CUnts.GetFormattedValuePlusUnit( EUnit.Force, MinRowShearResistance ) }
					);
					iSh_gen.AddRow();
					iSh_gen.AddRow( new object[] {
						CLng.LNG( StringResources.cs( 91527 ) ) + ": ",
						StringResources.cs( 105540 ),
						CUnts.GetFormattedValuePlusUnit( EUnit.Force, WeldResistanceFront ) } );
					iSh_gen.AddRow( new object[] {
						CLng.LNG( StringResources.cs( 91527 ) ) + secondSuffix,
						StringResources.cs( 105600 ),
						CUnts.GetFormattedValuePlusUnit( EUnit.Force, WeldResistanceSide ) } );
					iSh_gen.AddRow();
					iSh_gen.AddRow( new object[] {
						CLng.LNG( StringResources.cs( 91721 ) ) + ": ",
						StringResources.cs( 92059 ),
						CUnts.GetFormattedValuePlusUnit( EUnit.Force, ThroatResistanceFront ) } );
					iSh_gen.AddRow( new object[] {
						CLng.LNG( StringResources.cs( 91721 ) ) + secondSuffix,
						StringResources.cs( 105720 ),
						CUnts.GetFormattedValuePlusUnit( EUnit.Force, ThroatResistanceSide ) } );
					// The bold total shows GoverningTotalShear for tension-governed cases and
					// ShearResistance otherwise.
					aOutput.AddText( CDoubleRes.ToOutputStr( StringResources.cs( 3202 ), TensionGoverned[n1] ? GoverningTotalShear : ShearResistance, CUnts.GetUnit( EUnit.Force ), StringResources.cs( 105836 ), "" ) ).SetBold( true );
				}
				#endregion

				// The Inc/Dec pairs above leave the depth one level above the section start, and
				// this call returns it there. The returned level is stored in iHdLevel.
				int iHdLevel = aOutput.DecHeadingLevel();
				// The base class results come last, after all joint-specific results.
				base.DoOutput( aOutput, EOutputSection.Results );
			}
			#endregion
		}

		#endregion
	}
}
