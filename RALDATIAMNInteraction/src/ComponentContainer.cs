using System; 
using System.Collections.Generic; 
using System.Linq; 
 
namespace RALDATIA.MNInteraction 
{ 
    public class ComponentContainer 
    { 
        /// <summary>
        /// Reference modulus; stiffness inputs are coefficients scaled by it, and
        /// ki_ini_component_coefficient divides it back out.
        /// </summary>
        private const double E0 = 2.1e+11; 
 
        /// <summary> 
        /// Nachweisbauteil 
        /// </summary> 
        public enum EComponents 
        { 
            CFB, 
            CWT, 
            EPB, 
            BWT, 
            CWC, 
            BFC, 
            CWS, 
            BT, 
            HFC, 
            BWC, 
            BWS 
        } 
 
        public ComponentContainer(EComponents component, double F_Rd_component, double ki_ini_component, int _springindex, 
             IEnumerable<double> FmiRd_Gr_component = null) 
        { 
            this.component = component; 
            this.F_Rd_component = F_Rd_component; 
            // BWT stays elastic up to its full resistance; every other component has an elastic
            // limit of 2/3 F_Rd, e.g. 300 N gives 200 N.
            this.F_el_component = component == EComponents.BWT ? this.F_Rd_component : this.F_Rd_component * 2.0 / 3.0; 
 
            // The list length equals _springindex; missing group entries become NaN so each index
            // lines up across components.
            FmiRd_Group_component = FourFixedCount(_springindex, FmiRd_Gr_component != null ? new List<double>(FmiRd_Gr_component) : new List<double>()); 
            this.Ki_ini_component = ki_ini_component * E0; 
        } 
 
        public ComponentContainer(EComponents component, double FmiRd_alpha, double ki_ini_alpha, int _springindex) 
            : this(component, FmiRd_alpha, ki_ini_alpha, _springindex, null) 
        { 
        } 
 
        public EComponents component { get; private set; } 
 
        /// <summary> 
        /// Grenzwert der Tragfähigkeit. in [N] 
        /// </summary> 
        public double F_Rd_component { get; private set; } 
 
        /// <summary> 
        /// untere Schwellenwert ab dem der Abfall der Steifigkeit betrachtet wird; linearer Abfall, wenn =2/3*F_Rd; in [N] 
        /// </summary> 
        public double F_el_component { get; private set; } 
 
        /// <summary> 
        /// Grenzkraft für Zeile ij; in [N]  die mit max_row_size begrenzt ist   // Länge ist immer max_row_size; 
        /// sind weniger Elemente in FmiRd_Gr_component gegeben, so wird der Vector mit double.NaN aufgefüllt. 
        /// </summary> 
        public List<double> FmiRd_Group_component { get; private set; } // Länge ist immer max_row_size; sind weniger Elemente in FmiRd_Gr_component gegeben, so wird der Vector mit NaN aufgefüllt. 
 
        /// <summary> 
        /// in [N/m] 
        /// </summary> 
        //------------------  Ki_row in N/m 
        public double Ki_ini_component { get; private set; } 
        public double ki_ini_component_coefficient { get { return Ki_ini_component / E0; } } 
 
        #region local methods 
 
        /// <summary>
        /// Pads or truncates row to exactly count entries; an empty row yields count NaNs, and
        /// count 0 yields an empty list.
        /// </summary>
        private static List<double> FourFixedCount(int count, IEnumerable<double> row) 
        { 
            List<double> result = new List<double>(); 
            for (int i = 0; i < count; i++) 
            { 
                if (row.Count() == 0) 
                { 
                    result.Add(double.NaN); 
                } 
                else if (i < row.Count())
                    result.Add(row.ToList()[i]);
                else
                    result.Add(double.NaN);
            }
            return result;

        }
        #endregion



    }
}
