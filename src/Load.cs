/*
 * Defines the load component, a leaf that can be drawn and takes no 18 mm modules. Its default
 * constructor builds both of its pictures from resources and turns any bad resource into one plain
 * exception. The copy constructor, which Clone uses, copies an existing instance and does not
 * touch the resources.
 */
using System;
using System.Drawing;
using Norrarel.QuadroDrawer.Electric_Components;

namespace Norrarel
{
    [Serializable]
    public class Load : GenericElectricComponent, IElectricComponents, NodeTag
    {
        public Load()
        {
            _Name = "Utilizzatore";
            _Text = "";
            _Leaf = true;
            _Drawable = true;
            _NumeroModuli18mm = 0;
            // The start and end X are kept as text resources, so each has to be parsed. A failed
            // parse is rethrown without its inner exception, so only the component name says what
            // went wrong.
            int startX = 0;
            try
            {
                startX = Int32.Parse(ElectricComponentsResources.LineEndS);
            }
            catch
            {
                throw new Exception("Invalid resource for " + _Name);
            }
            int endX = 0;
            try
            {
                endX = Int32.Parse(ElectricComponentsResources.LineEndE);
            }
            catch
            {
                throw new Exception("Invalid resource for " + _Name);
            }
            // The line runs from startX at the top of the picture to endX at its full height.
            GenerateImage(ElectricComponentsResources.LineEnd, new Point(startX, 0), new Point(endX, ElectricComponentsResources.LineEnd.Height));
            try
            {
                // The same QLoad picture is passed for all four box images.
                GenerateBoxImage(ElectricComponentsResources.QLoad, ElectricComponentsResources.QLoad, ElectricComponentsResources.QLoad, ElectricComponentsResources.QLoad);
            }
            catch
            {
                throw new Exception("Invalid resource for " + _Name);
            }
        }

        public Load(Load comp)
        {
            Copyvalue(comp);
        }

        public override object Clone()
        {
            return new Load(this);
        }
    }
}
