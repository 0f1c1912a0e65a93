/*
 * Serializable holder of a component's name, text, numeromoduli (default 2), optional symbol and
 * drawer bitmaps with drawer start and end X, the drawable and leaf flags, and its display types.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Norrarel
{
[Serializable]
public class QuadroCustomTag
{
public string name = "";
public string text = "";
public int numeromoduli = 2;
public Bitmap ComponentSymbol = null;

public Bitmap DrawerSingle = null;
public Bitmap DrawerFirsr = null;
public Bitmap DrawerMiddle = null;
public Bitmap DrawerLast = null;
public int DrawerStartX;
public int DrawerEndX;

public bool drawable = true;
public bool leaf = false;
public List<QuadroDisplayTypes> DisplayTypes;
}
}
