/*
 * Defines a serializable power-switch component that is drawn, is not a leaf and takes two 18 mm
 * modules. Its symbol is the slice of a shared resource bitmap between x offsets parsed from two
 * text resources. Its box image is built from single, first, middle and last pieces. Parse or
 * box-building failures surface as an Exception that names only the component, and copies go
 * through Copyvalue.
 */
using System;
using System.Drawing;
using Norrarel.QuadroDrawer.Electric_Components;

namespace Norrarel {
    [Serializable]
    public class InterPotenza : GenericElectricComponent {

        public InterPotenza() {
            _Name = "Interuttore di potenza";
            _Text = "";
            _Leaf = false;
            _Drawable = true;
            _NumeroModuli18mm = 2;

            int startx = 0;
            try {
                // The start and end resources are parsed separately. A value like "40" yields 40,
                // and anything int.Parse rejects throws the generic message.
                startx = int.Parse(ElectricComponentsResources.IteruttorePotenzaS);
            } catch {
                throw new Exception("Invalid resource for " + _Name);
            }

            int endx = 0;
            try {
                endx = int.Parse(ElectricComponentsResources.InteruttorePotenzaE);
            } catch {
                throw new Exception("Invalid resource for " + _Name);
            }

            // Only the x range comes from the resources; the slice always spans the bitmap's full
            // height.
            this.GenerateImage(ElectricComponentsResources.INTERUTTOREPOTENZA, new Point(startx, 0), new Point(endx, ElectricComponentsResources.INTERUTTOREPOTENZA.Height));

            try {
                this.GenerateBoxImage(ElectricComponentsResources.QINTERPOT_SINGLE,
                                ElectricComponentsResources.QINTERPOT_FIRST,
                                ElectricComponentsResources.QINTERPOT_MIDDLE,
                                ElectricComponentsResources.QINTERPOT_LAST);
            } catch {
                throw new Exception("Invalid resource for " + _Name);
            }
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="comp"></param>
        public InterPotenza(InterPotenza comp) {
            Copyvalue(comp);
        }

        /// <summary>
        /// The clone is built by the copy constructor, which delegates to Copyvalue.
        /// </summary>
        public override object Clone() {
            return new InterPotenza(this);
        }
    }
}
