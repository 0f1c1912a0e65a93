/*
 * Defines a serializable electric component that is not drawn and takes zero 18 mm modules. Its
 * symbol is cut from a shared resource bitmap between two x offsets stored as text resources. Its
 * box image is built from four resource pieces. Any bad offset or failing box build becomes one
 * generic Exception that names the component.
 */
using System;
using System.Drawing;
using Norrarel.QuadroDrawer.Electric_Components;

namespace Norrarel {
    [Serializable]
    public class FromRiferimento : GenericElectricComponent {

        public FromRiferimento() {
            _Name = "Riferimento a quadro";
            _Text = "";
            _Drawable = false;
            _NumeroModuli18mm = 0;

            // Each offset resource is parsed with int.Parse, so text like "120" gives 120. A parse
            // failure is replaced by an Exception that carries only _Name.
            int startx = 0;
            try {
                startx = int.Parse(ElectricComponentsResources.FromRefS);
            } catch {
                throw new Exception("Invalid resource for " + _Name);
            }

            int endx = 0;
            try {
                endx = int.Parse(ElectricComponentsResources.FromRefE);
            } catch {
                throw new Exception("Invalid resource for " + _Name);
            }

            // The cut runs from (startx, 0) to (endx, full bitmap height), so the resources fix
            // only the horizontal range.
            this.GenerateImage(ElectricComponentsResources.FROMREF, new Point(startx, 0), new Point(endx, ElectricComponentsResources.FROMREF.Height));

            try {
                this.GenerateBoxImage(ElectricComponentsResources.QMT_SINGLE,
                                      ElectricComponentsResources.QMT_FIRST,
                                      ElectricComponentsResources.QMT_MIDDLE,
                                      ElectricComponentsResources.QMT_LAST);
            } catch {
                throw new Exception("Invalid resource for " + _Name);
            }
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="comp"></param>
        public FromRiferimento(FromRiferimento comp) {
            Copyvalue(comp);
        }


        /// <summary>
        /// Returns a new instance filled by Copyvalue from this one.
        /// </summary>
        public override object Clone() {
            return new FromRiferimento(this);
        }
    }
}
