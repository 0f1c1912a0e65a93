/*
 * Defines an electric component that, when built, fixes its name, an empty text, non-leaf and
 * drawable flags and a width of two 18mm modules, then builds its images from embedded resources.
 * Two resource strings are parsed as the start and end columns of a strip of the symbol bitmap,
 * and four box bitmaps are passed in for single, first, middle and last placement. The copy
 * constructor and Clone skip all of this and take their state from the base Copyvalue.
 */
using System;
using System.Drawing;
using Norrarel.QuadroDrawer.Electric_Components;
namespace Norrarel
{
    [Serializable()]
    public class AperturaAuto : GenericElectricComponent
    {
        //Costruttore vuoto, internamente setta tutto e genera le immagini
        public AperturaAuto()
        {
            _Name = "Interuttore ad apertura automatica determinata da relè o sganciatore incorporato";
            _Text = "";
            _Leaf = false;
            _Drawable = true;
            _NumeroModuli18mm = 2;

            int startIndex = 0;
            try
            {
                // Any parse failure, such as a non-numeric or out-of-range string, is replaced by
                // a plain Exception naming the component, so construction stops here.
                startIndex = Int32.Parse(ElectricComponentsResources.ApeAutoS);
            }
            catch
            {
                throw new Exception("Invalid resource for " + _Name);
            }

            int endIndex = 0;
            try
            {
                endIndex = Int32.Parse(ElectricComponentsResources.ApeAuotoE);
            }
            catch
            {
                throw new Exception("Invalid resource for " + _Name);
            }

            // The two points run from the start column at the top to the end column at the
            // bitmap's full height; this call has no try, so its exceptions pass through
            // unchanged.
            base.GenerateImage(QuadroDrawer.Electric_Components.ElectricComponentsResources.APERTURAAUTOMATICA, new Point(startIndex, 0), new Point(endIndex, QuadroDrawer.Electric_Components.ElectricComponentsResources.APERTURAAUTOMATICA.Height));

            try
            {
                base.GenerateBoxImage(Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.QAPEAUTO_SINGLE,
                                        Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.QAPEAUTO_FIRST,
                                        Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.QAPEAUTO_MIDDLE,
                                        Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.QAPEAUTO_LAST);
            }
            catch
            {
                throw new Exception("Invalid resource for " + _Name);
            }

        }

        //costruttore di copia, copia le cose dall'oggetto
        //da copiare.
        public AperturaAuto(AperturaAuto comp)
        {
            base.Copyvalue(comp);
        }

        public override object Clone()
        {
            return new AperturaAuto(this);
        }
    }
}
