/*
 * Defines a fuse component on GenericElectricComponent. The default constructor names the fuse and
 * marks it as drawable, non-leaf and one module wide. It then parses two x coordinates from
 * resource strings and passes them with the fuse bitmap to GenerateImage. Last, it puts the same
 * bitmap in all four box image slots. The copy constructor and Clone load no resources and take
 * every value from the source through Copyvalue.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Norrarel
{
    /// <summary>
    /// Classe Fusibile
    /// </summary>
    [Serializable()]
    public class Fusibile : GenericElectricComponent
    {
        
        #region Constructors and Destructor

        /// <summary>
        /// Creates a new instance of the Fusibile class.
        /// </summary>
        public Fusibile()
        {
            // This is set before any resource work because every failure message below is built
            // from it, including the one GenerateImage throws.
            _Name = "Fusibile";
            _Text = "";

            _Leaf = false;
            _Drawable = true;
            _NumeroModuli18mm = 1;

            int xs = 0;
            try
            {
                xs = int.Parse(Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.FuseS);
            }
            catch
            {
                throw new Exception("Invalid resource for " + _Name);   
            }

            int xe = 0;
            try
            {
                xe = int.Parse(Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.FuseE);
            }
            catch
            {
                throw new Exception("Invalid resource for " + _Name);
            }

            // The starting point lies on the bitmap's top edge at xs. The ending point lies on its
            // bottom edge at xe, because its Y is the bitmap height.
            GenerateImage(Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.FUSE, new System.Drawing.Point(xs, 0), new System.Drawing.Point(xe, Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.FUSE.Height));

            // box
            try
            {
                GenerateBoxImage(Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.QFUSE,
                    Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.QFUSE,
                    Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.QFUSE,
                    Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.QFUSE);
            }
            catch
            {
                throw new Exception("Invalid resource for " + _Name);
            }

        }// constructor

        /// <summary>
        /// Creates a new instance of the Fusibile class.
        /// </summary>
        public Fusibile(Fusibile comp)
        {
            Copyvalue(comp);
        }// constructor



        #endregion

        #region ICloneable Members

        public override object Clone()
        {
            return new Fusibile(this);
        }

        #endregion

    } // Fusibile
} // namespace
