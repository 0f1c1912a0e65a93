using System;

using Norrarel.QuadroDrawer.Electric_Components;
using System.Drawing;

namespace Norrarel
{
    /// <summary>
    /// Rappresenta un blocco composto da un interruttore magnetotermico e da un circuiot generico sottostante.
    /// </summary>
    [Serializable]
    public class MTBlocco : GenericElectricComponent, IElectricComponents
    {
        // dimensioni
        // * larghezza della linea: 18mm, quindi l'interruttore occuper¨¤ la dimensione di 18mm 
        //     (e le intersezioni saranno lunghe 18mm)
        // * l'altezza dipender¨¤ dalla grandezza del circuito in questione

        public MTBlocco()
        {
            // Same construction pattern as the differential block, but with 3 modules of 18mm and
            // the MT image and QMT frame.
            _Name = "Blocco mt";
            _Text = "";
            _Drawable = true;
            _NumeroModuli18mm = 3;
            _Leaf = false;

            int tempXs, tempXe;
            try
            {
                // The start and end X come from resource strings. A non-numeric value aborts
                // construction with a generic exception naming the component.
                tempXs = Int32.Parse(Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.BloccoMTS);
            }
            catch
            {
                throw new Exception("Invalid resource for " + _Name);
            }

            try
            {
                tempXe = Int32.Parse(Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.BloccoMTE);
            }
            catch
            {
                throw new Exception("Invalid resource for " + _Name);
            }

            // The end point Y equals the MT image height, matching the rule in
            // GraphicComponent.Check that the ending point lies on the bottom edge.
            GenerateImage(Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.MT, new Point(tempXs, 0), new Point(tempXe, Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.MT.Height));

            // crea l'immagine attorno
            try
            {
                // Uses the QMT single, first, middle and last pieces for the surrounding box. Any
                // error in them is reported only as an invalid resource.
                base.GenerateBoxImage(Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.QMT_SINGLE, Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.QMT_FIRST, Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.QMT_MIDDLE, Norrarel.QuadroDrawer.Electric_Components.ElectricComponentsResources.QMT_LAST);
            }
            catch
            {
                throw new Exception("Invalid resource for " + _Name);
            }
        }

        // copy constructor
        public MTBlocco(MTBlocco comp)
        {
            // All state is copied by Copyvalue. No resources are read, so cloning works even after
            // construction.
            base.Copyvalue(comp);
        }

        public override object Clone()
        {
            return new MTBlocco(this);
        }
   }
}
