/*
 * Clone builds a copy through the copy constructor, which runs the base class's CopyData; this
 * class's own CopyData copies nothing.
 */
using System;

namespace Norrarel.Material.MaterialItemTypes
{

[Serializable]
public sealed class MaterialManual: MaterialItemBaseInfo
{
public MaterialManual()
{
}
public MaterialManual(MaterialManual mm)
{
	base.CopyData(mm);
	this.CopyData(mm);
}
private void CopyData(MaterialManual mm)
{
}
public override object Clone()
{
	MaterialManual mm = new MaterialManual( this );
	return mm;
}
}
}
