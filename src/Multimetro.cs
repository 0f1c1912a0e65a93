/*
 * Defines a multimeter component on GenericElectricComponent, built the same way as the fuse. It
 * is a drawable leaf two modules wide whose connection x coordinates are parsed from resource
 * strings and passed with its bitmap to GenerateImage. A distinct bitmap then goes into each of
 * the four box image slots. The copy constructor and Clone take every value from the source
 * through Copyvalue and load no resources.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Norrarel
{
    /// <summary>
    /// Classe Multimetro
    /// </summary>
    [Serializable()]
    public class Multimetro : GenericElectricComponent
    {

        #region Constructors and Destructor

        /// <summary>
        /// Creates a new instance of the Multimetro class.
        /// </summary>
        public Multimetro()
        {
            _Name = "Multimetro";
            _Text = "";
            _Leaf = true;
            _Drawable = true;
            _NumeroModuli18mm = 2;

            int xs = 0;
            try
            {
                // A missing or non-numeric value becomes an exception that names the component,
                // and the parse error itself is not kept.
                xs = int.Parse(Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.MultiS);
            }
            catch
            {
                throw new Exception("Invalid resource for " + _Name);   
            }

            int xe = 0;
            try
            {
                xe = int.Parse(Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.MultiE);
            }
            catch
            {
                throw new Exception("Invalid resource for " + _Name);
            }

            GenerateImage(Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.Multi, new System.Drawing.Point(xs, 0), new System.Drawing.Point(xe, Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.Multi.Height));

            // box
            try
            {
                GenerateBoxImage(Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.QMULTI_SINGLE,
                    Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.QMULTI_FIRST,
                    Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.QMULTI_MIDDLE,
                    Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.QMULTI_LAST);
            }
            catch
            {
                throw new Exception("Invalid resource for " + _Name);
            }

        }// constructor


        /// <summary>
        /// The base default constructor runs first and makes a fresh ID and objects, all of which
        /// Copyvalue overwrites.
        /// </summary>
        public Multimetro(Multimetro comp)
        {
            Copyvalue(comp);
        }



        #endregion

        #region ICloneable Members

        public override object Clone()
        {
            return new Multimetro(this);
        }

        #endregion

    } // Multimetro
} // namespace
