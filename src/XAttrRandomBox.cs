/*
 * Random-box map attribute. After base setup it hides its renderer and turns its collider into a
 * trigger, so contact is reported without blocking movement.
 */
using UnityEngine;

public class XAttrRandomBox: XMapAttribute
{
    public override TypeDefine.MAPOBJECT_TYPE TYPE
    {
        get { return TypeDefine.MAPOBJECT_TYPE.RANDOM_BOX; }
    }

    public override void Start()
    {
        base.Start();
        Renderer ren = this.gameObject.GetComponent<Renderer>();
        if (ren != null)
        {
            ren.enabled = false;
        }
        
        Collider col = this.gameObject.GetComponent<Collider>();
        if ( col != null )
        {
            col.isTrigger = true;
        }
    }

    public override bool IsCanPickAttribute(XRootEntity entity)
    {
        if (!base.IsCanPickAttribute(entity))
        {
            return false;
        }
        else
        {
            // Pickable only while at least one of the first two gear slots is empty.
            return ( entity.gearTables[0] == null || entity.gearTables[1] == null );
        }
    }
}
