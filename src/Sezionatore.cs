/*
 * Sets up a serializable electric component named Sezionatore: the constructor fixes a
 * _NumeroModuli18mm of 2 and the non-leaf and drawable flags. It then builds its graphics from
 * embedded resources. Two string resources are parsed as integer X coordinates for GenerateImage
 * over the SEZIONATORE image, and the QDISTRIB set of four images is passed to GenerateBoxImage.
 * Any parse or box-image failure is rethrown as a generic Exception that carries only the
 * component name. Clone goes through the copy constructor, which leaves all copying to Copyvalue.
 */
using System;

using Norrarel.QuadroDrawer.Electric_Components;
using System.Drawing;

namespace Norrarel
{
    /// <summary>
    /// Rappresenta un sezionatore.
    /// </summary>
    [Serializable]
    public class Sezionatore : GenericElectricComponent, IElectricComponents
    {
        // dimensioni
        // * larghezza della linea: 36mm, quindi l'interruttore occuper¨¤ la dimensione di 18mm 
        //     (e le intersezioni saranno lunghe 18mm)
        // * l'altezza dipender¨¤ dalla grandezza del circuito in questione

        public Sezionatore()
        {
            // Set before the parsing below, because every exception message is built from _Name.
            _Name = "Sezionatore";
            _Text = "";
            _Leaf = false;
            _Drawable = true;
            _NumeroModuli18mm = 2;

            // Both coordinates must parse as Int32; any parse failure discards the original
            // exception and reports only the component name.
            int tempXs, tempXe;
            try
            {
                tempXs = Int32.Parse(Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.SezionatoreS);
            }
            catch
            {
                throw new Exception("Invalid resource for " + _Name);
            }

            try
            {
                tempXe = Int32.Parse(Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.SezionatoreE);
            }
            catch
            {
                throw new Exception("Invalid resource for " + _Name);
            }

            // The start point lies on the top edge (Y = 0) and the end point on the bottom edge (Y
            // = SEZIONATORE height), the shape GraphicComponent.Check requires; this call is not
            // wrapped, so its exceptions propagate unchanged.
            GenerateImage(Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.SEZIONATORE, new Point(tempXs, 0), new Point(tempXe, Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.SEZIONATORE.Height));

            // crea l'immagine attorno
            try
            {
                // Uses the QDISTRIB box images rather than a set of its own.
                base.GenerateBoxImage(Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.QDISTRIB_SINGLE, Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.QDISTRIB_FIRST, Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.QDISTRIB_MIDDLE, Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.QDISTRIB_LAST);
            }
            catch
            {
                throw new Exception("Invalid resource for " + _Name);
            }
        }

        // copy constructor
        public Sezionatore(Sezionatore comp)
        {
            // Does not repeat the parsing or image generation of the default constructor; the copy
            // gets its state only from Copyvalue.
            base.Copyvalue(comp);
        }

        public override object Clone()
        {
            return new Sezionatore(this);
        }
    }
}
