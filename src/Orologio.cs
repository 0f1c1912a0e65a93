/*
 * Builds a drawable leaf component with _NumeroModuli18mm set to 2. Its constructor parses two
 * resource strings into x coordinates, cuts the component image out of a resource bitmap between
 * those coordinates, and builds box images from four resource images. The copy constructor and
 * Clone duplicate an existing instance through Copyvalue and skip all resource loading.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using Norrarel.QuadroDrawer.Electric_Components;

namespace Norrarel
{
    [Serializable()]
    public class Orologio : GenericElectricComponent, IElectricComponents
    {
        public Orologio()
        {
            _Name = "Orologio";
            _Text = "";
            _Leaf = true;
            _Drawable = true;
            _NumeroModuli18mm = 2;

            int startPointx = 0;
            // Any failure to parse the resource text (null, non-numeric or out of int range) is
            // replaced by a plain Exception naming the component, and the original cause is
            // dropped.
            try
            {
                startPointx = int.Parse(ElectricComponentsResources.OrologioS);
            }
            catch
            {
                throw new Exception("Invalid resource for " + _Name);
            }
            int startPointy = 0;
            try
            {
                startPointy = int.Parse(ElectricComponentsResources.OrologioE);
            }
            catch
            {
                throw new Exception("Invalid resource for " + _Name);
            }

            // The value stored in startPointy is used as the x coordinate of the end point. The
            // cut region spans from y 0 to the full height of the bitmap.
            GenerateImage(ElectricComponentsResources.OROLOGIO, new Point(startPointx, 0), new Point(startPointy, ElectricComponentsResources.OROLOGIO.Height));
            try
            {
                GenerateBoxImage(
                    ElectricComponentsResources.QOROOGIO_SINGLE,
                    ElectricComponentsResources.QOROOGIO_FIRST,
                    ElectricComponentsResources.QOROOGIO_MIDDLE,
                    ElectricComponentsResources.QOROOGIO_LAST);
            }
            catch
            {
                throw new Exception("Invalid resource for " + _Name);
            }
        }

        public Orologio(Orologio comp)
        {
            // Copyvalue alone fills this instance from comp, so no resource is parsed or loaded
            // here.
            this.Copyvalue(comp);
        }

        public override Object Clone()
        {
            return new Orologio(this);
        }
    }
}
