/*
 * Represents one spring row of a joint that is made from several components, and derives the row's
 * design values from them. The design and elastic limits are the smallest component values,
 * positive for tension springs and negative for compression springs. The group limits are minima
 * taken per index. Stiffness combines the components in series and softens each one past its
 * elastic limit; the same routine gives the deformation for a given force.
 */
using RALDATIA.Messages;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RALDATIA.MNInteraction
{
    public class SpringContainer
    {
        private const double E0 = 2.1e+11;

        public SpringContainer(bool IstensionSpring, double leverarm, IEnumerable<ComponentContainer> componentContainers, double psi)
        {
            ComponentContainers = componentContainers.ToList();

            IsTensionSpring = IstensionSpring;
            this.psi = psi;

            // Bolt components (BT) and components with a NaN resistance are left out of both
            // limits.
            this.Fii_Rd = F4calculat(ComponentContainers.Where(a => a.component != ComponentContainer.EComponents.BT && !double.IsNaN(a.F_Rd_component)).Select(a => a.F_Rd_component).ToList());
            this.Fii_el = F4calculat(ComponentContainers.Where(a => a.component != ComponentContainer.EComponents.BT && !double.IsNaN(a.F_Rd_component)).Select(a => a.F_el_component).ToList());

            this.FmiRd_Group = CalcMinMiR(ComponentContainers);

            Leverarm = leverarm;

            if (IsTensionSpring)
            {
                Bolttensionresistance = F4calculat(ComponentContainers);
            }

            // The initial stiffness is calc_Ki evaluated at Fii_el, so each counted component with
            // |F_el| at least |Fii_el| keeps its unreduced stiffness.
            Ki_ini = calc_Ki(componentContainers, Fii_el);
            // The governing component is the first one whose F_Rd exactly equals the magnitude of
            // Fii_Rd.
            failurecomponent = componentContainers.First(FromFii_Rd).component;
        }

        public List<ComponentContainer> ComponentContainers { get; private set; }

        public double Ki_ini { get; private set; }
        public double ki_ini_coefficient { get { return Ki_ini / E0; } }
        public double Fii_Rd { get; private set; }

        public double Fii_el { get; private set; }

        public List<double> FmiRd_Group { get; private set; }

        public double Leverarm { get; private set; }

        public double Bolttensionresistance { get; private set; }


        public bool IsTensionSpring { get; private set; }

        public bool IsCompressionSpring { get { return !IsTensionSpring; } }

        public double psi { get; private set; }

        public ComponentContainer.EComponents failurecomponent { get; private set; }

        #region local methods

        public double calc_xSpring(double F)
        {
            return F / calc_Ki(ComponentContainers, F);
        }

        private double F4calculat(List<double> a)
        {
            // Math.Sign(1) is 1 and Math.Sign(-1) is -1, so the smallest value is kept for tension
            // springs and negated for compression springs.
            return a.Min() * (IsTensionSpring ? Math.Sign(1) : Math.Sign(-1));
        }

        private double F4calculat(List<ComponentContainer> a)
        {
            return a.Find(item => item.component == ComponentContainer.EComponents.BT).F_Rd_component;
        }



        private List<double> CalcMinMiR(List<ComponentContainer> all_comp)
        {
            List<double> erg = new List<double>();

            // The group count comes from the first component. An index where every component holds
            // NaN adds nothing, so later minima move up one position.
            for (int i = 0; i < all_comp[0].FmiRd_Group_component.Count(); i++)
            {
                List<double> arr = new List<double>();

                foreach (ComponentContainer comp in all_comp)
                {
                    if (!double.IsNaN(comp.FmiRd_Group_component[i]))
                        arr.Add(comp.FmiRd_Group_component[i]);
                }

                if (arr.Count > 0)
                    erg.Add(arr.Min());
            }
            return erg;
        }

        /// <summary>
        /// Ki is calculated from ki_.
        /// ki_ is directly proportional to k.
        /// </summary>
        /// <param name="Container">The components of the spring.</param>
        /// <param name="F_spring">The spring force.</param>
        public double calc_Ki(IEnumerable<ComponentContainer> Container, double F_spring)
        {
            // Flexibilities add because the components act in series. Infinitely stiff components
            // add none, and if all are infinite the result is positive infinity.
            double denominator = 0;
            foreach (ComponentContainer searched_component in Container)
            {
                if (!double.IsInfinity(searched_component.Ki_ini_component))
                {
                    // A force beyond any counted component's resistance raises error 5727.
                    if (Math.Abs(F_spring) > Math.Abs(searched_component.F_Rd_component))
                        throw new Exception(Error.errors[5727]);

                    // With psi = 2, Ki_ini = 1e9 N/m, F_el = 200 N and F = 400 N, the reduced
                    // stiffness is 2.5e8 N/m, which adds 4e-9 to the denominator.
                    if (Math.Abs(F_spring) > Math.Abs(searched_component.F_el_component))
                        denominator += 1 / (searched_component.Ki_ini_component * Math.Pow(Math.Abs(searched_component.F_el_component / F_spring), psi));
                    else
                        denominator += 1 / Math.Abs(searched_component.Ki_ini_component);
                }
            }

            return 1 / denominator;
        }

        /// <summary>
        /// Erstellt eine neue SPringContainer-Instanz mit den Werten dieses Containers.
        /// </summary>
        public SpringContainer Clone()
        {
            // Every derived value is recomputed, and the new instance gets its own list that
            // references the same component objects.
            return new SpringContainer(this.IsTensionSpring, this.Leverarm, this.ComponentContainers, this.psi);
        }


        #endregion


        #region local definitions

        private bool FromFii_Rd(ComponentContainer a)
        {
            return a.F_Rd_component == Math.Abs(Fii_Rd);
        }

        #endregion
    }
}
