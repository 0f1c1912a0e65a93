/*
 * Defines the transformer component, built the same way as the automatic-opening switch: fixed
 * name, empty text, non-leaf, drawable and four 18mm modules wide. Its symbol is cut from the
 * Trafo bitmap between start and end columns parsed from two resource strings, and four box
 * bitmaps cover single, first, middle and last placement. Copies go through Copyvalue instead of
 * reloading resources.
 */
using System;
using System.Drawing;

//Si vedano i commenti relativi ad AperturaAuto.cs

namespace Norrarel
{
    [Serializable()]
    public class Trasformatore : Norrarel.GenericElectricComponent
    {
        public Trasformatore()
        {
            _Name = "Trasformatore";
            _Text = "";
            _Leaf = false;
            _Drawable = true;
            _NumeroModuli18mm = 4;

            int startIndex = 0;
            try
            {
                startIndex = Int32.Parse(QuadroDrawer.Electric_Components.ElectricComponentsResources.TrafoS);
            }
            catch
            {
                throw new Exception("Invalid resource for " + _Name);
            }

            int endIndex = 0;
            try
            {
                endIndex = Int32.Parse(QuadroDrawer.Electric_Components.ElectricComponentsResources.TrafoE);
            }
            catch
            {
                throw new Exception("Invalid resource for " + _Name);
            }

            // For example, a start of 10 and an end of 50 give the corners (10, 0) and (50,
            // Trafo.Height).
            base.GenerateImage(QuadroDrawer.Electric_Components.ElectricComponentsResources.Trafo, new Point(startIndex, 0), new Point(endIndex, QuadroDrawer.Electric_Components.ElectricComponentsResources.Trafo.Height));

            try
            {
                base.GenerateBoxImage(Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.QTRAFO_SINGLE,
                                        Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.QTRAFO_FIRST,
                                        Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.QTRAFO_MIDDLE,
                                        Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.QTRAFO_LAST);
            }
            catch
            {
                throw new Exception("Invalid resource for " + _Name);
            }

        }


        public Trasformatore(Trasformatore comp)
        {
            // No image is generated here, so the new instance depends entirely on Copyvalue for
            // its state.
            base.Copyvalue(comp);
        }

        public override object Clone()
        {
            return new Trasformatore(this);
        }


    }
}
