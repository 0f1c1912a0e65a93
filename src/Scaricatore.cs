/*
 * Defines the SPD component, a one-module leaf that can be drawn, with images taken from
 * resources. The default constructor parses two resource strings as start and end x coordinates
 * for GenerateImage, then builds the box images from four pieces. A failure in parsing or in
 * box-image generation is rethrown as a plain Exception naming the component. The copy constructor
 * and Clone fill values through Copyvalue and do not call GenerateImage.
 */
using System;
using Norrarel.QuadroDrawer.Electric_Components;
using System.Drawing;

namespace Norrarel
{
    [Serializable()]
    public class Scaricatore : GenericElectricComponent, IElectricComponents
    {
        //--------------------------------------------------------------------------------------------
        public Scaricatore()
            : base()
        {
            _Name = "SPD";
            _Text = "";

            _Leaf = true;
            _Drawable = true;

            _NumeroModuli18mm = 1;

            int S = 0;
            try
            {
                // int.Parse throws on null, empty or non-numeric text. The catch replaces any such
                // exception with one that names the component.
                S = int.Parse(ElectricComponentsResources.SpdS);
            }
            catch
            {
                throw (new Exception("Invalid resource for " + _Name));
            }
            int E = 0;
            try
            {
                E = int.Parse(ElectricComponentsResources.SpdE);
            }
            catch
            {
                throw (new Exception("Invalid resource for " + _Name));
            }

            // The image spans from (S, 0) to (E, image height). This call is outside any try, so
            // its exceptions reach the caller unchanged.
            GenerateImage(ElectricComponentsResources.SPD, new Point(S,0), new Point(E, ElectricComponentsResources.SPD.Height));

            //quadro
            try {
                GenerateBoxImage(ElectricComponentsResources.QSPD_SINGLE, ElectricComponentsResources.QSPD_FIRST, ElectricComponentsResources.QSPD_MIDDLE, ElectricComponentsResources.QSPD_LAST);
            }
            catch
            {
                throw (new Exception("Invalid resource for " + _Name));
            }
        }
        //--------------------------------------------------------------------------------------------
        public Scaricatore(Scaricatore comp)
        {
            Copyvalue(comp);
        }
        //--------------------------------------------------------------------------------------------
        public override object Clone()
        {
            // Returns a new Scaricatore filled from this one by Copyvalue.
            return (new Scaricatore(this));
        }
        //--------------------------------------------------------------------------------------------
    }
}
