/*
 * Sets up a serializable composite electric component: the constructor fixes its display name, a
 * _NumeroModuli18mm of 4 and the drawable and non-leaf flags. It then builds its graphics from
 * embedded resources. Two string resources are parsed as X coordinates for GenerateImage over the
 * MTD image, and four QMTDIFF images go to GenerateBoxImage. Parse and box-image failures are
 * rethrown as a generic Exception that carries only the component name. Clone goes through the
 * copy constructor, which hands all copying to Copyvalue.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using Norrarel.QuadroDrawer.Electric_Components;

namespace Norrarel
{
    /// <summary>
    /// Rappresenta un blocco differenziale + magnetotermico.
    /// </summary>
    [Serializable]
    public class BloccoDifferenziale : GenericElectricComponent
    {
        public BloccoDifferenziale()
        {
            // _Name is assigned before anything that can fail, because every exception message
            // below is built from it.
            _Name = "Blocco mt+diff";
            _Text = "";
            _Drawable = true;
            _NumeroModuli18mm = 4;
            _Leaf = false;

            int tempXs, tempXe;
            try
            {
                tempXs = Int32.Parse(Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.BloccoDifferenzialeS);
            }
            catch
            {
                throw new Exception("Invalid resource for " + _Name);
            }

            try
            {
                tempXe = Int32.Parse(Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.BloccoDifferenzialeE);
            }
            catch
            {
                throw new Exception("Invalid resource for " + _Name);
            }

            // Start point sits on the top edge (Y = 0) and end point on the bottom edge (Y = MTD
            // height), the shape GraphicComponent.Check requires; this call is outside any try, so
            // its exceptions propagate as they are.
            GenerateImage(Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.MTD, new Point(tempXs, 0), new Point(tempXe, Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.MTD.Height));

            // crea l'immagine attorno
            try
            {
                base.GenerateBoxImage(Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.QMTDIFF_SINGLE, Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.QMTDIFF_FIRST, Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.QMTDIFF_MIDDLE, Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.QMTDIFF_LAST);
            }
            catch
            {
                throw new Exception("Invalid resource for " + _Name);
            }
        }

        // copy constructor
        public BloccoDifferenziale(BloccoDifferenziale comp)
        {
            // Runs none of the resource parsing or image generation of the default constructor;
            // the copy's state comes from Copyvalue.
            base.Copyvalue(comp);
        }

        public override object Clone()
        {
            return new BloccoDifferenziale(this);
        }

    }
}
