/*
 * Defines a component whose constructor sets fixed defaults (its display name, empty text,
 * non-leaf, drawable, two 18 mm modules) and builds its images from ElectricComponentsResources.
 * Two resource strings are parsed as x positions for GenerateImage, and four images go to
 * GenerateBoxImage. A parse failure or a box-image failure is rethrown as a plain Exception
 * carrying the component name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Norrarel.QuadroDrawer.Electric_Components;



namespace Norrarel
{
    [Serializable]
    public class FusibileManovra : GenericElectricComponent, IElectricComponents, NodeTag
    {
        public FusibileManovra()
        {
            _Name = "Fusibile di manovra";
            _Text = "";
            _Leaf = false;
            _Drawable = true;
            _NumeroModuli18mm = 2;
            int FuseS = 0;

            try
            {
                FuseS = int.Parse(ElectricComponentsResources.FuseManS);
            }
            catch
            {
                throw new Exception("Invalid resource for " + _Name);
            }
            int FuseE = 0;
            try
            {
                FuseE = int.Parse(ElectricComponentsResources.FuseManE);
            }
            catch
            {
                throw new Exception("Invalid resource for " + _Name);
            }
            // The parsed values become the x of a point on the image's top edge and of a point on
            // its bottom edge, where y is the image height; this call sits outside any try, so its
            // exceptions pass through unchanged.
            GenerateImage(ElectricComponentsResources.FUSEMANOVRA, new Point(FuseS, 0), new Point(FuseE,
              ElectricComponentsResources.FUSEMANOVRA.Height));
            try
            {
                GenerateBoxImage(ElectricComponentsResources.QFUSEMAN_SINGLE, ElectricComponentsResources.QFUSEMAN_FIRST, ElectricComponentsResources.QFUSEMAN_MIDDLE, ElectricComponentsResources.QFUSEMAN_LAST);
            }
            catch
            {
                throw new Exception("Invalid resource for " + _Name);
            }
        }

        public FusibileManovra(FusibileManovra comp)
        {
            Copyvalue(comp);
        }

        /// <summary>
        /// Cloning goes through the copy constructor, which leaves all field copying to Copyvalue.
        /// </summary>
        public override object Clone()
        {
            return new FusibileManovra(this);
        }
    }
}
