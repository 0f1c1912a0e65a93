/*
 * Defines a component that takes two 18 mm modules and builds its drawing from resources when
 * constructed, turning any resource failure into a plain Exception naming the component. Copies
 * are made through the copy constructor, which reloads nothing.
 */
using System;
using System.Drawing;

using Norrarel.QuadroDrawer.Electric_Components;

namespace Norrarel
{
    [Serializable]
    public class MagnetoTermico : GenericElectricComponent
    {
        public MagnetoTermico()
        {
            _Name = "Magnetotermico";
            _Text = "";
            _Drawable = true;
            _NumeroModuli18mm = 2;
            int horizStart = 0;
            try
            {
                // The start coordinate comes from a numeric resource string; any parse failure is
                // rethrown without the original error.
                horizStart = int.Parse(ElectricComponentsResources.MagnetotermicoS);
            }
            catch
            {
                throw new Exception("Invalid resource for " + _Name);
            }
            int OutStart = 0;
            try
            {
                OutStart = int.Parse(ElectricComponentsResources.MagnetotermicoE);
            }
            catch
            {
                throw new Exception("Invalid resource for " + _Name);
            }
            // The entry point sits on the top edge (y 0) and the exit point on the bottom edge, at
            // the image height.
            GenerateImage(ElectricComponentsResources.MT, new Point(horizStart, 0), new Point(OutStart, ElectricComponentsResources.MT.Height));

            //impostazione immagine della scatola
            try
            {
                GenerateBoxImage(ElectricComponentsResources.QMT_SINGLE, ElectricComponentsResources.QMT_FIRST, ElectricComponentsResources.QMT_MIDDLE, ElectricComponentsResources.QMT_LAST);
            }
            catch
            {
                throw new Exception("Invalid resource for " + _Name);
            }
        }

        public MagnetoTermico(MagnetoTermico comp)
        {
            // Resources are not read here; state comes from comp through the base class's
            // Copyvalue.
            this.Copyvalue(comp);
        }

        public override Object Clone()
        {
            // Going through the copy constructor means cloning skips resource parsing.
            return new MagnetoTermico(this);
        }
    }
}
